/*
 * Drives the loaded page at the fixed list URL to collect the users behind iine entries.
 * CollectIineEntries navigates there, then makes up to three attempts, each a wait followed by
 * LoadEntries, until one attempt reports at least one matched row. LoadEntries clicks each
 * matching table row; for every click, LoadIineTargets keeps clicking the footer span through
 * LoadMorePage, and ReadList then passes each anchor in the opened list to AddResult and clicks
 * the close button. requestedMax and loadedCount are shared across these calls: LoadEntries zeroes
 * loadedCount at the start of a pass, and loadedCount then counts users across all rows, so
 * reaching requestedMax stops both the list scan and the row loop. Every method except the
 * constructor catches all exceptions and reports failure through its return value.
 */
using System;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// いいねした先をロードするクラス
    /// </summary>
    public class IineListBrowser : AmebaCrawler
    {
        /// <summary>
        /// いいねした先
        /// </summary>
        private const string IineListUrl = "https://blog.ameba.jp/ucs/iine/list.html";

        /// <summary>
        /// いいね最大
        /// </summary>
        private const int MaxIineCount = 150;

        /// <summary>
        /// 履歴
        /// </summary>
        private IineEntryStore history;

        /// <summary>
        /// 指示された最大数
        /// </summary>
        private int requestedMax;

        /// <summary>
        /// 最大ロードした数
        /// </summary>
        private int loadedCount;

        /// <summary>
        /// 初期化
        /// </summary>
        public IineListBrowser()
        {
            // Both counters start at zero, and LoadEntries sets requestedMax again before each
            // scan, so these values only matter until the first scan runs.
            requestedMax = 0;
            loadedCount = 0;
            history = new IineEntryStore();
        }

        /// <summary>
        /// ロード開始
        /// </summary>
        /// <param name="maxCount">最大ロードした数</param>
        public void CollectIineEntries(int maxCount)
        {
            // An exception ends the run silently, so the caller cannot tell whether anything was
            // collected. Each attempt waits about 3.5 seconds (3 s plus 500 ms) before scanning.
            // An attempt that returns 0 or -1 is retried, so at most three scans run.
            try
            {
                // 読み込みを停止する
                StopLoading();

                // WEBページにアクセスする
                Navigate(IineListUrl);

                // ３回処理する
                for (int i = 0; i < 3; i++)
                {
                    // ３秒待つ
                    DataTools.Helpers.WaitSeconds(3);

                    // 500ms待つ
                    DataTools.Helpers.Sleep(500);

                    // 処理取得
                    if (LoadEntries(maxCount) > 0)
                    {
                        // 取得した場合終了
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ロード実行
        /// </summary>
        /// <param name="maxCount">最大ロードした数</param>
        /// <returns>取得数</returns>
        private int LoadEntries(int maxCount)
        {
            // いいねを回す間渡すカウンター
            int count = -1;
            // count starts at -1 so that an exception before the scan starts, such as one from
            // reading Document, returns -1, which the retry loop treats the same as zero matches.
            // requestedMax is overwritten and loadedCount zeroed on every attempt, so a retry
            // starts the quota again from nothing rather than continuing it.
            try
            {
                // 取得した最大数設定
                requestedMax = maxCount;

                // 現在のドキュメントを取得する
                HtmlDocument document = Document;

                // カウンター初期化
                count = 0;

                // データカウンターをクリアする
                loadedCount = 0;

                // いいねをした人一覧を取得する
                string className;
                // Rows are matched by a partial class-name test, so a row with extra classes still
                // counts. count is the number of rows clicked, not users read. For example, with
                // maxCount 10 and rows yielding 6 and then 7 users, the second ReadList stops at
                // loadedCount 10, the check below breaks, and 2 is returned. The 1 second wait
                // between rows is skipped after the row that meets the quota.
                foreach (HtmlElement element in document.GetElementsByTagName("tr"))
                {
                    // クラス名を取得する
                    className = element.GetAttribute("className");

                    // クラス名がない場合は次
                    if (string.IsNullOrEmpty(className))
                    {
                        continue;
                    }

                    // 部分一致判定
                    if(DataTools.Helpers.ContainsText(className, "iineEntryCnt skinAnchorColor"))
                    {
                        // カウンタインクリメント
                        count++;

                        // クリック
                        element.InvokeMember("click");

                        // データをロードする
                        LoadIineTargets();

                        // ロードした最大数を超えている場合抜ける
                        if (loadedCount >= requestedMax)
                        {
                            break;
                        }

                        // 1秒待つ
                        DataTools.Helpers.WaitSeconds(1);
                    }
                }

                // カウンターを返す
                return count;
            }
            catch (Exception)
            {
                // カウンターを返す
                return count;
            }
        }

        /// <summary>
        /// いいね先を読み込む
        /// </summary>
        /// <returns>成否</returns>
        private bool LoadIineTargets()
        {
            // The footer is clicked at most MaxIineCount times, with a 2 second wait before each
            // click, and expansion stops early once LoadMorePage finds nothing to click. The list
            // is read only once, after expansion ends. LoadEntries ignores the boolean result, and
            // loadedCount changes only inside ReadList.
            try
            {
                // 150件ロードする
                for (int i = 0; i < MaxIineCount; i++)
                {
                    // 待機
                    DataTools.Helpers.WaitSeconds(2);

                    // ロード確認
                    if (!LoadMorePage())
                    {
                        // ロードがない場合は終了
                        break;
                    }
                }

                // リストを読み込む
                ReadList();

                // 終了
                return true;
            }
            catch (Exception)
            {
                // 失敗
                return false;
            }
        }

        /// <summary>
        /// その他ページ読み込み
        /// </summary>
        /// <returns>成否</returns>
        private bool LoadMorePage()
        {
            try
            {
                // すべての要素を取得する
                HtmlDocument document = Document;
                string name;
                // Only the first span inside a div whose id is iineEntryFoot (compared
                // case-insensitively) is clicked, and true is returned right after that click.
                // false means no such div held a span, which ends the expansion loop in
                // LoadIineTargets.
                foreach (HtmlElement element in document.GetElementsByTagName("div"))
                {
                    // 要素名を取得する
                    name = element.GetAttribute("id");

                    // IDがない場合は次
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    // フッターを取得する
                    if (DataTools.Helpers.IsEqual(name, "iineEntryFoot", true))
                    {
                        // フッター内のSPANタグを探す
                        foreach (HtmlElement item in element.All)
                        {
                            if (DataTools.Helpers.IsEqual(item.TagName, "span", true))
                            {
                                // クリック
                                item.InvokeMember("click");

                                // 成功
                                return true;
                            }
                        }
                    }
                }

                // 存在しない
                return false;
            }
            catch (Exception)
            {
                // 失敗
                return false;
            }
        }

        /// <summary>
        /// リストを読み込む
        /// </summary>
        /// <returns>成否</returns>
        private bool ReadList()
        {
            // The 300 ms sleeps before the scan and before the close search let both reads use the
            // current Document.
            try
            {
                // 待機
                DataTools.Helpers.Sleep(300);

                // すべての要素を取得する
                HtmlDocument document = Document;
                string name,
                    user,
                    nick;
                // Inside each ul whose id is iineEntryListFrame, every anchor is a candidate. Its
                // href goes through ExtractAmebloBlogId, and only a non-empty result is stored.
                // The nickname is the text of the first h4 under the anchor, or empty if the
                // anchor has none.
                foreach (HtmlElement element in document.GetElementsByTagName("ul"))
                {
                    // 要素名を取得する
                    name = element.GetAttribute("id");

                    // IDがない場合は次
                    if (string.IsNullOrEmpty(name))
                    {
                        continue;
                    }

                    // リストを取得する
                    if (DataTools.Helpers.IsEqual(name, "iineEntryListFrame", true))
                    {
                        // リストのフレームからAタグを探す
                        foreach (HtmlElement item in element.All)
                        {
                            // 大文字小文字を無視して比較する
                            if (DataTools.Helpers.IsEqual(item.TagName, "a", true))
                            {
                                // ページのタグを取得する
                                user = "";
                                // Resetting nick for each anchor matters when an anchor has no h4,
                                // because otherwise the previous user's nickname would be stored
                                // with this user.
                                nick = "";

                                // ページのタグを取得する
                                name = item.GetAttribute("href");

                                // ユーザ抽出
                                user = ExtractAmebloBlogId(name);

                                // Hタグを順に取得する
                                foreach (HtmlElement child in item.All)
                                {
                                    if (DataTools.Helpers.IsEqual(child.TagName, "h4", true))
                                    {
                                        // ニックネームを文章内から抽出
                                        nick = child.InnerText;
                                        break;
                                    }
                                }

                                // ユーザを保存する
                                if (user != "")
                                {
                                    // ユーザ登録
                                    AddResult(user, nick);

                                    // 取得カウンタインクリメント
                                    loadedCount++;

                                    // 取得した回数が分かれば終了
                                    if (loadedCount >= requestedMax)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // 保存数が上限を超えている場合終わる
                    if (loadedCount >= requestedMax)
                    {
                        // Reaching the quota above breaks only the anchor loop, so this check also
                        // ends the ul loop and no later list is read.
                        break;
                    }
                }

                // 待機
                DataTools.Helpers.Sleep(300);

                // 終了ボタンを取得したら抜ける
                foreach (HtmlElement element in document.GetElementsByTagName("div"))
                {
                    // 要素名を取得する
                    name = element.GetAttribute("id");

                    // IDがない場合は次
                    if (string.IsNullOrEmpty(name))
                    {
                        // The first div with id iineCloseBtn is clicked whether or not the quota
                        // cut the scan short, and control then returns to the row loop in
                        // LoadEntries.
                        continue;
                    }

                    // 終了ボタンを取得する
                    if (DataTools.Helpers.IsEqual(name, "iineCloseBtn", true))
                    {
                        // クリック
                        element.InvokeMember("click");

                        // 終了
                        break;
                    }
                }

                // 終了
                return true;
            }
            catch (Exception)
            {
                // 失敗
                return false;
            }
        }

        /// <summary>
        /// 残量があるか
        /// </summary>
        /// <returns>成否</returns>
        public bool IsAvailable()
        {
            // Always returns true, because nothing inside the try can throw.
            try
            {
                return true;
            }
            catch (Exception)
            {
                // 失敗
                return false;
            }
        }
    }
}
