/*
 * Drives the embedded browser through a blog tag search and gathers the result links into rows.
 * CollectBlogs loads the tag site top page, fills and submits its search form, then navigates
 * straight to the tag's news page and reads list pages until it reaches maxCount rows, finishes
 * six pages with no rows, or finds no next-page link. Four flags mark which load is in flight:
 * each step that starts a load raises its flag, and OnDocumentCompleted lowers every raised flag.
 * Call SetSearch before CollectBlogs; otherwise the word is empty and the cap is 50.
 */
using System;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// 
    /// </summary>
    public class BlogTagCrawler : UserIineCollector
    {
        /// <summary>
        /// 
        /// </summary>
        private string searchWord;
        /// <summary>
        /// 
        /// </summary>
        private int maxCount;

        /// <summary>
        /// 
        /// </summary>
        private bool topLoading;
        /// <summary>
        /// 
        /// </summary>
        private bool searchSubmitting;
        /// <summary>
        /// 
        /// </summary>
        private bool tagPageLoading;
        /// <summary>
        /// 
        /// </summary>
        private bool listLoading;

        /// <summary>
        /// 
        /// </summary>
        private const string TagSearchUrl = "https://blogtag.ameba.jp/news/";

        /// <summary>
        /// 
        /// </summary>
        public BlogTagCrawler()
        {
            searchWord = "";
            // The cap covers rows from all pages together, not each page; SetSearch replaces both
            // values before a run.
            maxCount = 50;//最大取得記事数

            topLoading = false;
            searchSubmitting = false;
            searchSubmitting = false;
            tagPageLoading = false;
            listLoading = false;
        }

        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs
        e)
        {
            // The base handler runs first. Every raised flag is then lowered, whichever document
            // the event belongs to, so a completion event for a frame clears the flag just as the
            // main page's would.
            base.OnDocumentCompleted(e);

            if (topLoading)
            {
                topLoading = false;
            }
            if (searchSubmitting)
            {
                searchSubmitting = false;
            }
            if (tagPageLoading)
            {
                tagPageLoading = false;
            }
            if (listLoading)
            {
                listLoading = false;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="hash_name"></param>
        /// <param name="max_count"></param>
        public void SetSearch(string hash_name, int
        max_count)
        {
            // The word is stored as given; the '#' removal and trimming happen only in
            // OpenTagPage, so SubmitSearch types the raw word into the form.
            searchWord = hash_name;
            maxCount = max_count;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool CollectBlogs()
        {
            // Any exception from navigating, waiting or collecting returns false. Rows added
            // before it stay added, and results.ScanEntries is then skipped.
            try
            {
                int total;
                int count = 0;

                // All four flags are reset, and only topLoading is raised, because the top page
                // navigation is the one load about to start.
                topLoading = true;
                searchSubmitting = false;
                tagPageLoading = false;
                listLoading = false;

                TryNavigate("https://blogtag.ameba.jp/");
                // The flag is passed by ref, so OnDocumentCompleted lowering it during the wait is
                // seen by WaitWhile.
                WaitWhile(ref topLoading, false, waitTimeout);
                // Each wait is followed by forcing its flag false, so a flag still raised after a
                // timeout does not carry into the next step.
                topLoading = false;
                searchSubmitting = false;

                //検索ボックスに文字列セットして検索クリック
                SubmitSearch();
                // The bool from SubmitSearch is ignored; with no submit input, searchSubmitting
                // stays false when the wait on the next line is given it.
                DataTools.Helpers.WaitSeconds(1);

                WaitWhile(ref searchSubmitting, true, waitTimeout);
                searchSubmitting = false;
                DataTools.Helpers.WaitSeconds(1);

                //検索結果（タグ情報）が表示されるページに移動
                tagPageLoading = true;
                // The tag page is reached by building its URL, not by following the search
                // results.
                OpenTagPage();
                WaitWhile(ref tagPageLoading, false, waitTimeout);
                tagPageLoading = false;
                DataTools.Helpers.WaitSeconds(1);

                count = 0;

                total = 0;
                // At most 50 passes, whatever maxCount is.
                for (int page = 0; page < 50; page++)
                {
                    // On the first pass listLoading is still false from the start of the run; on
                    // later passes ClickNextPage raised it just before its click.
                    WaitWhile(ref listLoading, true, waitTimeout);

                    //ページロード後、リストがすべて表示されるまで多めに間隔を開ける
                    DataTools.Helpers.WaitSeconds(3);
                    count = 0;
                    // Passing total lets the per-row cap count earlier pages: with maxCount 50 and
                    // total 45, this page stops after 5 rows.
                    count = CollectListItems(total);
                    // Each page stops at what is left of maxCount, so total never passes it.
                    total += count;

                    //  検索情報を最大取得記事数まで取って終了
                    //  または
                    //  連続して5回試行したが1つも取れなかったら終了
                    //  または
                    //  次抽出ページに移動できなかったら終了
                    if (total >= maxCount
                        || (page >= 5 && total <= 0)
                        || false == ClickNextPage())
                    {
                        // The empty-result exit first applies at page 5, after six pages.
                        // ClickNextPage is evaluated last, so the next page is clicked only when
                        // neither earlier exit applies, and the click raises listLoading for the
                        // next pass.
                        break;
                    }
                    // The one-second pause runs only after ClickNextPage has clicked, before the
                    // wait at the top of the next pass.
                    DataTools.Helpers.WaitSeconds(1);
                }

                // Reached only when the loop ends without an exception.
                results.ScanEntries();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 検索バーにキーワード入力して、検索ボタンクリックする
        /// </summary>
        /// <returns></returns>
        private bool SubmitSearch()
        {
            // Two passes over the input elements. The first sets the value of the first input
            // whose name is hashText, ignoring case. The second clicks the first submit input.
            // Returns true only when a submit input was found, even if no hashText field existed.
            try
            {
                bool ret = false;
                HtmlDocument doc = Document;
                foreach (HtmlElement elm in doc.GetElementsByTagName("input"))
                {
                    if (DataTools.Helpers.IsEqual(elm.GetAttribute("name"),
                    "hashText", true))
                    {
                        elm.SetAttribute("value", searchWord);
                        break;
                    }
                }
                foreach (HtmlElement elm in doc.GetElementsByTagName("input"))
                {
                    if (DataTools.Helpers.IsEqual(elm.GetAttribute("type"),
                    "submit", true))
                    {
                        ret = true;
                        // Raised before the click so that the completion caused by the click can
                        // lower it.
                        searchSubmitting = true;

                        elm.InvokeMember("click");

                        break;
                    }
                }

                return ret;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// アメブログのタグ検索画面で「記事をもっと見る」ボタンがあったら、クリックして次の情報を表示させる
        /// </summary>
        /// <returns></returns>
        private bool ClickMoreButton()
        {
            // Lowers tagPageLoading, then clicks the first anchor whose class contains
            // c-button--more and raises listLoading before the click. Returns false when no anchor
            // matches or an exception occurs.
            try
            {
                tagPageLoading = false;
                bool ret = false;

                HtmlDocument doc = Document;

                foreach (HtmlElement elm in doc.GetElementsByTagName("a"))
                {
                    if (DataTools.Helpers.ContainsText(elm.GetAttribute("className"),
                    "c-button--more"))
                    {
                        ret = true;
                        listLoading = true;

                        elm.InvokeMember("click");
                        break;
                    }
                }

                return ret;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private void OpenTagPage()
        {
            // Example: a search word of "#cats " becomes "cats", giving TagSearchUrl + "cats". The
            // word is appended without URL encoding.
            try
            {
                string url = "";

                //検索ワードに###を付けたらなぜかサイト側でエラー出るので、
                //###は取り除いて検索
                string s_name = searchWord.Replace("#", "");
                s_name = s_name.Trim();

                url = TagSearchUrl + s_name;

                // Failures are swallowed here, so CollectBlogs cannot tell a failed navigation
                // apart; tagPageLoading then stays raised until it is forced false after the wait.
                TryNavigate(url);
            }
            catch (Exception)
            {
            }

            return;
        }

        /// <summary>
        /// リストビューの表示リストに取得したデータをセットする
        /// </summary>
        /// <returns></returns>
        private int CollectListItems(int collected)
        {
            // Scans each h3 whose class contains listMainTitle and every anchor inside it. Only
            // hrefs containing the ameblo.jp prefix that yield a non-empty blog id become rows.
            // The return value is the number of rows this call added. On an exception it returns
            // 0, while rows already passed to AddTaggedResult stay added.
            try
            {
                HtmlDocument doc = Document;
                // Lowered here, so the next pass waits from false unless ClickNextPage raises the
                // flag again.
                listLoading = false;

                string title = "";
                string kanren = "";
                string url_page = "";
                string blog_id = "";
                int i = 0;
                bool over_max = false;
                foreach (HtmlElement h3elm in doc.GetElementsByTagName("h3"))
                {
                    // The title variable holds the class name here and is reused for the href
                    // below.
                    title = h3elm.GetAttribute("className");

                    if (string.IsNullOrEmpty(title) || false == DataTools.Helpers.ContainsText(title,
                    "listMainTitle")) continue;
                    foreach (HtmlElement itm in h3elm.All)
                    {
                        if (false == DataTools.Helpers.IsEqual(itm.TagName, "a", true))
                        {
                            continue;
                        }

                        title = itm.GetAttribute("href");

                        //リクエストしたURLにアメブログが含まれていたら、
                        //アメブロの記事URLを解析する
                        if (title.IndexOf("https://ameblo.jp/") >= 0)
                        {
                            //記事が取れるか確認する
                            blog_id = ExtractAmebloBlogId(title);
                            // Moves on to the next anchor in the same h3.
                            if (blog_id == "") continue;

                            url_page = title;

                            //記事情報をリストに格納
                            kanren = itm.InnerText;
                            // The link's text is stored with the blog id and the full article URL.
                            AddTaggedResult(blog_id, kanren, url_page);

                            i++;

                            // The cap applies to the running total: earlier pages' rows plus i.
                            if (collected + i >= maxCount)
                            {
                                over_max = true;
                                break;
                            }
                        }
                    }

                    // The inner break only leaves the anchor loop; this flag also stops the h3
                    // loop.
                    if (over_max)
                    {
                        break;
                    }
                }

                return i;
            }
            catch (Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// 「次の情報を取る」ボタンをクリックして、次のリストを表示させる
        /// </summary>
        /// <returns></returns>
        private bool ClickNextPage()
        {
            // Clicks the first anchor whose data-tap_id equals next-page, ignoring case, and
            // raises listLoading before the click. Returns false when none is found or an
            // exception occurs.
            try
            {
                HtmlDocument doc = Document;
                bool isFind = false;

                foreach (HtmlElement elm in doc.GetElementsByTagName("a"))
                {
                    if (DataTools.Helpers.IsEqual(elm.GetAttribute("data-tap_id"),
                    "next-page", true))
                    {
                        isFind = true;
                        listLoading = true;

                        elm.InvokeMember("click");
                        break;
                    }
                }

                if (isFind)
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

        public void CollectCurrentPage()
        {
            // Passing 0 applies the cap to this page alone. The returned count is discarded, and
            // listLoading ends lowered.
            CollectListItems(0);
        }
    }
}
