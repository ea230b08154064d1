/*
 * Drives the embedded browser through signing in and out of the site. Login opens the top page,
 * polls for the login link, and goes to that link's address or a fixed login address. It then
 * fills the account and password inputs and clicks the first submit button. The click sets
 * mbStepStart; OnDocumentCompleted clears it and hides the login wait indicator once the top-level
 * document's URL matches the top page. Each public entry point reaches the MainForm through three
 * Parent levels to show or hide its wait indicator, and swallows exceptions, so failures come back
 * as false or as nothing.
 */
using System;
using System.Windows.Forms;
using App.Interop;
using DataTools;

namespace AmebaAutomation
{
    public class AmebaLoginBrowser : MemoryManagedBrowser
    {
        /// <summary>
        /// sTOP is both a navigation target and the address OnDocumentCompleted checks for, to tell
        /// that a login has returned to the top page.
        /// </summary>
        private const string sTOP="https://www.ameba.jp/";
        private const string sLOGIN="https://dauth.user.ameba.jp/login/ameba";
        private const string sLOGOUT="http://www.ameba.jp/logout.do?frm_id=v.mypage-header--navigation-logout";

        private bool mbStepStart;

        /// <summary>
        /// Both timeouts are set here but are only read by derived classes; this class passes
        /// literal timeouts to NavigateAndRelease instead.
        /// </summary>
        protected int loadTimeout;
        protected int waitTimeout;
        public AmebaLoginBrowser():base(){
            this.pendingUrl=sTOP;
            this.pendingTitle=sLOGOUT;
            // Starting false means that document completions before the submit click never trigger
            // Event_Location_OK.
            this.mbStepStart=false;

            this.loadTimeout=3;
            this.waitTimeout=3;
        }

        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);

            // DocumentCompleted is raised for each frame as well as for the page itself; comparing
            // with this.Url keeps only the top-level document.
            if(e.Url==this.Url){
                if(this.mbStepStart){
                    if(Helpers.ContainsText(e.Url.ToString(),sTOP)){
                        this.Event_Location_OK();
                    }
                }
            }
            return;

        }

        public void Logout()
        {
            // The cast assumes the control sits exactly three parent levels below a MainForm; if
            // not, it throws before the logout navigation and the catch ends the method silently.
            try{
                ((MainForm)this.Parent.Parent.Parent).ShowLogoutWait(true);

                this.NavigateAndRelease(sLOGOUT,1,false);

                ((MainForm)this.Parent.Parent.Parent).ShowLogoutWait(false);
            }catch(Exception ){
            }
        }
        /// <summary>
        /// Returns true only when both credential fields were found and a submit button was
        /// clicked, because the &amp;&amp; skips the click when EnterCredentials fails. It does not
        /// check whether the site accepted the login, and the results of OpenTopPage and
        /// NavigateToLogin do not change the return value.
        /// </summary>
        public bool Login(string sUserId,string sPass)
        {
            try{

                ((MainForm)this.Parent.Parent.Parent).ShowLoginWait(true);

                //1ページに移動する
                this.OpenTopPage();
                //2ページをチェック
                this.NavigateToLogin();

                //ユーザー名とパスワードを入力する
                bool bSent=this.EnterCredentials(sUserId,sPass) && this.Login_ClickLoginButton();

                // After this pause the indicator is hidden here even if the post-login page has
                // not finished; Event_Location_OK may hide it a second time.
                Helpers.WaitSeconds(1);

                ((MainForm)this.Parent.Parent.Parent).ShowLoginWait(false);
                return bSent;
            }catch(Exception ){
                return false;
            }
        }

        /// <summary>
        /// Loads the top page, then polls up to 5 times, 2 seconds apart, for the login link. That
        /// adds about 10 seconds at most, and it stops early once the link is found.
        /// </summary>
        private bool OpenTopPage()
        {
            try{

                //1ページ目はログイン窓を開くために、１ページ目を開く
                this.NavigateAndRelease(sTOP,2,false);

                for(int i=0;i<5;i++){
                    if(this.Index_HasLoginButton()){
                        break;
                    }
                    Helpers.WaitSeconds(2);
                }
                // True whether or not the link ever appeared; only an exception gives false.
                return true;
            }catch(Exception ){
                return false;
            }
        }
        private bool Index_HasLoginButton()
        {
            try{
                HtmlDocument doc=this.Document;

                bool bFound=false;

                string zValue;

                foreach( HtmlElement oDiv in doc.GetElementsByTagName("div")){
                    // The WebBrowser control reads attributes by DOM property name, so the class
                    // attribute must be asked for as "className".
                    zValue=oDiv.GetAttribute("className");

                    // A div qualifies when its class list contains "areaPamtlogin". Inside it, the
                    // first A element whose text contains ログイン ("login") counts as the login
                    // button.
                    if(!string.IsNullOrEmpty(zValue) && Helpers.ContainsText(zValue,"areaPamtlogin")){
                        foreach( HtmlElement oChild in oDiv.All){
                            if(Helpers.IsEqual(oChild.TagName,"A",true)){
                                zValue=oChild.InnerText;
                                if(!string.IsNullOrEmpty(zValue)&&Helpers.ContainsText(zValue,"ログイン")){
                                    bFound=true;
                                    break;
                                }
                            }
                        }
                        if(bFound){
                            break;
                        }
                    }
                }

                return bFound;

            }catch(Exception ){
                return false;
            }
        }

        /// <summary>
        /// Runs the same search as Index_HasLoginButton but returns that link's href, or "" when no
        /// link is found or its href is empty.
        /// </summary>
        private string Index_GetLoginButtonUrl()
        {
            try{
                HtmlDocument doc=this.Document;

                bool bFound=false;
                string zRes="";

                string zValue;

                foreach( HtmlElement oDiv in doc.GetElementsByTagName("div")){
                    zValue=oDiv.GetAttribute("className");

                    if(!string.IsNullOrEmpty(zValue) && Helpers.ContainsText(zValue,"areaPamtlogin")){
                        foreach( HtmlElement oChild in oDiv.All){
                            if(Helpers.IsEqual(oChild.TagName,"A",true)){
                                zValue=oChild.InnerText;
                                if(!string.IsNullOrEmpty(zValue)&&Helpers.ContainsText(zValue,"ログイン")){
                                    bFound=true;
                                    zRes=oChild.GetAttribute("href");
                                    break;
                                }
                            }
                        }
                        if(bFound){
                            break;
                        }
                    }
                }

                if(zRes.Length <=0){
                    return "";
                }

                return zRes;

            }catch(Exception ){
                return "";
            }
        }

        /// <summary>
        /// Uses the login link's own href when the top page has one, and otherwise the fixed sLOGIN
        /// address. It returns true unless an exception occurs, even if the page never loads.
        /// </summary>
        public bool NavigateToLogin()
        {
            try{

                bool bHasUrl;
                string zUrl=this.Index_GetLoginButtonUrl();
                if(zUrl.Length <=0){
                    bHasUrl=false;
                }else{
                    bHasUrl=true;
                }
                if(!bHasUrl){
                    this.NavigateAndRelease(sLOGIN,2,false);
                }else{
                    this.NavigateAndRelease(zUrl,2,false);
                }
                Helpers.WaitSeconds(1);

                return true;
            }catch(Exception ){
                return false;
            }
        }

        /// <summary>
        /// Up to 10 attempts, 1 second apart, to find an input of type submit. Only the first one
        /// in document order is clicked.
        /// </summary>
        private bool Login_ClickLoginButton()
        {
            try{
                bool bClicked=false;
                string zValue;
                int i;
                for(i=0;i<10;i++){
                    foreach( HtmlElement oInput in this.Document.GetElementsByTagName("input")){
                        zValue=oInput.GetAttribute("type");
                        if(Helpers.IsEqual(zValue,"submit",true)){
                            // The flag is raised before the click, so it is already set when the
                            // page produced by the submit completes in OnDocumentCompleted.
                            this.mbStepStart=true;
                            oInput.InvokeMember("click");
                            bClicked=true;
                            break;
                        }
                    }
                    if(bClicked){
                        break;
                    }

                    Helpers.WaitSeconds(1);
                }

                return bClicked;

            }catch(Exception ){
                return false;
            }
        }

        /// <summary>
        /// Runs when the top page completes after the submit. It clears the flag so that later
        /// top-page loads do not repeat this, and hides the login wait indicator.
        /// </summary>
        private void Event_Location_OK()
        {
            try{
                mbStepStart=false;
                ((MainForm)this.Parent.Parent.Parent).ShowLoginWait(false);
            }catch(Exception ){
            }

        }
        /// <summary>
        /// Matches inputs by their name attribute ("accountId", "password") and writes the value
        /// attribute directly, without raising key events.
        /// </summary>
        private bool EnterCredentials(string sUserId,string sPass)
        {
            try{

                bool bUserIdSet,bPasswordSet;
                bUserIdSet=false;
                bPasswordSet=false;

                string zValue;
                // The loop does not stop at the first match, so every input with a matching name
                // receives the value.
                foreach( HtmlElement oInput in this.Document.GetElementsByTagName("input")){
                    zValue=oInput.GetAttribute("name");
                    if(Helpers.IsEqual(zValue,"accountId",true)){
                        //ユーザー名を入力する
                        oInput.SetAttribute("value",sUserId);
                        bUserIdSet=true;

                    }else if(Helpers.IsEqual(zValue,"password",true)){
                        //パスワードを入力する
                        oInput.SetAttribute("value",sPass);
                        bPasswordSet=true;

                    }
                }
                // A false result can still leave the other field filled in, because the values are
                // written during the loop before these checks.
                if(!bUserIdSet){
                    //ユーザー入力ポックスに見つからないためNG
                    return false;
                }
                if(!bPasswordSet){
                    //パスワード入力ボックスに見つからないためNG
                    return false;
                }

                return true;

            }catch(Exception ){
                return false;
            }
        }

        /// <summary>
        /// Only the first anchor in the document is examined: both paths inside the loop end with
        /// break. Returns true only when Navigate was called for its href.
        /// </summary>
        public bool NavigateToFirstLink()
        {
            try{
                HtmlDocument doc=this.Document;
                bool bNavigated=false;

                foreach( HtmlElement oLink in doc.GetElementsByTagName("a")){
                    string zUrl;
                    zUrl=oLink.GetAttribute("href");

                    if(!Helpers.ContainsText(zUrl,"")){
                        break;
                    }

                    this.Navigate(zUrl);
                    bNavigated=true;
                    break;
                }

                if(bNavigated){
                    return true;
                }

                return false;

            }catch(Exception ){
                return false;
            }
        }


    }
}
