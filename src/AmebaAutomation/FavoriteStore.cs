/*
 * Keeps up to 100 favorite rows, each made of a keyword, a title and a link, in three parallel
 * arrays sharing one index. On construction it sets the save path beside the application, blanks
 * every row, and loads the XML file if it can be read; if it cannot, all rows stay empty strings.
 * SaveToFile writes all 100 rows back, blank ones included, each tagged with its index, so a later
 * load puts every row back in the same position.
 */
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

        /// <summary>
        /// The path is recomputed in Init on each construction and is excluded from serialization.
        /// </summary>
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

                LoadEntries(sSaveFile);


            }catch(Exception ){
            }
        }
        private bool LoadEntries(string sFile)
        {
            try{

                // ReadEntries returns full 100-element arrays or null, so the copy loop never
                // indexes past the loaded data.
                string[][] entries = ReadEntries(sFile);
                if(entries == null){
                    return false;
                }
                for(int i = 0;i<FavoriteStore.iCountMax;i++){
                    this.asKeyWord[i]=entries[0][i];
                    this.asTitle[i]=entries[1][i];
                    this.asHref[i]=entries[2][i];
                }
                return true;
            }catch(Exception ){
                return false;
            }
        }
        private string[][] ReadEntries(string sFile)
        {
            try{
                // Every slot is pre-filled with "", so indexes missing from the file load as blank
                // rows.
                string[][] entries = new string[3][];
                for(int i=0;i<3;i++){
                    entries[i]=new string[FavoriteStore.iCountMax];
                    for(int j=0;j<FavoriteStore.iCountMax;j++){
                        entries[i][j]="";
                    }
                }

                XmlReaderSettings oSettings = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so the reader does not process DTDs or
                // fetch external resources while reading the file.
                oSettings.DtdProcessing = DtdProcessing.Prohibit;
                oSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(sFile, oSettings))
                {
                    while(reader.ReadToFollowing("entry")){
                        int iIndex;
                        // An entry with a missing or non-numeric index is skipped. If two entries
                        // share an index, the later one overwrites the earlier.
                        if(!int.TryParse(reader.GetAttribute("index"), out iIndex)){
                            continue;
                        }
                        if(iIndex < 0 || iIndex >= FavoriteStore.iCountMax){
                            continue;
                        }
                        // A missing attribute becomes "", so the arrays never receive null from
                        // the file.
                        entries[0][iIndex]=reader.GetAttribute("keyword") ?? "";
                        entries[1][iIndex]=reader.GetAttribute("title") ?? "";
                        entries[2][iIndex]=reader.GetAttribute("href") ?? "";
                    }
                }
                return entries;
            }catch(Exception ){
                // A missing or malformed file ends up here. LoadEntries then returns false and the
                // rows cleared by Init stay blank.
                return null;
            }
        }
        public bool SaveToFile()
        {
            try{

                if(!WriteEntries(this.sSaveFile))
                {
                    return false;
                }
                return true;
            }catch(Exception){
                return false;
            }
        }
        private bool WriteEntries(string sFile)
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
                        // Null fields are written as "", so a saved file always carries all three
                        // attributes on every entry.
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
        public string GetEntryKeyword(int iIndex)
        {
            // Out-of-range indexes return "" rather than throwing, which lets callers loop up to
            // GetCapacity without checks.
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
                // An empty keyword blanks the whole row, ignoring the title and link passed in. A
                // null keyword is not equal to "" and is stored as given.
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
