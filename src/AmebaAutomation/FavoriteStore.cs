using System;
using System.Xml;
using DataTools;

namespace AmebaAutomation
{
    [Serializable()]
    public class FavoriteStore
    {
        //記事データの数だけ情報を保持する
        private string[] asKeyWord;
        private string[] asTitle;
        private string[] asHref;

        [NonSerialized()]
        private string sSaveFile;
        private const int iCountMax = 100;

        public FavoriteStore()
        {
            this.asKeyWord = new string[iCountMax];
            this.asTitle = new string[iCountMax];
            this.asHref = new string[iCountMax];

            Init();
        }
        private void Init()
        {
            try{
                sSaveFile=Helpers.GetAppPath() +"\\favorite.dat";

                ClearEntries();

                LoadFavoritLog(sSaveFile);


            }catch(Exception ){
            }
        }
        private bool LoadFavoritLog(string sFile)
        {
            try{

                string[][] iKiroku = IsDeserialize(sFile);
                if(iKiroku == null){
                    return false;
                }
                for(int i = 0;i<FavoriteStore.iCountMax;i++){
                    this.asKeyWord[i]=iKiroku[0][i];
                    this.asTitle[i]=iKiroku[1][i];
                    this.asHref[i]=iKiroku[2][i];
                }
                return true;
            }catch(Exception ){
                return false;
            }
        }
        private string[][] IsDeserialize(string sFile)
        {
            try{
                string[][] iRes = new string[3][];
                for(int i=0;i<3;i++){
                    iRes[i]=new string[FavoriteStore.iCountMax];
                    for(int j=0;j<FavoriteStore.iCountMax;j++){
                        iRes[i][j]="";
                    }
                }

                XmlReaderSettings oSettings = new XmlReaderSettings();
                oSettings.DtdProcessing = DtdProcessing.Prohibit;
                oSettings.XmlResolver = null;
                using (XmlReader rFImage = XmlReader.Create(sFile, oSettings))
                {
                    while(rFImage.ReadToFollowing("entry")){
                        int iIndex;
                        if(!int.TryParse(rFImage.GetAttribute("index"), out iIndex)){
                            continue;
                        }
                        if(iIndex < 0 || iIndex >= FavoriteStore.iCountMax){
                            continue;
                        }
                        iRes[0][iIndex]=rFImage.GetAttribute("keyword") ?? "";
                        iRes[1][iIndex]=rFImage.GetAttribute("title") ?? "";
                        iRes[2][iIndex]=rFImage.GetAttribute("href") ?? "";
                    }
                }
                return iRes;
            }catch(Exception ){
                return null;
            }
        }
        public bool SaveToFile()
        {
            try{

                if(!IsSerialize(this.sSaveFile))
                {
                    return false;
                }
                return true;
            }catch(Exception){
                return false;
            }
        }
        private bool IsSerialize(string sFile)
        {
            try{
                XmlWriterSettings oSettings = new XmlWriterSettings();
                oSettings.Indent = true;
                using (XmlWriter wr = XmlWriter.Create(sFile, oSettings))
                {
                    wr.WriteStartElement("favorites");
                    for(int i=0;i<FavoriteStore.iCountMax;i++){
                        wr.WriteStartElement("entry");
                        wr.WriteAttributeString("index", i.ToString());
                        wr.WriteAttributeString("keyword", this.asKeyWord[i] ?? "");
                        wr.WriteAttributeString("title", this.asTitle[i] ?? "");
                        wr.WriteAttributeString("href", this.asHref[i] ?? "");
                        wr.WriteEndElement();
                    }
                    wr.WriteEndElement();
                }
                return true;
            }catch(Exception ){
                return false;
            }
        }

        public void ClearEntries()
        {
            for(int i=0;i<FavoriteStore.iCountMax;i++){
                this.asKeyWord[i]="";
                this.asTitle[i]="";
                this.asHref[i]="";
            }
        }
        public int GetCapacity()
        {
            return FavoriteStore.iCountMax;
        } 
        public string GetSlotName(int iIndex)
        {
            if(iIndex < 0){
                return "";
            }
            if(iIndex >=FavoriteStore.iCountMax){
                return "";
            }
            return this.asKeyWord[iIndex];
        }
        public string GetEntryUrl(int iIndex)
        {
            if(iIndex < 0){
                return "";
            }
            if(iIndex >=FavoriteStore.iCountMax){
                return "";
            }
            return this.asHref[iIndex];
        }
        public string GetEntryTitle(int iIndex)
        {
            if(iIndex < 0){
                return "";
            }
            if(iIndex >=FavoriteStore.iCountMax){
                return "";
            }
            return this.asTitle[iIndex];
        }

        public bool SetEntry(int iIndex,string sKeyWord,string sTitle,string sHref)
        {
            try{
                if(iIndex < 0){
                    return false;
                }
                if(iIndex >=FavoriteStore.iCountMax){
                    return false;
                }
                if(sKeyWord==""){
                    this.asKeyWord[iIndex]="";
                    this.asTitle[iIndex]="";
                    this.asHref[iIndex]="";
                }else{
                    this.asKeyWord[iIndex]=sKeyWord;
                    this.asTitle[iIndex]=sTitle;
                    this.asHref[iIndex]=sHref;
                }
                return true;
            }catch(Exception ){
                return false;
            }
        }


    }
}
