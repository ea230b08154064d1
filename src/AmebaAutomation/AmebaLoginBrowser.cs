using System;
using System.Windows.Forms;
using App.Interop;
using DataTools;

namespace AmebaAutomation
{
    public class AmebaLoginBrowser : MemoryManagedBrowser
    {
        private const string sTOP="https://www.ameba.jp/";
        private const string sLOGIN="https://dauth.user.ameba.jp/login/ameba";
        private const string sLOGOUT="http://www.ameba.jp/logout.do?frm_id=v.mypage-header--navigation-logout";

        private bool mbStepStart;

        protected int loadTimeout;
        protected int waitTimeout;
        public AmebaLoginBrowser():base(){
            this.pendingUrl=sTOP;
            this.pendingTitle=sLOGOUT;
            this.mbStepStart=false;

            this.loadTimeout=3;
            this.waitTimeout=3;
        }

        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);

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
            try{
                ((MainForm)this.Parent.Parent.Parent).IsLogoutWork(true);

                this.NavigateAndRelease(sLOGOUT,1,false);

                ((MainForm)this.Parent.Parent.Parent).IsLogoutWork(false);
            }catch(Exception ){
            }
        }
        public bool Login(string sUserId,string sPass)
        {
            try{

                ((MainForm)this.Parent.Parent.Parent).IsBrowserWork(true);

                //1ページに移動する
                this.OpenTopPage();
                //2ページをチェック
                this.NavigateToLogin();

                //ユーザー名とパスワードを入力する
                bool bSent=this.EnterCredentials(sUserId,sPass) && this.Login_ClickLoginButton();

                Helpers.WaitSeconds(1);

                ((MainForm)this.Parent.Parent.Parent).IsBrowserWork(false);
                return bSent;
            }catch(Exception ){
                return false;
            }
        }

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
                return true;
            }catch(Exception ){
                return false;
            }
        }
        private bool Index_HasLoginButton()
        {
            try{
                HtmlDocument ZD=this.Document;

                bool bb=false;

                string zValue;

                foreach( HtmlElement ofrm in ZD.GetElementsByTagName("div")){
                    zValue=ofrm.GetAttribute("className");

                    if(!string.IsNullOrEmpty(zValue) && Helpers.ContainsText(zValue,"areaPamtlogin")){
                        foreach( HtmlElement ofrmch in ofrm.All){
                            if(Helpers.IsEqual(ofrmch.TagName,"A",true)){
                                zValue=ofrmch.InnerText;
                                if(!string.IsNullOrEmpty(zValue)&&Helpers.ContainsText(zValue,"ログイン")){
                                    bb=true;
                                    break;
                                }
                            }
                        }
                        if(bb){
                            break;
                        }
                    }
                }

                return bb;

            }catch(Exception ){
                return false;
            }
        }

        private string Index_GetLoginButtonUrl()
        {
            try{
                HtmlDocument ZD=this.Document;

                bool bb=false;
                string zRes="";

                string zValue;

                foreach( HtmlElement ofrm in ZD.GetElementsByTagName("div")){
                    zValue=ofrm.GetAttribute("className");

                    if(!string.IsNullOrEmpty(zValue) && Helpers.ContainsText(zValue,"areaPamtlogin")){
                        foreach( HtmlElement ofrmch in ofrm.All){
                            if(Helpers.IsEqual(ofrmch.TagName,"A",true)){
                                zValue=ofrmch.InnerText;
                                if(!string.IsNullOrEmpty(zValue)&&Helpers.ContainsText(zValue,"ログイン")){
                                    bb=true;
                                    zRes=ofrmch.GetAttribute("href");
                                    break;
                                }
                            }
                        }
                        if(bb){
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

        public bool NavigateToLogin()
        {
            try{

                bool bb;
                string zUrl=this.Index_GetLoginButtonUrl();
                if(zUrl.Length <=0){
                    bb=false;
                }else{
                    bb=true;
                }
                if(!bb){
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

        private bool Login_ClickLoginButton()
        {
            try{
                bool bb=false;
                string zValue;
                int i;
                for(i=0;i<10;i++){
                    foreach( object oAdd in this.Document.GetElementsByTagName("input")){
                        zValue=((HtmlElement)oAdd).GetAttribute("type");
                        if(Helpers.IsEqual(zValue,"submit",true)){
                            this.mbStepStart=true;
                            ((HtmlElement)oAdd).InvokeMember("click");
                            bb=true;
                            break;
                        }
                    }
                    if(bb){
                        break;
                    }

                    Helpers.WaitSeconds(1);
                }

                return bb;

            }catch(Exception ){
                return false;
            }
        }

        private void Event_Location_OK()
        {
            try{
                mbStepStart=false;
                ((MainForm)this.Parent.Parent.Parent).IsBrowserWork(false);
            }catch(Exception ){
            }

        }
        private bool EnterCredentials(string sUserId,string sPass)
        {
            try{

                bool bb1,bb2;
                bb1=false;
                bb2=false;

                string zValue;
                foreach( HtmlElement ofrm in this.Document.GetElementsByTagName("input")){
                    zValue=ofrm.GetAttribute("name");
                    if(Helpers.IsEqual(zValue,"accountId",true)){
                        //ユーザー名を入力する
                        ofrm.SetAttribute("value",sUserId);
                        bb1=true;

                    }else if(Helpers.IsEqual(zValue,"password",true)){
                        //パスワードを入力する
                        ofrm.SetAttribute("value",sPass);
                        bb2=true;

                    }
                }
                if(!bb1){
                    //ユーザー入力ポックスに見つからないためNG
                    return false;
                }
                if(!bb2){
                    //パスワード入力ボックスに見つからないためNG
                    return false;
                }

                return true;

            }catch(Exception ){
                return false;
            }
        }

        public bool NavigateToFirstLink()
        {
            try{
                HtmlDocument ZD=this.Document;
                bool bb=false;

                foreach( object oAdd in ZD.GetElementsByTagName("a")){
                    string zUrl;
                    zUrl=((HtmlElement)oAdd).GetAttribute("href");

                    if(!Helpers.ContainsText(zUrl,"")){
                        break;
                    }

                    this.Navigate(zUrl);
                    bb=true;
                    break;
                }

                if(bb){
                    return true;
                }

                return false;

            }catch(Exception ){
                return false;
            }
        }


    }
}
