/*
 * Runs a keyword search on the site and collects blog ids from the result pages. RunSearch opens
 * the search page and enters the keyword, either by typing through SendKeys or by building the
 * results URL. It checks that a results page loaded, clicks the general-blog filter, and switches
 * to the newest-articles tab when SearchMode is 1 or more. It then pages through results until
 * MaxIdCount ids are stored, and saves them. Each step that causes navigation raises its own flag
 * first; OnDocumentCompleted clears every flag, and a flag still set after WaitWhile is treated as
 * no page having loaded. ApplySettings must run before RunSearch, because the steps read
 * moKeywordSettings.
 */
using System;
using System.Windows.Forms;
using System.Web;
using DataTools;

namespace AmebaAutomation
{
    public class SearchCrawler : BlogTagCrawler
    {
        private bool mbStepStart;
        private bool mbStepSearch;
        private bool mbStepPastOldTab;
        private bool mbStepChangeLatestTab;
        private bool mbStepNextPass;
        private string msSearchNextUrl;
        private int miSearchCount;
        private KeywordSettings moKeywordSettings;
        private int miLimitcount;
        private bool mbUseTextBox;
        /// <summary>
        /// Defaults to true, in which case the keyword is typed into the page's text box and the
        /// direct-URL search is only a fallback.
        /// </summary>
        public bool PreferTextInput {
            get {
                return mbUseTextBox;
            }
            set {
                mbUseTextBox=value;
            }
        }
        public SearchCrawler()
            : base()
        {
            this.mbStepStart=false;
            this.mbStepSearch=false;
            this.mbStepPastOldTab=false;
            this.mbStepChangeLatestTab=false;
            this.mbStepNextPass=false;

            this.msSearchNextUrl="";

            this.miSearchCount=0;

            this.miLimitcount=100;

            mbUseTextBox=true;
            return;
        }

        /// <summary>
        /// Unlike the base class, this does not compare e.Url, so a completed frame clears the step
        /// flags just as a completed page does.
        /// </summary>
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);

            if(this.mbStepStart){
                this.mbStepStart=false;
            }
            if(this.mbStepSearch){
                this.mbStepSearch=false;
            }

            if(this.mbStepPastOldTab){
                this.mbStepPastOldTab=false;
            }
            if(this.mbStepChangeLatestTab){
                this.mbStepChangeLatestTab=false;
            }
            if(this.mbStepNextPass){
                this.mbStepNextPass=false;
            }
        }

        /// <summary>
        /// Keeps the settings object and takes the id limit from MaxIdCount, replacing the
        /// constructor default of 100.
        /// </summary>
        public bool ApplySettings(ref KeywordSettings settings)
        {
            this.moKeywordSettings=settings;
            this.miLimitcount=this.moKeywordSettings.MaxIdCount;
            return true;
        }

        public bool RunSearch()
        {
            try{
                bool br;
                br=this.SearchLatest("https://search.ameba.jp/");
                if(!br){
                    return false;
                }
                return true;
            }catch(Exception ){
                return false;
            }
        }
        /// <summary>
        /// Returns false only when the first page or the search submission shows no completed
        /// document, or when the page is not recognised as a results page. A filter or tab click
        /// that is never followed by a completed document is ignored, and the method still returns
        /// true even if no ids were collected.
        /// </summary>
        private bool SearchLatest(string sUrl)
        {
            try{
                this.miSearchCount=0;

                this.mbStepSearch=false;

                this.mbStepPastOldTab=false;
                this.mbStepChangeLatestTab=false;
                this.mbStepNextPass=false;

                this.msSearchNextUrl="";

                this.mbStepStart=true;
                this.Navigate(sUrl);
                this.WaitWhile(ref this.mbStepStart,false,this.waitTimeout);
                if(this.mbStepStart){
                    this.mbStepStart=false;
                    return false;
                }

                if(this.mbUseTextBox){
                    // Typing fails when the page has no text input. After 2 seconds the method
                    // falls back to navigating straight to the results URL.
                    if(!_Step_Search())
                    {
                        Helpers.WaitSeconds(2);
                        _Step_NoneSearch();
                    }
                }else{
                    if(!_Step_NoneSearch())
                    {
                        Helpers.WaitSeconds(2);
                        _Step_NoneSearch();
                    }
                }

                Helpers.WaitSeconds(2);

                this.WaitWhile(ref this.mbStepSearch,false,this.waitTimeout);
                if(this.mbStepSearch){
                    this.mbStepSearch=false;
                    return false;
                }

                // Guards the tab clicks and scraping below against running on a page that is not a
                // search results page.
                if(!_Step_CheckSearchpage()){
                return false;
                }

                if(!_Step_PassKensakuTab()){
                    Helpers.WaitSeconds(2);
                    _Step_PassKensakuTab();
                }

                Helpers.WaitSeconds(2);

                this.WaitWhile(ref this.mbStepPastOldTab,false,this.waitTimeout);
                if(this.mbStepPastOldTab){
                    this.mbStepPastOldTab=false;
                }

                // SearchMode values below 1 keep the default result ordering and skip the
                // newest-articles tab.
                if(this.moKeywordSettings.SearchMode>=1){
                    //最新にする
                    Helpers.WaitSeconds(1);
                    if(!_Step_PassLatestTab()){
                        Helpers.WaitSeconds(2);
                        _Step_PassLatestTab();
                    }

                    Helpers.WaitSeconds(3);
                    this.WaitWhile(ref this.mbStepChangeLatestTab,false,this.waitTimeout);
                    if(this.mbStepChangeLatestTab){
                        this.mbStepChangeLatestTab=false;
                    }
                }
                _Step_LoopGetPages();

                this.SaveResults();
                return true;
            }catch(Exception ){
                return false;
            }
        }

        private bool _Step_Search()
        {
            bool br=false;
            HtmlDocument doc=this.Document;
            try{
                this.mbStepSearch=false;

                foreach( HtmlElement ot in doc.GetElementsByTagName("input")){
                    if(Helpers.IsEqual(ot.GetAttribute("type"),"text",true)){
                        ot.Focus();
                        // SendKeys types into whichever window has focus and treats characters
                        // such as + ^ % ~ ( ) { } in the keyword as key codes.
                        System.Windows.Forms.SendKeys.Send(this.moKeywordSettings.Keyword);
                        br=true;

                        // The flag is raised before Enter is sent, so the results page completing
                        // afterwards clears it.
                        this.mbStepSearch=true;
                        Helpers.WaitSeconds(1);

                        // Focus is set again because the one-second pause lets focus move away
                        // before Enter is sent.
                        ot.Focus();
                        System.Windows.Forms.SendKeys.Send("{ENTER}");
                        break;
                    }
                }

                return br;

            }catch(Exception ){
                this.mbStepSearch=false;
                return false;
            }

        }

        private bool _Step_NoneSearch()
        {
            HtmlDocument doc=this.Document;
            try{
                this.mbStepSearch=false;

                foreach( HtmlElement ot in doc.GetElementsByTagName("input")){
                    if(Helpers.IsEqual(ot.GetAttribute("type"),"text",true)){
                    // Filling the text box only changes what the page shows; the search itself is
                    // the navigation below.
                    ot.SetAttribute("value",this.moKeywordSettings.Keyword);
                        break;
                    }
                }

                string zsEncode;
                string zsHttps;
                zsEncode=HttpUtility.UrlEncode(this.moKeywordSettings.Keyword);
                // UrlEncode writes hex escapes in lower case and leaves letters as they are, so
                // ToUpper also upper-cases the keyword's ASCII letters: "ab c" becomes "ab+c" and
                // then "AB+C".
                zsEncode=zsEncode.ToUpper();
                zsHttps="https://search.ameba.jp/search.html?q=" + zsEncode;

                this.mbStepSearch=true;

                this.Navigate(zsHttps);

                // Returns true once navigation starts, whether or not a text input was found.
                return true;

            }catch(Exception ){
                this.mbStepSearch=false;
                return false;
            }

        }
        private bool _Step_CheckSearchpage()
        {
            HtmlDocument doc=this.Document;
            try{

            string zsTemp;

            bool b1=false;
            // A page counts as search results only when its title contains アメーバ and an h1 contains
            // 検索結果 ("search results").
            foreach( HtmlElement ot in doc.GetElementsByTagName("title")){
                zsTemp=ot.InnerText;
                if(Helpers.ContainsText(zsTemp,"アメーバ")){
                    b1=true;
                    break;
                }
            }
            bool b2=false;
            if(b1){
                foreach( HtmlElement ot in doc.GetElementsByTagName("h1")){
                    zsTemp=ot.InnerText;
                    if(Helpers.ContainsText(zsTemp,"検索結果")){
                        if(Helpers.ContainsText(zsTemp,"検索結果")){
                            b2=true;
                            break;
                        }
                    }
                }
            }

                if(b2){
                    return true;
                }
                return false;

            }catch(Exception ){
                return false;
            }
        }

        private bool _Step_PassKensakuTab()
        {
            bool br=false;
            HtmlDocument doc=this.Document;
            try{
                this.mbStepPastOldTab=false;

            foreach( HtmlElement ot in doc.GetElementsByTagName("a")){
                // The filter link is found by a class containing PcEntryListModule_FilteringLink
                // and the text 一般ブログの記事 ("general blog articles"). Only the first match is
                // clicked.
                if(Helpers.ContainsText(ot.GetAttribute("className"),"PcEntryListModule_FilteringLink") && Helpers.ContainsText(ot.InnerText,"一般ブログの記事")){
                    br=true;
                    this.mbStepPastOldTab=true;
                    ot.InvokeMember("click");
                    break;
                }
            }

                return br;

            }catch(Exception ){
                this.mbStepSearch=false;
                return false;
            }
        }
        private bool _Step_PassLatestTab()
        {
            bool br=false;
            HtmlDocument doc=this.Document;
            try{
                this.mbStepChangeLatestTab=false;

            foreach( HtmlElement ot in doc.GetElementsByTagName("a")){
                // The tab is found by a class containing PcEntryList_TabLink and the text 新着記事
                // ("new articles").
                if(Helpers.ContainsText(ot.GetAttribute("className"),"PcEntryList_TabLink") && Helpers.ContainsText(ot.InnerText,"新着記事")){
                    br=true;
                    this.mbStepChangeLatestTab=true;
                    ot.InvokeMember("click");
                    break;
                }
            }

                return br;

            }catch(Exception ){
                this.mbStepSearch=false;
                return false;
            }
        }
        /// <summary>
        /// Scrapes the current page, then moves to the next, for at most 100 pages. It stops when
        /// the id limit is reached or no next-page link exists. iPage is incremented before the URL
        /// is built, so the first page requested is p=2.
        /// </summary>
        private bool _Step_LoopGetPages()
        {
            try{
                this.miSearchCount=0;

                int i,j,iPage,iCount=0;

                iCount=0;
                j=0;
                iPage=1;
                for(i=0;i<100;i++){

                    iCount=0;
                    iCount=this._Step_GetContentsPageInfo();

                    j=j + iCount;

                    if(j >= this.miLimitcount){
                        break;
                    }
                    if(this.miSearchCount >= this.miLimitcount){
                        break;
                    }

                    iPage++;
                    if(!this._Step_NextSearchUrl(iPage)){
                        break;
                    }

                    // The flag is set before navigating. The WaitWhile result is not checked, so a
                    // slow page is scraped in whatever state it has reached.
                    this.mbStepNextPass=true;
                    this.Navigate(this.msSearchNextUrl);
                    Helpers.WaitSeconds(2);
                    this.WaitWhile(ref this.mbStepNextPass,true,this.waitTimeout);
                }

                return true;
            }catch(Exception ){
                this.mbStepSearch=false;
                return false;
            }

        }

        /// <summary>
        /// Takes the first anchor in each li whose class contains PcEntryListItem. If that anchor
        /// yields no blog id, the item is skipped. Each id is stored as both the entry id and its
        /// display name, together with the article URL. With a limit of 3, a count of 0 and 5
        /// items, items 1 and 2 continue and item 3 reaches 3 and stops the outer loop, so 3 is
        /// returned.
        /// </summary>
        private int _Step_GetContentsPageInfo()
        {
            int iRes;
            HtmlDocument doc=this.Document;
            try{
                iRes=0;

                string zValue,zTitle,zHREF;

                bool bItem=false;

            foreach( HtmlElement ofli in doc.GetElementsByTagName("li")){
                if(Helpers.ContainsText(ofli.GetAttribute("className"),"PcEntryListItem")){

                    //子要素をテスト

                    zHREF="";
                    zTitle="";
                    foreach( HtmlElement ohch in ofli.All){
                        if(Helpers.IsEqual(ohch.TagName,"A",true)){

                            zHREF=ohch.GetAttribute("href");

                            zValue=this.ExtractAmebloBlogId(zHREF);
                            if(zValue==""){
                                break;
                            }
                            zTitle = zValue;

                            this.AddTaggedResult(zTitle,zTitle,zHREF);

                            iRes = iRes+ 1;
                            this.miSearchCount= this.miSearchCount + 1;
                            // Below the limit, only the inner loop ends, moving on to the next
                            // item. At the limit, bItem stops the scan of the whole page.
                            if(this.miSearchCount < this.miLimitcount){
                                break;
                            }
                            bItem=true;
                            break;
                        }
                    }

                    if(bItem){
                        break;
                    }
                }
            }

                return iRes;

            }catch(Exception ){
                this.mbStepSearch=false;
                return 0;
            }

        }

        private bool _Step_NextSearchUrl(int ipage)
        {
            try{

                HtmlDocument doc=this.Document;

                bool  bFindNextButton=false;

                this.mbStepNextPass=false;

                string zPageHref;
                string zFrom="";
                string zTo="";
                zPageHref="";

                foreach( HtmlElement ot in doc.GetElementsByTagName("a")){
                    // These class checks use IsEqual on the whole attribute, not ContainsText as
                    // the other steps do.
                    if(Helpers.IsEqual(ot.GetAttribute("className"),"PcResultPagination_MoreLink",true)){
                        bFindNextButton=true;
                        break;
                    }
                }
                if(!bFindNextButton){
                    return false;
                }

                foreach( HtmlElement ot in doc.GetElementsByTagName("a")){
                    if(Helpers.IsEqual(ot.GetAttribute("className"),"PcResultPagination_PagingLink",true)){
                        zPageHref=ot.GetAttribute("href");
                        zFrom=ot.InnerText;
                        break;
                    }
                }

                zFrom="p=" + zFrom;
                zTo="p=" + ipage.ToString();

                // Absolute hrefs are used as they are; relative ones are prefixed with the search
                // host. With no paging link the href stays empty, so the next URL is just the host
                // address.
                if(Helpers.ContainsText(zPageHref,"https:")){
                    this.msSearchNextUrl= zPageHref.Replace(zFrom,zTo);
                }else{
                    this.msSearchNextUrl= "https://search.ameba.jp" + zPageHref.Replace(zFrom,zTo);
                }

                return true;

            }catch(Exception ){
                return false;
            }

        }

        /// <summary>
        /// Exceptions are swallowed and the click result is discarded. A successful click still
        /// raises mbStepChangeLatestTab until the next document completes.
        /// </summary>
        public void ClickNewArrivalsTabSafely(){
            try{
                this._Step_PassLatestTab();
            }catch(Exception ){
            }
        }

    }
}
