namespace AmebaAutomation
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    public class RecentFilesMenu : MainForm
    {
        private const int MenuIndex = 7;
        private const int FirstEntryIndex = 4;
        private int listIndex;
        private int entryIndex;
        private int addedCount;
        protected int CurrentListIndex { get { return this.listIndex; } }
        public RecentFilesMenu()
        {
            // -1 marks that no list or entry has been selected yet.
            this.listIndex = -1;
            this.entryIndex = -1;
            this.addedCount = 0;
            this.LoadEntries();
        }
        protected void Startup()
        {
            try
            {
                // If any step throws, the later steps are skipped without notice.
                NgIds.SaveNgList();
                Options.Save();
                this.SaveEntries();
            }
            catch (System.Exception)
            {
            }
        }
        private bool LoadEntries()
        {
            int e;
            e = Account.GetAccountNum();
            try
            {
                int i;
                string s;
                for (i = 0; i < e; i++)
                {
                    s = Account.GetID(i);
                    Proxy.SetSlotName(i, s);
                }
                Proxy.LoadFavorites();
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }
        public void SaveEntries()
        {
            Proxy.SaveFavorites();
        }
        protected void RestoreEntries()
        {
            try
            {
                string s;
                s = Account.GetSelectedID();
                if (Proxy.FindSlotIndex(s) < 0)
                {
                    int n;
                    string name;
                    n = Account.GetAccountNum();
                    for (int i = 0; i < n; i++)
                    {
                        name = Account.GetID(i);
                        Proxy.SetSlotName(i, name);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        protected bool ApplyToMenu(MenuStrip e)
        {
            try
            {
                int num, i;
                string s;
                ToolStripMenuItem e2;
                s = Account.GetSelectedID();
                num = Proxy.FindSlotIndex(s);
                // A negative result leaves listIndex and the current menu items unchanged.
                if (num < 0)
                {
                    return false;
                }
                this.listIndex = num;
                this.ClearMenu(e);
                e2 = (ToolStripMenuItem)e.Items[7];
                for (num = Proxy.GetSlotCount(this.listIndex), i = 0; i < num; i++)
                {
                    if (Proxy.IsEntrySet(this.listIndex, i))
                    {
                        this.AddMenuItem(e2, this.listIndex, i);
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
            }
            return false;
        }
        private void ClearMenu(MenuStrip e)
        {
            int i;
            ToolStripMenuItem e2 = (ToolStripMenuItem)e.Items[7];
            // Items are removed from the end down to index 4, which keeps the first four fixed
            // items. Counting down keeps the remaining indices valid while removing.
            for (i = e2.DropDownItems.Count - 1; i >= 4; i--)
            {
                e2.DropDownItems.RemoveAt(i);
            }
            this.entryIndex = -1;
            this.addedCount = 0;
        }
        protected void SelectEntry()
        {
            try
            {
                int num;
                string s;
                int num2;
                string menuName, itemName;
                s = Account.GetSelectedID();
                num2 = Proxy.FindSlotIndex(s);
                if (num2 < 0)
                {
                    return;
                }
                menuName = ((IineSession)PostList).GetPageTitle();
                itemName = PostList.GetPageUrl();
                // listIndex, entryIndex and the hook change only when AddSlotEntry returns a
                // non-negative index.
                num = Proxy.AddSlotEntry(num2, menuName, itemName);
                if (num < 0)
                {
                    return;
                }
                this.listIndex = num2;
                this.entryIndex = num;
                this.OnEntryAdded();
            }
            catch (System.Exception)
            {
            }
        }
        protected virtual void OnEntryAdded()
        {
        }
        protected void RefreshMenu(MenuStrip e)
        {
            try
            {
                ToolStripMenuItem e2;
                e2 = (ToolStripMenuItem)e.Items[7];
                this.AddMenuItem(e2, this.listIndex, this.entryIndex);
            }
            catch (System.Exception)
            {
            }
        }
        private void AddMenuItem(ToolStripMenuItem e, int num, int num2)
        {
            try
            {
                int index;
                string name;
                // New items go after the four fixed drop-down items, so the third one added
                // (addedCount 2) lands at index 6. This relies on ClearMenu having cut the list
                // back to exactly four.
                index = this.addedCount + 4;
                name = this.GetEntryName(num, num2);
                e.DropDownItems.Add(name);
                // The item's Name carries the entry index, not its menu position. They differ once
                // ApplyToMenu skips entries that fail ajd, and MenuItem_Click parses this Name
                // back.
                e.DropDownItems[index].Name = num2.ToString();
                e.DropDownItems[index].Click += new System.EventHandler(this.MenuItem_Click);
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
                int num;
                ToolStripItem e2;
                e2 = (ToolStripItem)sender;
                // A Name that is not a number makes Parse throw, and the catch turns that click
                // into a no-op.
                num = int.Parse(e2.Name);
                this.OpenEntry(num);
            }
            catch (System.Exception)
            {
            }
        }
        private string GetEntryName(int num, int num2)
        {
            return Proxy.GetEntryTitle(num, num2);
        }
        private string GetEntryValue(int num, int num2)
        {
            return Proxy.GetEntryUrl(num, num2);
        }
        protected void OpenEntry(int e)
        {
            string menuValue;
            // listIndex stays -1 until ApplyToMenu or SelectEntry finds a list, so entries are
            // looked up in whatever list was last applied.
            menuValue = Proxy.GetEntryUrl(this.listIndex, e);
            // An entry with an empty value opens nothing.
            if (menuValue != "")
            {
                PostList.NavigateAndRelease(menuValue, (int)ProcessWindowStyle.Maximized, true);
            }
        }
        protected void EditEntries(MenuStrip e)
        {
            RecentListDialog window;
            window = new RecentListDialog();
            int n;
            n = window.Slots.GetCapacity();
            int i;
            for (i = 0; i < n; i++)
            {
                if (Proxy.IsEntrySet(this.listIndex, i))
                {
                    string itemName, itemValue;
                    itemName = this.GetEntryName(this.listIndex, i);
                    itemValue = this.GetEntryValue(this.listIndex, i);
                    window.Slots.Add(itemName, itemValue);
                }
            }
            window.ShowDialog();
            // Only OK rewrites the stored list and rebuilds the menu. Cancel leaves both as they
            // were.
            if (window.DialogResult == DialogResult.OK)
            {
                Proxy.ResetSlot(this.listIndex);
                for (i = 0; i < n; i++)
                {
                    if (window.Slots.IsOccupied(i))
                    {
                        string itemName, itemValue; 
                        itemName = window.Slots.GetKey(i);
                        itemValue = window.Slots.GetValue(i);
                        Proxy.AddSlotEntry(this.listIndex, itemName, itemValue);
                    }
                }
                // The menu is rebuilt so its items and their Name indices match the list just
                // written back.
                this.ApplyToMenu(e);
            }
            window.Dispose();
        }
    }
}
