/*
 * Wraps the Windows Forms WebBrowser control for unattended page loading: it writes a
 * per-executable browser emulation value to the registry, filters navigations and new windows
 * against configurable and fixed URL fragments, and blocks callers in polling loops until a page
 * is ready or a timeout passes. Those loops call Application.DoEvents, so DocumentCompleted
 * overrides can set the flags the loops read (isDocumentCompleted, isNavigating, renderStarted),
 * and each method that navigates and waits resets its flag before calling Navigate. A client-site
 * control forwards the browser's help and message-box requests to events, and MemoryManagedBrowser
 * adds navigation with optional working-set trimming. The other classes load a page in a hidden
 * SynchronousBrowser to download its images over HttpWebRequest, render a page to a bitmap file,
 * and save resized JPEG copies.
 */
using DataTools;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace App.Interop
{
    // IE11のレジストリ操作
    ///////////////////////////////////////////////////////////////////////////////
    public class BrowserEmulation
    {
        // キー文字列
        private string keyPath;

        // 値名
        private string valueName;

        // 設定値
        private int emulationVersion;

        // デフォルトコンストラクタ
        public BrowserEmulation()
        {
            // Every method that reads or writes the emulation value uses this path under
            // HKEY_CURRENT_USER; only GetInstalledIeVersion reads HKEY_LOCAL_MACHINE instead.
            keyPath = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
            // The value name is the running process name plus ".exe", computed once here, so a
            // process named Viewer uses the value name "Viewer.exe" and the setting belongs to
            // that executable's file name only.
            valueName = Process.GetCurrentProcess().ProcessName + ".exe";
            // This default holds until one of the Set...Mode methods replaces it.
            emulationVersion = 11000;
        }

        // IE10に切り替え
        public void SetIe10Mode()
        {
            // This setter and the two below only change the field; the registry is not touched
            // until ApplyEmulation or EnsureEmulation writes it.
            emulationVersion = 10000;
        }

        // IE11に切り替え
        public void SetIe11Mode()
        {
            emulationVersion = 11000;
        }

        // IE11最新に切り替え
        public void SetIe11EdgeMode()
        {
            emulationVersion = 11001;
        }

        // キーの存在確認
        public bool IsEmulationSet()
        {
            // Returns false when the key is absent or any read fails. A missing value still
            // returns true, because GetValue then yields the default -1. A value stored with a
            // type other than a 32-bit integer makes the cast throw, which the outer catch turns
            // into false.
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
                try
                {
                    // Opened read-only, since this method only inspects the value.
                    rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath, false);
                    if (rk == null)
                    {
                        return false;
                    }

                    Int32 vl = (Int32)rk.GetValue(valueName, -1);					// 値を取得
                }
                finally
                {
                    // The finally closes the key on both the early return and the normal path,
                    // before control reaches the outer return or catch.
                    if (rk != null)
                    {
                        rk.Close();
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // キーの作成
        public bool ApplyEmulation()
        {
            // CreateSubKey opens the key for writing and creates any missing levels, so this
            // succeeds even when nothing exists yet. An Int32 passed to SetValue is stored as a
            // REG_DWORD. Any exception, such as a denied write, gives false.
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
                try
                {
                    rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath);
                    rk.SetValue(valueName, emulationVersion);										// 値を設定
                }
                finally
                {
                    if (rk != null)
                    {
                        rk.Close();
                        // Clearing rk after closing keeps the catch block from closing the same
                        // key a second time.
                        rk = null;
                    }
                }

                return true;
            }
            catch (Exception)
            {
                if (rk != null)
                {
                    rk.Close();
                }
                return false;
            }
        }

        // キーの廃止
        public bool RemoveEmulation()
        {
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
                try
                {
                    // A writable open is needed for DeleteValue. A missing key returns false
                    // without creating anything.
                    rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath, true);	// 書込可能で開く
                    if (rk == null)
                    {
                        return false;
                    }

                    // With throwOnMissingValue false, an absent value is not an error, so the
                    // method returns true whenever the key exists.
                    rk.DeleteValue(valueName, false);										// 設定値削除
                }
                finally
                {
                    if (rk != null)
                    {
                        rk.Close();
                    }
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // IEバージョン情報
        public string GetInstalledIeVersion()
        {
            Microsoft.Win32.RegistryKey rk = null;
            string version = "";
            try
            {
                try
                {
                    // Returns "" when the key is missing, when the Version value is absent, or
                    // when the value is not a string, because the cast then throws into the catch.
                    rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer", false);	// 読込専用で開く
                    if (rk == null)
                    {
                        return "";
                    }

                    version = (String)rk.GetValue("Version", "");									// 値を取得
                }
                finally
                {
                    if (rk != null)
                    {
                        rk.Close();
                    }
                }

                return version;
            }
            catch (Exception)
            {
                return "";
            }
        }

        // IEバージョンから数値取得
        public int GetIeMajorVersion()
        {
            // Removes the dots and parses the first three characters. For example,
            // "11.0.9600.18059" becomes "110960018059", then "110", giving 110. An empty version
            // gives 0. A version with fewer than three characters after the dots are removed, or
            // with a non-digit among the first three, throws into the catch and also gives 0.
            try
            {
                string str = GetInstalledIeVersion();

                if (str.Length > 0)
                {
                    str = str.Replace(".", "");
                    return (int.Parse(str.Substring(0, 3)));
                }

            }
            catch (Exception)
            {
                return 0;
            }
            return 0;
        }

        // キーの取得・作成
        public bool EnsureEmulation()
        {
            // Works in two phases: a read-only check, then a write only when needed. When the
            // stored value already equals emulationVersion, the registry is left untouched.
            Microsoft.Win32.RegistryKey rk = null;
            bool needsWrite = false;
            try
            {
                try
                {
                    needsWrite = false;
                    // A missing key marks a write as needed; CreateSubKey in the second phase then
                    // creates it.
                    rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath, false);
                    if (rk == null)
                    {
                        needsWrite = true;  // 書込が必要
                    }
                    else
                    {
                        // 指定値を取得
                        Int32 vl = (Int32)rk.GetValue(valueName, -1);											// 値を取得
                        // A missing value reads as the default -1, which never equals any level
                        // the setters assign, so it forces a write. A value of another registry
                        // type makes the cast throw, and the method returns false without writing.
                        if (vl != emulationVersion)
                        {
                            needsWrite = true;  // 書込が必要
                        }
                    }
                }
                finally
                {
                    if (rk != null)
                    {
                        rk.Close();
                        // rk is cleared so the second phase and the catch block do not see the
                        // already-closed key.
                        rk = null;
                    }
                }

                // 指定値の値更新
                if (needsWrite == true)
                {
                    try
                    {
                        // Reached only when needsWrite is true, so an up-to-date value is never
                        // rewritten.
                        rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyPath);     // 書込可能で開くと無いとき作成する
                        rk.SetValue(valueName, emulationVersion);                                            // 値を設定
                    }
                    finally
                    {
                        if (rk != null)
                        {
                            rk.Close();
                            rk = null;
                        }
                    }
                }

                // true covers both outcomes: the value was written, or it already matched.
                return true;
            }
            catch (Exception)
            {
                if (rk != null)
                {
                    rk.Close();
                }
                return false;
            }
        }
    }

    // ================
    // ウェッブブラウザ
    // ================
    public class FilteredWebBrowser : BrowserControl
    {
        // ページ読込タイムアウト
        private TimeSpan pageTimeout = new TimeSpan(0, 0, 10);

        // 処理モード
        protected bool isWaitingEnabled;

        // ページ読込判定
        protected bool isDocumentCompleted;

        // タイムアウト・タイマー
        private TimeSpan[] waitTimeouts;

        // 移動先URL
        private string targetUrl;

        // 移動リクエストの禁止URL ユーザ側の定義で変更できるようにしています
        // index   0〜 1
        private const int ScriptBlockCount = 2;         // あるパスを含むURL（リンク単位）
        /// <summary>
        /// scriptBlockEnabled and scriptBlockPaths are parallel arrays indexed 0 to
        /// ScriptBlockCount-1. They are filled only by SetScriptBlock and checked in
        /// OnBeforeNavigateLink.
        /// </summary>
        private bool[] scriptBlockEnabled;              // 機能ON/OFF
        private string[] scriptBlockPaths;              // 禁止パス

        // index   0 〜 0
        private const int UrlBlockCount = 1;         // あるパスを含むURL（ナビゲート前）
        /// <summary>
        /// urlBlockEnabled and urlBlockPaths are parallel arrays with the single index 0. They are
        /// filled by SetUrlBlock and checked first in OnNavigatingFilter, before the fixed fragment
        /// list.
        /// </summary>
        private bool[] urlBlockEnabled;              // 機能ON/OFF
        private string[] urlBlockPaths;              // 禁止パス

        // Internet Explorerの常駐セッション変数（IEのプロセスが起動時、共通）
        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkGetSessionOption(int dwOption, StringBuilder pBuffer, int dwBufferLength, ref int pdwBufferLengthOut, int dwReserved);

        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkSetSessionOption(int dwOption, string pBuffer, int dwBufferLength, int dwReserved);

        // メモリ解放API
        [System.Runtime.InteropServices.DllImport("psapi.dll")]
        public static extern bool EmptyWorkingSet(
            IntPtr hProcess     // process handle
        );


        // オブジェクト初期化
        public FilteredWebBrowser()
        {
            // 初期化
            try
            {
                // 常時カスタマイズ処理追加
                InitializeSettings();

                // イベント登録
                base.Navigating += new EventHandler(OnBeforeNavigatePage);
                // The two handlers above attach to the base class's Navigating and NewWindow
                // events, whose arguments are cast to NavigatingEventArgs. The two below reach
                // WebBrowser's own events of the same names through a cast, because the base
                // events hide them. If any registration throws, it is swallowed and the control
                // runs without the remaining handlers.
                base.NewWindow += new EventHandler(OnBeforeNavigateLink);
                ((WebBrowser)this).NewWindow += new System.ComponentModel.CancelEventHandler(OnNewWindowRequested);
                ((WebBrowser)this).Navigating += new WebBrowserNavigatingEventHandler(OnNavigatingFilter);
            }
            catch (Exception)
            {
            }
        }

        // ナビゲート前イベント
        private void OnNavigatingFilter(object sender, WebBrowserNavigatingEventArgs e)
        {
            try
            {
                // A null e.Url makes ToString throw; the catch swallows it and the navigation
                // proceeds. The user-defined slots are checked first, then a fixed list of host
                // fragments. The first match sets Cancel and returns.
                string url = e.Url.ToString();                    // URL取得

                // 移動リクエスト禁止URL  ユーザ側の定義で変更できるようにしています

                // あるパスを含むURL指定禁止ループ
                for (int i = 0; i < UrlBlockCount; i++)        // constのindex数-1までチェック
                {
                    if ((urlBlockEnabled[i] == true) && (url.Contains(urlBlockPaths[i]))) // 機能ONで禁止パスを含む
                    {
                        e.Cancel = true;  // ナビゲート拒否
                        return;
                    }
                }

                // あるパスを含むURL指定禁止
                if (Helpers.ContainsText(url, @"//www.facebook.com/tr/"))                // Facebookスクリプト
                {
                    e.Cancel = true;  // ナビゲート拒否
                    return;
                }
                else if (Helpers.ContainsText(url, @"//connect.facebook.net"))       // Facebookスクリプト
                {
                    e.Cancel = true;  // ナビゲート拒否
                    return;
                }
                else if (Helpers.ContainsText(url, @"//staticxx.facebook.com/connect"))   // Facebookスクリプト
                {
                    e.Cancel = true;  // ナビゲート拒否
                    return;
                }
                else if (Helpers.ContainsText(url, @"//www.youtube.com"))   // youtube｜動画のところで「動画」表示がつくので、Youtube禁止
                {
                    e.Cancel = true;  // ナビゲート拒否
                    return;
                }
                else if (Helpers.ContainsText(url, @"//static.blog-video.jp"))   // youtube｜同上
                {
                    e.Cancel = true;  // ナビゲート拒否
                    return;
                }
                else if (Helpers.ContainsText(url, @"//ameblo.jp/s/embed/reblog-card"))   // youtube｜同上
                {
                    e.Cancel = true;  // ナビゲート拒否
                    return;
                }
                else if (Helpers.ContainsText(url, @"//www.instagram.com/"))   // instagram｜同上
                {
                    // The last fixed case sets Cancel without a return, because nothing follows
                    // it.
                    e.Cancel = true;  // ナビゲート拒否
                }
            }
            catch (Exception)
            {
            }
        }

        // ページ移動開始前（ページ単位：フレームのリンクは含まない）
        private void OnBeforeNavigatePage(object sender, EventArgs e)
        {
            try
            {
                // Only the cast runs here. An argument of another type throws, and the exception
                // is swallowed.
                var args = (NavigatingEventArgs)e;               // インスタンスを変換
            }
            catch (Exception)
            {
            }
        }

        // ページ移動開始前（リンク単位：フレームのリンクも含む）
        private void OnBeforeNavigateLink(object sender, EventArgs e)
        {
            try
            {
                var args = (NavigatingEventArgs)e;                                   // インスタンスを変換
                // The URL is stored before any filtering, so targetUrl is overwritten on every
                // link event, whether the link is then cancelled or not. OnNewWindowRequested
                // navigates to whatever was stored last.
                targetUrl = args.Url;                              // 目的リンクのURLを取得

                // 移動リクエスト禁止URL  ユーザ側の定義で変更できるようにしています

                // あるパスを含むURL指定禁止ループ
                for (int i = 0; i < ScriptBlockCount; i++)        // constのindex数-1までチェック
                {
                    // The bound ScriptBlockCount in the loop above must match the size of
                    // scriptBlockEnabled and the range accepted by SetScriptBlock.
                    if ((scriptBlockEnabled[i] == true) && (targetUrl.Contains(scriptBlockPaths[i]))) // 機能ONで禁止パスを含む
                    {
                        args.Cancel = true;                       // ナビゲート拒否
                        return;
                    }
                }

                // あるパスを含むURL指定禁止
                if (Helpers.ContainsText(targetUrl, "about:blank") == true)          // 空白BLANK画面になるスクリプト
                {
                    args.Cancel = true;                           // ナビゲート拒否
                    return;
                }
                else if (Helpers.ContainsText(targetUrl, "//api.b.st-hatena.com"))   // はてなスクリプト
                {
                    args.Cancel = true;  // ナビゲート拒否
                    return;
                }
                else if (Helpers.ContainsText(targetUrl, @"//www.facebook.com/tr/"))                // Facebookスクリプト
                {
                    args.Cancel = true;  // ナビゲート拒否
                    return;
                }
                else if (Helpers.ContainsText(targetUrl, @"//connect.facebook.net"))       // Facebookスクリプト
                {
                    args.Cancel = true;  // ナビゲート拒否
                }
            }
            catch (Exception)
            {
            }
        }

        // 新しいウィンドウを開く場合
        private void OnNewWindowRequested(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Instead of a popup, the link target is loaded in this control and the new window
                // is refused. Before any link event, targetUrl is the "" set in
                // InitializeSettings. If Navigate throws, Cancel is never set and the new window
                // is allowed.
                Navigate(targetUrl);  // 目的リンクのURLに移動
                e.Cancel = true;                                                   // 新しいウィンドウを出ないように拒否
            }
            catch (Exception)
            {
            }
        }

        // ページ読込完了
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);
            // DocumentCompleted also fires for each frame, with that frame's URL. Only the
            // top-level document, whose URL equals the control's Url, sets the flag the wait loops
            // read.
            if (e.Url == this.Url)
            {
                isDocumentCompleted = true;                  // ページ読み込み完了フラグ
            }
        }

        // 常時カスタマイズ
        private void InitializeSettings()
        {
            try
            {
                // 処理モード
                isWaitingEnabled = true;

                // URLナビゲーション完了フラグ
                isDocumentCompleted = false;

                // 遷移先URL
                targetUrl = "";

                // ナビゲーション禁止URL（リンク単位）
                scriptBlockEnabled = new bool[ScriptBlockCount] { false, false };
                // Paths start as null. Disabled slots are never read, so this causes no exception
                // until SetScriptBlock enables a slot.
                scriptBlockPaths = new string[ScriptBlockCount];

                // ナビゲーション禁止URL（ナビゲート前）
                urlBlockEnabled = new bool[UrlBlockCount] { false };
                urlBlockPaths = new string[UrlBlockCount];

                // タイムアウト
                waitTimeouts = new TimeSpan[11];
                // waitTimeouts[i] is i seconds for i from 0 to 10, so the timeIndex given to
                // WaitWhile and WaitUntilReady is a number of seconds. For example, 3 selects 3 s.
                // An index outside 0 to 10 throws inside their try, and they return false.
                for (int i = 0; i <= 10; i++)
                {
                    waitTimeouts[i] = new TimeSpan(0, 0, i);
                }

                // URLナビゲーション禁止はすべて禁止プロパティfalse
                for (int i = 0; i < ScriptBlockCount; i++)
                {
                    scriptBlockEnabled[i] = false;
                }
                for (int i = 0; i < UrlBlockCount; i++)
                {
                    urlBlockEnabled[i] = false;
                }
            }
            catch (Exception)
            {
            }
        }

        // 同期待を使わないモードに切替
        public void ClearWaiting()
        {
            isWaitingEnabled = false;
        }

        // ページ移動して同期待ち
        public bool NavigateAndWait(string url)
        {
            try
            {
                // Delegates with a fixed afterMode of 2. A page found ready by polling therefore
                // also passes 2 to Helpers.WaitSeconds before true is returned. A timeout returns
                // false.
                isWaitingEnabled = false;
                if (NavigateWithTimeout(url, 2) == false)  // 同期待ち
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // DOMのページ読込完了まで待機
        // url       ：URL
        // afterMode ：読込完了後に待機する秒数
        public bool NavigateWithTimeout(string url, int afterMode)
        {
            bool timedOut = false;

            try
            {
                // 共通処理
                isWaitingEnabled = false;
                // The flag is cleared before Navigate, so a completion left over from an earlier
                // page cannot end this wait at once.
                isDocumentCompleted = false;
                Navigate(url);

                // ページの完了を待機する
                timedOut = false;

                DateTime st = DateTime.Now;
                // A ReadyState of Interactive is accepted as well as Complete, so the loop can end
                // before every resource has loaded; afterMode adds a pause for that case. A run
                // that takes longer than pageTimeout (10 s) stops the load and reports a timeout.
                while (isDocumentCompleted == false)
                {
                    // 初回ナビゲート中にタイムアウト時間過ぎた場合
                    if (DateTime.Now - st > pageTimeout)
                    {
                        isDocumentCompleted = true;  // ページ読込完了フラグをONに設定
                        // StopLoading also sets isDocumentCompleted and halts the load, so the
                        // control is not still loading when false is returned.
                        StopLoading();       // ページ移動停止
                        timedOut = true;
                        break;
                    }

                    // ナビゲート終了のタイミングは（近くまで）わかるが、ユーザ待ち時間はユーザ側の設定なので、動的デカ体の待ちにした
                    if (this.IsBusy == false)// URLナビゲーションしてない
                    {
                        // ページの完了
                        if ((this.ReadyState == WebBrowserReadyState.Interactive) ||
                            (this.ReadyState == WebBrowserReadyState.Complete))
                        {
                            // 設定時間分動画像読込み待機（ここでは単なる待ちあわせ）
                            if (afterMode > 0)
                            {
                                Helpers.WaitSeconds(afterMode);  // 画像待ち
                            }
                            isDocumentCompleted = true;  // ページ読込完了フラグをONに設定
                            break;
                        }
                    }

                    // The browser works on this UI thread. Without pumping messages here it would
                    // never advance, and OnDocumentCompleted could never run. Other UI events,
                    // such as clicks, can also run re-entrantly during the wait.
                    Application.DoEvents();
                }

                // Only a timeout returns false. A ready page found by polling,
                // or isDocumentCompleted set from outside this loop (OnDocumentCompleted or
                // StopLoading while DoEvents pumps messages), returns true.
                if (timedOut == true)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // ページ読込クリア
        public void NavigateBlank()
        {
            try
            {
                isWaitingEnabled = true;
                // Starts loading a blank page and returns at once, without waiting for completion.
                Navigate("about:blank");
            }
            catch (Exception)
            {
            }
        }

        // 完了待機
        // fg           ：判定フラグの名前
        // off          ：この関数で判定フラグをOFFする：タスク入力はしたが、結果待ちだけしたい場合フラグを再定義が必要
        // timeIndex    ：待ち時間
        public bool WaitWhile(ref bool fg, bool off, int timeIndex)
        {
            bool timedOut = false;
            try
            {
                DateTime st = DateTime.Now;
                // fg is passed by ref and re-read on each pass, so a field that an event handler
                // changes during DoEvents ends the wait. A by-value copy would never change.
                // MemoryManagedBrowser passes its isNavigating field this way.
                while (fg == true)
                {
                    // 待ち時間を判定
                    if (DateTime.Now - st > waitTimeouts[timeIndex])
                    {
                        // On timeout the load is stopped; StopLoading also sets
                        // isDocumentCompleted.
                        StopLoading();       // ページ移動停止
                        timedOut = true;
                        break;
                    }

                    Application.DoEvents();
                }

                // With off true, the load is stopped after the wait ends, whether fg cleared or
                // the wait timed out.
                if (off == true)
                {
                    StopLoading();       // ページ移動停止
                }

                if (timedOut == true)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // 完了待機
        // timeIndex    ：待ち時間
        // afterMode    ：完了後に待機する秒数
        public bool WaitUntilReady(int timeIndex, int afterMode)
        {
            bool timedOut = false;
            try
            {
                // Does not navigate; it waits on whatever is already loading. If the control is
                // already idle and Interactive or Complete, it returns true after the afterMode
                // pause, on the first pass.
                DateTime st = DateTime.Now;
                // As in NavigateWithTimeout, a ready state found by polling returns true; only a
                // timeout returns false.
                while (true)
                {
                    // 待ち時間を判定
                    if (DateTime.Now - st > waitTimeouts[timeIndex])
                    {
                        StopLoading();       // ページ移動停止
                        timedOut = true;
                        break;
                    }

                    // ナビゲート終了のタイミングは（近くまで）わかるが、ユーザ待ち時間はユーザ側の設定なので、動的デカ体の待ちにした
                    if (this.IsBusy == false)// URLナビゲーションしてない
                    {
                        // ページの完了
                        if ((this.ReadyState == WebBrowserReadyState.Interactive) ||
                            (this.ReadyState == WebBrowserReadyState.Complete))
                        {
                            // 設定時間分動画像読込み待機（ここでは単なる待ちあわせ）
                            if (afterMode > 0)
                            {
                                Helpers.WaitSeconds(afterMode);  // 画像待ち
                            }
                            break;
                        }
                    }

                    Application.DoEvents();
                }

                if (timedOut == true)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // ページ移動停止
        public void StopLoading()
        {
            // The flag is set before Stop, so any NavigateWithTimeout loop sees completion on its
            // next pass even if stopping raises no DocumentCompleted.
            isDocumentCompleted = true;
            Stop();
        }

        // スクリプトエラーダイアログの表示設定
        public void ShowScriptErrorDialogs(bool show)
        {
            // The mapping is inverted: show true clears ScriptErrorsSuppressed, and show false
            // sets it.
            if (show == true)
            {
                ScriptErrorsSuppressed = false;
            }
            else
            {
                ScriptErrorsSuppressed = true;
            }
        }

        // UserAgent取得
        public string GetUserAgent()
        {
            try
            {
                // The result is whatever the call wrote into the 255-character builder. The return
                // code and size are not inspected, so a failed call yields the builder's current
                // text, empty if nothing was written, rather than an exception.
                StringBuilder UAbuf = new StringBuilder(255);

                int size = 0;

                // The same option code as SetUserAgent, so this reads back the value that
                // SetUserAgent writes.
                UrlMkGetSessionOption(0x10000001, UAbuf, UAbuf.Capacity, ref size, 0);
                return UAbuf.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

        // UserAgent設定
        public void SetUserAgent(string userAgent)
        {
            try
            {
                // A null userAgent throws inside the try and the agent is left unchanged.
                UrlMkSetSessionOption(0x10000001, userAgent, userAgent.Length, 0);
            }
            catch (Exception)
            {
            }
        }

        // 禁止URL設定（リンク単位）
        public bool SetScriptBlock(int no, bool onoff, string path)
        {
            // Valid slot numbers are 0 and 1. Any other number returns false and changes nothing.
            // For example, SetScriptBlock(1, true, "/widget/") makes OnBeforeNavigateLink cancel
            // any link whose URL contains "/widget/".
            try
            {
                // 定義外指定
                if (no < 0)
                {
                    return false;
                }

                if (no >= ScriptBlockCount)
                {
                    return false;
                }

                // 機能ON/OFFと禁止パスを設定
                if (onoff == true)
                {
                    scriptBlockEnabled[no] = true;
                    // An empty path blocks every link because Contains("") is true. A null path
                    // makes the check throw, and the link is then allowed.
                    scriptBlockPaths[no] = path;
                }
                else
                {
                    scriptBlockEnabled[no] = false;
                    // Turning a slot off also resets its path to "", so no earlier path stays in
                    // the array.
                    scriptBlockPaths[no] = "";
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // 禁止URL設定（ナビゲート前）
        public bool SetUrlBlock(int no, bool onoff, string path)
        {
            // Only slot 0 exists here, so SetUrlBlock(1, ...) returns false. An enabled path is
            // checked by OnNavigatingFilter before the fixed fragment list.
            try
            {
                // 定義外指定
                if (no < 0)
                {
                    return false;
                }

                if (no >= UrlBlockCount)
                {
                    return false;
                }

                // 機能ON/OFFと禁止パスを設定
                if (onoff == true)
                {
                    urlBlockEnabled[no] = true;
                    // An empty path blocks every URL; a null path makes the check throw and lets
                    // the URL through.
                    urlBlockPaths[no] = path;
                }
                else
                {
                    urlBlockEnabled[no] = false;
                    urlBlockPaths[no] = "";
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // ナビゲート可否
        public bool CanNavigate()
        {
            try
            {
                // Always returns true.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // 入力操作
        // プロセスとHTMLドキュメント間のメモリ解放を試みる（プロセスが対象）
        public void ReleaseMemory()
        {
            try
            {
                // The first Collect queues unreachable objects that have finalizers;
                // WaitForPendingFinalizers runs those finalizers; the second Collect reclaims what
                // they released. EmptyWorkingSet then trims the process working set, which lowers
                // the figure IsWorkingSetAbove reads but not private memory.
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
                System.GC.Collect();

                EmptyWorkingSet(Process.GetCurrentProcess().Handle);
            }
            catch (Exception)
            {
            }
        }

        // プロセスとHTMLドキュメント間のメモリ解放を試みる（HTMLドキュメントも含む）：停止ブレイク含む
        public void ResetBrowser()
        {
            try
            {
                // The load is stopped both before and after the memory release. Each StopLoading
                // also sets isDocumentCompleted.
                StopLoading();
                ReleaseMemory();
                StopLoading();
            }
            catch (Exception)
            {
            }
        }

        // プロセスとHTMLドキュメント間のメモリ解放を試みる（HTMLドキュメントも含む）：停止ブレイク含む：リフレッシュ含む
        public void RefreshAndWait(int afterTime)
        {
            try
            {
                // Refresh on a WebBrowser reloads the current document. afterTime is passed to
                // Helpers.WaitSeconds only when it is positive, and the method does not wait for
                // the reload to complete.
                StopLoading();
                ReleaseMemory();
                this.Refresh();

                if (afterTime > 0)
                {
                    Helpers.WaitSeconds(afterTime);  // 画像待ち
                }
            }
            catch (Exception)
            {
            }
        }

        // ページ移動操作
        public void NavigateToSpillPage()
        {
            try
            {
                // Loads a fixed page through NavigateAndWait. The success result is discarded.
                NavigateAndWait("https://www.ugtop.com/spill.shtml");
            }
            catch (Exception)
            {
            }
        }
    }

    // ------------------------------------------------------------
    // WebBrowserのクライアントサイト
    // ------------------------------------------------------------
    [ComVisible(true)]
    public partial class BrowserSite : Control,
                            IOleClientSite,
                            IDocHostShowUI
    {
        // イベントサイン付デリゲートを作成
        public delegate void HelpRequestHandler(object sender, HelpRequestEventArgs e);
        /// <summary>
        /// Handled and DispatchObjectHit are the only members a handler can set; the rest are fixed
        /// by the constructor.
        /// </summary>
        public class HelpRequestEventArgs
        {
            private bool handled;
            public bool Handled
            {
                get { return handled; }
                set { handled = value; }
            }

            private IntPtr handle;
            public IntPtr Handle
            {
                get { return handle; }
                private set { handle = value; }
            }

            private string helpFile;
            public string HelpFile
            {
                get { return helpFile; }
                private set { helpFile = value; }
            }

            private uint command;
            public uint Command
            {
                get { return command; }
                private set { command = value; }
            }

            private uint data;
            public uint Data
            {
                get { return data; }
                private set { data = value; }
            }

            private System.Drawing.Point mousePosition;
            public System.Drawing.Point MousePosition
            {
                get { return mousePosition; }
                private set { mousePosition = value; }
            }

            private object dispatchObjectHit;
            public object DispatchObjectHit
            {
                get { return dispatchObjectHit; }
                set { dispatchObjectHit = value; }
            }

            /// <summary>
            /// RaiseHelpRequested converts the native POINT to a System.Drawing.Point before
            /// calling this constructor. Handled starts false.
            /// </summary>
            public HelpRequestEventArgs(IntPtr handle, string helpFile, uint command, uint data, System.Drawing.Point mousePosition, object dispatchObjectHit)
            {
                this.Handle = handle;
                this.HelpFile = helpFile;
                this.Command = command;
                this.Data = data;
                this.MousePosition = mousePosition;
                this.DispatchObjectHit = dispatchObjectHit;
            }
        }

        // イベントサイン付デリゲートを作成
        public delegate void MessageRequestHandler(object sender, MessageRequestEventArgs e);
        /// <summary>
        /// Cancel and Result are the only members a handler can set; the rest are fixed by the
        /// constructor.
        /// </summary>
        public class MessageRequestEventArgs
        {
            private bool cancel;
            public bool Cancel
            {
                get { return cancel; }
                set { cancel = value; }
            }

            private IntPtr handle;
            public IntPtr Handle
            {
                get { return handle; }
                private set { handle = value; }
            }

            private string text;
            public string Text
            {
                get { return text; }
                private set { text = value; }
            }

            private string caption;
            public string Caption
            {
                get { return caption; }
                private set { caption = value; }
            }

            private uint messageType;
            public uint MessageType
            {
                get { return messageType; }
                private set { messageType = value; }
            }

            private string helpFile;
            public string HelpFile
            {
                get { return helpFile; }
                private set { helpFile = value; }
            }

            private uint helpContext;
            public uint HelpContext
            {
                get { return helpContext; }
                private set { helpContext = value; }
            }

            private int result;
            public int Result
            {
                get { return result; }
                set { result = value; }
            }

            public MessageRequestEventArgs(IntPtr handle, string text, string caption, uint messageType, string helpFile, uint helpContext, ref int result)
            {
                this.Handle = handle;
                this.Text = text;
                this.Caption = caption;
                this.MessageType = messageType;
                this.HelpFile = helpFile;
                this.HelpContext = helpContext;
                // Result takes a copy of the ref argument. Setting Result later does not change the
                // caller's variable by itself.
                this.Result = result;
            }
        }

        // 紐づけるWebBrowser
        private WebBrowser browser;

        // イベントを登録
        public event HelpRequestHandler HelpRequested;
        public event MessageRequestHandler MessageRequested;

        // コンストラクタ
        public BrowserSite(WebBrowser ie)
        {
            try
            {
                // Registers this control as the OLE client site of the browser's ActiveX object,
                // so IDocHostShowUI calls for help and message boxes arrive here. If
                // ActiveXInstance is still null, nothing is attached, and no code here attaches it
                // later.
                browser = ie;
                if (browser != null && browser.ActiveXInstance != null)
                {
                    ((IOleObject)browser.ActiveXInstance).SetClientSite(this);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Both interface methods forward to the private raisers. The int returned is an HRESULT: 0
        /// (S_OK) tells the browser the host handled the request, and 1 (S_FALSE) lets it show its
        /// default UI.
        /// </summary>
        int IDocHostShowUI.ShowHelp(IntPtr handle, string helpFile, uint command, uint data, POINT mousePosition, object dispatchObjectHit)
        {
            return RaiseHelpRequested(handle, helpFile, command, data, mousePosition, dispatchObjectHit);
        }

        int IDocHostShowUI.ShowMessage(IntPtr handle, string text, string caption, uint messageType, string helpFile, uint helpContext, ref int result)
        {
            return RaiseMessageRequested(handle, text, caption, messageType, helpFile, helpContext, ref result);
        }

        // ヘルプ表示要求 → HelpRequested
        private int RaiseHelpRequested(IntPtr handle, string helpFile, uint command, uint data, POINT mousePosition, object dispatchObjectHit)
        {
            // With no subscriber, Handled stays false and 1 is returned, so the browser shows its
            // own help.
            HelpRequestEventArgs e = new HelpRequestEventArgs(handle, helpFile, command, data, new System.Drawing.Point(mousePosition.X, mousePosition.Y), dispatchObjectHit);
            if (HelpRequested != null)
            {
                HelpRequested(this, e);
            }
            return e.Handled ? 0 : 1;
        }

        // メッセージ表示要求 → MessageRequested（Cancel でメッセージを表示しない）
        private int RaiseMessageRequested(IntPtr handle, string text, string caption, uint messageType, string helpFile, uint helpContext, ref int result)
        {
            // The incoming result is copied into e.Result. After the handlers run, it is copied
            // back through the ref parameter, which is how a handler's Result reaches the browser.
            // For example, a handler that sets Cancel to true and Result to 1 makes this return 0
            // with result 1, and no message box is shown.
            MessageRequestEventArgs e = new MessageRequestEventArgs(handle, text, caption, messageType, helpFile, helpContext, ref result);
            if (MessageRequested != null)
            {
                MessageRequested(this, e);
            }
            result = e.Result;
            return e.Cancel ? 0 : 1;
        }

        public void __n5feceb66ffc86f38d952786c(ref object pDoc)
        {
        }

        /// <summary>
        /// GetMoniker, ShowObject and RequestNewObjectLayout have empty bodies, so these
        /// client-site calls return with no effect and leave ref arguments as passed in.
        /// </summary>
        public void GetMoniker(int dwScope, int dwFlags, ref object ppmk)
        {
        }

        public void __n4e07408562bedb8b60ce05c1(bool fEnabled)
        {
        }

        public void ShowObject()
        {
        }

        public void __nef2d127de37b942baad06145()
        {
        }

        public void RequestNewObjectLayout()
        {
        }
    }

    // -------------------------
    // ウェッブブラウザ
    // -------------------------
    public class MemoryManagedBrowser : FilteredWebBrowser
    {
        private bool isExtendedCheck;

        // 様々な情報(共通)
        protected string pendingUrl;
        protected string pendingTitle;
        protected string pendingFilter;
        protected string pendingTarget;

        private bool isNavigating;

        // コンストラクタ
        public MemoryManagedBrowser()
        {
            this.isExtendedCheck = false;

            this.pendingUrl = "";
            this.pendingTitle = "";
            this.pendingFilter = "";
            this.pendingTarget = "";

            this.isNavigating = false;

            // False hides script error dialogs.
            this.ShowScriptErrorDialogs(false);
        }

        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);
            // base runs first so FilteredWebBrowser still sets isDocumentCompleted. A top-level
            // completion then clears isNavigating, which ends the WaitWhile in NavigateAndRelease.
            if (e.Url == this.Url)
            {
                if (this.isNavigating == true)
                {
                    this.isNavigating = false;
                }
            }
        }

        // ページ移動して完了を待機（指定時はメモリ解放）
        public void NavigateAndRelease(string linkUrl, int afterMode, bool releaseMemory)
        {
            try
            {
                // isNavigating is set before navigating, so only the DocumentCompleted override, a
                // timeout, or the clearing below can release the second wait. For example, with
                // afterMode 5 the call can poll up to 10 s for readiness, pause 3 s, and then wait
                // up to 5 s more for the completion event.
                this.isNavigating = true;
                // On a NavigateWithTimeout timeout the flag is cleared, so the following WaitWhile
                // returns at once instead of waiting again.
                if (this.NavigateWithTimeout(linkUrl, 3) == false)  // 同期待
                {
                    if (this.isNavigating == true)
                    {
                        this.isNavigating = false;
                    }
                }
                // afterMode is used as the WaitWhile time index, so it means 0 to 10 seconds. An
                // out-of-range value makes WaitWhile return false, and the flag is cleared.
                if (this.WaitWhile(ref this.isNavigating, false, afterMode) == false)    // 読込完了待ち
                {
                    if (this.isNavigating == true)
                    {
                        this.isNavigating = false;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs even when an exception was swallowed above, so a requested release always
                // happens.
                if (releaseMemory == true)
                {
                    this.ReleaseMemory();
                }
            }
        }

        // いろんなキャッシュを削除（通信が完了しないトラブルになりがち）
        public void ClearAuthCache()
        {
            try
            {
                // A null Document throws a NullReferenceException, and the catch returns without
                // clearing anything.
                this.Document.ExecCommand("ClearAuthenticationCache", false, null);
            }
            catch (Exception)
            {
                return;
            }
        }

        // プロセスで使用してる物理メモリ（内部的にはまだ使用可能なメモリ）のサイズ
        public bool IsWorkingSetAbove(int memCapacity)
        {
            try
            {
                // The byte count is integer-divided twice, which truncates to whole MiB. For
                // example, 524,287,999 bytes gives 499, so a memCapacity of 500 returns false.
                long wkSet = Environment.WorkingSet;    // 過去最大幅から共通利用分まで含む
                wkSet = (wkSet / 1024) / 1024;

                if (wkSet >= memCapacity)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // プロセスで使用してるプライベートメモリのサイズ
        public bool IsPrivateMemoryAbove(int memCapacity)
        {
            Process ps = Process.GetCurrentProcess();

            try
            {
                // Refresh discards the Process object's cached figures, so the value read next is
                // current.
                ps.Refresh();
                long dataMemSize = ps.PrivateMemorySize64;
                dataMemSize = (dataMemSize / 1024) / 1024;

                if (dataMemSize >= memCapacity)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // 入力操作・空画面・リフレッシュ・画像シンクロ
        public void ResetAndRefresh()
        {
            try
            {
                // The order is: stop and trim memory, start a blank page, pause, reload, pause
                // again. Both pauses go through Helpers.WaitSeconds(3).
                ResetBrowser();
                this.NavigateBlank();
                Helpers.WaitSeconds(3);
                this.Refresh();// 表示更新
                Helpers.WaitSeconds(3);
            }
            catch (Exception)
            {
            }
        }

        // プロセスで使用してるメモリサイズを調べて閾値を超えたとき処理前にメモリ解放
        public void ReleaseIfOverLimit(int memCapacity)
        {
            try
            {
                // Only the working-set figure is compared, not private memory.
                if (IsWorkingSetAbove(memCapacity))  // 物理メモリが閾値超えたとき
                {
                    this.ReleaseMemory();  // メモリ解放を試みる
                }
            }
            catch (Exception)
            {
            }
        }
    }

    // 画像・リンク先等のダウンロード
    public class ImageDownloader
    {
        // 画像ファイル保存パス
        private string imageFolder;
        public string ImageFolder
        {
            get { return this.imageFolder; }
            set { this.imageFolder = value; }
        }

        // デフォルトコンストラクタ
        public ImageDownloader()
        {
            // The folder is not created here or in FileDownloader; it must already exist for a
            // save to succeed.
            this.imageFolder = Application.StartupPath + "\\Image";
        }

        // ------- ------- ------- ------- ------- ------- ------- ------- ------- ------- -------
        // 説明   ：HTML中の画像をダウンロードし、指定場所に保存
        // ｵﾌﾟｼｮﾝ ：url：文書があるURL
        // 戻り値 ：成功True、失敗false
        // ------- ------- ------- ------- ------- ------- ------- ------- ------- ------- -------
        public bool DownloadImages(string url)
        {
            bool rt = true;

            try
            {
                string fileUrl, fileName, filePath;
                string imgAlt, imgWidth, imgHeight;
                // The SynchronousBrowser is never added to a form and is disposed by the using
                // declaration when the try block ends. NavigateAndWait's result is ignored, so
                // after a 10 s timeout whatever document has loaded is still scanned.
                FileDownloader downloader = new FileDownloader(); // Webパケット通信オブジェクト
                using SynchronousBrowser browser = new SynchronousBrowser();

                browser.NavigateAndWait(url);

                HtmlDocument html = browser.Document;

                // 画像読込
                foreach (HtmlElement ele in html.GetElementsByTagName("img"))
                {
                    fileUrl = ele.GetAttribute("src");
                    imgAlt = ele.GetAttribute("alt");
                    imgWidth = ele.GetAttribute("width");
                    imgHeight = ele.GetAttribute("height");

                    fileName = Path.GetFileName(fileUrl);

                    // 画像のダウンロード
                    if (!string.IsNullOrEmpty(fileUrl))
                    {
                        filePath = imageFolder + "\\" + fileName;
                        // Each download overwrites rt, so the returned value reflects the last
                        // DownloadFile call, or true when none ran. Any exception gives false.
                        rt = downloader.DownloadFile(fileUrl, filePath, false);
                    }
                }

                // リンク先読込
                foreach (HtmlElement ele in html.GetElementsByTagName("A"))
                {
                    fileUrl = ele.GetAttribute("href");

                    // リンク先のダウンロード
                    if (!string.IsNullOrEmpty(fileUrl))
                    {
                        // Links are downloaded only when Helpers.IsImageFile accepts their URL;
                        // other links are skipped.
                        if (Helpers.IsImageFile(fileUrl) == true)     // 画像の拡張子のときだけ結ぶ
                        {
                            filePath = imageFolder + "\\" + Path.GetFileName(fileUrl);

                            rt = downloader.DownloadFile(fileUrl, filePath, false);
                        }
                    }
                }
            }
            catch (Exception)
            {
                rt = false;
            }
            return rt;
        }

        // ------- ------- ------- ------- ------- ------- ------- ------- ------- ------- -------
        // 説明   ：HTML中のリンク先をダウンロードし、指定場所（メモリからファイルに保存）
        // ｵﾌﾟｼｮﾝ ：url：文書があるURL
        // 戻り値 ：成功True、失敗false
        // ------- ------- ------- ------- ------- ------- ------- ------- ------- ------- -------
        public bool DownloadLinks(string url)
        {
            // Same steps as the link pass of DownloadImages, without the img pass.
            bool rt = true;

            try
            {
                string fileUrl, filePath;
                FileDownloader downloader = new FileDownloader(); // Webパケット通信オブジェクト
                using SynchronousBrowser browser = new SynchronousBrowser();

                browser.NavigateAndWait(url);

                HtmlDocument html = browser.Document;

                // リンク先読込
                foreach (HtmlElement ele in html.GetElementsByTagName("A"))
                {
                    fileUrl = ele.GetAttribute("href");

                    // リンク先のダウンロード
                    if (!string.IsNullOrEmpty(fileUrl))
                    {
                        if (Helpers.IsImageFile(fileUrl) == true)     // 画像の拡張子のときだけ結ぶ
                        {
                            filePath = imageFolder + "\\" + Path.GetFileName(fileUrl);

                            rt = downloader.DownloadFile(fileUrl, filePath, false);
                        }
                    }
                }
            }
            catch (Exception)
            {
                rt = false;
            }
            return rt;
        }
    }

    // ダウンロード
    public class FileDownloader
    {
        // URL→ローカル保存(ローカルフォルダが存在しているかはチェックしていないので、自己で存在を
        // 確認しておくこと
        public bool DownloadFile(string url, string filePath, bool renameMode)
        {
            bool rt = true;
            string savePath = filePath;
            Stream st = null;
            FileStream fs = null;

            try
            {
                // A blank URL or path returns false before any network or file work.
                if (Helpers.IsNotBlank(url) == false)
                {
                    return false;
                }

                if (Helpers.IsNotBlank(savePath) == false)
                {
                    return false;
                }

                // 保存先ファイル名の重複を回避
                Helpers.MakeUniqueFilePath(ref savePath, renameMode);

                // The ref call above may have changed savePath, and the file is written to the
                // path it leaves. The response is obtained before the file is created, so a
                // request that throws, such as on an HTTP error status, creates no file.
                HttpWebResponse res = (HttpWebResponse)HttpWebRequest.Create(url).GetResponse();
                st = res.GetResponseStream();
                fs = new FileStream(savePath, FileMode.Create, FileAccess.Write);
                //ファイルに書き込む
                byte[] buffer = new byte[1024];
                int readSize = 0;

                // Copies the response in 1024-byte chunks until Read returns 0 at the end of the
                // stream.
                while ((readSize = st.Read(buffer, 0, buffer.Length)) > 0)
                {
                    fs.Write(buffer, 0, readSize);
                }
            }
            catch (Exception)
            {
                rt = false;
            }
            finally
            {
                //後始末
                if (fs != null)
                {
                    // The file is closed before the response stream, and both are closed on
                    // success or failure.
                    fs.Close();
                }

                if (st != null)
                {
                    st.Close();
                }
            }

            return rt;
        }
    }

    /// <summary>
    /// A WebBrowser whose NavigateAndWait blocks until the top-level document completes or 10 s
    /// pass. New windows are refused and script errors are suppressed.
    /// </summary>
    public class SynchronousBrowser : WebBrowser
    {
        // ページ読込タイムアウト
        private TimeSpan pageTimeout = new TimeSpan(0, 0, 10);

        private bool documentCompleted;
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            // base is not called, so the DocumentCompleted event is never raised for subscribers
            // of this control. Only completion of the top-level page sets documentCompleted.
            if (e.Url == this.Url)
            {
                documentCompleted = true;
            }
        }

        // 新しいウィンドウを開く場合
        protected override void OnNewWindow(System.ComponentModel.CancelEventArgs e)
        {
            // Popups are refused outright, with no redirect into this control.
            e.Cancel = true;
        }

        // コンストラクタ
        public SynchronousBrowser()
        {
            // エラーダイアログを出さない
            this.ScriptErrorsSuppressed = true;
        }

        // ドキュメント読込
        public bool NavigateAndWait(string doc)
        {
            // documentCompleted is cleared before Navigate, so a completion raised during the call
            // still counts. A false result means 10 seconds passed without one.
            documentCompleted = false;
            this.Navigate(doc);

            DateTime st = DateTime.Now;
            while (documentCompleted == false)
            {
                // On timeout, false is returned without stopping the load.
                if (DateTime.Now - st > pageTimeout)
                {
                    return false;
                }

                Application.DoEvents();
            }
            return true;
        }
    }

    // ウェブページをレンダリングしてBitmapに描画
    public class ScreenshotBrowser : WebBrowser
    {
        /// <summary>
        /// The values follow the OLE DVASPECT constants. Only Content is used, in DrawWithOle.
        /// </summary>
        public enum DrawAspect : int
        {
            Content = 1,
            Thumbnail = 2,
            Icon = 4,
            DocumentPrint = 0x8,
        }

        // WebBrowserで描画開始のタイミングを図る(非表示にすると描画されなくなる)
        private bool renderStarted;

        [DllImport("ole32")]
        private static extern int OleDraw(IntPtr pUnk, ScreenshotBrowser.DrawAspect dwAspect, IntPtr hdcDraw, ref Rectangle lprcBounds);

        /// <summary>
        /// NavigateAndRender gives up after 5 s.
        /// </summary>
        private TimeSpan renderTimeout = new TimeSpan(0, 0, 5);
        private bool autoFileName;    // ファイル名自動生成1、固定名0
        private bool isCaptured;    // レンダリング完了1
        private string saveFolder;  // ファイル保存場所
        private string captureFile; // 固定名で保存する場合のファイル名
        private int imageFormatIndex;     // 保存形式 0:bmp 1:png 2:jpg

        // コンストラクタ
        public ScreenshotBrowser()
        {
            // Scroll bars are disabled so they are not drawn into the image. Dock None lets
            // SaveBitmap resize the control to the full page.
            this.autoFileName = false;
            this.isCaptured = false;
            this.saveFolder = Application.StartupPath;
            this.imageFormatIndex = 0;
            ScriptErrorsSuppressed = true;
            ScrollBarsEnabled = false;
            this.Dock = DockStyle.None;
        }

        // 保存パス
        public string SaveFolder
        {
            get { return this.saveFolder; }
            set { this.saveFolder = value; }
        }

        //イベントハンドラで非同期の完了を判断する
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);
            // There is no URL check, so the first DocumentCompleted, which may come from a frame,
            // triggers the capture. isCaptured blocks repeats until NavigateAndRender resets it.
            // The capture runs inside this event while NavigateAndRender pumps messages, and
            // setting renderStarted afterwards ends that loop.
            if (this.isCaptured == false)
            {
                this.CapturePage();//キャプチャ
                this.isCaptured = true;
                this.renderStarted = true;
            }
        }

        // 新しいウィンドウを開く場合
        protected override void OnNewWindow(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        public int ImageFormat
        {
            // Write-only: 0 saves bmp, 1 png, 2 jpg, and any other value bmp.
            set { this.imageFormatIndex = value; }
        }

        // ファイル名自動生成
        public bool CaptureTitled(string uri)
        {
            // autoFileName must be set before NavigateAndRender, because CapturePage reads it while
            // that call pumps messages.
            this.autoFileName = true;
            // true is returned whatever NavigateAndRender reports, including a timeout.
            this.NavigateAndRender(uri);
            return true;
        }

        // 名前が付けられない場合があるので、固定名で保存する
        public bool CaptureToPath(string uri, string file)
        {
            // file is a base path without an extension; SaveBitmap appends one. For example,
            // @"C:\shots\page" with ImageFormat 1 saves C:\shots\page.png.
            this.autoFileName = false;
            this.captureFile = file;
            this.NavigateAndRender(uri);
            return true;
        }

        // ページを読み込んで暇になったらキャンバスに描画
        private bool NavigateAndRender(string uri)
        {
            // Both flags are reset before navigating, so an earlier capture can neither end this
            // wait nor block the new capture.
            this.isCaptured = false;
            renderStarted = false;
            this.Navigate(uri);
            DateTime st = DateTime.Now;
            while (renderStarted == false)
            {
                // After the timeout, isCaptured stays false, so a later completion can still take
                // the capture.
                if (DateTime.Now - st > renderTimeout)
                {
                    return false;
                }
                Application.DoEvents();
            }
            return true;
        }

        //キャプチャを取る
        private bool CapturePage()
        {
            bool rt = true;
            try
            {
                string basePath;
                // ファイル名自動生成
                if (this.autoFileName == true)
                {
                    string title = Document.Title;//HTMLのタイトル
                    Helpers.ReplaceInvalidFileNameChars(ref title);//ファイル名がつけられない文字を_に置換
                    basePath = this.saveFolder + "\\" + title;
                    Helpers.MakeUniqueFilePath(ref basePath, false);
                }
                else   // 名前が付けられない場合お代行の策
                {
                    // The name given to CaptureToPath.
                    basePath = this.captureFile;
                }
                // 画像生成
                this.SaveBitmap(basePath);
            }
            catch
            {
                // The result is not read by OnDocumentCompleted, which marks the page captured
                // even when this fails.
                rt = false;
            }
            return rt;
        }

        // Webページをbitmapの形式で指定フォルダに保存
        private bool SaveBitmap(string basePath)
        {
            bool rt = true;
            try
            {
                string filePath;
                // The body's scroll rectangle gives the full document size. Resizing the control
                // to it lets DrawToBitmap render the whole page, not just the visible part. A null
                // Body throws, and the method returns false.
                int width = Document.Body.ScrollRectangle.Width;
                int height = Document.Body.ScrollRectangle.Height;
                this.Size = new Size(width, height);
                Bitmap bmp = new Bitmap(width, height);
                this.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                // Any index other than 1 or 2 saves a bmp; the extension is added to basePath here.
                switch (this.imageFormatIndex)
                {
                    case 0:
                        filePath = basePath + ".bmp";
                        bmp.Save(filePath, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                    case 1:
                        filePath = basePath + ".png";
                        bmp.Save(filePath, System.Drawing.Imaging.ImageFormat.Png);
                        break;
                    case 2:
                        filePath = basePath + ".jpg";
                        bmp.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                        break;
                    default:
                        filePath = basePath + ".bmp";
                        bmp.Save(filePath, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                }
                bmp.Dispose();
            }
            catch (Exception)
            {
                rt = false;
            }
            return rt;
        }

        // OleDrawでWebページを描画してJPEGで保存
        private bool DrawWithOle(string filePath)
        {
            // Unlike SaveBitmap, filePath is used as given with no extension added, and the format
            // is always JPEG.
            bool rt = true;
            try
            {
                int width = Document.Body.ScrollRectangle.Width;
                int height = Document.Body.ScrollRectangle.Height;
                this.Size = new Size(width, height);
                using (Bitmap bmp = new Bitmap(width, height))
                {
                    using (Graphics graphics = Graphics.FromImage(bmp))
                    {
                        // IntPtr形式でGraphicsオブジェクトのデバイスコンテキストハンドル(HDC)取得
                        IntPtr hdc = graphics.GetHdc();
                        // GetIUnknownForObject adds a reference, which the finally releases along
                        // with the HDC.
                        IntPtr ptrUnknown = Marshal.GetIUnknownForObject(this.ActiveXInstance);
                        try
                        {
                            Rectangle drawRC = new Rectangle(0, 0, width, height);
                            // OleDraw paints the Content aspect of the browser object into the
                            // bitmap's device context, within drawRC.
                            OleDraw(ptrUnknown, DrawAspect.Content, hdc, ref drawRC);
                        }
                        finally
                        {
                            Marshal.Release(ptrUnknown);
                            graphics.ReleaseHdc(hdc);
                        }
                        // jpgで保存
                        bmp.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);
                        graphics.Dispose();
                    }
                    bmp.Dispose();
                }
            }
            catch (Exception)
            {
                rt = false;
            }
            return rt;
        }
    }

    // 画像変換
    public class ImageResizer
    {
        // リサイズ
        // 倍率指定
        public bool SaveResizedByScale(string path, System.Drawing.Image img, double magnification)
        {
            // The cast truncates. For example, 801×600 at 0.5 gives 400×300. A result of 0 makes
            // new Bitmap throw an ArgumentException in SaveResizedToSize, which has no catch, so
            // the exception reaches the caller.
            int width = (int)(img.Width * magnification);
            int height = (int)(img.Height * magnification);
            return this.SaveResizedToSize(path, img, width, height);
        }

        // 固定サイズ
        public bool SaveResizedToSize(string path, System.Drawing.Image img, int width, int height)
        {
            string wkPath = path;

            // MakeUniqueFilePath may change wkPath. A false result returns before anything is
            // drawn or written.
            if (!Helpers.MakeUniqueFilePath(ref wkPath, false))
            {
                return false;
            }

            using (var bmp = new Bitmap(width, height))
            {
                using (var graphics = Graphics.FromImage(bmp))
                {
                    // 非線形処理：高画質なJPEGを保存
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

                    // The image is stretched to exactly width × height; the aspect ratio is kept
                    // only when the two sizes have the same ratio, as in SaveResizedByScale apart
                    // from truncation.
                    graphics.DrawImage(img, 0, 0, width, height);

                    //jpg(そのままファイル保存)のとき
                    bmp.Save(wkPath, System.Drawing.Imaging.ImageFormat.Jpeg);

                    graphics.Dispose();
                }
                bmp.Dispose();
            }

            // true is returned only after the JPEG is saved, whatever extension wkPath has. Save
            // or drawing exceptions are not caught and reach the caller.
            return true;
        }
    }
}
