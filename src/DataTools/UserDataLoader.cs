/*
 * Loads name and value pairs from user.dat and serves them by index. The constructor reads the
 * file at once, taking its lines in pairs, name first and then value. GetName and GetValue return
 * an empty string for any index outside the loaded range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.IO;
using System.Windows.Forms;


namespace DataTools
{
    public class UserDataLoader
    {
        List<string> names;               // 名前
        List<string> values;              // 値

        public UserDataLoader()
        {
            names = new List<string>();     // 名前
            values = new List<string>();    // 値
            // Load's result is not checked here. A missing file leaves both lists empty, and every
            // lookup returns an empty string.
            Load();
        }

        //---------------------------------------------------------------------
        //  database
        //---------------------------------------------------------------------
        /// <summary>
        /// user.dat を読み込む
        /// </summary>
        /// <returns>true: 成功, false: 失敗</returns>
        private bool Load()
        {
            bool result = true;
            try
            {
                // ファイル名
                string fileName = Helpers.GetAppPath() + "\\user.dat";

                // ユーザー情報ファイルがなければ
                if (Helpers.FileExists(fileName) == false)
                {
                    return false;
                }

                // Encoding.Default reads the file in the platform's default encoding.
                using (StreamReader fileIn = new StreamReader(fileName, Encoding.Default))
                {
                    while (fileIn.Peek() != (-1))
                    {
                        if (fileIn.Peek() == (-1))
                        {
                            break;
                        }
                        names.Add(fileIn.ReadLine());
                        // With an odd number of lines, the last ReadLine reaches the end of the
                        // stream and returns null. The final value is then null, and GetValue
                        // returns null for it.
                        values.Add(fileIn.ReadLine());
                    }
                }
            }
            catch (Exception ex)
            {
                // A read error keeps the pairs read before it in the lists.
                result = false;
            }

            return result;
        }



        public string GetName(int index)
        {
            if (index < 0)
            {
                return "";
            }
            if (index >= names.Count)
            {
                return "";
            }
            return names[index];
        }

        public string GetValue(int index)
        {
            if (index < 0)
            {
                return "";
            }
            if (index >= values.Count)
            {
                return "";
            }
            return values[index];
        }
    }
} // namespace
