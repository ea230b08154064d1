/*
 * Drives the main window's ID list, NG list and navigation through TestWindow, and two protected
 * crawler rules through TestCrawler. IDs enter as a collection run leaves them, first in the
 * browser's results and then copied to the list, so several tests check that both stay in step
 * after removing and reordering. Message boxes are answered by timers from
 * TestSupport.AnswerBoxes, whose recorded captions show how many boxes appeared, and the work
 * inside a dialog is registered with TestSupport.OnDialog before the click that opens it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AmebaAutomation.Tests
{
    internal class TestCrawler : BlogPageCrawler
    {
        /// <summary>
        /// Exposes the protected rules of BlogPageCrawler to the tests; RaiseNewWindow is called on
        /// the crawler directly.
        /// </summary>
        public string BlogId(string url) { return ExtractAmebloBlogId(url); }
        public void Filter(WebBrowserNavigatingEventArgs e) { OnNavigating(e); }
    }

    public class IdListTests : WindowTests
    {
        [Fact]
        public void RemovesTheSelectedIdFromListAndBrowser()
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                form.Add("a", "b", "c");
                form.Ids.SelectRow(1);
                // The delete button is disabled here and PerformClick does nothing on a disabled
                // button, so the handler is called by name instead.
                Assert.False(form.Get<Button>("btnDelListItem").Enabled);
                form.Handler("btnDelListItem_Click");
                Assert.Equal(new[] { "a", "c" }, form.ListIds());
                Assert.Equal(new[] { "a", "c" }, form.BrowserIds());
                form.Dispose();
            });
        }

        [Fact]
        public void ShuffleReordersTheIdsAndKeepsTheBrowserInStep()
        {
            // With 40 IDs the chance that a shuffle keeps the original order is one in 40
            // factorial, so the NotEqual check below is sound.
            string[] ids = Enumerable.Range(0, 40).Select(i => "id-" + i).ToArray();
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                form.Add(ids);
                Assert.False(form.Get<Button>("btnShuffleListData").Enabled);
                form.Handler("btnShuffleListData_Click");
                Assert.NotEqual(ids, form.ListIds());
                // Sorting both sides shows the shuffle kept exactly the same IDs, with none lost
                // or repeated.
                Assert.Equal(ids.OrderBy(s => s), form.ListIds().OrderBy(s => s));
                Assert.Equal(form.ListIds(), form.BrowserIds());
                // Add named each row name-<id>, so a matching name shows the name column moved
                // together with its ID.
                Assert.Equal("name-" + form.ListIds()[0], form.Ids.GetName(0));
                form.Dispose();
            });
        }

        [Fact]
        public void DuplicatesTheOwnIdAndNgIdsAreRemoved()
        {
            // Saves "me" in account slot 0, which the duplicate check removes as the user's own
            // ID.
            Owner("me");
            File.WriteAllText(TestSupport.AppFile("ngIdList.csv"), "ng,Ng," + Environment.NewLine);
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                // Traced: a stays, me goes as the own ID, b stays, the second a goes as a
                // duplicate, ng goes as an NG entry, c stays, and B goes too, so the duplicate
                // match ignores case and the first occurrence wins.
                form.Add("a", "me", "b", "a", "ng", "c", "B");
                form.Get<Button>("btnListDlbCheck").PerformClick();
                Assert.Equal(new[] { "a", "b", "c" }, form.ListIds());
                Assert.Equal(new[] { "a", "b", "c" }, form.BrowserIds());
                form.Dispose();
            });
        }

        [Fact]
        public void CopyItemsPutTheIdsOnTheClipboard()
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                form.Add("a", "b");
                // The context menu is disabled, so its items' handlers are called directly.
                Assert.False(form.Ids.ContextMenuStrip.Enabled);
                form.Handler("menuCopyIDTab_Click");
                // Each row becomes ID, separator and name, ended by "\n" rather than
                // Environment.NewLine.
                Assert.Equal("a\tname-a\nb\tname-b\n", Clipboard.GetText());
                form.Handler("menuCopyIDComma_Click");
                Assert.Equal("a,name-a\nb,name-b\n", Clipboard.GetText());
                form.Dispose();
            });
        }
    }

    public class NgListTests : WindowTests
    {
        [Fact]
        public void TheSelectedIdIsAddedButNoSixthWhileUnregistered()
        {
            // Four NG entries are on file, so the first add makes five and the second add is
            // refused.
            File.WriteAllText(TestSupport.AppFile("ngIdList.csv"), "ng1,,\nng2,,\nng3,,\nng4,,\n");
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                form.Add("a", "b");
                Button add = form.Get<Button>("btnAddBKList");
                form.Ids.SelectRow(0);
                add.PerformClick();
                // The new entry goes after the four loaded from file, at index 4, and takes its
                // name from the selected ID row.
                Assert.Equal("a", form.Ng.GetIdAt(4));
                Assert.Equal("name-a", form.Ng.GetNameAt(4));

                form.Ids.SelectRow(1);
                Timer answer = TestSupport.AnswerBoxes(false);
                add.PerformClick();
                Assert.Single(TestSupport.Captions(answer));
                Assert.Equal(new[] { "ng1", "ng2", "ng3", "ng4", "a" }, form.NgIdList());
                form.Dispose();
            });
        }

        [Fact]
        public void EditAndDeleteActOnTheSelectedEntryOnly()
        {
            File.WriteAllText(TestSupport.AppFile("ngIdList.csv"), "x,X,\ny,Y,\nz,Z,\n");
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                // Shows the NG list, so its edit and delete buttons can take a PerformClick.
                form.MenuItem("menuShowBKList").PerformClick();
                Button edit = form.Get<Button>("btnBKEdit");
                Button delete = form.Get<Button>("btnBKDel");

                // With no NG row selected, the edit and delete clicks together raise a single box
                // and change nothing.
                Timer answer = TestSupport.AnswerBoxes(false);
                edit.PerformClick();
                delete.PerformClick();
                Assert.Single(TestSupport.Captions(answer));
                Assert.Equal(new[] { "x", "y", "z" }, form.NgIdList());

                form.Ng.SelectRow(1);
                // The edit dialog changes both the ID and the name of row 1.
                TestSupport.OnDialog<NgEditDialog>(d =>
                {
                    TestSupport.Enter(d, "txtId", "y2");
                    TestSupport.Enter(d, "txtName", "Y2");
                    TestSupport.Click(d, "btnSet");
                });
                edit.PerformClick();
                Assert.Equal("Y2", form.Ng.GetNameAt(1));
                form.Ng.SelectRow(0);
                delete.PerformClick();
                // Deleting row 0 leaves y2 and z, which shows the edit changed the ID as well as
                // the name.
                Assert.Equal(new[] { "y2", "z" }, form.NgIdList());
                form.Dispose();
            });
        }
    }

    public class NavigationTests : WindowTests
    {
        [Fact]
        public void LoginWithNoAccountShowsItsMessageAndAsksTheBrowserForNothing()
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                // Records each URL the browser is asked to load.
                NavigationSpy spy = NavigationSpy.Attach(form.Browser);
                Timer answer = TestSupport.AnswerBoxes(false);
                form.Get<Button>("btnLogin").PerformClick();
                // With no saved account, the login raises one box captioned 未設定 and asks for no
                // page.
                Assert.Equal("未設定", TestSupport.Captions(answer).Single());
                Assert.Empty(spy.Urls);
                form.Dispose();
            });
        }

        [Fact]
        public void ADoubleClickedRowAndAFavouriteAskTheBrowserForTheirPages()
        {
            Owner("fav-owner");
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                NavigationSpy spy = NavigationSpy.Attach(form.Browser);
                form.Add("a", "b");
                form.Ids.SelectRow(1);
                // OnDoubleClick is protected, so it is raised by reflection on the list with row 1
                // selected.
                TestSupport.Call(form.Ids, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(new[] { "https://ameblo.jp/b/" }, spy.Urls);

                // What the login builds the favourites menu from.
                form.BuildFavouritesMenu();
                // The entry goes into the saved account's slot and the menu is rebuilt to show it;
                // four fixed items come before the entries, so it is item 4 of the eighth
                // top-level menu.
                form.Favourites.AddSlotEntry(form.Slot, "Page C", "https://ameblo.jp/c/");
                form.BuildFavouritesMenu();
                ((ToolStripMenuItem)form.MainMenuStrip.Items[7]).DropDownItems[4].PerformClick();
                // Both requests are recorded in order: the double-clicked row's blog page, then
                // the favourite's URL.
                Assert.Equal(new[] { "https://ameblo.jp/b/", "https://ameblo.jp/c/" }, spy.Urls);
                form.Dispose();
            });
        }
    }

    public class ResultRuleTests
    {
        [Fact]
        public void BlogIdIsReadFromAnArticleUrl()
        {
            TestSupport.Sta(() =>
            {
                TestCrawler crawler = new TestCrawler();
                // The ID is the first path segment of a blog URL; a profile URL on another host
                // gives an empty string.
                Assert.Equal("some-one_1", crawler.BlogId("https://ameblo.jp/some-one_1/entry-12345678901.html"));
                Assert.Equal("", crawler.BlogId("https://www.ameba.jp/profile/some-one"));
            });
        }
    }

    public class NavigationFilterTests
    {
        [Fact]
        public void ListedHostsAreCancelledOthersPass()
        {
            TestSupport.Sta(() =>
            {
                TestCrawler browser = new TestCrawler();
                // page runs the navigation filter and reports whether it cancelled; link raises a
                // new-window request and reports the same.
                Func<string, bool> page = url =>
                {
                    WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(new Uri(url), "");
                    browser.Filter(e);
                    return e.Cancel;
                };
                Func<string, bool> link = url =>
                {
                    bool cancel;
                    browser.RaiseNewWindow(url, out cancel);
                    return cancel;
                };
                // Listed hosts are cancelled for both page loads and new windows; the blog host
                // passes both.
                Assert.True(page("https://connect.facebook.net/sdk.js"));
                Assert.True(page("https://www.youtube.com/embed/x"));
                Assert.False(page("https://ameblo.jp/some-one/"));
                Assert.True(link("https://api.b.st-hatena.com/count"));
                Assert.False(link("https://ameblo.jp/some-one/"));
            });
        }
    }
}
