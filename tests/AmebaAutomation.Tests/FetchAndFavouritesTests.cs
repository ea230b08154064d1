/*
 * Checks the favourites menu, the search and hashtag settings dialogs and the missing-blog check
 * through TestWindow. The favourites menu is the eighth top-level item of the main menu, with four
 * fixed items before the entries, and entries go into the slot of the account saved by Owner. The
 * edit test restarts the window to show that the edits were written to the favourites file.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AmebaAutomation.Tests
{
    public class FetchAndFavouritesTests : WindowTests
    {
        private static string[] Entries(MenuStrip menu)
        {
            // Skips the four fixed items and returns the entry texts in menu order.
            return ((ToolStripMenuItem)menu.Items[7]).DropDownItems.Cast<ToolStripItem>().Skip(4).Select(i => i.Text).ToArray();
        }

        [Fact]
        public void AddedFavouriteIsStoredForTheAccountAndShownInTheMenu()
        {
            Owner("fav-owner");
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                Assert.True(form.BuildFavouritesMenu());
                // What SelectEntry stores once it has read the current page (under Mono no page loads).
                int entry = form.Favourites.AddSlotEntry(form.Slot, "my page", "https://ameblo.jp/someone/");
                // OnEntryAdded builds the menu item for the index stored in entryIndex; the item's
                // Name is that index as text.
                TestSupport.Field(form, "entryIndex", entry);
                form.EntryAdded();
                ToolStripItem item = ((ToolStripMenuItem)form.MainMenuStrip.Items[7]).DropDownItems[4];
                Assert.Equal("my page", item.Text);
                Assert.Equal(entry.ToString(), item.Name);
                // Slot is the index found for the saved account name, so the entry went to that
                // account's slot.
                Assert.Equal(form.Favourites.FindSlotIndex("fav-owner"), form.Slot);
                form.Dispose();
            });
        }

        [Fact]
        public void EditedFavouritesAreWrittenBackAndSurviveARestart()
        {
            Owner("fav-editor");
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                Assert.True(form.BuildFavouritesMenu());
                foreach (string name in new[] { "A", "B", "C" })
                {
                    form.Favourites.AddSlotEntry(form.Slot, name, "https://ameblo.jp/" + name + "/");
                }
                // Traced from A, B, C: moving A down gives B, A, C, and deleting row 2 removes C,
                // leaving B, A, which Set writes back.
                TestSupport.OnDialog<RecentListDialog>(d =>
                {
                    ListView list = (ListView)TestSupport.Field(d, "lstEntries");
                    list.Items[0].Selected = true;
                    TestSupport.Click(d, "btnDown");
                    list.Items[2].Selected = true;
                    TestSupport.Click(d, "btnDelete");
                    TestSupport.Click(d, "btnSet");
                });
                form.MenuItem("menuMyFavoriteList").PerformClick();
                Assert.Equal(new[] { "B", "A" }, Entries(form.MainMenuStrip));
                // Boxes raised while closing are answered OK so the close completes before a
                // second window opens on the same files.
                Timer closer = TestSupport.AnswerBoxes(true);
                form.Close();
                closer.Stop();
                form.Dispose();

                TestWindow again = TestWindow.Open();
                Assert.True(again.BuildFavouritesMenu());
                Assert.Equal(new[] { "B", "A" }, Entries(again.MainMenuStrip));
                // Index 1 of the slot holds A's URL, so the stored order matches the menu and not
                // only the texts.
                Assert.Equal("https://ameblo.jp/A/", again.Favourites.GetEntryUrl(again.Slot, 1));
                again.Dispose();
            });
        }

        [Fact]
        public void SearchAndHashTagSettingsReachTheCrawler()
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                Timer answer = null;
                TestSupport.OnDialog<SearchSettingsDialog>(d =>
                {
                    ((TextBox)TestSupport.Field(d, "txtKeyword")).Text = "cats";
                    ((ComboBox)TestSupport.Field(d, "cmbCount")).SelectedIndex = 41;
                    ((RadioButton)TestSupport.Field(d, "optModeLatest")).Checked = true;
                    // Boxes raised while this dialog is open are answered by a timer made for it;
                    // it is stopped once the search button returns.
                    answer = TestSupport.AnswerBoxes(false, d);
                    TestSupport.Click(d, "btnSet");
                });
                form.Get<Button>("btnGetAmebaIDSearch").PerformClick();
                answer.Stop();
                KeywordSettings applied = (KeywordSettings)TestSupport.Field(form.Browser, "moKeywordSettings");
                // Combo index 41 gives a limit of 42, so the counts are listed from 1; the
                // latest-mode option maps to SearchMode 1.
                Assert.Equal(42, (int)TestSupport.Field(form.Browser, "miLimitcount"));
                Assert.Equal("cats", applied.Keyword);
                Assert.Equal(1, applied.SearchMode);
                // A new KeywordSettings reads the keyword back, so the dialog also saved it.
                Assert.Equal("cats", new KeywordSettings().Keyword);

                TestSupport.OnDialog<HashTagSearchDialog>(d =>
                {
                    ((TextBox)TestSupport.Field(d, "txtTag")).Text = "#dogs";
                    ((ComboBox)TestSupport.Field(d, "cmbCount")).SelectedIndex = 9;
                    answer = TestSupport.AnswerBoxes(false, d);
                    TestSupport.Click(d, "btnSet");
                });
                form.Get<Button>("btnSearchHashTag").PerformClick();
                answer.Stop();
                Assert.Equal("#dogs", (string)TestSupport.Field(form.Browser, "searchWord"));
                // Index 9 gives 10, the same mapping from index to count as the search dialog.
                Assert.Equal(10, (int)TestSupport.Field(form.Browser, "maxCount"));
                form.Dispose();
            });
        }

        [Fact]
        public void MissingBlogCheckVisitsEveryRow()
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                form.Add("blog-a", "blog-b");
                // Both statuses start non-empty, so an empty status afterwards shows the check
                // rewrote that row.
                form.Ids.SetStatus(0, "unchecked");
                form.Ids.SetStatus(1, "unchecked");
                // Under Mono each page ends at its load timeout and is marked with its (empty) title.
                TestSupport.Call(form, "CountMissingBlogs");
                // Both rows changed, so neither was skipped.
                Assert.Equal(new[] { "", "" }, form.Statuses());
                form.Dispose();
            });
        }
    }
}
