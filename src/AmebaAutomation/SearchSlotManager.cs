/*
 * Keeps 10 keyword slots, each a SlotTable that holds a slot name and title/URL pairs, and
 * persists them through a FavoriteStore. The store loads its file on construction. LoadFavorites
 * sorts those stored rows back into slots by matching each row's keyword to a slot name, so names
 * must be set with SetSlotName before it runs. SaveFavorites flattens the slots back into store
 * rows and writes the file.
 */
using System;
using DataTools;

namespace AmebaAutomation
{
    public class SearchSlotManager
    {
        /// <summary>
        /// The store has 100 rows, so 10 slots with 10 positions each fill it exactly when
        /// flattened.
        /// </summary>
        private const int MAX_INFO=10;
        private FavoriteStore favoriteStore;

        public SlotTable[]  slots;

        public SearchSlotManager()
        {
            this.Init();
        }
        private void Init()
        {
            try{
                this.slots=new SlotTable[SearchSlotManager.MAX_INFO];
                for(int i = 0;i<SearchSlotManager.MAX_INFO;i++){
                    this.slots[i]=new SlotTable();
                }
                // Constructing the store reads the file once. Later LoadFavorites calls reuse
                // those in-memory rows and do not read the file again.
                this.favoriteStore = new FavoriteStore();
            }catch(Exception ){
            }
        }

        public bool SetSlotName(int index,string sValue)
        {
            try{
                if(index<0){
                    return false;
                }
                if(index >= SearchSlotManager.MAX_INFO){
                    return false;
                }
                slots[index].Name=sValue;
                return true;
            }catch(Exception ){
                return false;
            }
        }
        public void SaveFavorites()
        {
            try{
                if(!(this.CopySlotsToStore()))
                {
                    return;
                }
                this.favoriteStore.SaveToFile();
            }catch(Exception ){
            }
        }

        /// <summary>
        /// Returns the first slot whose name matches the keyword according to Helpers.IsEqual, or
        /// -1 when none matches.
        /// </summary>
        public int FindSlotIndex(string sNewKeyword)
        {
            for(int i = 0;i<SearchSlotManager.MAX_INFO;i++){
                 var sNowKeyword=slots[i].Name;
                if(Helpers.IsEqual(sNewKeyword,sNowKeyword,false)){
                    return i;
                }
            }
            return -1;
        }

        public bool LoadFavorites()
        {
            try{
                int i=0;
                for(i=0;i<SearchSlotManager.MAX_INFO;i++){
                    this.slots[i].Clear();
                }
                int j=this.favoriteStore.GetCapacity();
                for(i=0;i<j;i++)
                {
                    var sKeyWord = this.favoriteStore.GetEntryKeyword(i);
                    // Rows whose keyword matches no slot name are dropped, and slots are refilled
                    // in store row order.
                    if(sKeyWord != "")
                    {
                        var sTitle=this.favoriteStore.GetEntryTitle(i);
                        var sHref=this.favoriteStore.GetEntryUrl(i);
                        var slotIndex = FindSlotIndex(sKeyWord);
                        if(slotIndex > -1)
                        {
                            this.slots[slotIndex].Add(sTitle, sHref);
                        }
                    }
                }

                return true;
            }catch(Exception )
            {
                return false;
            }
        }
        /// <summary>
        /// Rows are written one after another in slot order, then position order, so gaps close up.
        /// If slot 0 has positions 0 and 3 occupied and slot 1 has position 0, they become rows 0,
        /// 1 and 2. A slot with an empty name produces blank rows, because SetEntry clears a row
        /// given an empty keyword.
        /// </summary>
        public bool CopySlotsToStore()
        {
            try{
                this.favoriteStore.ClearEntries();
                int i;
                int j;
                int entryIndex=0;
                for(i=0;i<SearchSlotManager.MAX_INFO;i++)
                {
                    // Positions are scanned from 0 to 9 whatever the slot's own capacity is.
                    for(j=0;j<SearchSlotManager.MAX_INFO;j++)
                    {
                        if(this.slots[i].IsOccupied(j))
                        {
                            var sKeyWord=slots[i].Name;
                            var sTitle=slots[i].GetKey(j);
                            var sHref=slots[i].GetValue(j);
                            this.favoriteStore.SetEntry(entryIndex,sKeyWord,sTitle,sHref);
                            entryIndex=entryIndex+1;
                        }
                    }
                }
                return true;
            }catch(Exception ){
                return false;
            }
        }

        public bool ResetSlot(int indexInfo)
        {
            if(indexInfo<0){
                return false;
            }
            if(indexInfo>=SearchSlotManager.MAX_INFO){
                return false;
            }
            this.slots[indexInfo].Clear();
            return true;
        }
        public int AddSlotEntry(int index,string sTitle,string sHrefUrl)
        {
            try{
                if(index<0){
                    return -1;
                }
                if(index>=SearchSlotManager.MAX_INFO){
                    return -1;
                }
                // An empty URL is refused before anything reaches the slot. Any negative result
                // from the slot's Add is returned as -1.
                if(sHrefUrl == ""){
                    return -1;
                }
                var iRes = this.slots[index].Add(sTitle,sHrefUrl);
                if(iRes < 0){
                    return -1;
                }
                return iRes;
            }catch(Exception ){
                return -1;
            }
        }

        public int GetSlotCount(int index)
        {
            if(index<0){
                return 0;
            }
            if(index>=SearchSlotManager.MAX_INFO){
                return 0;
            }
            // This returns the slot's GetCapacity value, not a count of occupied positions.
            return this.slots[index].GetCapacity();
        }
        public bool IsEntrySet(int index,int pos)
        {
            if(index<0){
                return false;
            }
            if(index>=SearchSlotManager.MAX_INFO){
                return false;
            }
            return this.slots[index].IsOccupied(pos);
        }
        public string GetEntryTitle(int index,int pos)
        {
            if(index<0){
                return "";
            }
            if(index>=SearchSlotManager.MAX_INFO){
                return "";
            }
            return this.slots[index].GetKey(pos);
        }
        public string GetEntryUrl(int index,int pos)
        {
            if(index<0){
                return "";
            }
            if(index>=SearchSlotManager.MAX_INFO){
                return "";
            }
            return this.slots[index].GetValue(pos);
        }
        public void ResetAllSlots()
        {
            // Unlike LoadFavorites, which calls Clear, this calls Trim on each slot.
            for(int i = 0;i<SearchSlotManager.MAX_INFO;i++){
                this.slots[i].Trim();
            }
        }

    }
}
