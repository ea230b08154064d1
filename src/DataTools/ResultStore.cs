/*
 * Keeps a table of result rows, each with a title, URL, link and integer state, stored as four
 * parallel columns. AddEntry and RemoveEntry keep the columns at the same length. Callers address
 * rows by index, move a row through the State values with the named setters and test them with the
 * matching Is methods. Rows can be read back or all written to result.csv. CountValidEntries
 * treats the leading run of rows with a state of StateActive or above as the processed ones.
 */
using System;
using System.Linq;
using System.Windows.Forms;


namespace DataTools
{
    /// <summary>
    /// Row indexes start at 0 and are the values AddEntry returns.
    /// </summary>
    public class ResultStore
    {
        // 状態
        private const int StateUnset = (-1);
        /// <summary>
        /// CountValidEntries stops at the first row whose state is 0 or below. That covers both
        /// StateUnset (-1) and StateNone (0).
        /// </summary>
        private const int StateNone = (0);
        /// <summary>
        /// Every state from 10 upward is above StateActive, so IsAvailable and CountValidEntries
        /// treat each of them as processed.
        /// </summary>
        private const int StateActive = (1);
        private const int StatePending = (10);
        private const int StatePosted = (11);
        private const int StateFailed = (12);
        private const int StateHidden = (13);
        private const int StateDeleted = (14);

        // URL, タイトル, リンク
        private StringColumn urls;
        private StringColumn titles;
        private StringColumn links;
        // 状態
        private IntColumn states;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ResultStore()
        {
            urls = new StringColumn();          // URL

            titles = new StringColumn();         // タイトル
            links = new StringColumn();    // リンク

            states = new IntColumn();   // 状態
        }

        /// <summary>
        /// Clears every column, leaving an empty store for which GetMaxCount returns 0.
        /// </summary>
        public void ResetAll()
        {
            urls.Clear();
            titles.Clear();
            links.Clear();
            states.Clear();
        }



        //---------------------------------------------------------------------
        //  データ格納
        //---------------------------------------------------------------------

        /// <summary>
        /// 行数（挿入する行位置）を取得する
        /// </summary>
        /// <returns></returns>
        public int GetMaxCount()
        {
            // Only the title and URL columns are compared, which is enough while AddEntry and
            // RemoveEntry keep all four in step. For 3 titles and 3 URLs it returns 3.
            int n = 0;
            if (titles.Count() > urls.Count())
            {
                n = titles.Count();
            }
            else
            {
                n = urls.Count();
            }
            return n;
        }

        /// <summary>
        /// 一件追加する
        /// </summary>
        /// <param name="title"></param>
        /// <param name="url"></param>
        public int AddEntry(string title, string url)
        {
            // The row index comes from the title column's Add. New rows get an empty link and
            // StateNone, so CountValidEntries does not count them until their state is raised.
            int n = titles.Add(title);
            urls.Add(url);
            links.Add("");
            states.Add(StateNone);
            return n;
        }

        /// <summary>
        /// 一件削除する
        /// </summary>
        /// <param name="index"></param>
        public bool RemoveEntry(int index)
        {
            // The title column decides. If its RemoveAt reports false, the other columns are left
            // untouched so the rows stay aligned.
            bool removed = titles.RemoveAt(index);
            if (removed)
            {
                urls.RemoveAt(index);
                links.RemoveAt(index);
                states.RemoveAt(index);
            }
            return removed;
        }

        /// <summary>
        /// タイトルを取得する
        /// </summary>
        /// <returns></returns>
        public string GetMainTitle(int index)
        {
            return titles.GetValue(index);
        }

        public string GetLink(int index)
        {
            return links.GetValue(index);
        }

        /// <summary>
        /// URLを取得する
        /// </summary>
        /// <returns></returns>
        public string GetUrl(int index)
        {
            return urls.GetValue(index);
        }

        public int GetState(int index)
        {
            return states.GetValue(index);
        }

        public bool SetMainTitle(int index, string data)
        {
            return titles.SetValue(index, data);
        } 
        public bool SetUrl(int index, string data)
        {
            return urls.SetValue(index, data);
        }
        public bool SetLink(int index, string data)
        {
            return links.SetValue(index, data);
        }
        /// <summary>
        /// Accepts any int, unlike the named setters, which only write the State constants.
        /// </summary>
        public bool SetState(int index, int status)
        {
            return states.SetValue(index, status);
        }

        /// <summary>
        /// 未設定とする
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool SetUnset(int index)
        {
            // StateUnset (-1) differs from StateNone (0), the state AddEntry gives new rows, so
            // IsUnset is false for a row that was never set.
            return states.SetValue(index, StateUnset);
        }

        /// <summary>
        /// 未設定かどうかを確認する
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsUnset(int index)
        {
            if (states.GetValue(index) == StateUnset)
            {
                return true;
            }
            return false;
        }

        public bool SetActive(int index)
        {
            return states.SetValue(index, StateActive);
        }

        public bool SetPending(int index)
        {
            return states.SetValue(index, StatePending);
        }
        public bool SetPosted(int index)
        {
            return states.SetValue(index, StatePosted);
        }
        public bool SetFailed(int index)
        {
            return states.SetValue(index, StateFailed);
        }
        public bool SetHidden(int index)
        {
            return states.SetValue(index, StateHidden);
        }
        public bool SetDeleted(int index)
        {
            return states.SetValue(index, StateDeleted);
        }

        public bool IsActive(int index)
        {
            if (states.GetValue(index) == StateActive)
            {
                return true;
            }
            return false;
        }

        public bool IsPending(int index)
        {
            if (states.GetValue(index) == StatePending)
            {
                return true;
            }
            return false;
        }

        public bool IsPosted(int index)
        {
            if (states.GetValue(index) == StatePosted)
            {
                return true;
            }
            return false;
        }

        public bool IsFailed(int index)
        {
            if (states.GetValue(index) == StateFailed)
            {
                return true;
            }
            return false;
        }

        public bool IsHidden(int index)
        {
            if (states.GetValue(index) == StateHidden)
            {
                return true;
            }
            return false;
        }

        public bool IsDeleted(int index)
        {
            if (states.GetValue(index) == StateDeleted)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 処理済み(状態が 1 以上)かどうかを確認する
        /// </summary>
        public bool IsAvailable(int index)
        {
            // Any state of 1 or more counts, so Active, Pending, Posted, Failed, Hidden and
            // Deleted all return true. StateNone and StateUnset return false.
            if (states.GetValue(index) >= StateActive)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 先頭から状態が 1 以上の行数を数える
        /// </summary>
        /// <returns></returns>
        public int CountValidEntries()
        {
            try
            {
                int i;
                int n;
                int rowCount;

                rowCount = GetMaxCount();
                // An empty store returns 0 before the loop.
                if (rowCount <= 0)
                {
                    return 0;
                }

                n = 0;
                for (i = 0; i < rowCount; i++)
                {
                    // Counting stops at the first row not raised above StateNone, and later rows
                    // are ignored. For states 1, 11, 0, 1 the result is 2. Any exception also
                    // yields 0.
                    if (GetState(i) <= StateNone)
                    {
                        break;
                    }
                    n = n + 1;
                }
                return n;
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        // アメブロのURLか?
        public bool IsAmebloUrl(int pageNo)
        {

            try
            {
                // ページURL
                string url;
                // 判定結果
                bool result = false;

                url = GetUrl(pageNo);
                // A URL of 17 characters or fewer, the length of the http prefix checked below,
                // returns false without searching.
                if (url.Length <= 17)
                {
                    result = false;
                }
                else
                {
                    // "http://ameblo.jp/xx/entry-SSxxxx.html"
                    if (Helpers.ContainsText(url, "http://ameblo.jp/"))
                    {
                        result = true;
                    }
                    // "https://ameblo.jp/xx/entry-SSxxxx.html"
                    if (Helpers.ContainsText(url, "https://ameblo.jp/"))
                    {
                        result = true;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                // An exception, such as a null URL failing on Length, returns false.
                return false;
            }
        }

        public void ScanEntries()
        {
            int i, n;

            n = GetMaxCount();

            for (i = 0; i < n; i++)
            {
            }
        }

        /// <summary>
        /// 全行をファイルに保存する (タイトル,URL,リンク,状態)
        /// </summary>
        public bool Save()
        {
            try
            {
                // The file goes in the folder Helpers.GetAppPath returns and is overwritten on
                // each save. Encoding.UTF8 writes a byte-order mark at the start.
                string path = Helpers.GetAppPath() + "\\result.csv";
                System.IO.StreamWriter writer = new System.IO.StreamWriter(path, false, System.Text.Encoding.UTF8);
                try
                {
                    int n = GetMaxCount();
                    for (int i = 0; i < n; i++)
                    {
                        // Each line joins title, URL, link and state number with commas in that
                        // order. For example, title A, URL u, an empty link and state 11 give
                        // A,u,,11.
                        writer.WriteLine(GetMainTitle(i) + "," + GetUrl(i) + "," + GetLink(i) + "," + GetState(i).ToString());
                    }
                }
                finally
                {
                    // The writer is closed even when a getter throws. The exception then reaches
                    // the outer catch, and Save returns false.
                    writer.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
