using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaltaLor;
using Xunit;

namespace AmebaAutomation.Tests
{
    // Opens the favourites and collection members of the form chain to the tests.
    internal class FavouritesForm : AmebaIdFetcherForm
    {
        public readonly MenuStrip Menu = FetchAndFavouritesTests.NewMenu();
        public BlogPageCrawler Browser { get { return PostList; } }
        public SearchSlotManager Favourites { get { return Proxy; } }
        public ResultListView2 Ids { get { return PostIds; } }
        public int Slot { get { return CurrentListIndex; } }
        public bool Build() { return ApplyToMenu(Menu); }
        public void Edit() { EditEntries(Menu); }
        public void CopyToList() { CopyPostsToIdList(); }
    }

    internal class FavouritesMainForm : MainForm2
    {
        public SearchSlotManager Favourites { get { return Proxy; } }
        public int Slot { get { return CurrentListIndex; } }
        public bool Build() { return ApplyToMenu(MainMenuStrip); }
        public void Added() { OnEntryAdded(); }
    }

    public class FetchAndFavouritesTests
    {
        // The favourites menu is item 7 of the main menu; its first four drop-down items are fixed.
        internal static MenuStrip NewMenu()
        {
            MenuStrip menu = new MenuStrip();
            for (int i = 0; i < 8; i++)
            {
                menu.Items.Add(new ToolStripMenuItem("menu" + i));
            }
            ToolStripMenuItem favourites = (ToolStripMenuItem)menu.Items[7];
            for (int i = 0; i < 4; i++)
            {
                favourites.DropDownItems.Add("fixed" + i);
            }
            return menu;
        }

        private static string[] Entries(MenuStrip menu)
        {
            return ((ToolStripMenuItem)menu.Items[7]).DropDownItems.Cast<ToolStripItem>().Skip(4).Select(i => i.Text).ToArray();
        }

        private static object Field(object o, string name, object value = null)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (f != null)
                {
                    if (value != null) f.SetValue(o, value);
                    return f.GetValue(o);
                }
            }
            throw new MissingFieldException(name);
        }

        private static object Call(object o, string name)
        {
            return typeof(AmebaIdFetcherForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
        }

        // Acts on the dialog once it shows, from a timer of the same thread.
        private static void OnDialog<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible);
                if (dialog == null) return;
                timer.Stop();
                act(dialog);
            };
            timer.Start();
        }

        private static void Click(Form dialog, string button)
        {
            ((Button)Field(dialog, button)).PerformClick();
        }

        private static void Owner(string id)
        {
            TestSupport.Delete("account.dat", "favorite.dat");
            MyAccountInfo account = new MyAccountInfo();
            account.SetID(0, id);
            account.Save();
        }

        [Fact]
        public void AddedFavouriteIsStoredForTheAccountAndShownInTheMenu()
        {
            Owner("fav-owner");
            TestSupport.Sta(() =>
            {
                FavouritesMainForm form = new FavouritesMainForm();
                Assert.True(form.Build());
                // What SelectEntry stores once it has read the current page (under Mono no page loads).
                int entry = form.Favourites.AddSlotEntry(form.Slot, "my page", "https://ameblo.jp/someone/");
                Field(form, "entryIndex", entry);
                form.Added();
                ToolStripItem item = ((ToolStripMenuItem)form.MainMenuStrip.Items[7]).DropDownItems[4];
                Assert.Equal("my page", item.Text);
                Assert.Equal(entry.ToString(), item.Name);
                Assert.Equal(form.Favourites.FindSlotIndex("fav-owner"), form.Slot);
                Assert.Equal("https://ameblo.jp/someone/", form.Favourites.GetEntryUrl(form.Slot, entry));
            });
            TestSupport.Delete("account.dat", "favorite.dat");
        }

        [Fact]
        public void EditedFavouritesAreWrittenBackAndSurviveAReload()
        {
            Owner("fav-editor");
            TestSupport.Sta(() =>
            {
                FavouritesForm form = new FavouritesForm();
                Assert.True(form.Build());
                foreach (string name in new[] { "A", "B", "C" })
                {
                    form.Favourites.AddSlotEntry(form.Slot, name, "https://ameblo.jp/" + name + "/");
                }
                OnDialog<RecentListDialog>(d =>
                {
                    ListView list = (ListView)Field(d, "lstEntries");
                    list.Items[0].Selected = true;
                    Click(d, "btnDown");
                    list.Items[2].Selected = true;
                    Click(d, "btnDelete");
                    Click(d, "btnSet");
                });
                form.Edit();
                Assert.Equal(new[] { "B", "A" }, Entries(form.Menu));
                form.SaveEntries();

                FavouritesForm reloaded = new FavouritesForm();
                Assert.True(reloaded.Build());
                Assert.Equal(new[] { "B", "A" }, Entries(reloaded.Menu));
                Assert.Equal("https://ameblo.jp/A/", reloaded.Favourites.GetEntryUrl(reloaded.Slot, 1));
            });
            TestSupport.Delete("account.dat", "favorite.dat");
        }

        [Fact]
        public void SearchAndHashTagSettingsReachTheCrawler()
        {
            TestSupport.Delete("keyword.txt");
            TestSupport.Sta(() =>
            {
                FavouritesForm form = new FavouritesForm();
                OnDialog<SearchSettingsDialog>(d =>
                {
                    ((TextBox)Field(d, "txtKeyword")).Text = "cats";
                    ((ComboBox)Field(d, "cmbCount")).SelectedIndex = 41;
                    ((RadioButton)Field(d, "optModeLatest")).Checked = true;
                    Click(d, "btnSet");
                });
                Assert.True((bool)Call(form, "ShowSearchSettings"));
                KeywordSettings applied = (KeywordSettings)Field(form.Browser, "moBrowserConfig");
                Assert.Equal(42, (int)Field(form.Browser, "miLimitcount"));
                Assert.Equal("cats", applied.Label);
                Assert.Equal(1, applied.Level);
                Assert.Equal("cats", new KeywordSettings().Label);

                OnDialog<HashTagSearchDialog>(d =>
                {
                    ((TextBox)Field(d, "txtTag")).Text = "#dogs";
                    ((ComboBox)Field(d, "cmbCount")).SelectedIndex = 9;
                    Click(d, "btnSet");
                });
                Assert.True((bool)Call(form, "ShowHashTagSearch"));
                Assert.Equal("#dogs", (string)Field(form.Browser, "searchWord"));
                Assert.Equal(10, (int)Field(form.Browser, "maxCount"));
            });
            TestSupport.Delete("keyword.txt");
        }

        [Fact]
        public void MissingBlogCheckVisitsEveryRow()
        {
            TestSupport.Sta(() =>
            {
                FavouritesForm form = new FavouritesForm();
                form.Browser.AddResult("blog-a", "A");
                form.Browser.AddResult("blog-b", "B");
                form.CopyToList();
                form.Ids.SetStatus(0, "unchecked");
                form.Ids.SetStatus(1, "unchecked");
                // Under Mono each page ends at its load timeout and is marked with its (empty) title.
                Call(form, "CountMissingBlogs");
                Assert.Equal(new[] { "", "" }, form.Ids.Items.Cast<ListViewItem>().Select(i => i.SubItems[ResultListView2.ColumnStatus].Text));
            });
        }
    }
}
