/*
 * Collects users from the user tab of the same iine list page. CollectUserEntries first loads the
 * plain list URL, waits about 2.1 seconds, and then loads the #!/user URL. It makes up to three
 * scan attempts about 3.1 seconds apart and stops at the first attempt that stores a user. Users
 * go to AddResult, the same sink the inherited list scan uses, but no quota applies here. Any
 * failure is swallowed.
 */
using System;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// いいねした先をロードするクラス
    /// </summary>
    public class UserIineCollector : IineSession
    {
        /// <summary>
        /// いいね対象URL
        /// </summary>
        private const string IineListUrl = "https://blog.ameba.jp/ucs/iine/list.html";

        /// <summary>
        /// いいね対象URL2
        /// </summary>
        private const string UserIineListUrl = "https://blog.ameba.jp/ucs/iine/list.html#!/user";

        /// <summary>
        /// 初期化
        /// </summary>
        public UserIineCollector()
        {
        }

        /// <summary>
        /// ロード開始
        /// </summary>
        /// <param name="maxCount">取得した最大数</param>
        public void CollectUserEntries(int maxCount)
        {
            try
            {
                // 読み込みを停止する
                StopLoading();

                // WEBページにアクセスしてもう一度アクセスする
                Navigate(IineListUrl);
                DataTools.Helpers.WaitSeconds(2);
                DataTools.Helpers.Sleep(100);
                Navigate(UserIineListUrl);

                // 3回試行する
                for (int j = 0; j < 3; j++)
                {
                    // 待機時間
                    DataTools.Helpers.WaitSeconds(3);
                    DataTools.Helpers.Sleep(100);

                    // ページからいいね一覧を取得
                    if (LoadUserEntries() > 0)
                    {
                        // ロード成功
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
        /// <returns>処理件数</returns>
        private int LoadUserEntries()
        {
            // Document is read outside the try, so an exception here propagates to
            // CollectUserEntries, which ends the whole run silently instead of retrying.
            int count = 0;
            HtmlDocument htmlDocument = Document;
            try
            {
                string className,
                    href,
                    user,
                    nick;
                foreach (HtmlElement element in htmlDocument.GetElementsByTagName("div"))
                {
                    className = element.GetAttribute("className");
                    if (!string.IsNullOrEmpty(className) && DataTools.Helpers.ContainsText(className, "heading"))
                    {
                        // Each div whose class contains heading yields at most one user. Only the
                        // first anchor among its descendants is tried, and the loop breaks after
                        // it whether or not a blog id came out. The nickname is the anchor's whole
                        // inner text rather than an h4.
                        foreach (HtmlElement child in element.All)
                        {
                            user = "";
                            nick = "";
                            if (DataTools.Helpers.IsEqual(child.TagName, "A", true))
                            {
                                href = child.GetAttribute("href");
                                user = ExtractAmebloBlogId(href);
                                nick = child.InnerText;
                                if (user.Length <= 0)
                                {
                                    break;
                                }
                                AddResult(user, nick);
                                count++;
                                break;
                            }
                        }
                    }
                }
                return count;
            }
            catch (Exception)
            {
                // An exception midway discards the count of users already passed to AddResult and
                // reports 0, so the caller retries and passes those users to AddResult again.
                return 0;
            }
        }
    }
}
