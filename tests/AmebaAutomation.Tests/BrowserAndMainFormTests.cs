using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AmebaAutomation.Tests
{
    // Opens MainForm's protected list work to the tests.
    internal class TestMainForm : MainForm
    {
        public ResultListView2 Ids { get { return PostIds; } }
        public NgIdListView Ng { get { return NgIds; } }
        public void RemoveSelected() { RemoveSelectedPost(); }
        public bool Shuffle() { return ShufflePosts(); }
        public void AddToNg() { AddSelectedToNg(); }

        public void Add(params string[] ids)
        {
            foreach (string id in ids)
            {
                PostList.AddResult(id, "name-" + id);
            }
            CopyPostsToIdList();
        }

        public string[] BrowserIds()
        {
            return Enumerable.Range(0, PostList.GetResultCount()).Select(i => PostList.GetResultTitle(i)).ToArray();
        }

        public string[] ListIds()
        {
            return Enumerable.Range(0, PostIds.GetRowCount()).Select(i => PostIds.GetAmebaId(i)).ToArray();
        }
    }

    internal class TestCrawler : BlogPageCrawler
    {
        public string BlogId(string url) { return ExtractAmebloBlogId(url); }
        public void Filter(WebBrowserNavigatingEventArgs e) { OnNavigating(e); }
    }

    public class MainFormListTests
    {
        [Fact]
        public void RemovesTheSelectedIdFromListAndBrowser()
        {
            TestSupport.Sta(() =>
            {
                TestMainForm form = new TestMainForm();
                form.Add("a", "b", "c");
                form.Ids.SelectRow(1);
                form.RemoveSelected();
                Assert.Equal(new[] { "a", "c" }, form.ListIds());
                Assert.Equal(new[] { "a", "c" }, form.BrowserIds());
            });
        }

        [Fact]
        public void ShuffleKeepsTheIdsAndTheBrowserOrder()
        {
            TestSupport.Sta(() =>
            {
                TestMainForm form = new TestMainForm();
                form.Add("a", "b", "c", "d", "e", "f");
                Assert.True(form.Shuffle());
                Assert.Equal(new[] { "a", "b", "c", "d", "e", "f" }, form.ListIds().OrderBy(s => s));
                Assert.Equal(form.ListIds(), form.BrowserIds());
                Assert.Equal("name-" + form.ListIds()[0], form.Ids.GetName(0));
            });
        }

        [Fact]
        public void AddsTheSelectedIdToTheNgList()
        {
            TestSupport.Delete("ngIdList.csv");
            TestSupport.Sta(() =>
            {
                TestMainForm form = new TestMainForm();
                form.Add("a", "b");
                form.Ids.SelectRow(1);
                form.AddToNg();
                Assert.Equal(1, form.Ng.GetRowCount());
                Assert.Equal("b", form.Ng.GetIdAt(0));
                Assert.Equal("name-b", form.Ng.GetNameAt(0));
            });
        }
    }

    public class ResultRuleTests
    {
        [Fact]
        public void DuplicatesOwnIdAndNgIdsLeaveTheResults()
        {
            TestSupport.Sta(() =>
            {
                TestCrawler crawler = new TestCrawler();
                foreach (string id in new[] { "a", "me", "b", "a", "ng", "c", "B" })
                {
                    crawler.AddResult(id, "");
                }
                Assert.True(crawler.RemoveDuplicateEntries("me"));
                Assert.True(crawler.IsResultPinned(3));
                Assert.False(crawler.IsResultPinned(4));
                crawler.SetResultUnset(4);   // an NG ID, marked as the fetcher does
                Assert.True(crawler.PurgeInvalidEntries());
                Assert.Equal(new[] { "a", "b", "c" }, Enumerable.Range(0, crawler.GetResultCount()).Select(i => crawler.GetResultTitle(i)));
            });
        }

        [Fact]
        public void BlogIdIsReadFromAnArticleUrl()
        {
            TestSupport.Sta(() =>
            {
                TestCrawler crawler = new TestCrawler();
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
                Assert.True(page("https://connect.facebook.net/sdk.js"));
                Assert.True(page("https://www.youtube.com/embed/x"));
                Assert.False(page("https://ameblo.jp/some-one/"));
                Assert.True(link("https://api.b.st-hatena.com/count"));
                Assert.False(link("https://ameblo.jp/some-one/"));
            });
        }
    }
}
