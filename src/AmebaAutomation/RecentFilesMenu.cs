/*
 * Keeps a per-account list of saved pages (title and URL) in Favorites and mirrors the selected
 * account's list into the dropdown of the menu at position MenuIndex of a MenuStrip. Slots are
 * named after account IDs, so the selected ID picks a slot through FindSlotIndex. ApplyToMenu
 * rebuilds the dropdown from that slot, SelectEntry stores the browser's current page and raises
 * OnEntryAdded, and RefreshMenu appends that single new entry. A click parses the entry index back
 * from the item's Name and navigates to its URL. listIndex starts at -1 and is set only by
 * ApplyToMenu or SelectEntry, so OpenEntry, RefreshMenu and EditEntries depend on one of them
 * having run first.
 */
namespace AmebaAutomation
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    public class RecentFilesMenu : MainForm
    {
        /// <summary>
        /// The first FirstEntryIndex dropdown items are fixed: ClearMenu leaves them in place and
        /// entries are appended after them.
        /// </summary>
        private const int MenuIndex = 7;
        private const int FirstEntryIndex = 4;
        /// <summary>
        /// addedCount counts entries appended since the last ClearMenu and, plus FirstEntryIndex,
        /// gives the dropdown position of the next item.
        /// </summary>
        private int listIndex;
        private int entryIndex;
        private int addedCount;
        protected int CurrentListIndex { get { return this.listIndex; } }
        public RecentFilesMenu()
        {
            this.listIndex = -1;
            this.entryIndex = -1;
            this.addedCount = 0;
            // Slot names must exist before any FindSlotIndex lookup by account ID, so they are set
            // here.
            this.LoadEntries();
        }
        /// <summary>
        /// The saves run in order inside one try, so if Options.Save throws, SaveEntries does not
        /// run and the exception is swallowed.
        /// </summary>
        protected void SaveAll()
        {
            try
            {
                NgIds.SaveNgList();
                Options.Save();
                this.SaveEntries();
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Slot i is named after account i's ID before loading, so FindSlotIndex can map an ID to
        /// its slot. Returns false if any step throws.
        /// </summary>
        private bool LoadEntries()
        {
            int accountCount;
            accountCount = Account.GetAccountNum();
            try
            {
                int i;
                string id;
                for (i = 0; i < accountCount; i++)
                {
                    id = Account.GetID(i);
                    Favorites.SetSlotName(i, id);
                }
                Favorites.LoadFavorites();
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }
        public void SaveEntries()
        {
            Favorites.SaveFavorites();
        }
        /// <summary>
        /// Slot names are reassigned from the account list only when the selected ID matches no
        /// slot; otherwise nothing changes.
        /// </summary>
        protected void RestoreEntries()
        {
            try
            {
                string selectedId;
                selectedId = Account.GetSelectedID();
                if (Favorites.FindSlotIndex(selectedId) < 0)
                {
                    int n;
                    string name;
                    n = Account.GetAccountNum();
                    for (int i = 0; i < n; i++)
                    {
                        name = Account.GetID(i);
                        Favorites.SetSlotName(i, name);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Returns false without touching the menu when the selected account has no slot. Example:
        /// 5 slot entries with only 0 and 2 set give two items at dropdown positions 4 and 5, named
        /// "0" and "2".
        /// </summary>
        protected bool ApplyToMenu(MenuStrip menuStrip)
        {
            try
            {
                int num, i;
                string selectedId;
                ToolStripMenuItem menu;
                selectedId = Account.GetSelectedID();
                num = Favorites.FindSlotIndex(selectedId);
                if (num < 0)
                {
                    return false;
                }
                this.listIndex = num;
                this.ClearMenu(menuStrip);
                menu = (ToolStripMenuItem)menuStrip.Items[MenuIndex];
                for (num = Favorites.GetSlotCount(this.listIndex), i = 0; i < num; i++)
                {
                    if (Favorites.IsEntrySet(this.listIndex, i))
                    {
                        this.AddMenuItem(menu, this.listIndex, i);
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }
        private void ClearMenu(MenuStrip menuStrip)
        {
            int i;
            ToolStripMenuItem menu = (ToolStripMenuItem)menuStrip.Items[MenuIndex];
            // Removing from the end keeps the remaining lower indexes valid during the loop.
            for (i = menu.DropDownItems.Count - 1; i >= FirstEntryIndex; i--)
            {
                menu.DropDownItems.RemoveAt(i);
            }
            this.entryIndex = -1;
            this.addedCount = 0;
        }
        protected void SelectEntry()
        {
            try
            {
                int entry;
                string selectedId;
                int slot;
                string title, url;
                selectedId = Account.GetSelectedID();
                slot = Favorites.FindSlotIndex(selectedId);
                if (slot < 0)
                {
                    return;
                }
                title = ((IineSession)Browser).GetPageTitle();
                url = Browser.GetPageUrl();
                // listIndex, entryIndex and the hook change only when AddSlotEntry returns a
                // non-negative index.
                entry = Favorites.AddSlotEntry(slot, title, url);
                if (entry < 0)
                {
                    return;
                }
                this.listIndex = slot;
                this.entryIndex = entry;
                this.OnEntryAdded();
            }
            catch (System.Exception)
            {
            }
        }
        protected virtual void OnEntryAdded()
        {
        }
        /// <summary>
        /// Appends only the entry recorded by the last successful SelectEntry, without clearing, so
        /// it is meant to follow that call.
        /// </summary>
        protected void RefreshMenu(MenuStrip menuStrip)
        {
            try
            {
                ToolStripMenuItem menu;
                menu = (ToolStripMenuItem)menuStrip.Items[MenuIndex];
                this.AddMenuItem(menu, this.listIndex, this.entryIndex);
            }
            catch (System.Exception)
            {
            }
        }
        private void AddMenuItem(ToolStripMenuItem menu, int slot, int entry)
        {
            try
            {
                int index;
                string name;
                // This index is the new item's position only while the dropdown holds exactly
                // FirstEntryIndex fixed items plus the addedCount added since ClearMenu.
                index = this.addedCount + FirstEntryIndex;
                name = this.GetEntryName(slot, entry);
                menu.DropDownItems.Add(name);
                // The item's Name carries the entry index, not its menu position. They differ once
                // ApplyToMenu skips entries that fail IsEntrySet, and MenuItem_Click parses this Name
                // back.
                menu.DropDownItems[index].Name = entry.ToString();
                menu.DropDownItems[index].Click += new System.EventHandler(this.MenuItem_Click);
                this.addedCount++;
            }
            catch (System.Exception)
            {
            }
        }
        private void MenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                int entry;
                ToolStripItem item;
                item = (ToolStripItem)sender;
                // The parsed entry is looked up in the slot current at click time, not the slot
                // the item was built from.
                entry = int.Parse(item.Name);
                this.OpenEntry(entry);
            }
            catch (System.Exception)
            {
            }
        }
        private string GetEntryName(int slot, int entry)
        {
            return Favorites.GetEntryTitle(slot, entry);
        }
        private string GetEntryValue(int slot, int entry)
        {
            return Favorites.GetEntryUrl(slot, entry);
        }
        /// <summary>
        /// An empty URL means nothing is opened. ProcessWindowStyle.Maximized is passed as an int.
        /// </summary>
        protected void OpenEntry(int entry)
        {
            string url;
            url = Favorites.GetEntryUrl(this.listIndex, entry);
            if (url != "")
            {
                Browser.NavigateAndRelease(url, (int)ProcessWindowStyle.Maximized, true);
            }
        }
        /// <summary>
        /// Copies set entries into the dialog, checking indexes up to the dialog's capacity rather
        /// than the slot count. Cancel leaves Favorites and the menu unchanged.
        /// </summary>
        protected void EditEntries(MenuStrip menuStrip)
        {
            RecentListDialog window;
            window = new RecentListDialog();
            int n;
            n = window.Slots.GetCapacity();
            int i;
            for (i = 0; i < n; i++)
            {
                if (Favorites.IsEntrySet(this.listIndex, i))
                {
                    string itemName, itemValue;
                    itemName = this.GetEntryName(this.listIndex, i);
                    itemValue = this.GetEntryValue(this.listIndex, i);
                    window.Slots.Add(itemName, itemValue);
                }
            }
            window.ShowDialog();
            if (window.DialogResult == DialogResult.OK)
            {
                // The slot is cleared first so the dialog's list replaces its contents instead of
                // adding to them; occupied dialog rows are re-added in row order.
                Favorites.ResetSlot(this.listIndex);
                for (i = 0; i < n; i++)
                {
                    if (window.Slots.IsOccupied(i))
                    {
                        string itemName, itemValue; 
                        itemName = window.Slots.GetKey(i);
                        itemValue = window.Slots.GetValue(i);
                        Favorites.AddSlotEntry(this.listIndex, itemName, itemValue);
                    }
                }
                // The menu is rebuilt so removed or reordered entries and their Name indexes match
                // the new slot contents.
                this.ApplyToMenu(menuStrip);
            }
            window.Dispose();
        }
    }
}
