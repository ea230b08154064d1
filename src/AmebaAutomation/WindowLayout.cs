/*
 * Restore runs LoadXml, ClampPosition and ApplyPosition in that order, and Persist writes the
 * current values through SaveXml. The values are public fields, so a caller reads them after
 * Restore and sets them before Persist. Every failure is swallowed, so neither public method
 * reports errors.
 */
using System;

namespace AmebaAutomation
{
    /// <summary>
    /// Window bounds and three mode flags are kept in Daltarix.xml beside the application.
    /// Constructor values stay in effect for anything the file lacks.
    /// </summary>
    class WindowLayout
    {
        /// <summary>
        /// 
        /// </summary>
        private string settingsPath;

        /// <summary>
        /// フォーム位置
        /// </summary>
        public int WindowLeft;
        /// <summary>
        /// Top, width and height of the form, in the same units as WindowLeft.
        /// </summary>
        public int WindowTop;
        public int WindowWidth;
        public int WindowHeight;
        //遷移チェックを行うかフラグ
        public int CheckMemory;
        //スクロールを行う
        public int Scroll;
        //キーワード検索から記事を取得するモード
        public int KensakuMode;

        /// <summary>
        /// 
        /// </summary>
        public WindowLayout()
        {
            //初期値を入れとく
            WindowLeft = 0;
            // 1236 × 692 is also the fallback ClampPosition uses for any width or height under 50.
            WindowTop = 0;
            //見え見えの初期値
            WindowWidth = 1236;
            WindowHeight = 692;

            //遷移チェックを行う
            CheckMemory = 1;
            //スクロールを行う
            Scroll = 1;

            //キーワード検索から記事を取得するモード
            KensakuMode = 0;

            // Built once here; both Restore and Persist use this path.
            settingsPath = DataTools.Helpers.GetAppPath();
            settingsPath += "\\Daltarix.xml";
        }

        /// <summary>
        /// ウィンドウハンドル位置を設定
        /// </summary>
        private void ClampPosition()
        {
            try
            {
                //デスクトップ画面の大きさを取得する
                int screenWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
                // Only the primary screen is measured, so a window placed on another monitor
                // beyond the primary's width is pulled back: with a width of 1920, a Left of 2500
                // becomes 1870.
                int screenHeight = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
                // Sizes are fixed first because minLeft below depends on WindowWidth.
                if (WindowWidth < 50)
                {
                    WindowWidth = 1236;
                }
                if (WindowHeight < 50)
                {
                    WindowHeight = 692;
                }

                // Lets the window sit mostly off the left edge while keeping 10 px showing: with
                // width 1236, minLeft is -1226, so a Left of -1300 resets to 0 but -1200 stays.
                int minLeft = (WindowWidth - 10) * -1;
                //フォーム位置「左」が左始点より更に左にあったら
                if (WindowLeft < minLeft)
                {
                    WindowLeft = 0;
                }
                //フォーム位置「上」が上始点より上にあったら
                if (WindowTop < -50)
                {
                    // Top has a fixed limit of -50 that does not depend on the window size.
                    WindowTop = 0;
                }
                //フォーム位置「左」が画面解像度よりも外にあったら
                if (WindowLeft > screenWidth)
                {
                    // Only a Left strictly beyond the screen width is moved; it is set to leave 50
                    // px visible, and a Left equal to the width stays as it is.
                    WindowLeft = screenWidth - 50;
                }
                //フォーム位置「上」が画面解像度よりも外にあったら
                if (WindowTop > screenHeight)
                {
                    WindowTop = screenHeight - 50;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ウィンドウハンドル位置の反映
        /// </summary>
        private void ApplyPosition()
        {
        }

        /// <summary>
        /// ウィンドウ位置を保存
        /// </summary>
        /// <returns></returns>
        private bool SaveXml()
        {
            // Writes a daltarix root holding window/field elements keyed by the dog attribute and
            // mode/iine elements keyed by sanpo. LoadXml matches on these attributes, so element
            // order does not matter.
            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                System.Xml.XmlDeclaration declare = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
                System.Xml.XmlElement root = doc.CreateElement("daltarix");
                doc.AppendChild(declare);
                doc.AppendChild(root);

                //窓枠サイズ更新
                System.Xml.XmlElement windowElement = doc.CreateElement("window");
                root.AppendChild(windowElement);
                System.Xml.XmlElement elm;
                elm = doc.CreateElement("field");
                elm.InnerText = WindowLeft.ToString();
                elm.SetAttribute("dog", "left");
                windowElement.AppendChild(elm);

                elm = doc.CreateElement("field");
                elm.InnerText = WindowTop.ToString();
                elm.SetAttribute("dog", "top");
                windowElement.AppendChild(elm);

                elm = doc.CreateElement("field");
                elm.InnerText = WindowWidth.ToString();
                elm.SetAttribute("dog", "width");
                windowElement.AppendChild(elm);

                elm = doc.CreateElement("field");
                elm.InnerText = WindowHeight.ToString();
                elm.SetAttribute("dog", "height");
                windowElement.AppendChild(elm);

                //動作モード情報も保存対象とする
                System.Xml.XmlElement modeElement = doc.CreateElement("mode");
                root.AppendChild(modeElement);

                elm = doc.CreateElement("iine");
                elm.InnerText = CheckMemory.ToString();
                elm.SetAttribute("sanpo", "checkmemory");
                modeElement.AppendChild(elm);

                elm = doc.CreateElement("iine");
                elm.InnerText = Scroll.ToString();
                elm.SetAttribute("sanpo", "scroll");
                modeElement.AppendChild(elm);

                elm = doc.CreateElement("iine");
                elm.InnerText = KensakuMode.ToString();
                elm.SetAttribute("sanpo", "kensakumode");
                modeElement.AppendChild(elm);

                // Overwrites the file; any exception returns false, which Persist ignores.
                doc.Save(settingsPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// xmlをロードする
        /// </summary>
        /// <returns></returns>
        private bool LoadXml()
        {
            try
            {
                if (false == DataTools.Helpers.FileExists(settingsPath))
                {
                    return false;
                }

                string exp = "";

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // Set to null so that loading does not resolve external resources the file refers
                // to.
                doc.XmlResolver = null;
                doc.Load(settingsPath);

                exp = "//daltarix/window/field";
                // Each field is matched on its dog attribute, ignoring case. Unknown keys are
                // skipped, and for a repeated key the last element wins.
                foreach (object obj in doc.SelectNodes(exp))
                {
                    System.Xml.XmlElement elm
                        = (System.Xml.XmlElement)obj;

                    string dog = elm.GetAttribute("dog");
                    if (DataTools.Helpers.IsEqual(dog, "left", true))
                    {
                        //変数にフォーム位置を書き出す
                        WindowLeft = int.Parse(elm.InnerText);
                    }
                    if (DataTools.Helpers.IsEqual(dog, "top", true))
                    {
                        //変数にフォーム位置を書き出す
                        WindowTop = int.Parse(elm.InnerText);
                    }
                    if (DataTools.Helpers.IsEqual(dog, "width", true))
                    {
                        //変数にフォーム位置を書き出す
                        WindowWidth = int.Parse(elm.InnerText);
                    }
                    if (DataTools.Helpers.IsEqual(dog, "height", true))
                    {
                        //変数にフォーム位置を書き出す
                        WindowHeight = int.Parse(elm.InnerText);
                    }
                }

                //各動作モード決定
                exp = "//daltarix/mode/iine";
                // Same matching for the mode flags, keyed by sanpo.
                foreach (object obj in doc.SelectNodes(exp))
                {
                    System.Xml.XmlElement elm
                        = (System.Xml.XmlElement)obj;

                    string san = elm.GetAttribute("sanpo");
                    if (DataTools.Helpers.IsEqual(san, "checkmemory", true))
                    {
                        CheckMemory = int.Parse(elm.InnerText);
                    }
                    if (DataTools.Helpers.IsEqual(san, "scroll", true))
                    {
                        Scroll = int.Parse(elm.InnerText);
                    }
                    if (DataTools.Helpers.IsEqual(san, "kensakumode", true))
                    {
                        KensakuMode = int.Parse(elm.InnerText);
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// ウィンドウ設定のロード
        /// </summary>
        public void Restore()
        {
            // The result of LoadXml is ignored, so clamping runs on the constructor values when
            // the file is missing or fails to parse.
            try
            {
                //設定ファイルをロード
                LoadXml();

                //ウィンドウハンドル位置を設定
                ClampPosition();

                //ウィンドウハンドル位置の反映
                ApplyPosition();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ウィンドウ設定の保存
        /// </summary>
        public void Persist()
        {
            try
            {
                // Any failure inside SaveXml is already turned into a false return, which is
                // ignored here.
                SaveXml();
            }
            catch (Exception)
            {
            }
        }
    }
}
