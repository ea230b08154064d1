/*
 * Drives an embedded web browser through Ameba pages and collects blog or profile IDs, with
 * display names, into the inherited results store through AddResult. Public Collect and Run
 * methods load pages one at a time with TryNavigate and fixed pauses. They then call a Scrape
 * method that walks the loaded Document's elements and turns each href into a bare ID with an
 * Extract method; that method returns "" for anything it rejects. collectedCount is shared between
 * the page loops and the scrapers, so a limit can span several pages. The Include flags decide
 * which footprint rows IsPetaData admits. RemoveDuplicateEntries marks repeated or excluded IDs
 * through SetUnset, and PurgeInvalidEntries removes entries whose state is -1.
 */
namespace AmebaAutomation
{
    using System;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using DataTools;

    /// <summary>
    /// m_bClean links the footprint page loop to OnDocumentCompleted: it is set true before a
    /// navigation, cleared once the matching document finishes, and polled by reference through
    /// WaitWhile. m_MaxFind caps GetPeta, and each CollectPetaPages call replaces the constructor's
    /// default of 40 with its own Input.
    /// </summary>
    public class AmebaScraper : AmebaNavigationBrowser
    {
        //ページ巡回
        private const String cgPETAGET = "http://peta.ameba.jp/p/showPeta.do";
        private const String cgPETAGETNEXT = "http://peta.ameba.jp/p/showPeta.do?pageNo=";

        //お気に入りブログ
        private const String cgFAVORITEGET = "https://blog.ameba.jp/ucs/blgfavorite/favoritelist.do?pageID=";

        //おとも友とも
        private const String cgNAKAMALISTGET = "http://ucsamember.ameba.jp/ownerList.do?pageNo=";

        //処理中は true
        private bool m_bClean;
        //
        private int m_MaxFind;
        /// <summary>
        /// Stored by SetPageUrl and exposed to subclasses only through the read-only PageUrl
        /// property.
        /// </summary>
        private string m_PageUrl;
        /// <summary>
        /// Passed as the second argument of NavigateWithTimeout on every TryNavigate call; the
        /// constructor sets it to 3.
        /// </summary>
        private int m_WaitAfterLoad;
        /// <summary>
        /// Running total shared by the collect loops and the scrapers. CollectPetaPages,
        /// CollectFavorites and CollectOwnerList reset it once per run so their limit spans pages,
        /// while CollectAllFavorites resets it before every page.
        /// </summary>
        protected int collectedCount;
        //ameblo.jp/* のblogのドメインを許可する
        private bool m_bIsAdd_Ameblo;
        //profile.ameba.jp/* のblogのドメインを許可する
        private bool m_bIsAdd_Profile;
        /// <summary>
        /// When true, IsPetaData admits footprint rows whose root-name link was missing or had an
        /// empty href.
        /// </summary>
        private bool m_bIsAdd_Other;
        /// <summary>
        /// When true, IsPetaData admits root-name links whose href contains /now.ameba.jp/.
        /// </summary>
        private bool m_bIsAdd_NowAmeba;

        //公開プロパティー
        //
        protected String PageUrl
        {
            get
            {
                return m_PageUrl;
            }
        }

        //
        public bool IncludeAmeblo
        {
            set
            {
                // Write-only; IsPetaData reads the flag when it filters footprint rows by their
                // root-name link.
                m_bIsAdd_Ameblo = value;
            }
        }
        //
        public bool IncludeProfile
        {
            set
            {
                // Write-only; lets IsPetaData accept hrefs containing /profile.ameba.jp/.
                m_bIsAdd_Profile = value;
            }
        }
        //
        public bool IncludeEmptyLinks
        {
            set
            {
                // Write-only; lets IsPetaData accept a row whose root-name url came out empty.
                m_bIsAdd_Other = value;
            }
        }
        public bool IncludeNow
        {
            set
            {
                m_bIsAdd_NowAmeba = value;
            }
        }


        public AmebaScraper()
        {
            //初期化
            m_bClean = false;
            m_MaxFind = 40;
            m_WaitAfterLoad = 3;
            collectedCount = 0;

            // With these defaults, ameblo.jp and now.ameba.jp root links are admitted, and
            // profile.ameba.jp and empty links are refused until the Include setters change them.
            m_bIsAdd_Ameblo = true;
            m_bIsAdd_Profile = false;
            m_bIsAdd_Other = false;
            m_bIsAdd_NowAmeba = true;
        }

        //ドキュメントの読み込みが完了
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);

            //クリーンしているならチェックを行う
            if (m_bClean == true)
            {
                // The flag is cleared only when the browser's current Url contains the completed
                // URL, as tested by Helpers.ContainsText. A completion for a frame or sub-document
                // with a different URL leaves the flag raised, so WaitWhile keeps waiting.
                if (Helpers.ContainsText(this.Url.ToString(), e.Url.ToString()) == true)
                {
                    //読み込み完了にしておく
                    m_bClean = false;
                }
            }
        }

        //ページのURLを指定する
        public void SetPageUrl(string FavoriteBlog)
        {
            // Only stores the value; nothing here navigates to it.
            m_PageUrl = FavoriteBlog;
        }

        //指定URLの読み込み
        protected bool TryNavigate(string url)
        {
            try
            {
                // Any exception from NavigateWithTimeout becomes false. CollectFavorites and
                // CollectOwnerList still scrape whatever Document holds when this fails.
                return NavigateWithTimeout(url, m_WaitAfterLoad);
            }
            catch (Exception)
            {
                return false;
            }
        }

        //渡されたURLを綺麗にして返す
        //
        protected string ExtractAmebloBlogId(String url)
        {
            bool IsHit;
            int n;
            string ret = "";

            try
            {
                string work = url;

                IsHit = false;

                if (string.IsNullOrEmpty(work))
                {
                    return "";
                }

                // Only one scheme branch runs. IndexOf finds the host prefix anywhere in the
                // string, not only at its start, and Replace removes every occurrence of it.
                if (Helpers.ContainsText(work, "https://") == true)
                {
                    if (work.IndexOf("https://ameblo.jp/") >= 0)
                    {
                        IsHit = true;
                        work = work.Replace("https://ameblo.jp/", "");
                    }
                }
                else if (Helpers.ContainsText(work, "http://") == true)
                {
                    if (work.IndexOf("http://ameblo.jp/") >= 0)
                    {
                        IsHit = true;
                        work = work.Replace("http://ameblo.jp/", "");
                    }
                }

                if (IsHit == false)
                {
                    return "";
                }
                else
                {
                    // When a slash remains, everything before it is taken without Check; only the
                    // scheme test further down screens it.
                    n = work.IndexOf("/");

                    if (n < 0)
                    {
                        n = work.IndexOf("?");
                        if (n < 0)
                        {
                            //念の為チェックしておく
                            if (Check(work) == true)
                            {
                                ret = work;
                            }
                            else
                            {
                                return "";
                            }
                        }
                    }
                    else
                    {
                        //
                        ret = work.Substring(0, n);
                    }
                }

                // Rejects results that still carry a scheme. If the ameblo prefix sat inside
                // another site's URL, the text before the first remaining slash is that URL's
                // scheme, such as https:, and is refused here.
                if (ret.Length > 0)
                {
                    if (ret.IndexOf("http:") >= 0)
                    {
                        return "";
                    }
                    if (ret.IndexOf("https:") >= 0)
                    {
                        return "";
                    }
                }
                else
                {
                    // An empty segment, such as a link that ends right after the host, is refused
                    // here.
                    return "";
                }

                return ret;
            }
            catch (Exception)
            {
                return "";
            }
        }

        //お気に入りブログから取得したURLを綺麗にして返す
        //
        protected string ExtractBlogIdFromLink(string url)
        {
            bool IsHit;
            int n;
            string ret = "";

            try
            {
                // Same steps as ExtractAmebloBlogId for ameblo.jp links, but links that are not
                // ameblo links get a second chance in the branch below.
                string work = url;

                IsHit = false;

                if (string.IsNullOrEmpty(work))
                {
                    return "";
                }

                if (Helpers.ContainsText(work, "https://") == true)
                {
                    if (work.IndexOf("https://ameblo.jp/") >= 0)
                    {
                        IsHit = true;
                        work = work.Replace("https://ameblo.jp/", "");
                    }
                }
                else if (Helpers.ContainsText(work, "http://") == true)
                {
                    if (work.IndexOf("http://ameblo.jp/") >= 0)
                    {
                        IsHit = true;
                        work = work.Replace("http://ameblo.jp/", "");
                    }
                }

                // A non-ameblo href is not rejected outright: every slash is stripped and the rest
                // must pass Check. A relative /abc/ therefore yields abc, while a full URL on
                // another host keeps characters such as : and . that Check refuses.
                if (IsHit == false)
                {
                    ret = work.Replace("/", "");
                    //念の為チェックしておく
                    if (Check(ret) == false)
                    {
                        return "";
                    }

                    //
                    if (ret.IndexOf("http:") >= 0)
                    {
                        return "";
                    }
                    if (ret.IndexOf("https:") >= 0)
                    {
                        return "";
                    }
                }
                else
                {
                    // For ameblo hits the handling matches ExtractAmebloBlogId: the segment before
                    // the first slash, or the whole remainder after Check when there is neither
                    // slash nor ?.
                    n = work.IndexOf("/");

                    if (n < 0)
                    {
                        n = work.IndexOf("?");
                        if (n < 0)
                        {
                            //念の為チェックしておく
                            if (Check(work) == true)
                            {
                                ret = work;
                            }
                            else
                            {
                                return "";
                            }
                        }
                    }
                    else
                    {
                        //
                        ret = work.Substring(0, n);
                    }

                    if (ret.Length > 0)
                    {
                        if (ret.IndexOf("http:") >= 0)
                        {
                            return "";
                        }
                        if (ret.IndexOf("https:") >= 0)
                        {
                            return "";
                        }
                    }
                    else
                    {
                        return "";
                    }
                }

                return ret;
            }
            catch (Exception)
            {
                return "";
            }
        }

        //プロフィールから取得したURLを綺麗にして返す
        //
        protected string ExtractProfileId(String url)
        {
            bool IsHit;
            int n;
            string ret = "";

            try
            {
                // Same shape as ExtractAmebloBlogId for profile.ameba.jp/ameba/ links, but without
                // Check. For example, .../ameba/abc, .../ameba/abc/ and .../ameba/abc?x=1 all give
                // abc.
                string work = url;
                IsHit = false;
                ret = "";

                if (string.IsNullOrEmpty(work))
                {
                    return "";
                }

                if (Helpers.ContainsText(work, "https://") == true)
                {
                    if (work.IndexOf("https://profile.ameba.jp/ameba/") >= 0)
                    {
                        IsHit = true;
                        work = work.Replace("https://profile.ameba.jp/ameba/", "");
                    }
                }
                else if (Helpers.ContainsText(work, "http://") == true)
                {
                    if (work.IndexOf("http://profile.ameba.jp/ameba/") >= 0)
                    {
                        IsHit = true;
                        work = work.Replace("http://profile.ameba.jp/ameba/", "");
                    }
                }

                if (IsHit == false)
                {
                    return "";
                }
                else
                {
                    // A link that ends at /ameba/ leaves work empty; Substring and IndexOf then
                    // yield "", which reaches the final return, so callers test the result against
                    // "".
                    n = work.IndexOf("/");

                    if (n < 0)
                    {
                        n = work.IndexOf("?");
                        if (n < 0)
                        {
                            ret = work;
                        }
                        else
                        {
                            // Unlike the ameblo extractors, a query string is cut off here instead
                            // of causing rejection.
                            ret = work.Substring(0, n);
                        }
                    }
                    else
                    {
                        //
                        ret = work.Substring(0, n);
                    }
                }

                // Refuses a remainder that still contains a scheme, which happens when the profile
                // prefix appeared inside another URL.
                if (ret.IndexOf("http:") >= 0)
                {
                    return "";
                }
                if (ret.IndexOf("https:") >= 0)
                {
                    return "";
                }

                return ret;
            }
            catch (Exception)
            {
                return "";
            }
        }

        //念の為チェックしておく
        private bool Check(string InPutString)
        {
            try
            {
                string work;

                if(string.IsNullOrEmpty(InPutString))
                {
                    return false;
                }

                // Trimming affects only this test; callers keep using their own untrimmed string.
                work = InPutString;
                work = work.Trim();
                if (work.Length < 1)
                {
                    return false;
                }

                // A single character outside the pattern's class fails the whole string. That
                // class excludes '.', ':', '/' and '?', so full URLs and query strings never pass.
                if (Regex.IsMatch(work, "[^a-zA-z0-9-_]"))
                {
                    //入力文字以外を含んでいるのでNG
                    return false;
                }
                // The length of the trimmed text is tested, so 33 or more characters fail and 32
                // still passes.
                if (work.Length > 32)
                {
                    //長すぎるのでNG
                    return false;
                }

                //OK
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 無効な情報をストレージから消す
        /// </summary>
        public bool PurgeInvalidEntries()
        {
            try
            {
                int i;
                // GetMaxCount is read once. With zero entries nothing is touched and the call
                // still reports success.
                int n = results.GetMaxCount();

                if (n == 0)
                {
                    return true;
                }

                for (i = n - 1; i >= 0; i--)
                {
                    if (results.GetState(i) == -1)
                    {
                        //削除で番地がずれないよう後ろから処理する
                        results.RemoveEntry(i);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                // An exception from the store turns into false, possibly after some entries were
                // already removed.
                return false;
            }
        }

        /// <summary>
        /// ストレージのURLに重複したURLが混ざっていたら消す
        /// </summary>
        public bool RemoveDuplicateEntries(string ExcludeId)
        {
            try
            {
                int i, j;
                // The count is captured once, before both passes.
                int n = results.GetMaxCount();

                if (n == 0)
                {
                    return true;
                }

                string stmp, stmp2;
                // A pairwise scan that compares main titles through Helpers.IsEqual. For titles a,
                // b, a, a, the pass for index 0 calls SetUnset on 2 and 3. When the pass for index
                // 2 reaches index 3 again, only the state-0 test decides whether it is marked a
                // second time.
                for (i = 0; i < n; i++)
                {
                    // The outer title is read whatever its state, so an entry that was already
                    // marked still serves as a reference for later ones.
                    stmp = results.GetMainTitle(i);
                    for (j = i + 1; j < n; j++)
                    {
                        // The first pass calls SetUnset only for indexes after i, so the earliest
                        // occurrence of a value is never the one passed to SetUnset.
                        if (results.GetState(j) == 0)
                        {
                            stmp2 = results.GetMainTitle(j);
                            if (Helpers.IsEqual(stmp, stmp2, true) == true)
                            {
                                results.SetUnset(j);
                            }
                        }
                    }
                }

                //除外するIDも消す
                for (i = 0; i < n; i++)
                {
                    // This pass ignores state, so every entry whose title matches ExcludeId is
                    // marked, including the first occurrence.
                    stmp = results.GetMainTitle(i);
                    if (Helpers.IsEqual(stmp, ExcludeId, true) == true)
                    {
                        results.SetUnset(i);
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
        /// ペタ発掘人の巡回
        /// </summary>
        public void CollectPetaPages(int Input)
        {
            try
            {
                m_MaxFind = Input;

                // The page count rounds up by 20. Input 45 gives 2 plus 1 for the remainder, so 3
                // pages; Input 0 or a negative value gives no page and no scraping.
                int MaxPage = Input / 20;

                if ((Input % 20) > 0)
                {
                    MaxPage++;
                }

                // Reset once, so GetPeta's m_MaxFind limit counts across all pages of this run.
                collectedCount = 0;
                for (int i = 1; i <= MaxPage; i++)
                {
                    String url;
                    if (i == 1)
                    {
                        url = cgPETAGET;
                    }
                    else
                    {
                        url = (cgPETAGETNEXT + i.ToString());
                    }
                    // The flag is raised before navigating, so a quick DocumentCompleted cannot
                    // fire before it is set. WaitWhile then watches it by reference, with
                    // waitTimeout as its limit, until OnDocumentCompleted clears it.
                    m_bClean = true;
                    TryNavigate(url);
                    WaitWhile(ref m_bClean, true, waitTimeout);
                    // Forced false afterwards, so a wait that ended without the flag being cleared
                    // does not carry over into the next page.
                    m_bClean = false;
                    GetPeta();

                    // GetPeta stops at m_MaxFind <= collectedCount, but this test needs more than
                    // m_MaxFind. With 40 requested and exactly 40 found, the next page still
                    // loads. GetPeta checks its limit only after handling each li, so that page
                    // can add one more before both loops stop.
                    if (m_MaxFind < collectedCount)
                    {
                        break;
                    }

                    // One-second pause before the next page load.
                    Helpers.WaitSeconds(1);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// ペタ一覧から情報を GET してストレージに入れる
        /// </summary>
        private bool GetPeta()
        {
            try
            {
                m_bClean = false;

                String ClassName;
                bool bDelFlg;
                string url;
                int n;
                string href;
                string alink;

                // Walks the loaded footprint list. Each li whose className equals clearFix is one
                // candidate row.
                var d = Document;
                foreach (System.Windows.Forms.HtmlElement el in d.GetElementsByTagName("li"))
                {
                    ClassName = el.GetAttribute("className");
                    if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "clearFix", true) == true)
                    {
                        //日付の入った項目は除外する
                        bDelFlg = false;
                        // A row with a div.date anywhere inside it is skipped entirely.
                        foreach (System.Windows.Forms.HtmlElement ele in el.All)
                        {
                            if (Helpers.IsEqual(ele.TagName, "div", true) == true)
                            {
                                ClassName = ele.GetAttribute("className");
                                if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "date", true) == true)
                                {
                                    bDelFlg = true;
                                    break;
                                }
                            }
                        }

                        if (bDelFlg == false)
                        {
                            //<p class="rootName"> の下のリンク
                            url = "";
                            // break leaves only the innermost loop, so when several p.rootName
                            // exist, the last one's first anchor wins. Without any, url stays ""
                            // and only IncludeEmptyLinks can admit the row.
                            foreach (System.Windows.Forms.HtmlElement ele in el.All)
                            {
                                if (Helpers.IsEqual(ele.TagName, "p", true) == true)
                                {
                                    ClassName = ele.GetAttribute("className");
                                    if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "rootName", true) == true)
                                    {
                                        foreach (System.Windows.Forms.HtmlElement ele2 in ele.All)
                                        {
                                            if (Helpers.IsEqual(ele2.TagName, "A", true) == true)
                                            {
                                                url = ele2.GetAttribute("href");
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            if (IsPetaData(url) == true)
                            {
                                // Only the first h3 of the row is examined. Within it only the
                                // second anchor (n == 1) is tried, so if that href is not a
                                // profile link the row adds nothing.
                                foreach (System.Windows.Forms.HtmlElement ele in el.All)
                                {
                                    if (Helpers.IsEqual(ele.TagName, "h3", true) == true)
                                    {
                                        //二つ目の<a>を使う
                                        n = 0;
                                        foreach (System.Windows.Forms.HtmlElement ele2 in ele.All)
                                        {
                                            if (Helpers.IsEqual(ele2.TagName, "A", true) == true)
                                            {
                                                if (n == 1)
                                                {
                                                    href = ele2.GetAttribute("href");
                                                    alink = ExtractProfileId(href);
                                                    if (alink != "")
                                                    {
                                                        alink = alink.Replace("/", "");
                                                        // The anchor's text becomes the display name, and
                                                        // collectedCount advances alongside the store.
                                                        AddResult(alink, ele2.InnerText);
                                                        collectedCount++;
                                                        break;
                                                    }
                                                }
                                                n++;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Checked after every li, matching or not, so the scan ends as soon as the
                    // limit is reached.
                    if (m_MaxFind <= collectedCount)
                    {
                        break;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //チェックリストの巡回
        public void RunChecklistScrape()
        {
            try
            {
                // Script error dialogs are turned off first. The member page is then opened, and
                // after a one-second pause the checklist is read from whatever Document is loaded.
                ShowScriptErrorDialogs(false);
                OpenMypage();
                Helpers.WaitSeconds(1);
                // The item count is discarded; the entries themselves reach the store through
                // AddResult.
                ScrapeChecklistEntries();
                Helpers.WaitSeconds(1);
            }
            catch (Exception)
            {
            }
        }

        //チェックリストの一覧を取得する
        protected int ScrapeChecklistEntries()
        {
            try
            {
                HtmlDocument d = Document;
                string ClassName, url, name;
                int nNumberOfItems = 0;

                foreach (HtmlElement el in d.GetElementsByTagName("div"))
                {
                    ClassName = el.GetAttribute("className");
                    // The whole className must equal this two-class string, as tested by
                    // Helpers.IsEqual, so the same classes in another order or with an extra class
                    // do not match.
                    if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "c-media_body p-checklist-body", true) == true)
                    {
                        foreach (HtmlElement ele in el.All)
                        {
                            // Per block, only the first anchor whose href yields an ameblo ID is
                            // used; anchors before it that fail extraction are skipped.
                            if (Helpers.IsEqual(ele.TagName, "a", true) == true)
                            {
                                url = ele.GetAttribute("href");
                                url = ExtractAmebloBlogId(url);
                                if (url != "")
                                {
                                    name = ele.InnerText;
                                    // Names are cut to 8 characters, so ABCDEFGHIJ is stored as
                                    // ABCDEFGH.
                                    if (name.Length > 8)
                                    {
                                        name = name.Substring(0, 8);
                                    }
                                    AddResult(url, name);
                                    nNumberOfItems++;
                                    break;
                                }
                            }
                        }
                    }
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //ホームのチェックリストを取得する
        protected int ScrapeHomeChecklist()
        {
            try
            {
                HtmlDocument d = Document;
                string ClassName, url, blog;
                bool bFind;
                string name;
                int nNumberOfItems = 0;

                foreach (HtmlElement el in d.GetElementsByTagName("div"))
                {
                    ClassName = el.GetAttribute("className");
                    // Here the className only has to contain the marker, so blocks with extra
                    // classes still match.
                    if (!String.IsNullOrEmpty(ClassName) && Helpers.ContainsText(ClassName, "HomeChecklist_Collection_Item") == true)
                    {
                        bFind = false;
                        blog = "";
                        // The first anchor in the block with an ameblo href supplies the blog ID;
                        // a block without one is skipped.
                        foreach (HtmlElement ele in el.All)
                        {
                            if (Helpers.IsEqual(ele.TagName, "a", true) == true)
                            {
                                url = ele.GetAttribute("href");
                                url = ExtractAmebloBlogId(url);
                                if (url != "")
                                {
                                    bFind = true;
                                    blog = url;
                                    break;
                                }
                            }
                        }

                        if (bFind == true)
                        {
                            name = "";
                            // The name comes from the last p whose class contains
                            // Author_PrimaryText, before the first p whose class contains
                            // HomeChecklist_Article_Meta_Text. If no such p is seen, the entry is
                            // still added with an empty name, and names are not truncated here.
                            foreach (HtmlElement ele in el.All)
                            {
                                if (Helpers.IsEqual(ele.TagName, "p", true) == true)
                                {
                                    // url is reused here to hold the p element's className.
                                    url = ele.GetAttribute("className");
                                    if (!String.IsNullOrEmpty(url))
                                    {
                                        if (Helpers.ContainsText(url, "Author_PrimaryText") == true)
                                        {
                                            name = ele.InnerText;
                                        }
                                        if (Helpers.ContainsText(url, "HomeChecklist_Article_Meta_Text") == true)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            AddResult(blog, name);
                            nNumberOfItems++;
                        }
                    }
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //お気に入りブログの巡回
        public void CollectFavorites(int Input)
        {
            try
            {
                int i;
                // At most two pages are read, whatever Input is: Input of 30 or less reads page 1,
                // and anything above reads pages 1 and 2.
                int MaxPage = 1;
                if (Input > 30)
                {
                    MaxPage = 2;
                }

                ShowScriptErrorDialogs(false);
                // Reset once, so ScrapeFavoriteTable's Max counts across both pages. With Input 40
                // and 35 links on page 1, page 2 adds at most 5.
                collectedCount = 0;
                for (i = 1; i <= MaxPage; i++)
                {
                    string url = cgFAVORITEGET + i.ToString();
                    // The scrape runs even when navigation fails; ScrapeFavoriteTable's URL guard
                    // then refuses any page that is not a favorites page.
                    if (TryNavigate(url) == true)
                    {
                        Helpers.WaitSeconds(1);
                    }
                    ScrapeFavoriteTable(Input);
                    Helpers.WaitSeconds(2);
                    // Stops early when the current page has no next link.
                    if (HasNextFavoritePage() == false)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        //お気に入りブログを全ページ巡回
        public void CollectAllFavorites()
        {
            try
            {
                ShowScriptErrorDialogs(false);
                int page;
                string url;
                bool bContinue = true;
                page = 1;
                // Runs with no page cap until HasNextFavoritePage finds no next link on the
                // current page.
                while (bContinue)
                {
                    url = cgFAVORITEGET + page.ToString();
                    if (TryNavigate(url) == true)
                    {
                        Helpers.WaitSeconds(1);
                    }
                    // Reset before each page, so the limit of 50 applies to every page separately
                    // rather than to the whole run.
                    collectedCount = 0;
                    ScrapeFavoriteTable(50);
                    Helpers.WaitSeconds(2);
                    if (HasNextFavoritePage() == false)
                    {
                        bContinue = false;
                    }
                    page++;
                }
            }
            catch (Exception)
            {
            }
        }

        //お気に入りブログの一覧を取得する
        protected int ScrapeFavoriteTable(int Max)
        {
            try
            {
                HtmlDocument d = Document;
                // Returns 0 unless the loaded page's URL contains the favorites path, so a failed
                // navigation does not collect links from some other page.
                if (Helpers.ContainsText(d.Url.ToString(), "https://blog.ameba.jp/ucs/blgfavorite") == false)
                {
                    return 0;
                }

                string url, name;
                int nNumberOfItems = 0;
                // Only the first tbody is read, because of the break after its loop. Every anchor
                // in it whose href yields an ameblo ID is added.
                foreach (HtmlElement tbody in d.GetElementsByTagName("tbody"))
                {
                    foreach (HtmlElement ele in tbody.All)
                    {
                        if (Helpers.IsEqual(ele.TagName, "a", true) == true)
                        {
                            url = ele.GetAttribute("href");
                            url = ExtractAmebloBlogId(url);
                            if (url != "")
                            {
                                name = ele.InnerText;
                                if (name.Length > 8)
                                {
                                    name = name.Substring(0, 8);
                                }
                                AddResult(url, name);
                                nNumberOfItems++;
                                collectedCount++;
                                // The shared collectedCount is compared, not the local count, so
                                // Max applies across calls until a caller resets the total.
                                if (collectedCount >= Max)
                                {
                                    return nNumberOfItems;
                                }
                            }
                        }
                    }
                    break;
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //お気に入りブログに次のページがあるか
        private bool HasNextFavoritePage()
        {
            try
            {
                HtmlDocument d = Document;
                string ClassName;
                bool bNext = false;
                // Only the first div whose className equals pagingArea is searched. The result is
                // true only if it holds an anchor whose text is exactly 次へ.
                foreach (HtmlElement el in d.GetElementsByTagName("div"))
                {
                    ClassName = el.GetAttribute("className");
                    if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "pagingArea", true) == true)
                    {
                        foreach (HtmlElement ele in el.All)
                        {
                            if (Helpers.IsEqual(ele.TagName, "a", true) == true && Helpers.IsEqual(ele.InnerText, "次へ", true) == true)
                            {
                                bNext = true;
                                break;
                            }
                        }
                        break;
                    }
                }
                return bNext;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //読者の一覧を取得する
        protected int ScrapeReaderEntries()
        {
            try
            {
                HtmlDocument d = Document;
                // Returns 0 unless the loaded page's URL contains the reader path.
                if (Helpers.ContainsText(d.Url.ToString(), "https://blog.ameba.jp/ucs/reader") == false)
                {
                    return 0;
                }

                string url;
                int nNumberOfItems = 0;
                // First tbody only, as in ScrapeFavoriteTable, but with no limit. Each ID is
                // stored as its own display name, and collectedCount still advances.
                foreach (HtmlElement tbody in d.GetElementsByTagName("tbody"))
                {
                    foreach (HtmlElement ele in tbody.All)
                    {
                        if (Helpers.IsEqual(ele.TagName, "a", true) == true)
                        {
                            url = ele.GetAttribute("href");
                            url = ExtractAmebloBlogId(url);
                            if (url != "")
                            {
                                AddResult(url, url);
                                nNumberOfItems++;
                                collectedCount++;
                            }
                        }
                    }
                    break;
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //おとも友ともの巡回
        public void CollectOwnerList(int Input)
        {
            try
            {
                int i;
                // The page count rounds up by 10. Input 25 gives 2 plus 1, so up to 3 pages; Input
                // 0 reads none.
                int MaxPage = Input / 10;
                if ((Input % 10) > 0)
                {
                    MaxPage++;
                }

                ShowScriptErrorDialogs(false);
                // Reset once, so ScrapeOwnerProfiles' Max is a total over all pages of this run.
                collectedCount = 0;
                for (i = 1; i <= MaxPage; i++)
                {
                    string url = cgNAKAMALISTGET + i.ToString();
                    if (TryNavigate(url) == true)
                    {
                        Helpers.WaitSeconds(1);
                    }
                    ScrapeOwnerProfiles(Input);
                    Helpers.WaitSeconds(2);
                    // Stops before the page cap when no next link is shown.
                    if (HasNextOwnerPage() == false)
                    {
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        //おとも友ともの一覧を取得する
        protected int ScrapeOwnerProfiles(int Max)
        {
            try
            {
                HtmlDocument d = Document;
                string ClassName, url, id, name;
                int nNumberOfItems = 0;
                // name is set outside the loop, so a profileDetail block without any p reuses the
                // previous block's name.
                name = "";
                foreach (HtmlElement el in d.GetElementsByTagName("div"))
                {
                    ClassName = el.GetAttribute("className");
                    if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "profileDetail", true) == true)
                    {
                        foreach (HtmlElement ele in el.All)
                        {
                            // The first p in the block supplies the name.
                            if (Helpers.IsEqual(ele.TagName, "p", true) == true)
                            {
                                name = ele.InnerText;
                                break;
                            }
                        }
                        foreach (HtmlElement ele in el.All)
                        {
                            // The first anchor whose href yields a profile ID is stored; anchors
                            // before it that fail are skipped.
                            if (Helpers.IsEqual(ele.TagName, "a", true) == true)
                            {
                                url = ele.GetAttribute("href");
                                id = ExtractProfileId(url);
                                if (id != "")
                                {
                                    id = id.Replace("/", "");
                                    AddResult(id, name);
                                    nNumberOfItems++;
                                    collectedCount++;
                                    // Below Max the scan moves on to the next block; on reaching
                                    // Max it returns at once. With Max 25, the 25th stored profile
                                    // ends the scan.
                                    if (collectedCount < Max)
                                    {
                                        break;
                                    }
                                    return nNumberOfItems;
                                }
                            }
                        }
                    }
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //おとも友ともに次のページがあるか
        private bool HasNextOwnerPage()
        {
            try
            {
                HtmlDocument d = Document;
                string ClassName;
                bool bNext = false;
                // Same test as HasNextFavoritePage: the first div.pagingArea, and inside it an
                // anchor whose text is exactly 次へ.
                foreach (HtmlElement el in d.GetElementsByTagName("div"))
                {
                    ClassName = el.GetAttribute("className");
                    if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "pagingArea", true) == true)
                    {
                        foreach (HtmlElement ele in el.All)
                        {
                            if (Helpers.IsEqual(ele.TagName, "a", true) == true && Helpers.IsEqual(ele.InnerText, "次へ", true) == true)
                            {
                                bNext = true;
                                break;
                            }
                        }
                        break;
                    }
                }
                return bNext;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //HTMLからユーザー名を取り出す
        protected string ExtractUserName(string html)
        {
            try
            {
                int start = 0;
                // Any failure yields "". For example, a missing <h2> makes IndexOf return -1, and
                // the resulting negative length throws.
                int end = html.IndexOf("<h2>", 0);
                // head is the markup before the first <h2>; the last さん inside it marks where the
                // name ends.
                string head = html.Substring(start, end - start);
                start = 1;
                end = head.LastIndexOf("さん");
                // The result is cut from html itself, starting at index 1 and ending just before
                // that さん. For xabcdさん<h2>, さん sits at 5, so Substring(1, 4) gives abcd.
                return html.Substring(start, end - start);
            }
            catch (Exception)
            {
                return "";
            }
        }

        //ジャンルランキング
        public int ScrapeGenreRanking()
        {
            try
            {
                // The table scraper already catches its own exceptions; this catch only covers the
                // call itself.
                return ScrapeGenreRankingTable();
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //ジャンルランキングの一覧を取得する
        private int ScrapeGenreRankingTable()
        {
            try
            {
                HtmlDocument d = Document;
                string id, url, name;
                bool bFind;
                int nNumberOfItems = 0;
                bFind = false;
                url = "";
                name = "";
                // Only the first div with id genreRanking is scanned, because of the break after
                // it.
                foreach (HtmlElement el in d.GetElementsByTagName("div"))
                {
                    id = el.GetAttribute("id");
                    if (!String.IsNullOrEmpty(id) && Helpers.IsEqual(id, "genreRanking", true) == true)
                    {
                        foreach (HtmlElement ele in el.All)
                        {
                            // A two-state scan over the block's elements in document order. While
                            // no link is pending, each element clears url, and an anchor with an
                            // ameblo href makes that link pending; the very next element then
                            // decides the name.
                            if (bFind == false)
                            {
                                //リンクを探す
                                url = "";
                                if (Helpers.IsEqual(ele.TagName, "a", true) == true)
                                {
                                    url = ele.GetAttribute("href");
                                    url = ExtractAmebloBlogId(url);
                                    if (url != "")
                                    {
                                        bFind = true;
                                    }
                                }
                            }
                            else
                            {
                                //次の要素から名前を取る
                                bFind = false;
                                name = "";
                                // If that next element is td.name, its text is used. Anything
                                // else, such as a child element inside the anchor, leaves the name
                                // empty, and the ID is stored as its own name.
                                if (Helpers.IsEqual(ele.TagName, "td", true) == true && Helpers.IsEqual(ele.GetAttribute("className"), "name", true) == true && url != "")
                                {
                                    name = ele.InnerText;
                                }
                                if (name.Length <= 0)
                                {
                                    name = url;
                                }
                                // Every pending link is added, with or without a proper name.
                                AddResult(url, name);
                                nNumberOfItems++;
                            }
                        }
                        break;
                    }
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //読者ページ(フォロワー)の一覧を取得する
        public int ScrapeReaderPage()
        {
            HtmlDocument d = Document;
            int nNumberOfItems = 0;
            try
            {
                string url = d.Url.ToString();
                // Accepts URLs containing /reader.html or matching /reader-N.html; the unescaped
                // dot in the pattern matches any character.
                if (Helpers.ContainsText(url, "/reader.html") == false && !Regex.IsMatch(url, "/reader-[0-9]+.html"))
                {
                    return 0;
                }

                //ページの形式ごとに試す
                nNumberOfItems = ScrapeReaderListDiv();
                // Falls back only on zero results, so a page that matches an earlier layout is
                // never scanned by a later one.
                if (nNumberOfItems < 1)
                {
                    nNumberOfItems = ScrapeReaderContentsList();
                    if (nNumberOfItems < 1)
                    {
                        nNumberOfItems = ScrapeReaderUranusList();
                    }
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return nNumberOfItems;
            }
        }

        //<div id="reader_list"> 形式
        private int ScrapeReaderListDiv()
        {
            try
            {
                HtmlDocument d = Document;
                bool bFind = false;
                string id, ClassName, text, blog, title;
                bool bPending;
                int nNumberOfItems;

                // This first pass only confirms the layout: some div#reader_list must contain an
                // h3 whose text includes ブログのフォロワー. Otherwise 0 is returned without touching the
                // store.
                foreach (HtmlElement el in d.GetElementsByTagName("DIV"))
                {
                    id = el.GetAttribute("id");
                    if (!String.IsNullOrEmpty(id) && Helpers.IsEqual(id, "reader_list", true) == true)
                    {
                        foreach (HtmlElement ele in el.All)
                        {
                            if (Helpers.IsEqual(ele.TagName, "h3", true) == true)
                            {
                                text = ele.InnerText;
                                if (Helpers.ContainsText(text, "ブログのフォロワー") == true)
                                {
                                    bFind = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (bFind == true)
                    {
                        break;
                    }
                }

                if (bFind == false)
                {
                    return 0;
                }

                nNumberOfItems = 0;
                bPending = false;
                blog = "";
                title = "";
                // The second pass pairs links with titles. Each anchor first flushes the previous
                // pending link and then starts a new one, and a span.reader_blog after it supplies
                // its title.
                foreach (HtmlElement el in d.GetElementsByTagName("DIV"))
                {
                    id = el.GetAttribute("id");
                    if (!String.IsNullOrEmpty(id) && Helpers.IsEqual(id, "reader_list", true) == true)
                    {
                        foreach (HtmlElement ele in el.All)
                        {
                            if (Helpers.IsEqual(ele.TagName, "A", true) == true)
                            {
                                //前のリンクを登録する
                                if (bPending == true)
                                {
                                    // An href that ExtractBlogIdFromLink rejects leaves blog
                                    // empty, so that pending link is dropped without being
                                    // counted.
                                    if (blog.Length > 0)
                                    {
                                        if (title.Length > 0)
                                        {
                                            AddResult(blog, title);
                                        }
                                        else
                                        {
                                            // Without a title, the ID doubles as the display name.
                                            AddResult(blog, blog);
                                        }
                                        nNumberOfItems++;
                                    }
                                    bPending = false;
                                }
                                blog = "";
                                title = "";
                                text = ele.GetAttribute("href");
                                blog = ExtractBlogIdFromLink(text);
                                bPending = true;
                            }
                            // A span.reader_blog seen before any anchor is lost, because the next
                            // anchor clears title.
                            if (Helpers.IsEqual(ele.TagName, "span", true) == true)
                            {
                                ClassName = ele.GetAttribute("className");
                                if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "reader_blog", true) == true)
                                {
                                    title = ele.InnerText;
                                }
                            }
                        }

                        //最後のリンクを登録する
                        if (bPending == true)
                        {
                            if (blog.Length > 0)
                            {
                                if (title.Length > 0)
                                {
                                    AddResult(blog, title);
                                }
                                else
                                {
                                    AddResult(blog, blog);
                                }
                                nNumberOfItems++;
                            }
                            bPending = false;
                        }
                        // Stops at the first reader_list div that produced entries; a div that
                        // produced none lets the scan go on to the next.
                        if (nNumberOfItems > 0)
                        {
                            break;
                        }
                    }
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //<ul class="contentsList"> 形式
        private int ScrapeReaderContentsList()
        {
            try
            {
                HtmlDocument d = Document;
                bool bFind = false;
                string ClassName, text, blog, name;
                int nNumberOfItems;

                // Layout check: a span.listPageTitle whose text includes ブログのフォロワー must exist, or
                // 0 is returned.
                foreach (HtmlElement el in d.GetElementsByTagName("span"))
                {
                    ClassName = el.GetAttribute("className");
                    if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "listPageTitle", true) == true)
                    {
                        text = el.InnerText;
                        if (Helpers.ContainsText(text, "ブログのフォロワー") == true)
                        {
                            bFind = true;
                            break;
                        }
                    }
                    if (bFind == true)
                    {
                        break;
                    }
                }

                if (bFind == false)
                {
                    return 0;
                }

                nNumberOfItems = 0;
                foreach (HtmlElement el in d.GetElementsByTagName("ul"))
                {
                    ClassName = el.GetAttribute("className");
                    // The ul's class only has to contain contentsList.
                    if (!String.IsNullOrEmpty(ClassName) && Helpers.ContainsText(ClassName, "contentsList") == true)
                    {
                        foreach (HtmlElement ele in el.All)
                        {
                            blog = "";
                            name = "";
                            // Each anchor stands alone: its own text is the name, even when empty,
                            // and an href that ExtractBlogIdFromLink rejects is skipped.
                            if (Helpers.IsEqual(ele.TagName, "A", true) == true)
                            {
                                text = ele.GetAttribute("href");
                                blog = ExtractBlogIdFromLink(text);
                                name = ele.InnerText;
                                if (blog.Length > 0)
                                {
                                    AddResult(blog, name);
                                    nNumberOfItems++;
                                }
                            }
                        }
                        // The first contentsList ul that yields entries ends the scan.
                        if (nNumberOfItems > 0)
                        {
                            break;
                        }
                    }
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //data-uranus-component 形式
        private int ScrapeReaderUranusList()
        {
            try
            {
                HtmlDocument d = Document;
                bool bFind = false;
                string component, ClassName, text, blog, title;
                bool bPending;
                int nNumberOfItems;

                // Same two-pass scheme as ScrapeReaderListDiv, keyed on data-uranus-component
                // attributes: archiveTitle on an h2 for the layout check, readersList on the ul,
                // and blogItemTitle on the p that supplies a title.
                foreach (HtmlElement el in d.GetElementsByTagName("h2"))
                {
                    component = el.GetAttribute("data-uranus-component");
                    if (!String.IsNullOrEmpty(component) && Helpers.IsEqual(component, "archiveTitle", true) == true)
                    {
                        text = el.InnerText;
                        if (Helpers.ContainsText(text, "ブログのフォロワー") == true)
                        {
                            bFind = true;
                            break;
                        }
                    }
                    if (bFind == true)
                    {
                        break;
                    }
                }

                if (bFind == false)
                {
                    return 0;
                }

                nNumberOfItems = 0;
                bPending = false;
                blog = "";
                title = "";
                foreach (HtmlElement el in d.GetElementsByTagName("ul"))
                {
                    component = el.GetAttribute("data-uranus-component");
                    if (!String.IsNullOrEmpty(component) && Helpers.IsEqual(component, "readersList", true) == true)
                    {
                        foreach (HtmlElement ele in el.All)
                        {
                            if (Helpers.IsEqual(ele.TagName, "A", true) == true)
                            {
                                //前のリンクを登録する
                                if (bPending == true)
                                {
                                    if (blog.Length > 0)
                                    {
                                        if (title.Length > 0)
                                        {
                                            AddResult(blog, title);
                                        }
                                        else
                                        {
                                            AddResult(blog, blog);
                                        }
                                        nNumberOfItems++;
                                    }
                                    bPending = false;
                                }
                                blog = "";
                                title = "";
                                text = ele.GetAttribute("href");
                                // A rejected href leaves blog empty, so the flush drops this link
                                // when the next anchor or the end of the list arrives.
                                blog = ExtractBlogIdFromLink(text);
                                bPending = true;
                            }
                            if (Helpers.IsEqual(ele.TagName, "p", true) == true)
                            {
                                ClassName = ele.GetAttribute("data-uranus-component");
                                if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "blogItemTitle", true) == true)
                                {
                                    title = ele.InnerText;
                                }
                            }
                        }

                        //最後のリンクを登録する
                        if (bPending == true)
                        {
                            if (blog.Length > 0)
                            {
                                if (title.Length > 0)
                                {
                                    AddResult(blog, title);
                                }
                                else
                                {
                                    AddResult(blog, blog);
                                }
                                nNumberOfItems++;
                            }
                            bPending = false;
                        }
                        // The first readersList ul that produced entries ends the scan.
                        if (nNumberOfItems > 0)
                        {
                            break;
                        }
                    }
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //見出しのリンクを取得する
        public int ScrapeHeadingEntries()
        {
            int nNumberOfItems = 0;
            try
            {
                // Wraps ScrapeHeadingLinks, whose own catch already returns 0.
                nNumberOfItems = ScrapeHeadingLinks();
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return nNumberOfItems;
            }
        }

        //<h2> の二つ目の<a>を取得する
        protected int ScrapeHeadingLinks()
        {
            try
            {
                HtmlDocument d = Document;
                string url, id;
                int nNumberOfItems = 0;
                int n = 0;
                // Every h2 on the page is checked, not a single container, and the counter n
                // restarts for each one.
                foreach (HtmlElement el in d.GetElementsByTagName("h2"))
                {
                    n = 0;
                    foreach (HtmlElement ele in el.All)
                    {
                        if (Helpers.IsEqual(ele.TagName, "A", true) == true)
                        {
                            n++;
                            // Only the second anchor counts. If its href is not a profile link, n
                            // moves past 2 and later anchors in that h2 are ignored.
                            if (n == 2)
                            {
                                url = ele.GetAttribute("href");
                                id = ExtractProfileId(url);
                                if (id != "")
                                {
                                    id = id.Replace("/", "");
                                    AddResult(id, ele.InnerText);
                                    nNumberOfItems++;
                                    break;
                                }
                            }
                        }
                    }
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //<li class="clearFix"> の一覧を取得する
        protected int ScrapeListItemTitles()
        {
            try
            {
                HtmlDocument d = Document;
                string ClassName;
                bool bDelFlg;
                string url;
                int n;
                string href, alink;
                int nNumberOfItems = 0;

                // Same row selection as GetPeta: clearFix rows without a div.date, filtered by
                // IsPetaData on the root-name link, with the second h3 anchor read as a profile
                // ID. It has no m_MaxFind limit and leaves collectedCount alone, so the return
                // value is its only count.
                foreach (HtmlElement el in d.GetElementsByTagName("li"))
                {
                    ClassName = el.GetAttribute("className");
                    if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "clearFix", true) == true)
                    {
                        //日付の入った項目は除外する
                        bDelFlg = false;
                        foreach (HtmlElement ele in el.All)
                        {
                            if (Helpers.IsEqual(ele.TagName, "div", true) == true)
                            {
                                ClassName = ele.GetAttribute("className");
                                if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "date", true) == true)
                                {
                                    bDelFlg = true;
                                    break;
                                }
                            }
                        }

                        if (bDelFlg == false)
                        {
                            url = "";
                            foreach (HtmlElement ele in el.All)
                            {
                                if (Helpers.IsEqual(ele.TagName, "p", true) == true)
                                {
                                    ClassName = ele.GetAttribute("className");
                                    if (!String.IsNullOrEmpty(ClassName) && Helpers.IsEqual(ClassName, "rootName", true) == true)
                                    {
                                        foreach (HtmlElement ele2 in ele.All)
                                        {
                                            if (Helpers.IsEqual(ele2.TagName, "A", true) == true)
                                            {
                                                url = ele2.GetAttribute("href");
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            if (IsPetaData(url) == true)
                            {
                                foreach (HtmlElement ele in el.All)
                                {
                                    if (Helpers.IsEqual(ele.TagName, "h3", true) == true)
                                    {
                                        n = 0;
                                        foreach (HtmlElement ele2 in ele.All)
                                        {
                                            if (Helpers.IsEqual(ele2.TagName, "A", true) == true)
                                            {
                                                if (n == 1)
                                                {
                                                    href = ele2.GetAttribute("href");
                                                    alink = ExtractProfileId(href);
                                                    if (alink != "")
                                                    {
                                                        alink = alink.Replace("/", "");
                                                        AddResult(alink, ele2.InnerText);
                                                        nNumberOfItems++;
                                                        break;
                                                    }
                                                }
                                                n++;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                return nNumberOfItems;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        //許可されたドメインのリンクか
        private bool IsPetaData(string url)
        {
            // The flags are OR-ed: any enabled rule that matches makes the result true, and a url
            // matching no enabled rule gives false. The tests are substring matches, so
            // /ameblo.jp/ anywhere in the href counts.
            bool ret = false;
            try
            {
                if (m_bIsAdd_Ameblo == true && Helpers.ContainsText(url, "/ameblo.jp/") == true)
                {
                    ret = true;
                }
                if (m_bIsAdd_Profile == true && Helpers.ContainsText(url, "/profile.ameba.jp/") == true)
                {
                    ret = true;
                }
                if (m_bIsAdd_NowAmeba == true && Helpers.ContainsText(url, "/now.ameba.jp/") == true)
                {
                    ret = true;
                }
                // An empty url, which comes from a row with no root-name anchor, passes only when
                // IncludeEmptyLinks is set.
                if (m_bIsAdd_Other == true && url.Length <= 0)
                {
                    ret = true;
                }
                return ret;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }


}
