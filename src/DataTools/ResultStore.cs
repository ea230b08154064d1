using System;
using System.Linq;
using System.Windows.Forms;


namespace DataTools
{
    /// <summary>
    /// Keeps four parallel columns (URL, title, link, state) indexed by row. Only AddEntry and
    /// RemoveEntry change all four together.
    /// </summary>
    public class ResultStore
    {
        // 状態
        private const int me_Unset = (-1);
        /// <summary>
        /// CountValidEntries stops at the first row whose state is 0 or below. That covers both
        /// me_Unset (-1) and me_None (0).
        /// </summary>
        private const int me_None = (0);
        private const int me_Active = (1);
        private const int me_Pending = (10);
        private const int me_Posted = (11);
        private const int me_Failed = (12);
        private const int me_Hidden = (13);
        private const int me_Deleted = (14);

        // URL, タイトル, リンク
        private StringColumn mf_Url;
        private StringColumn mi_Title;
        private StringColumn mh_Link;
        // 状態
        private IntColumn mj_State;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ResultStore()
        {
            mf_Url = new StringColumn();          // URL

            mi_Title = new StringColumn();         // タイトル
            mh_Link = new StringColumn();    // リンク

            mj_State = new IntColumn();   // 状態
        }

        public void ResetAll()
        {
            mf_Url.Clear();
            mi_Title.Clear();
            mh_Link.Clear();
            mj_State.Clear();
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
            int n = 0;
            // The row count is the longer of the title and URL columns. The link and state columns
            // are not consulted.
            if (mi_Title.Count() > mf_Url.Count())
            {
                n = mi_Title.Count();
            }
            else
            {
                n = mf_Url.Count();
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
            // me_None, so CountValidEntries does not count them until their state is raised.
            int n = mi_Title.Add(title);
            mf_Url.Add(url);
            mh_Link.Add("");
            mj_State.Add(me_None);
            return n;
        }

        /// <summary>
        /// 一件削除する
        /// </summary>
        /// <param name="index"></param>
        public bool RemoveEntry(int index)
        {
            // The other columns are removed only when the title removal reports success. A failed
            // index therefore leaves all four columns untouched.
            bool b = mi_Title.RemoveAt(index);
            if (b)
            {
                mf_Url.RemoveAt(index);
                mh_Link.RemoveAt(index);
                mj_State.RemoveAt(index);
            }
            return b;
        }

        /// <summary>
        /// タイトルを取得する
        /// </summary>
        /// <returns></returns>
        public string GetMainTitle(int index)
        {
            return mi_Title.GetValue(index);
        }

        public string GetLink(int index)
        {
            return mh_Link.GetValue(index);
        }

        /// <summary>
        /// URLを取得する
        /// </summary>
        /// <returns></returns>
        public string GetUrl(int index)
        {
            return mf_Url.GetValue(index);
        }

        public int GetState(int index)
        {
            return mj_State.GetValue(index);
        }

        public bool SetMainTitle(int index, string data)
        {
            return mi_Title.SetValue(index, data);
        } 
        public bool SetUrl(int index, string data)
        {
            return mf_Url.SetValue(index, data);
        }
        public bool SetLink(int index, string data)
        {
            return mh_Link.SetValue(index, data);
        }
        /// <summary>
        /// Accepts any int, unlike the named setters, which only write the me_ codes.
        /// </summary>
        public bool SetState(int index, int status)
        {
            return mj_State.SetValue(index, status);
        }

        /// <summary>
        /// 未設定とする
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool SetUnset(int index)
        {
            // Unset (-1) is distinct from None (0), the state that AddEntry assigns.
            return mj_State.SetValue(index, me_Unset);
        }

        /// <summary>
        /// 未設定かどうかを確認する
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsUnset(int index)
        {
            if (mj_State.GetValue(index) == me_Unset)
            {
                return true;
            }
            return false;
        }

        public bool SetActive(int index)
        {
            return mj_State.SetValue(index, me_Active);
        }

        public bool SetPending(int index)
        {
            return mj_State.SetValue(index, me_Pending);
        }
        public bool SetPosted(int index)
        {
            return mj_State.SetValue(index, me_Posted);
        }
        public bool SetFailed(int index)
        {
            return mj_State.SetValue(index, me_Failed);
        }
        public bool SetHidden(int index)
        {
            return mj_State.SetValue(index, me_Hidden);
        }
        public bool SetDeleted(int index)
        {
            return mj_State.SetValue(index, me_Deleted);
        }

        public bool IsActive(int index)
        {
            if (mj_State.GetValue(index) == me_Active)
            {
                return true;
            }
            return false;
        }

        public bool IsPending(int index)
        {
            if (mj_State.GetValue(index) == me_Pending)
            {
                return true;
            }
            return false;
        }

        public bool IsPosted(int index)
        {
            if (mj_State.GetValue(index) == me_Posted)
            {
                return true;
            }
            return false;
        }

        public bool IsFailed(int index)
        {
            if (mj_State.GetValue(index) == me_Failed)
            {
                return true;
            }
            return false;
        }

        public bool IsHidden(int index)
        {
            if (mj_State.GetValue(index) == me_Hidden)
            {
                return true;
            }
            return false;
        }

        public bool IsDeleted(int index)
        {
            if (mj_State.GetValue(index) == me_Deleted)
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
            if (mj_State.GetValue(index) >= me_Active)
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
                int j;

                // An empty store gives 0 without entering the loop.
                j = GetMaxCount();
                if (j <= 0)
                {
                    return 0;
                }

                n = 0;
                // Counts rows from row 0 up to the first state of 0 or below. For example, states
                // [1, 11, 0, 1] give 2. Any exception gives 0.
                for (i = 0; i < j; i++)
                {
                    if (GetState(i) <= 0)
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

                // If this returns null, the Length read throws and the catch answers false.
                url = GetUrl(pageNo);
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
                string path = Helpers.GetAppPath() + "\\result.csv";
                System.IO.StreamWriter writer = new System.IO.StreamWriter(path, false, System.Text.Encoding.UTF8);
                try
                {
                    int n = GetMaxCount();
                    for (int i = 0; i < n; i++)
                    {
                        writer.WriteLine(GetMainTitle(i) + "," + GetUrl(i) + "," + GetLink(i) + "," + GetState(i).ToString());
                    }
                }
                finally
                {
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
