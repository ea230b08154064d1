using System;
using System.IO;
using System.Windows.Forms;
using RaltaLor;
using Xunit;

namespace AmebaAutomation.Tests
{
    public class AccountStoreTests
    {
        [Fact]
        public void SlotsAndSelectionSurviveSaveAndReload()
        {
            TestSupport.Delete("account.dat");
            MyAccountInfo store = new MyAccountInfo();
            store.SetID(2, "member-c");
            store.SetPW(2, "secret-c");
            store.nCurSelectedIndex = 2;
            Assert.True(store.Save());

            MyAccountInfo loaded = new MyAccountInfo();
            Assert.Equal("member-c", loaded.GetSelectedID());
            Assert.Equal("secret-c", loaded.GetSelectedPW());
            Assert.Equal("", loaded.GetID(0));
        }

        [Fact]
        public void DamagedFileLoadsNothing()
        {
            File.WriteAllText(TestSupport.AppFile("account.dat"), "not an account file");
            MyAccountInfo loaded = new MyAccountInfo();
            Assert.Equal(0, loaded.nCurSelectedIndex);
            Assert.Equal("", loaded.GetSelectedID());
            Assert.False(loaded.LoadFile(TestSupport.AppFile("account.dat")));
        }

        [Fact]
        public void UnregisteredWhateverKeyIsStored()
        {
            TestSupport.Delete("account.dat");
            MyAccountInfo store = new MyAccountInfo();
            Assert.False(store.IsRegistered());
            store.strRegNo = "12345";
            store.strRegLicenseKey = "ABCD-EFGH-IJKL";
            store.Save();
            Assert.False(new MyAccountInfo().IsRegistered());
        }

        [Fact]
        public void TrialRunsThirtyDaysFromTheFirstStart()
        {
            TestSupport.Delete("account.dat");
            MyAccountInfo first = new MyAccountInfo();
            Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), new MyAccountInfo().TrialCode);
            Assert.True(new DataTools.TrialChecker(first.TrialData).CheckTrial(first.TrialCode));

            first.strInitStartUpDate = DateTime.Now.AddDays(-31).ToString("yyyy/MM/dd");
            first.Save();
            MyAccountInfo later = new MyAccountInfo();
            bool passed = true;
            int boxes = 0;
            TestSupport.Sta(() =>
            {
                Timer closer = TestSupport.CloseBoxes();
                passed = new DataTools.TrialChecker(later.TrialData).CheckTrial(later.TrialCode);
                closer.Stop();
                boxes = (int)closer.Tag;
            });
            Assert.False(passed);
            Assert.Equal(1, boxes);
        }
    }

    public class ListViewTests
    {
        [Fact]
        public void IdListWritesItsCsvAndReadsItBack()
        {
            TestSupport.Sta(() =>
            {
                ResultListView2 list = new ResultListView2();
                list.AddRow("alpha", "Alpha", "https://ameblo.jp/alpha/");
                list.AddRow("beta", "Beta", "");
                string path = TestSupport.AppFile("ids-test.csv");
                Assert.True(list.WriteCsv(path, false));

                ResultListView2 read = new ResultListView2();
                Assert.True(read.ReadCsv(path, false));
                Assert.Equal(2, read.GetRowCount());
                Assert.Equal("beta", read.GetAmebaId(1));
                Assert.Equal("https://ameblo.jp/beta/", read.GetBlogUrl(1));
            });
        }

        [Fact]
        public void IdListTakesIdsPastedAsText()
        {
            TestSupport.Sta(() =>
            {
                Clipboard.SetText("alpha,Alpha" + Environment.NewLine + "beta" + Environment.NewLine);
                ResultListView2 list = new ResultListView2();
                Assert.True(list.LoadFromText());
                Assert.Equal(2, list.GetRowCount());
                Assert.Equal("Alpha", list.GetName(0));
                Assert.Equal("beta", list.GetAmebaId(1));
            });
        }

        [Fact]
        public void NgListLoadsAndSavesItsFile()
        {
            TestSupport.Sta(() =>
            {
                File.WriteAllText(TestSupport.AppFile("ngIdList.csv"), "blocked,Blocked,spam" + Environment.NewLine);
                NgIdListView ng = new NgIdListView();
                Assert.Equal("blocked", ng.GetIdAt(0));
                ng.AddEntry("other", "Other");
                ng.SaveNgList();

                NgIdListView reloaded = new NgIdListView();
                Assert.Equal(2, reloaded.GetRowCount());
                Assert.Equal("other", reloaded.GetIdAt(1));
                TestSupport.Delete("ngIdList.csv");
            });
        }
    }

    public class StoredSettingsTests
    {
        [Fact]
        public void FavouritesPersistPerAccount()
        {
            TestSupport.Delete("favorite.dat");
            SearchSlotManager favourites = new SearchSlotManager();
            favourites.SetSlotName(0, "account-a");
            favourites.SetSlotName(1, "account-b");
            favourites.AddSlotEntry(1, "Page B", "https://ameblo.jp/b/");
            favourites.SaveFavorites();

            SearchSlotManager reloaded = new SearchSlotManager();
            reloaded.SetSlotName(0, "account-b");
            reloaded.SetSlotName(1, "account-a");
            Assert.True(reloaded.LoadFavorites());
            Assert.True(reloaded.IsEntrySet(0, 0));
            Assert.Equal("Page B", reloaded.GetEntryTitle(0, 0));
            Assert.Equal("https://ameblo.jp/b/", reloaded.GetEntryUrl(0, 0));
            Assert.False(reloaded.IsEntrySet(1, 0));
        }

        [Fact]
        public void WorkingStateIsSavedAndReadBack()
        {
            WorkingState state = new WorkingState();
            state.CurrentIndex = 2;
            Assert.True(state.Save(7));

            WorkingState read = new WorkingState();
            Assert.True(read.LoadIfExists());
            Assert.Equal(2, read.CurrentIndex);
            Assert.Equal(7, read.LastPage);
            read.DeleteFiles();
            Assert.False(new WorkingState().LoadIfExists());
        }

        [Fact]
        public void WindowLayoutIsWrittenAndReadBack()
        {
            TestSupport.Sta(() =>
            {
                WindowLayout layout = new WindowLayout();
                layout.WindowLeft = 40;
                layout.WindowWidth = 900;
                layout.Scroll = 0;
                layout.KensakuMode = 1;
                layout.Persist();

                WindowLayout read = new WindowLayout();
                read.Restore();
                Assert.Equal(40, read.WindowLeft);
                Assert.Equal(900, read.WindowWidth);
                Assert.Equal(0, read.Scroll);
                Assert.Equal(1, read.KensakuMode);
            });
            TestSupport.Delete("Daltarix.xml");
        }

        [Fact]
        public void SettingsFilesKeepWhatWasSaved()
        {
            BrowserSettings browser = new BrowserSettings();
            browser.FirstLimit = 5;
            browser.FourthLimit = 9;
            Assert.True(browser.Save());
            ScheduleSettings schedule = new ScheduleSettings();
            schedule.Interval = new TimeSpan(7, 15, 0);
            schedule.Mode = 7;
            schedule.Minutes = 15;
            Assert.True(schedule.Save());
            KeywordSettings keyword = new KeywordSettings();
            keyword.Limit = 40;
            keyword.Label = "cats";
            keyword.Level = 2;
            keyword.Save();

            Assert.Equal(9, new BrowserSettings().FourthLimit);
            Assert.Equal(5, new BrowserSettings().FirstLimit);
            Assert.Equal(new TimeSpan(7, 15, 0), new ScheduleSettings().Interval);
            Assert.Equal(15, new ScheduleSettings().Minutes);
            KeywordSettings read = new KeywordSettings();
            Assert.Equal(40, read.Limit);
            Assert.Equal("cats", read.Label);
            Assert.Equal(2, read.Level);
            TestSupport.Delete("option2.dat", "option3.dat", "keyword.txt");
        }
    }
}
