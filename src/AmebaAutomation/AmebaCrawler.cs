using DataTools;
using System;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// Reads the page open in the embedded browser. Each Scrape method returns how many results it
    /// added through AddResult or AddTaggedResult, and returns 0 both when nothing matched and when
    /// an exception was caught.
    /// </summary>
    public class AmebaCrawler : AmebaScraper
    {
        private const int MaxMoreClicks = 100;

        /// <summary>
        /// The URL whose "read more" buttons were last clicked. Scraping the same page again skips
        /// the clicks and waiting and only re-reads the listing. It starts empty, so the first page
        /// scraped is always expanded.
        /// </summary>
        private string lastExpandedUrl;

        public AmebaCrawler()
        {
            this.lastExpandedUrl = "";
        }

        /// <summary>
        /// Tries each page layout in a fixed order and stops at the first one that yields at least
        /// one result. Later strategies never run once an earlier one matches, so moving a broad
        /// matcher up the chain can hide a more specific one below it. Returns the count from the
        /// winning strategy, or 0.
        /// </summary>
        public int ScrapeCurrentPage()
        {
            int rete;
            int num = 0;
            try
            {
                // The three URL-gated scrapers come first. On genre and hashtag pages they also
                // click "read more", which has to happen before any generic matcher reads the same
                // headings.
                num = this.ScrapeGenreTopRanking();
                if (num <= 0)
                {
                    num = this.ScrapeGenreEntries();
                    if (num <= 0)
                    {
                        num = this.ScrapeHashtagEntries();
                        if (num <= 0)
                        {
                            num = this.ScrapeTitleLinks();
                            if (num <= 0)
                            {
                                num = this.ScrapeChecklistEntries();
                                if (num <= 0)
                                {
                                    num = this.ScrapeHomeChecklist();
                                    if (num <= 0)
                                    {
                                        num = this.ScrapeGroupNames();
                                        if (num <= 0)
                                        {
                                            num = this.ScrapeGenreRanking();
                                            if (num <= 0)
                                            {
                                                num = this.ScrapeSearchResults();
                                                if (num <= 0)
                                                {
                                                    num = this.ScrapeResultDetails();
                                                    if (num <= 0)
                                                    {
                                                        num = this.ScrapeReaderPage();
                                                        if (num <= 0)
                                                        {
                                                            // collectedCount is cleared before each of these
                                                            // three strategies, so none of them starts from a
                                                            // count left by an earlier attempt.
                                                            this.collectedCount = 0;
                                                            num = this.ScrapeFavoriteTable(50);
                                                            if (num <= 0)
                                                            {
                                                                this.collectedCount = 0;
                                                                num = this.ScrapeReaderEntries();
                                                                if (num <= 0)
                                                                {
                                                                    this.collectedCount = 0;
                                                                    num = this.ScrapeOwnerProfiles(50);
                                                                    if (num <= 0)
                                                                    {
                                                                        num = this.ScrapeHeadingLinks();
                                                                        if (num <= 0)
                                                                        {
                                                                            num = this.ScrapeListItemTitles();
                                                                            if (num <= 0)
                                                                            {
                                                                                num = this.TryScrapeHeadingBlogs();
                                                                                if (num <= 0)
                                                                                {
                                                                                    num = this.ScrapeCommenters();
                                                                                    if (num <= 0)
                                                                                    {
                                                                                        num = this.TryScrapeLikeList();
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Results are saved only when a strategy found something, so a page with no
                // matches writes nothing.
                if (num > 0)
                {
                    this.SaveResults();
                }
                rete = num;
            }
            catch (Exception exception)
            {
                // Any exception escaping the chain returns 0 and skips SaveResults, even if some
                // results were already added.
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Public entry point for group pages alone. ScrapeGroupNames already catches its own
        /// errors, so this normally returns its count unchanged.
        /// </summary>
        public int TryScrapeGroups()
        {
            int rete;
            int num = 0;
            try
            {
                num = this.ScrapeGroupNames();
                rete = num;
            }
            catch (Exception exception)
            {
                rete = num;
            }
            return rete;
        }

        /// <summary>
        /// Collects every link inside &lt;p class="resNameText"&gt;. The group prefix is stripped
        /// from the href and the remainder is used as the id. An href with any other prefix is kept
        /// whole, and every link is counted, even one with empty text.
        /// </summary>
        private int ScrapeGroupNames()
        {
            int rete;
            try
            {
                HtmlDocument document = base.Document;
                int num = 0;
                foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("p"))
                {
                    string attribute = elementsByTagName.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.IsEqual(attribute, "resNameText", true))
                    {
                        foreach (HtmlElement all in elementsByTagName.All)
                        {
                            if (Helpers.IsEqual(all.TagName, "A", true))
                            {
                                string inner = all.GetAttribute("href");
                                inner = inner.Replace("http://group.ameba.jp/user/groups/", "");
                                this.AddResult(inner, all.InnerText);
                                num++;
                            }
                        }
                    }
                }
                rete = num;
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Takes blog links from &lt;ul class="seachResult"&gt;, matching that class name exactly
        /// as written. Links from which no blog id can be extracted are skipped. The id is passed
        /// as both id and display name, with the full href as the tag.
        /// </summary>
        private int ScrapeSearchResults()
        {
            int rete;
            try
            {
                HtmlDocument document = base.Document;
                int num = 0;
                foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("ul"))
                {
                    string attribute = elementsByTagName.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.IsEqual(attribute, "seachResult", true))
                    {
                        foreach (HtmlElement all in elementsByTagName.All)
                        {
                            if (Helpers.IsEqual(all.TagName, "A", true))
                            {
                                string inner = all.GetAttribute("href");
                                string str = this.ExtractAmebloBlogId(inner);
                                if (str != "")
                                {
                                    this.AddTaggedResult(str, str, inner);
                                    num++;
                                }
                            }
                        }
                    }
                }
                rete = num;
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Public wrapper for the result-detail layout. It returns whatever count was reached,
        /// which is 0 if the call threw before assigning it.
        /// </summary>
        public int TryScrapeResultDetails()
        {
            int rete;
            int num = 0;
            try
            {
                num = this.ScrapeResultDetails();
                rete = num;
            }
            catch (Exception exception)
            {
                rete = num;
            }
            return rete;
        }

        /// <summary>
        /// Adds at most one result per &lt;div class="resultDetail"&gt;.
        /// </summary>
        private int ScrapeResultDetails()
        {
            int rete;
            try
            {
                HtmlDocument document = base.Document;
                int num = 0;
                foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("DIV"))
                {
                    string attribute = elementsByTagName.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.IsEqual(attribute, "resultDetail", true))
                    {
                        bool flag = false;
                        string str = "";
                        string inner = "";
                        // Only the first link that gives an id is used. A profile id is preferred,
                        // and a blog id is tried only when that link has no profile id.
                        foreach (HtmlElement all in elementsByTagName.All)
                        {
                            if (Helpers.IsEqual(all.TagName, "A", true))
                            {
                                string href = all.GetAttribute("href");
                                string str1 = this.ExtractProfileId(href);
                                if (str1 == "")
                                {
                                    str1 = this.ExtractAmebloBlogId(href);
                                }
                                if (str1 != "")
                                {
                                    flag = true;
                                    str = str1;
                                    break;
                                }
                            }
                        }
                        // The nickname comes from the first <span class="profileNickname">. If
                        // there is none, the id is also used as the name.
                        foreach (HtmlElement htmlElement in elementsByTagName.All)
                        {
                            if (Helpers.IsEqual(htmlElement.TagName, "SPAN", true))
                            {
                                string str2 = htmlElement.GetAttribute("className");
                                if (!string.IsNullOrEmpty(str2) && Helpers.IsEqual(str2, "profileNickname", true))
                                {
                                    inner = htmlElement.InnerText;
                                    break;
                                }
                            }
                        }
                        if (flag)
                        {
                            if (inner == "")
                            {
                                inner = str;
                            }
                            this.AddResult(str, inner);
                            num++;
                        }
                    }
                }
                rete = num;
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// ScrapeHeadingBlogs reads Document outside its own try block, so this wrapper is what
        /// keeps a failure there from reaching ScrapeCurrentPage.
        /// </summary>
        private int TryScrapeHeadingBlogs()
        {
            int rete;
            try
            {
                rete = this.ScrapeHeadingBlogs();
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Matches any div whose class contains "heading" anywhere, so many unrelated blocks
        /// qualify. Only the first link in each such div is looked at.
        /// </summary>
        private int ScrapeHeadingBlogs()
        {
            int rete;
            int num = 0;
            HtmlDocument document = base.Document;
            try
            {
                foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("div"))
                {
                    string attribute = elementsByTagName.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.ContainsText(attribute, "heading"))
                    {
                        foreach (HtmlElement all in elementsByTagName.All)
                        {
                            string str = "";
                            string inner = "";
                            if (!Helpers.IsEqual(all.TagName, "A", true))
                            {
                                continue;
                            }
                            string str1 = all.GetAttribute("href");
                            str = this.ExtractAmebloBlogId(str1);
                            inner = all.InnerText;
                            // If that first link is not a blog link, the whole div is skipped. A
                            // blog link further down the same div is never tried.
                            if (str.Length <= 0)
                            {
                                break;
                            }
                            this.AddResult(str, inner);
                            num++;
                            break;
                        }
                    }
                }
                rete = num;
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Opens the first link of every like-list item in turn and waits 5 seconds after each. It
        /// always returns 0, so the result tells the caller nothing about how many items were
        /// opened.
        /// </summary>
        private int OpenLikeListItems()
        {
            int rete;
            HtmlDocument document = base.Document;
            try
            {
                foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("li"))
                {
                    string attribute = elementsByTagName.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.ContainsText(attribute, "iineListItem"))
                    {
                        foreach (HtmlElement all in elementsByTagName.All)
                        {
                            if (!Helpers.IsEqual(all.TagName, "A", true))
                            {
                                continue;
                            }
                            string str = all.GetAttribute("href");
                            this.TryNavigate(str);
                            Helpers.WaitSeconds(5);
                            break;
                        }
                    }
                }
                rete = 0;
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Last strategy in the chain. It catches anything ScrapeLikeList lets through so that
        /// ScrapeCurrentPage always gets a count.
        /// </summary>
        private int TryScrapeLikeList()
        {
            int rete;
            try
            {
                rete = this.ScrapeLikeList();
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Navigates to the first link of every &lt;h2 class="skin-entryTitle"&gt;, waiting 5
        /// seconds after each. Returns true if at least one navigation was attempted.
        /// </summary>
        private bool OpenEntryTitles()
        {
            bool flag;
            HtmlDocument document = base.Document;
            try
            {
                bool flag1 = false;
                foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("h2"))
                {
                    string attribute = elementsByTagName.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.IsEqual(attribute, "skin-entryTitle", true))
                    {
                        foreach (HtmlElement all in elementsByTagName.All)
                        {
                            if (!Helpers.IsEqual(all.TagName, "A", true))
                            {
                                continue;
                            }
                            string str = all.GetAttribute("href");
                            this.TryNavigate(str);
                            Helpers.WaitSeconds(5);
                            flag1 = true;
                            break;
                        }
                    }
                }
                flag = flag1;
            }
            catch (Exception exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Clicks the first div with id "moreLinkBottom" inside div#iineEntryContents. Returns
        /// false when there is no such button, or on error, which is what ends the expand loop in
        /// ScrapeLikeList.
        /// </summary>
        private bool ClickMoreLikes()
        {
            bool flag;
            bool flag1 = false;
            try
            {
                HtmlDocument document = base.Document;
                flag1 = false;
                foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("div"))
                {
                    string attribute = elementsByTagName.GetAttribute("id");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.IsEqual(attribute, "iineEntryContents", true))
                    {
                        foreach (HtmlElement all in elementsByTagName.All)
                        {
                            if (!Helpers.IsEqual(all.TagName, "div", true))
                            {
                                continue;
                            }
                            attribute = all.GetAttribute("id");
                            if (!Helpers.IsEqual(attribute, "moreLinkBottom", true))
                            {
                                continue;
                            }
                            all.InvokeMember("click");
                            flag1 = true;
                            break;
                        }
                        if (flag1)
                        {
                            break;
                        }
                    }
                }
                flag = flag1;
            }
            catch (Exception exception)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Expands the like list fully, then reads it. With up to 100 clicks at 2 seconds each, the
        /// expansion alone can take about 200 seconds.
        /// </summary>
        private int ScrapeLikeList()
        {
            int num;
            int num1 = 0;
            try
            {
                HtmlDocument document = base.Document;
                int num2 = 0;
                // Reading before expanding would capture only the first batch of likers.
                while (num2 < 100)
                {
                    if (!this.ClickMoreLikes())
                    {
                        break;
                    }
                    Helpers.WaitSeconds(2);
                    num2++;
                }
                num1 = 0;
                foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("li"))
                {
                    string attribute = elementsByTagName.GetAttribute("className");
                    if (string.IsNullOrEmpty(attribute) || !Helpers.ContainsText(attribute, "iineListItem"))
                    {
                        continue;
                    }
                    // Every link in an item that yields a blog id is added separately, so an item
                    // with two such links gives two results.
                    foreach (HtmlElement all in elementsByTagName.All)
                    {
                        if (!Helpers.IsEqual(all.TagName, "a", true))
                        {
                            continue;
                        }
                        string str = "";
                        string str1 = all.GetAttribute("href");
                        string str2 = this.ExtractBlogIdFromLink(str1);
                        if (str2 == "")
                        {
                            continue;
                        }
                        str = "";
                        // The display name is the item's first <h4> text. It stays empty if the
                        // item has none.
                        foreach (HtmlElement htmlElement in elementsByTagName.All)
                        {
                            if (!Helpers.IsEqual(htmlElement.TagName, "h4", true))
                            {
                                continue;
                            }
                            str = htmlElement.InnerText;
                            break;
                        }
                        this.AddResult(str2, str);
                        num1++;
                    }
                }
                num = num1;
            }
            catch (Exception exception)
            {
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Collects commenters from a.cmntName links inside ul#comments.
        /// </summary>
        private int ScrapeCommenters()
        {
            int rete;
            int num = 0;
            try
            {
                HtmlDocument document = base.Document;
                num = 0;
                foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("ul"))
                {
                    string attribute = elementsByTagName.GetAttribute("id");
                    if (string.IsNullOrEmpty(attribute) || !Helpers.IsEqual(attribute, "comments", true))
                    {
                        continue;
                    }
                    foreach (HtmlElement all in elementsByTagName.All)
                    {
                        if (!Helpers.IsEqual(all.TagName, "a", true))
                        {
                            continue;
                        }
                        string str = all.GetAttribute("className");
                        if (string.IsNullOrEmpty(str) || !Helpers.IsEqual(str, "cmntName", true))
                        {
                            continue;
                        }
                        string inner = "";
                        string str1 = all.GetAttribute("href");
                        string str2 = this.ExtractAmebloBlogId(str1);
                        // Links with no blog id are skipped, and so is a commenter whose id equals
                        // PageUrl.
                        if (str2 == "" || Helpers.IsEqual(str2, this.PageUrl, true))
                        {
                            continue;
                        }
                        inner = all.InnerText;
                        this.AddResult(str2, inner);
                        num++;
                    }
                }
                rete = num;
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Handles genre ranking pages only. The URL must contain the genres prefix and neither
        /// "entries" nor "hashtags", so the entries and hashtag scrapers below get those pages
        /// instead.
        /// </summary>
        private int ScrapeGenreTopRanking()
        {
            int rete;
            try
            {
                HtmlDocument document = base.Document;
                string str = document.Url.ToString();
                if (Helpers.ContainsText(str, "https://blogger.ameba.jp/genres"))
                {
                    if (!Helpers.ContainsText(str, "entries"))
                    {
                        if (!Helpers.ContainsText(str, "hashtags"))
                        {
                            // The URL check uses this.Url, while the page-type check above reads
                            // Document.Url.
                            if (!Helpers.IsEqual(this.Url.ToString(), this.lastExpandedUrl, true))
                            {
                                int num = 0;
                                // Each of the 3 passes clicks at most one c-readMore button. A
                                // pass waits 1 second after the click and 1 more at its end, so at
                                // most 3 × (1 + 1) = 6 seconds.
                                while (num < 3)
                                {
                                    foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("button"))
                                    {
                                        string attribute = elementsByTagName.GetAttribute("className");
                                        if (string.IsNullOrEmpty(attribute) || !Helpers.ContainsText(attribute, "c-readMore"))
                                        {
                                            continue;
                                        }
                                        elementsByTagName.InvokeMember("click");
                                        Helpers.WaitSeconds(1);
                                        break;
                                    }
                                    Helpers.WaitSeconds(1);
                                    num++;
                                }
                                // Recorded after clicking so that a repeat scrape of this URL
                                // skips the expansion.
                                this.lastExpandedUrl = this.Url.ToString();
                            }
                            int num1 = 0;
                            foreach (HtmlElement htmlElement in document.GetElementsByTagName("h3"))
                            {
                                string attribute1 = htmlElement.GetAttribute("className");
                                if (string.IsNullOrEmpty(attribute1) || !Helpers.ContainsText(attribute1, "p-rankingAll"))
                                {
                                    continue;
                                }
                                // Only the heading's first child is examined. A ranking link
                                // wrapped in another element, or placed after text, is not
                                // collected.
                                HtmlElement firstChild = htmlElement.FirstChild;
                                if (firstChild != null && Helpers.IsEqual(firstChild.TagName, "A", true))
                                {
                                    string inner = firstChild.GetAttribute("href");
                                    inner = this.ExtractAmebloBlogId(inner);
                                    string str1 = firstChild.InnerText;
                                    if (inner != "")
                                    {
                                        this.AddResult(inner, str1);
                                        num1++;
                                    }
                                }
                            }
                            rete = num1;
                            return rete;
                        }
                    }
                    rete = 0;
                    return rete;
                }
                rete = 0;
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Handles genre entry pages, meaning a genres URL that contains "entries". It uses the
        /// same 3-pass "read more" expansion as ScrapeGenreTopRanking.
        /// </summary>
        private int ScrapeGenreEntries()
        {
            int rete;
            try
            {
                HtmlDocument document = base.Document;
                string str = document.Url.ToString();
                if (Helpers.ContainsText(str, "https://blogger.ameba.jp/genres"))
                {
                    if (Helpers.ContainsText(str, "entries"))
                    {
                        if (!Helpers.IsEqual(this.Url.ToString(), this.lastExpandedUrl, true))
                        {
                            int num = 0;
                            while (num < 3)
                            {
                                foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("button"))
                                {
                                    string attribute = elementsByTagName.GetAttribute("className");
                                    if (string.IsNullOrEmpty(attribute) || !Helpers.ContainsText(attribute, "c-readMore"))
                                    {
                                        continue;
                                    }
                                    elementsByTagName.InvokeMember("click");
                                    Helpers.WaitSeconds(1);
                                    break;
                                }
                                Helpers.WaitSeconds(1);
                                num++;
                            }
                            this.lastExpandedUrl = this.Url.ToString();
                        }
                        int num1 = 0;
                        // Reads c-headingLv headings, again using only the first child link. The
                        // original href is kept as the tag, while the extracted blog id becomes
                        // the key.
                        foreach (HtmlElement htmlElement in document.GetElementsByTagName("h3"))
                        {
                            string attribute1 = htmlElement.GetAttribute("className");
                            if (string.IsNullOrEmpty(attribute1) || !Helpers.ContainsText(attribute1, "c-headingLv"))
                            {
                                continue;
                            }
                            HtmlElement firstChild = htmlElement.FirstChild;
                            if (firstChild != null && Helpers.IsEqual(firstChild.TagName, "A", true))
                            {
                                string inner = firstChild.GetAttribute("href");
                                string str1 = inner;
                                inner = this.ExtractAmebloBlogId(inner);
                                string str2 = firstChild.InnerText;
                                if (inner != "")
                                {
                                    this.AddTaggedResult(inner, str2, str1);
                                    num1++;
                                }
                            }
                        }
                        rete = num1;
                        return rete;
                    }
                    // A genres URL without "entries" returns 0 here, leaving it to
                    // ScrapeGenreTopRanking earlier in the chain.
                    rete = 0;
                    return rete;
                }
                rete = 0;
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Handles hashtag listing pages. The expansion runs 2 passes instead of 3, at most 2 × (1
        /// + 1) = 4 seconds.
        /// </summary>
        private int ScrapeHashtagEntries()
        {
            int rete;
            try
            {
                HtmlDocument document = base.Document;
                if (Helpers.ContainsText(document.Url.ToString(), "https://blogger.ameba.jp/hashtags"))
                {
                    if (!Helpers.IsEqual(this.Url.ToString(), this.lastExpandedUrl, true))
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("button"))
                            {
                                string attribute = elementsByTagName.GetAttribute("className");
                                if (string.IsNullOrEmpty(attribute) || !Helpers.ContainsText(attribute, "c-readMore"))
                                {
                                    continue;
                                }
                                elementsByTagName.InvokeMember("click");
                                Helpers.WaitSeconds(1);
                                break;
                            }
                            Helpers.WaitSeconds(1);
                        }
                        this.lastExpandedUrl = this.Url.ToString();
                    }
                    int num = 0;
                    // Reads the same heading structure as ScrapeGenreEntries, storing the blog id
                    // with the link text and the original href.
                    foreach (HtmlElement htmlElement in document.GetElementsByTagName("h3"))
                    {
                        string attribute1 = htmlElement.GetAttribute("className");
                        if (string.IsNullOrEmpty(attribute1) || !Helpers.ContainsText(attribute1, "c-headingLv"))
                        {
                            continue;
                        }
                        HtmlElement firstChild = htmlElement.FirstChild;
                        if (firstChild != null && Helpers.IsEqual(firstChild.TagName, "A", true))
                        {
                            string inner = firstChild.GetAttribute("href");
                            string str = inner;
                            inner = this.ExtractAmebloBlogId(inner);
                            string str1 = firstChild.InnerText;
                            if (inner != "")
                            {
                                this.AddTaggedResult(inner, str1, str);
                                num++;
                            }
                        }
                    }
                    rete = num;
                    return rete;
                }
                else
                {
                    rete = 0;
                    return rete;
                }
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Adds every blog link inside an h3 whose class contains "c-title", not just the first
        /// one. Several links in one heading give several results.
        /// </summary>
        private int ScrapeTitleLinks()
        {
            int rete;
            try
            {
                HtmlDocument document = base.Document;
                int num = 0;
                foreach (HtmlElement elementsByTagName in document.GetElementsByTagName("h3"))
                {
                    string attribute = elementsByTagName.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.ContainsText(attribute, "c-title"))
                    {
                        foreach (HtmlElement all in elementsByTagName.All)
                        {
                            string str = "";
                            if (!Helpers.IsEqual(all.TagName, "a", true))
                            {
                                continue;
                            }
                            string str1 = all.GetAttribute("href");
                            string str2 = this.ExtractAmebloBlogId(str1);
                            if (str2 == "")
                            {
                                continue;
                            }
                            str = str1;
                            string innerText = all.InnerText;
                            this.AddTaggedResult(str2, innerText, str);
                            num++;
                        }
                    }
                }
                rete = num;
            }
            catch (Exception exception)
            {
                rete = 0;
            }
            return rete;
        }

        /// <summary>
        /// Runs only ScrapeReaderPage, not the full chain in ScrapeCurrentPage. SaveResults is not
        /// called here.
        /// </summary>
        public void StartScrape()
        {
            this.ScrapeReaderPage();
        }
    }
}
