/*
 * Stores search settings and a small table of key/value slots, in two classes that do not use each
 * other. KeywordSettings holds an ID count, a keyword and a search mode. Its constructor loads
 * them from keyword.txt in the application directory, and Save writes them back to that file as
 * one tab-separated line. SlotTable keeps ten slots in parallel arrays, each with a used flag. Add
 * fills the lowest free slot, SetSlot and ClearSlot address a slot by index, and the getters
 * return false or an empty string for indexes outside 0 to 9.
 */
using System;
using System.IO;
using System.Linq;
using DataTools;

namespace AmebaAutomation
{
    //========================================
    // キーワード設定クラス
    //========================================
    public class KeywordSettings
    {
        /// <summary>
        /// Set once in the constructor, so Save always writes to the same file the constructor read
        /// from.
        /// </summary>
        private string filePath; // ファイルパス
        private int maxIdCount;  // 取得するID数
        private string keyword;  // キーワード
        private int searchMode;  // 検索モード

        public int MaxIdCount
        {
            set { this.maxIdCount = value; }
            get { return this.maxIdCount; }
        }
        public string Keyword
        {
            set { this.keyword = value; }
            get { return this.keyword; }
        }
        public int SearchMode
        {
            set { this.searchMode = value; }
            get { return this.searchMode; }
        }

        // コンストラクタ
        public KeywordSettings()
        {
            // These defaults stay in effect when the file is missing or has no line with at least
            // three fields, because the constructor ignores Load's result.
            this.maxIdCount = 100;
            this.keyword = "";
            this.searchMode = 0;
            // ファイルパスの設定と読み込み
            this.filePath = Helpers.GetAppPath() + "\\keyword.txt";
            this.Load(filePath);
        }

        // ファイル書き込み用
        public void Save()
        {
            this.Write(filePath);
        }

        // ファイル読み込み(文字列)
        private bool Load(string filepath)
        {
            string readLine;
            bool bRetVal;
            char[] separator = new char[] { '\t' }; // 区切り文字
            string strtemp;

            try
            {
                if (Helpers.FileExists(filepath) == false)
                {
                    return false;
                }
                // Reads with code page 932, the same encoding Write uses, so non-ASCII keyword
                // characters come back unchanged.
                using (StreamReader reader = new StreamReader(filepath, System.Text.Encoding.GetEncoding(932)))
                {
                    while (reader.Peek() != -1)
                    {
                        if (reader.Peek() == -1)
                        {
                            break;
                        }
                        readLine = reader.ReadLine();
                        // Blank and whitespace-only lines are skipped.
                        if (string.IsNullOrEmpty(readLine) == false && readLine.Trim().Length > 0)
                        {
                            string[] strArray = readLine.Split(separator);
                            // Lines with fewer than three tab-separated fields are ignored. Each
                            // matching line overwrites all three values, so the last such line in
                            // the file wins. For example, Write produces "100\tabc\t0\t", which
                            // splits into "100", "abc", "0" and "", and so passes this check.
                            if (strArray.Count() > 2)
                            {
                                // 値を読み込み
                                strtemp = strArray[0].Trim();
                                // int.Parse throws on non-numeric text. The catch below turns that
                                // into a false result, and no later lines are read.
                                this.maxIdCount = int.Parse(strtemp); // 取得するID数
                                // The keyword is kept untrimmed, and it must not contain a tab, or
                                // the fields shift when the file is read back.
                                this.keyword = strArray[1];        // キーワード
                                // If this parse throws, the ID count and keyword have already been updated
                                // from this line, and Load returns false.
                                strtemp = strArray[2].Trim();
                                this.searchMode = int.Parse(strtemp); // 検索モード
                            }
                        }
                    }
                }
                // Also true when the file exists but no line matched, leaving the defaults in
                // place.
                bRetVal = true;
            }
            catch (Exception)
            {
                bRetVal = false;
            }
            return bRetVal;
        }

        // ファイル出力(文字列)
        private bool Write(string filepath)
        {
            try
            {
                // Passing false overwrites the file, so its whole content becomes the single line
                // built below.
                using (StreamWriter writer = new StreamWriter(filepath, false, System.Text.Encoding.GetEncoding(932)))
                {
                    string dataLineWork;
                    dataLineWork = this.maxIdCount.ToString() + "\t";
                    dataLineWork = dataLineWork + this.keyword + "\t";
                    // The trailing tab gives an empty fourth field when the line is read back, and
                    // Load ignores any field past the third.
                    dataLineWork = dataLineWork + this.searchMode.ToString() + "\t";

                    writer.WriteLine(dataLineWork);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    //========================================
    // 検索スロット管理クラス
    //========================================
    public class SlotTable
    {
        /// <summary>
        /// Sizes all three arrays, so valid slot indexes run from 0 to 9.
        /// </summary>
        private const int MaxSlots = 10; // 管理スロット数
        private string name;
        /// <summary>
        /// The three arrays are indexed by slot number. A slot's key and value only count while its
        /// used flag is true.
        /// </summary>
        private bool[] used;
        private string[] keys;
        private string[] values;

        public string Name
        {
            set { this.name = value; }
            get { return this.name; }
        }

        // コンストラクタ
        public SlotTable()
        {
            this.name = "";
            this.used = new bool[MaxSlots];
            this.keys = new string[MaxSlots];
            this.values = new string[MaxSlots];
            // Clear fills every key and value with an empty string, so an unset slot returns ""
            // rather than null.
            this.Clear();
        }

        // すべてクリア
        public void Clear()
        {
            try
            {
                for (int i = 0; i < MaxSlots; i++)
                {
                    used[i] = false;
                    keys[i] = "";
                    values[i] = "";
                }
            }
            catch (Exception)
            {
            }
        }

        // 空きスロットに登録
        public int Add(string key, string value)
        {
            // Scanning from 0 picks the lowest free index: with slots 0 and 2 in use, Add returns
            // 1. When all ten slots are used, it returns -1 and nothing is stored.
            int ret = -1;
            for (int i = 0; i < MaxSlots; i++)
            {
                if (used[i] == false)
                {
                    SetSlot(i, key, value);
                    ret = i;
                    break;
                }
            }
            if (ret == -1)
            {
                return (-1);
            }
            return (ret);
        }

        // 指定スロットに登録
        public bool SetSlot(int nIndex, string key, string value)
        {
            if (nIndex < 0)
            {
                return false;
            }
            else if (nIndex >= MaxSlots)
            {
                return false;
            }
            // An occupied slot is overwritten as it stands, and keys are not checked for
            // duplicates against other slots.
            used[nIndex] = true;
            keys[nIndex] = key;
            values[nIndex] = value;
            return true;
        }

        // 解放
        public bool ClearSlot(int nIndex)
        {
            if (nIndex < 0)
            {
                return false;
            }
            else if (nIndex >= MaxSlots)
            {
                return false;
            }
            // A freed slot becomes available to Add again.
            used[nIndex] = false;
            keys[nIndex] = "";
            values[nIndex] = "";
            return true;
        }

        // 最大管理数
        public int GetCapacity()
        {
            return MaxSlots;
        }

        // 管理中数
        public int GetUsedCount()
        {
            // The count comes from a full scan of the flags each time, not from a stored counter.
            int i;
            int ret = 0;
            for (i = 0; i < MaxSlots; i++)
            {
                if (used[i] == true)
                {
                    ret = ret + 1;
                }
            }
            return (ret);
        }

        // 使用中?
        public bool IsOccupied(int nIndex)
        {
            if (nIndex < 0)
            {
                return false;
            }
            else if (nIndex >= MaxSlots)
            {
                return false;
            }
            return (used[nIndex]);
        }

        // 管理キー取得
        public string GetKey(int nIndex)
        {
            // An out-of-range index returns the same "" as a cleared slot, so IsOccupied is the
            // way to tell an empty slot from a stored empty key.
            if (nIndex < 0)
            {
                return "";
            }
            else if (nIndex >= MaxSlots)
            {
                return "";
            }
            return (keys[nIndex]);
        }

        // 管理値取得
        public string GetValue(int nIndex)
        {
            if (nIndex < 0)
            {
                return "";
            }
            else if (nIndex >= MaxSlots)
            {
                return "";
            }
            return (values[nIndex]);
        }

        public void Trim()
        {
        }
    }
}
