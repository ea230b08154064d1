/*
 * Stores result rows as four parallel string columns: tag URL, word, title and page URL. Index i
 * in every column belongs to the same row. AddRow appends to all four together, and TryFindRow
 * scans for the first row whose tag URL and word both match, ignoring case.
 */
using System;

namespace AmebaAutomation
{
    /// <summary>
    /// 取得結果を格納するクラス
    /// </summary>
    public class ColumnTable
    {
        /// <summary>
        /// タイトルが含まれるリスト
        /// </summary>
        private DataTools.StringColumn titleList;
        /// <summary>
        /// URLが含まれるリスト
        /// </summary>
        private DataTools.StringColumn pageUrlList;
        /// <summary>
        /// 単語が含まれるリスト
        /// </summary>
        private DataTools.StringColumn wordList;
        /// <summary>
        /// ブログタグのURL
        /// </summary>
        private DataTools.StringColumn tagUrlList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ColumnTable()
        {
            // There is no row object; a row exists only as the same index across these four
            // columns.
            titleList = new DataTools.StringColumn();
            pageUrlList = new DataTools.StringColumn();
            wordList = new DataTools.StringColumn();
            tagUrlList = new DataTools.StringColumn();
        }

        /// <summary>
        /// リストをクリア
        /// </summary>
        public void ClearAll()
        {
            titleList.Clear();
            pageUrlList.Clear();
            wordList.Clear();
            tagUrlList.Clear();
        }

        /// <summary>
        /// リストの累積アイテム数を返す
        /// </summary>
        /// <returns></returns>
        public int GetRowCount()
        {
            // The row count comes from the tag URL column alone. It matches the other columns as
            // long as only AddRow and ClearAll change them.
            return tagUrlList.Count();
        }

        /// <summary>
        /// 記事情報を追加
        /// </summary>
        /// <param name="url_tag"></param>
        /// <param name="word"></param>
        /// <param name="title"></param>
        /// <param name="url_page"></param>
        public void AddRow(string url_tag, string word, string title, string url_page)
        {
            // All four columns are appended in one call, which keeps their indices aligned.
            tagUrlList.Add(url_tag);
            wordList.Add(word);
            titleList.Add(title);
            pageUrlList.Add(url_page);
        }

        /// <summary>
        /// 指定したタグURLと単語を含む情報が存在するかチェック
        /// </summary>
        /// <param name="url_tag"></param>
        /// <param name="word"></param>
        /// <param name="title"></param>
        /// <param name="url_page"></param>
        /// <returns></returns>
        public bool TryFindRow(string url_tag, string word,
        ref string title, ref string url_page)
        {
            // A linear scan in insertion order, so the first matching row wins and any later
            // duplicate is never returned. The ref outputs are left untouched when nothing matches
            // or an exception occurs.
            try
            {
                int i, count;
                string value;
                bool found = false;

                count = GetRowCount();
                for (i = 0; i < count; i++)
                {
                    // The word is compared only for rows whose tag URL already matches.
                    value = tagUrlList.GetValue(i);
                    if (DataTools.Helpers.IsEqual(url_tag, value, true))
                    {
                        value = wordList.GetValue(i);
                        if (DataTools.Helpers.IsEqual(word, value, true))
                        {
                            title = titleList.GetValue(i);
                            url_page = pageUrlList.GetValue(i);
                            found = true;
                            break;
                        }
                    }
                }

                if (found)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                // An exception reports false, the same as no match.
                return false;
            }
        }

        /// <summary>
        /// Reads the row count and steps through every index without touching any column.
        /// </summary>
        public void IterateRows()
        {
            try
            {
                int i = 0;
                int count = GetRowCount();
                for (i = 0; i < count; i++)
                {
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
