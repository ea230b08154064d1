/*
 * Collects blog, profile and group identifiers, with display names, from whatever page the
 * inherited browser document currently shows, by walking its HTML elements for known tags, class
 * names and ids. ScrapeCurrentPage is the main entry point: it tries a fixed sequence of
 * page-specific scrapers, keeps the first one that reports a positive count, and only then calls
 * SaveResults. Several scrapers first expand the page by clicking "read more" or "more" buttons
 * and pausing. The lastExpandedUrl field, shared by the genre and hashtag scrapers, limits that
 * expansion to once per URL. Most scrapers catch their own exceptions and report zero, so a
 * failure looks the same as a page with nothing to collect.
 */
using DataTools;
using System;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// Builds on AmebaScraper, from which Document, Url, PageUrl, collectedCount, AddResult,
    /// AddTaggedResult, SaveResults, the Extract*Id helpers and the scrapers not defined here are
    /// inherited.
    /// </summary>
    public class AmebaCrawler : AmebaScraper
    {
        /// <summary>
        /// Upper bound on ClickMoreLikes calls in ScrapeLikeList; with the 2-second pause after
        /// each click, expanding a like list can wait for up to about 100 × 2 = 200 seconds.
        /// </summary>
        private const int MaxMoreClicks = 100;

        /// <summary>
        /// URL whose read-more buttons were last clicked by the genre or hashtag scrapers. When
        /// this.Url still equals it, they skip the clicking and only read headings, so scraping the
        /// same page again does not expand it again. All three scrapers share the field, so moving
        /// to any other URL re-arms the expansion for whichever scraper handles that URL.
        /// </summary>
        private string lastExpandedUrl;

        /// <summary>
        /// Starts with no expanded URL recorded.
        /// </summary>
        public AmebaCrawler()
        {
            this.lastExpandedUrl = "";
        }

        /// <summary>
        /// Tries each page-specific scraper in turn and stops at the first one that returns a
        /// positive count, so this order decides which layout wins when a page could match more
        /// than one. For example, on a genre ranking page ScrapeGenreTopRanking returns 12 and none
        /// of the later scrapers run. Returns that count, or 0 when every scraper found nothing or
        /// an exception escaped.
        /// </summary>
        public int ScrapeCurrentPage()
        {
            int result;
            int count = 0;
            try
            {
                // The first three scrapers check the document URL themselves and return 0 on any
                // other page, so on most pages they fall through without reading elements.
                count = this.ScrapeGenreTopRanking();
                if (count <= 0)
                {
                    count = this.ScrapeGenreEntries();
                    if (count <= 0)
                    {
                        count = this.ScrapeHashtagEntries();
                        if (count <= 0)
                        {
                            count = this.ScrapeTitleLinks();
                            if (count <= 0)
                            {
                                count = this.ScrapeChecklistEntries();
                                if (count <= 0)
                                {
                                    count = this.ScrapeHomeChecklist();
                                    if (count <= 0)
                                    {
                                        count = this.ScrapeGroupNames();
                                        if (count <= 0)
                                        {
                                            count = this.ScrapeGenreRanking();
                                            if (count <= 0)
                                            {
                                                count = this.ScrapeSearchResults();
                                                if (count <= 0)
                                                {
                                                    count = this.ScrapeResultDetails();
                                                    if (count <= 0)
                                                    {
                                                        count = this.ScrapeReaderPage();
                                                        if (count <= 0)
                                                        {
                                                            // collectedCount is reset to 0 only before
                                                            // ScrapeFavoriteTable, ScrapeReaderEntries and
                                                            // ScrapeOwnerProfiles, so each of these three starts
                                                            // from zero; the two that take an argument are given
                                                            // 50.
                                                            this.collectedCount = 0;
                                                            count = this.ScrapeFavoriteTable(50);
                                                            if (count <= 0)
                                                            {
                                                                this.collectedCount = 0;
                                                                count = this.ScrapeReaderEntries();
                                                                if (count <= 0)
                                                                {
                                                                    this.collectedCount = 0;
                                                                    count = this.ScrapeOwnerProfiles(50);
                                                                    if (count <= 0)
                                                                    {
                                                                        count = this.ScrapeHeadingLinks();
                                                                        if (count <= 0)
                                                                        {
                                                                            count = this.ScrapeListItemTitles();
                                                                            if (count <= 0)
                                                                            {
                                                                                count = this.TryScrapeHeadingBlogs();
                                                                                if (count <= 0)
                                                                                {
                                                                                    count = this.ScrapeCommenters();
                                                                                    if (count <= 0)
                                                                                    {
                                                                                        // Last resort in the chain. It may click the
                                                                                        // more-likes button up to MaxMoreClicks times,
                                                                                        // pausing 2 seconds after each click, before it
                                                                                        // returns.
                                                                                        count = this.TryScrapeLikeList();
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
                // SaveResults runs only when some scraper added at least one item; a page with
                // nothing found leads to no save call.
                if (count > 0)
                {
                    this.SaveResults();
                }
                result = count;
            }
            catch (Exception)
            {
                // Any exception from the chain or from SaveResults gives 0, even if items were
                // already added before it was thrown.
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Public entry point that runs only the group-name scraper. Unlike ScrapeCurrentPage it
        /// never calls SaveResults, so saving is left to the caller. ScrapeGroupNames catches its
        /// own exceptions, so a failure normally comes back as its own 0.
        /// </summary>
        public int TryScrapeGroups()
        {
            int result;
            int count = 0;
            try
            {
                count = this.ScrapeGroupNames();
                result = count;
            }
            catch (Exception)
            {
                result = count;
            }
            return result;
        }

        /// <summary>
        /// Reads group links from p elements whose class equals resNameText. Every anchor inside
        /// such a paragraph is added, using its href with the group prefix removed as the id and
        /// the link text as the name.
        /// </summary>
        private int ScrapeGroupNames()
        {
            int result;
            try
            {
                HtmlDocument document = base.Document;
                int count = 0;
                foreach (HtmlElement element in document.GetElementsByTagName("p"))
                {
                    string attribute = element.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.IsEqual(attribute, "resNameText", true))
                    {
                        foreach (HtmlElement child in element.All)
                        {
                            if (Helpers.IsEqual(child.TagName, "A", true))
                            {
                                string id = child.GetAttribute("href");
                                id = id.Replace("http://group.ameba.jp/user/groups/", "");
                                this.AddResult(id, child.InnerText);
                                // Counts one per anchor, so a paragraph holding two links adds two
                                // results.
                                count++;
                            }
                        }
                    }
                }
                result = count;
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Collects blog ids from anchors inside ul elements whose class equals seachResult; an
        /// anchor whose href gives an empty blog id is skipped.
        /// </summary>
        private int ScrapeSearchResults()
        {
            int result;
            try
            {
                HtmlDocument document = base.Document;
                int count = 0;
                foreach (HtmlElement element in document.GetElementsByTagName("ul"))
                {
                    string attribute = element.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.IsEqual(attribute, "seachResult", true))
                    {
                        foreach (HtmlElement child in element.All)
                        {
                            if (Helpers.IsEqual(child.TagName, "A", true))
                            {
                                string href = child.GetAttribute("href");
                                string blogId = this.ExtractAmebloBlogId(href);
                                if (blogId != "")
                                {
                                    // The blog id is passed as both the id and the name, with the
                                    // href as the third argument.
                                    this.AddTaggedResult(blogId, blogId, href);
                                    count++;
                                }
                            }
                        }
                    }
                }
                result = count;
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Public wrapper around ScrapeResultDetails. Like TryScrapeGroups, it does not save the
        /// results.
        /// </summary>
        public int TryScrapeResultDetails()
        {
            int result;
            int count = 0;
            try
            {
                count = this.ScrapeResultDetails();
                result = count;
            }
            catch (Exception)
            {
                result = count;
            }
            return result;
        }

        /// <summary>
        /// Each div with class resultDetail yields at most one result: the id comes from the first
        /// anchor that gives one, and the name from the first span with class profileNickname. A
        /// div with no usable anchor is skipped even when it has a nickname span.
        /// </summary>
        private int ScrapeResultDetails()
        {
            int result;
            try
            {
                HtmlDocument document = base.Document;
                int count = 0;
                foreach (HtmlElement element in document.GetElementsByTagName("DIV"))
                {
                    string attribute = element.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.IsEqual(attribute, "resultDetail", true))
                    {
                        bool found = false;
                        string id = "";
                        string name = "";
                        foreach (HtmlElement child in element.All)
                        {
                            if (Helpers.IsEqual(child.TagName, "A", true))
                            {
                                string href = child.GetAttribute("href");
                                // A profile id is preferred; the Ameblo blog id is tried only when
                                // ExtractProfileId returns an empty string.
                                string linkId = this.ExtractProfileId(href);
                                if (linkId == "")
                                {
                                    linkId = this.ExtractAmebloBlogId(href);
                                }
                                if (linkId != "")
                                {
                                    found = true;
                                    id = linkId;
                                    // Stops at the first usable anchor, so later links in the same
                                    // block cannot replace the id.
                                    break;
                                }
                            }
                        }
                        // Second, separate pass over the same descendants, so the nickname span is
                        // found whether it comes before or after the anchor.
                        foreach (HtmlElement child in element.All)
                        {
                            if (Helpers.IsEqual(child.TagName, "SPAN", true))
                            {
                                string className = child.GetAttribute("className");
                                if (!string.IsNullOrEmpty(className) && Helpers.IsEqual(className, "profileNickname", true))
                                {
                                    name = child.InnerText;
                                    break;
                                }
                            }
                        }
                        if (found)
                        {
                            // Falls back to the id as the name. For example, a block that links to
                            // a blog but has no nickname span is stored with the blog id as both
                            // id and name.
                            if (name == "")
                            {
                                name = id;
                            }
                            this.AddResult(id, name);
                            count++;
                        }
                    }
                }
                result = count;
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Guards ScrapeHeadingBlogs, which reads base.Document outside its own try block; an
        /// exception from that read becomes 0 here instead of escaping into ScrapeCurrentPage.
        /// </summary>
        private int TryScrapeHeadingBlogs()
        {
            int result;
            try
            {
                result = this.ScrapeHeadingBlogs();
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Takes at most one blog from each div whose class contains "heading". Only the first
        /// anchor among its descendants is examined: if that anchor's href has no blog id, the div
        /// adds nothing, even when a later anchor would have given one.
        /// </summary>
        private int ScrapeHeadingBlogs()
        {
            int result;
            int count = 0;
            HtmlDocument document = base.Document;
            try
            {
                foreach (HtmlElement element in document.GetElementsByTagName("div"))
                {
                    string attribute = element.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.ContainsText(attribute, "heading"))
                    {
                        foreach (HtmlElement child in element.All)
                        {
                            string blogId = "";
                            string name = "";
                            if (!Helpers.IsEqual(child.TagName, "A", true))
                            {
                                continue;
                            }
                            string href = child.GetAttribute("href");
                            blogId = this.ExtractAmebloBlogId(href);
                            name = child.InnerText;
                            if (blogId.Length <= 0)
                            {
                                // Gives up on this div rather than moving on to its next anchor.
                                break;
                            }
                            this.AddResult(blogId, name);
                            count++;
                            break;
                        }
                    }
                }
                result = count;
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Follows the first link inside each like-list item (an li whose class contains
        /// iineListItem), pausing 5 seconds after each navigation. It returns 0 on every path,
        /// whether links were opened or not, so its result carries no count.
        /// </summary>
        private int OpenLikeListItems()
        {
            int result;
            HtmlDocument document = base.Document;
            try
            {
                foreach (HtmlElement element in document.GetElementsByTagName("li"))
                {
                    string attribute = element.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.ContainsText(attribute, "iineListItem"))
                    {
                        foreach (HtmlElement child in element.All)
                        {
                            if (!Helpers.IsEqual(child.TagName, "A", true))
                            {
                                continue;
                            }
                            string href = child.GetAttribute("href");
                            this.TryNavigate(href);
                            Helpers.WaitSeconds(5);
                            break;
                        }
                    }
                }
                result = 0;
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Shields ScrapeCurrentPage from exceptions in ScrapeLikeList.
        /// </summary>
        private int TryScrapeLikeList()
        {
            int result;
            try
            {
                result = this.ScrapeLikeList();
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Navigates to the first link inside each h2 with class skin-entryTitle, pausing 5 seconds
        /// after each one, and returns true if at least one navigation was started. An exception
        /// inside the loop gives false even when some links were already opened.
        /// </summary>
        private bool OpenEntryTitles()
        {
            bool result;
            HtmlDocument document = base.Document;
            try
            {
                bool opened = false;
                foreach (HtmlElement element in document.GetElementsByTagName("h2"))
                {
                    string attribute = element.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.IsEqual(attribute, "skin-entryTitle", true))
                    {
                        foreach (HtmlElement child in element.All)
                        {
                            if (!Helpers.IsEqual(child.TagName, "A", true))
                            {
                                continue;
                            }
                            string href = child.GetAttribute("href");
                            this.TryNavigate(href);
                            Helpers.WaitSeconds(5);
                            opened = true;
                            break;
                        }
                    }
                }
                result = opened;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Clicks the first descendant div with id moreLinkBottom inside the div with id
        /// iineEntryContents, and reports whether a click happened. A false result means the button
        /// or its container was not found, and that ends ScrapeLikeList's expansion loop.
        /// </summary>
        private bool ClickMoreLikes()
        {
            bool result;
            bool clicked = false;
            try
            {
                HtmlDocument document = base.Document;
                clicked = false;
                foreach (HtmlElement element in document.GetElementsByTagName("div"))
                {
                    string attribute = element.GetAttribute("id");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.IsEqual(attribute, "iineEntryContents", true))
                    {
                        foreach (HtmlElement child in element.All)
                        {
                            if (!Helpers.IsEqual(child.TagName, "div", true))
                            {
                                continue;
                            }
                            attribute = child.GetAttribute("id");
                            if (!Helpers.IsEqual(attribute, "moreLinkBottom", true))
                            {
                                continue;
                            }
                            child.InvokeMember("click");
                            clicked = true;
                            break;
                        }
                        // Leaves the outer loop once clicked, so each call makes at most one
                        // click.
                        if (clicked)
                        {
                            break;
                        }
                    }
                }
                result = clicked;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Expands the like list by clicking its more button until the button is gone or
        /// MaxMoreClicks is reached, then reads every like-list item. Each anchor in an item whose
        /// href gives a blog id is added, with the item's first h4 text as the name. An item with
        /// two such anchors therefore adds two results with the same name, and an item without an
        /// h4 gets an empty name.
        /// </summary>
        private int ScrapeLikeList()
        {
            int result;
            int count = 0;
            try
            {
                HtmlDocument document = base.Document;
                int clicks = 0;
                while (clicks < MaxMoreClicks)
                {
                    if (!this.ClickMoreLikes())
                    {
                        break;
                    }
                    // Pauses 2 seconds after each click before looking for the button again.
                    Helpers.WaitSeconds(2);
                    clicks++;
                }
                count = 0;
                foreach (HtmlElement element in document.GetElementsByTagName("li"))
                {
                    string attribute = element.GetAttribute("className");
                    if (string.IsNullOrEmpty(attribute) || !Helpers.ContainsText(attribute, "iineListItem"))
                    {
                        continue;
                    }
                    foreach (HtmlElement child in element.All)
                    {
                        if (!Helpers.IsEqual(child.TagName, "a", true))
                        {
                            continue;
                        }
                        string name = "";
                        string href = child.GetAttribute("href");
                        // Uses ExtractBlogIdFromLink here, unlike the other scrapers, which use
                        // ExtractAmebloBlogId; an empty result skips the anchor.
                        string blogId = this.ExtractBlogIdFromLink(href);
                        if (blogId == "")
                        {
                            continue;
                        }
                        name = "";
                        foreach (HtmlElement htmlElement in element.All)
                        {
                            if (!Helpers.IsEqual(htmlElement.TagName, "h4", true))
                            {
                                continue;
                            }
                            name = htmlElement.InnerText;
                            break;
                        }
                        this.AddResult(blogId, name);
                        count++;
                    }
                }
                result = count;
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Collects commenters from the ul with id comments, taking only anchors with class
        /// cmntName. Each gives a blog id from its href and a name from its text.
        /// </summary>
        private int ScrapeCommenters()
        {
            int result;
            int count = 0;
            try
            {
                HtmlDocument document = base.Document;
                count = 0;
                foreach (HtmlElement element in document.GetElementsByTagName("ul"))
                {
                    string attribute = element.GetAttribute("id");
                    if (string.IsNullOrEmpty(attribute) || !Helpers.IsEqual(attribute, "comments", true))
                    {
                        continue;
                    }
                    foreach (HtmlElement child in element.All)
                    {
                        if (!Helpers.IsEqual(child.TagName, "a", true))
                        {
                            continue;
                        }
                        string className = child.GetAttribute("className");
                        if (string.IsNullOrEmpty(className) || !Helpers.IsEqual(className, "cmntName", true))
                        {
                            continue;
                        }
                        string name = "";
                        string href = child.GetAttribute("href");
                        string blogId = this.ExtractAmebloBlogId(href);
                        // Skips anchors without a blog id, and ids that Helpers.IsEqual finds
                        // equal to PageUrl.
                        if (blogId == "" || Helpers.IsEqual(blogId, this.PageUrl, true))
                        {
                            continue;
                        }
                        name = child.InnerText;
                        this.AddResult(blogId, name);
                        count++;
                    }
                }
                result = count;
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Handles genre pages whose URL contains the genres prefix but neither "entries" nor
        /// "hashtags". On a URL not yet expanded it first clicks the read-more button in three
        /// passes. It then adds each h3 whose class contains p-rankingAll and whose first child is
        /// a link with a blog id. Any other URL returns 0, so the next scraper in ScrapeCurrentPage
        /// gets its turn.
        /// </summary>
        private int ScrapeGenreTopRanking()
        {
            int result;
            try
            {
                HtmlDocument document = base.Document;
                // The page type is decided from the document's URL, while the expansion check
                // below compares this.Url; the two are read from different members.
                string url = document.Url.ToString();
                if (Helpers.ContainsText(url, "https://blogger.ameba.jp/genres"))
                {
                    if (!Helpers.ContainsText(url, "entries"))
                    {
                        if (!Helpers.ContainsText(url, "hashtags"))
                        {
                            if (!Helpers.IsEqual(this.Url.ToString(), this.lastExpandedUrl, true))
                            {
                                // Each pass clicks at most the first matching button and waits 1
                                // second, then waits another second after the pass. For example,
                                // three passes with a button present click three times and wait
                                // about 6 seconds in all.
                                int pass = 0;
                                while (pass < 3)
                                {
                                    foreach (HtmlElement element in document.GetElementsByTagName("button"))
                                    {
                                        string attribute = element.GetAttribute("className");
                                        if (string.IsNullOrEmpty(attribute) || !Helpers.ContainsText(attribute, "c-readMore"))
                                        {
                                            continue;
                                        }
                                        element.InvokeMember("click");
                                        Helpers.WaitSeconds(1);
                                        break;
                                    }
                                    Helpers.WaitSeconds(1);
                                    pass++;
                                }
                                // Recorded after the passes, so a later call on the same URL goes
                                // straight to reading headings.
                                this.lastExpandedUrl = this.Url.ToString();
                            }
                            int count = 0;
                            foreach (HtmlElement heading in document.GetElementsByTagName("h3"))
                            {
                                string className = heading.GetAttribute("className");
                                if (string.IsNullOrEmpty(className) || !Helpers.ContainsText(className, "p-rankingAll"))
                                {
                                    continue;
                                }
                                // Only the heading's first child is checked; a heading whose first
                                // child is not an anchor is skipped.
                                HtmlElement firstChild = heading.FirstChild;
                                if (firstChild != null && Helpers.IsEqual(firstChild.TagName, "A", true))
                                {
                                    string blogId = firstChild.GetAttribute("href");
                                    blogId = this.ExtractAmebloBlogId(blogId);
                                    string name = firstChild.InnerText;
                                    if (blogId != "")
                                    {
                                        this.AddResult(blogId, name);
                                        count++;
                                    }
                                }
                            }
                            result = count;
                            return result;
                        }
                    }
                    result = 0;
                    return result;
                }
                result = 0;
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Handles genre pages whose URL also contains "entries". It uses the same once-per-URL,
        /// three-pass expansion, then reads h3 headings whose class contains c-headingLv. Each
        /// result goes through AddTaggedResult with the link's href.
        /// </summary>
        private int ScrapeGenreEntries()
        {
            int result;
            try
            {
                HtmlDocument document = base.Document;
                string url = document.Url.ToString();
                if (Helpers.ContainsText(url, "https://blogger.ameba.jp/genres"))
                {
                    if (Helpers.ContainsText(url, "entries"))
                    {
                        if (!Helpers.IsEqual(this.Url.ToString(), this.lastExpandedUrl, true))
                        {
                            int pass = 0;
                            while (pass < 3)
                            {
                                foreach (HtmlElement element in document.GetElementsByTagName("button"))
                                {
                                    string attribute = element.GetAttribute("className");
                                    if (string.IsNullOrEmpty(attribute) || !Helpers.ContainsText(attribute, "c-readMore"))
                                    {
                                        continue;
                                    }
                                    element.InvokeMember("click");
                                    Helpers.WaitSeconds(1);
                                    break;
                                }
                                Helpers.WaitSeconds(1);
                                pass++;
                            }
                            this.lastExpandedUrl = this.Url.ToString();
                        }
                        int count = 0;
                        foreach (HtmlElement heading in document.GetElementsByTagName("h3"))
                        {
                            string className = heading.GetAttribute("className");
                            if (string.IsNullOrEmpty(className) || !Helpers.ContainsText(className, "c-headingLv"))
                            {
                                continue;
                            }
                            HtmlElement firstChild = heading.FirstChild;
                            if (firstChild != null && Helpers.IsEqual(firstChild.TagName, "A", true))
                            {
                                string href = firstChild.GetAttribute("href");
                                string blogId = this.ExtractAmebloBlogId(href);
                                string name = firstChild.InnerText;
                                // Headings whose link gives no blog id are counted neither here
                                // nor in the result.
                                if (blogId != "")
                                {
                                    this.AddTaggedResult(blogId, name, href);
                                    count++;
                                }
                            }
                        }
                        result = count;
                        return result;
                    }
                    result = 0;
                    return result;
                }
                result = 0;
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Handles hashtag pages under the hashtags prefix. It uses the same heading rule and
        /// tagged results as ScrapeGenreEntries, but expands in only two passes.
        /// </summary>
        private int ScrapeHashtagEntries()
        {
            int result;
            try
            {
                HtmlDocument document = base.Document;
                if (Helpers.ContainsText(document.Url.ToString(), "https://blogger.ameba.jp/hashtags"))
                {
                    if (!Helpers.IsEqual(this.Url.ToString(), this.lastExpandedUrl, true))
                    {
                        // Two passes, each clicking at most one button and waiting about 2
                        // seconds, compared with three passes on genre pages.
                        for (int i = 0; i < 2; i++)
                        {
                            foreach (HtmlElement element in document.GetElementsByTagName("button"))
                            {
                                string attribute = element.GetAttribute("className");
                                if (string.IsNullOrEmpty(attribute) || !Helpers.ContainsText(attribute, "c-readMore"))
                                {
                                    continue;
                                }
                                element.InvokeMember("click");
                                Helpers.WaitSeconds(1);
                                break;
                            }
                            Helpers.WaitSeconds(1);
                        }
                        this.lastExpandedUrl = this.Url.ToString();
                    }
                    int count = 0;
                    foreach (HtmlElement heading in document.GetElementsByTagName("h3"))
                    {
                        string className = heading.GetAttribute("className");
                        if (string.IsNullOrEmpty(className) || !Helpers.ContainsText(className, "c-headingLv"))
                        {
                            continue;
                        }
                        HtmlElement firstChild = heading.FirstChild;
                        if (firstChild != null && Helpers.IsEqual(firstChild.TagName, "A", true))
                        {
                            string href = firstChild.GetAttribute("href");
                            string blogId = this.ExtractAmebloBlogId(href);
                            string name = firstChild.InnerText;
                            if (blogId != "")
                            {
                                this.AddTaggedResult(blogId, name, href);
                                count++;
                            }
                        }
                    }
                    result = count;
                    return result;
                }
                else
                {
                    result = 0;
                    return result;
                }
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Adds every anchor with a blog id found under h3 elements whose class contains c-title,
        /// not just the first per heading, and passes each href to AddTaggedResult. It makes no URL
        /// check, so it runs on any page that reaches it in the ScrapeCurrentPage chain.
        /// </summary>
        private int ScrapeTitleLinks()
        {
            int result;
            try
            {
                HtmlDocument document = base.Document;
                int count = 0;
                foreach (HtmlElement element in document.GetElementsByTagName("h3"))
                {
                    string attribute = element.GetAttribute("className");
                    if (!string.IsNullOrEmpty(attribute) && Helpers.ContainsText(attribute, "c-title"))
                    {
                        foreach (HtmlElement child in element.All)
                        {
                            if (!Helpers.IsEqual(child.TagName, "a", true))
                            {
                                continue;
                            }
                            string href = child.GetAttribute("href");
                            string blogId = this.ExtractAmebloBlogId(href);
                            if (blogId == "")
                            {
                                continue;
                            }
                            string innerText = child.InnerText;
                            this.AddTaggedResult(blogId, innerText, href);
                            count++;
                        }
                    }
                }
                result = count;
            }
            catch (Exception)
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Runs only ScrapeReaderPage and discards its count; unlike ScrapeCurrentPage, nothing is
        /// saved here.
        /// </summary>
        public void StartScrape()
        {
            this.ScrapeReaderPage();
        }
    }
}
