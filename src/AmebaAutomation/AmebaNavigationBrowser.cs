/*
 * Extends the login browser with fixed navigation targets on the site and a ResultStore of
 * collected blog entries. Callers add entries with an id, a display name and optionally an article
 * URL, read them back by index, and query each entry's status through wrappers that forward to
 * differently named ResultStore checks. The reload methods reset the browser and reopen the search
 * page, taking an extra detour through a blank page when clearCacheBeforeRun is set.
 */
using System;
using System.Windows.Forms;
using DataTools;

namespace AmebaAutomation
{
    public class AmebaNavigationBrowser : AmebaLoginBrowser
    {
        private const string sSITE_TOP="https://www.ameba.jp/";

        private const string MypageUrl = "http://mypage.ameba.jp/";

        private const string BloggerUrl = "https://blogger.ameba.jp/";
        /// <summary>
        /// The protected addresses and the results store are shared with derived crawlers, which
        /// fill results while paging through search results.
        /// </summary>
        protected const string BlogTagUrl = "https://blogtag.ameba.jp/";
        protected const string SearchUrl = "https://search.ameba.jp/";
        protected const string ProfileSearchUrl = "https://search.profile.ameba.jp/profileSearch/search?MT=&blogRow=10";
        protected const string CommentListUrl = "https://blog.ameba.jp/ucs/comment/commentlist.do";

        protected ResultStore results;
        protected bool clearCacheBeforeRun;
        public AmebaNavigationBrowser(): base()
        {
            // Clearing is on by default, so ReloadSearch and ReloadSearchAndGo go through a blank
            // page unless SetClearCacheBeforeRun(false) is called.
            this.clearCacheBeforeRun=true; 
            this.results=new ResultStore();
        }

        public void OpenMypage()
        {
            // The Open* methods use the configurable loadTimeout, while the reload methods below
            // pass a literal 3.
            this.NavigateAndRelease(AmebaNavigationBrowser.MypageUrl,this.loadTimeout,true);
        }
        public void OpenTop()
        {
            this.NavigateAndRelease(AmebaNavigationBrowser.sSITE_TOP,this.loadTimeout, true);
        }
        public void OpenBlogger()
        {
            this.NavigateAndRelease(AmebaNavigationBrowser.BloggerUrl,this.loadTimeout, true);
        }
        public void OpenBlogTag()
        {
            this.NavigateAndRelease(AmebaNavigationBrowser.BlogTagUrl,this.loadTimeout, true);
        }
        public void OpenSearch()
        {
            this.NavigateAndRelease(AmebaNavigationBrowser.SearchUrl,this.loadTimeout, true);
        }
        public void OpenCommentList()
        {
            this.NavigateAndRelease(AmebaNavigationBrowser.CommentListUrl,this.loadTimeout, true);
        }
        // results の列: タイトル=AmebaID, URL=記事URL, リンク=名前(リンク文字列)
        // 状態: -1=除外済み(Pinned) 0=未処理 1=開いた(Opened) 10=Skipped 11=Liked 12=Blocked 13=Hidden 14=Locked(両方NG)
        public void ClearResults()
        {
            this.results.ResetAll();
        }
        public int GetResultCount()
        {
            return this.results.GetMaxCount();
        }
        public string GetResultTitle(int iIndex)
        {
            return this.results.GetMainTitle(iIndex);
        }
        public string GetResultName(int iIndex)
        {
            return this.results.GetLink(iIndex);
        }
        public string GetResultPageUrl(int iIndex)
        {
            return this.results.GetUrl(iIndex);
        }

        /// <summary>
        /// Each status check passes straight to a ResultStore method with a different name (for
        /// example Pinned maps to IsUnset and Locked to IsDeleted). Callers depend on this pairing,
        /// so keep it when renaming either side.
        /// </summary>
        public bool IsResultPinned(int iPosition)
        {
            return results.IsUnset(iPosition);
        }
        public bool IsResultHidden(int iPosition)
        {
            return results.IsHidden(iPosition);
        }
        public bool IsResultAvailable(int iPosition)
        {
            return results.IsAvailable(iPosition);
        }
        public bool IsResultSkipped(int iPosition)
        {
            return results.IsPending(iPosition);
        }
        public bool IsResultLiked(int iPosition)
        {
            return results.IsPosted(iPosition);
        }
        public bool IsResultOpened(int iPosition)
        {
            return results.IsActive(iPosition);
        }
        public bool IsResultBlocked(int iPosition)
        {
            return results.IsFailed(iPosition);
        }
        public bool IsResultLocked(int iPosition)
        {
            return results.IsDeleted(iPosition);
        }
        // 除外する(未設定にして PurgeInvalidEntries で消す)
        public bool SetResultUnset(int iPosition)
        {
            return results.SetUnset(iPosition);
        }

        /// <summary>
        /// Rejects an empty id. An empty title falls back to the id, so AddResult("abc","") stores
        /// "abc" as the display name. A null argument throws inside the try and yields false.
        /// </summary>
        public bool AddResult(string sAmebaId ,string sTitle)
        {
            try{
                if(sAmebaId.Length <=0){
                    return false;
                }
                string zTitle=sTitle;
                if(sTitle.Length <=0){
                    zTitle=sAmebaId;
                }

                // AddEntry receives an empty URL; the returned index is then used to set the
                // display name on the same row.
                int i=this.results.AddEntry(sAmebaId,"");
                this.results.SetLink(i,zTitle);

                return true;
            }catch(Exception )
            {
                return false;
            }
        }
        public bool AddTaggedResult(string sAmebaId ,string sTitle,string sUrl)
        {
            try{
                if(sAmebaId.Length <=0){
                    return false;
                }
                string zTitle=sTitle;
                if(sTitle.Length <=0){
                    zTitle=sAmebaId;
                }

                // Same as AddResult, but the article URL is stored on the new row as well.
                int i=this.results.AddEntry(sAmebaId,"");
                this.results.SetLink(i,zTitle);
                this.results.SetUrl(i,sUrl);

                return true;
            }catch(Exception )
            {
                return false;
            }
        }

        public bool RemoveResult(int iIndex)
        {
            return this.results.RemoveEntry(iIndex);
        }

        public void SaveResults()
        {
            this.results.Save();
        }

        /// <summary>
        /// Counts the run of available entries from index 0 and stops at the first entry that is
        /// not available. For statuses available, available, not available, available the result is
        /// 2.
        /// </summary>
        public int CountLeadingAvailable()
        {
            try{
                int i,j;
                int iCount;
                iCount=GetResultCount();
                if(iCount <= 0){
                    return 0;
                }

                j=0;
                for(i=0;i<iCount;i++){
                    if(!this.results.IsAvailable(i)){
                        break;
                    }
                    j++;
                }

                return j;
            }catch(Exception )
            {
                return 0;
            }
        }
        public bool IsOnBlogTagPage()
        {
            try{
                // This is an exact comparison with the tag-page root, so any extra path or query
                // makes it false. A null Url throws and also yields false.
                if(Helpers.IsEqual(this.Url.ToString(),AmebaNavigationBrowser.BlogTagUrl,true)){
                    return true;
                }
                return false;
            }catch(Exception ){
                return false;
            }
        }

        public void SetClearCacheBeforeRun(bool bClear){
            this.clearCacheBeforeRun=bClear;
        }

        public void ReloadSearch(){
            try{
                // Both branches end on the search page with a refresh. The clearing branch only
                // adds a blank page and one extra second first.
                this.ResetBrowser();
                if(this.clearCacheBeforeRun){

                    this.NavigateBlank();
                    Helpers.WaitSeconds(1);

                    this.NavigateAndRelease(AmebaNavigationBrowser.SearchUrl,3,false);
                    Helpers.WaitSeconds(3);
                    this.Refresh();
                    Helpers.WaitSeconds(3);

                }else{
                    this.NavigateAndRelease(AmebaNavigationBrowser.SearchUrl,3,false);
                    Helpers.WaitSeconds(3);
                    this.Refresh();
                    Helpers.WaitSeconds(3);

                }
            }catch(Exception ){
            }
        }
        /// <summary>
        /// Same reload as ReloadSearch, except that the clearing branch refreshes the blank page
        /// before going to search.
        /// </summary>
        public void ReloadSearchAndGo(int iMemoryLimit)
        {
            try{
                this.ResetBrowser();
                if(this.clearCacheBeforeRun){

                    this.NavigateBlank();
                    Helpers.WaitSeconds(3);

                    this.Refresh();
                    Helpers.WaitSeconds(1);
                    this.NavigateAndRelease(AmebaNavigationBrowser.SearchUrl,3,false);
                    Helpers.WaitSeconds(3);

                }else{
                    this.NavigateAndRelease(AmebaNavigationBrowser.SearchUrl,3,false);
                    Helpers.WaitSeconds(3);
                    this.Refresh();
                    Helpers.WaitSeconds(3);

                }

                // The loop body runs at most once: one extra refresh and a 3-second wait when
                // IsPrivateMemoryAbove(iMemoryLimit) reports true.
                for(int i=0;i<1;i++){
                    if(!this.IsPrivateMemoryAbove(iMemoryLimit)){
                        break;
                    }
                    this.Refresh();
                    Helpers.WaitSeconds(3);
                }

            }catch(Exception ){
            }
        }
    }
}
