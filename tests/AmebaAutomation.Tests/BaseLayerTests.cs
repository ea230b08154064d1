/*
 * Exercises the storage and worker layers without opening the main window: account slots and their
 * selection in account.dat, the ID list's CSV round trip and clipboard parsing, pausing and
 * resuming the progress worker, and favourites kept per account name. Tests that use a data file
 * delete it first, so each starts from nothing saved, and the list tests run inside
 * TestSupport.Sta.
 */
using System;
using System.IO;
using System.Threading;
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

            // A fresh instance is expected to load what was saved, so slot 2 and the selected
            // index come back, while slot 0, never set, reads as an empty string.
            MyAccountInfo loaded = new MyAccountInfo();
            Assert.Equal("member-c", loaded.GetSelectedID());
            Assert.Equal("secret-c", loaded.GetSelectedPW());
            Assert.Equal("", loaded.GetID(0));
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
                // The second name holds a comma and quotes and its URL is empty, so reading back
                // checks the CSV quoting and that an empty URL comes back built from the ID.
                list.AddRow("beta", "Beta, \"the\" second", "");
                string path = TestSupport.AppFile("ids-test.csv");
                Assert.True(list.WriteCsv(path, false));

                ResultListView2 read = new ResultListView2();
                Assert.True(read.ReadCsv(path, false));
                Assert.Equal(2, read.GetRowCount());
                Assert.Equal("beta", read.GetAmebaId(1));
                Assert.Equal("Beta, \"the\" second", read.GetName(1));
                Assert.Equal("https://ameblo.jp/beta/", read.GetBlogUrl(1));
            });
        }

        [Fact]
        public void IdListTakesIdsPastedAsText()
        {
            TestSupport.Sta(() =>
            {
                // The first line quotes a name that contains a comma; the second has an ID only,
                // and the trailing newline must not make a third row.
                Clipboard.SetText("alpha,\"Alpha, A\"" + Environment.NewLine + "beta" + Environment.NewLine);
                ResultListView2 list = new ResultListView2();
                Assert.True(list.LoadFromText());
                Assert.Equal(2, list.GetRowCount());
                Assert.Equal("Alpha, A", list.GetName(0));
                Assert.Equal("beta", list.GetAmebaId(1));
            });
        }
    }

    public class WorkerTests
    {
        // What the progress dialog's pause button does to the work behind it, pressed twice.
        [Fact]
        public void APausedWorkerResumes()
        {
            int ticks = 0;
            App.Progress.WorkerThread worker = new App.Progress.WorkerThread();
            // The body loops until the thread is stopped, so only Pause, Resume and Stop control
            // it.
            Assert.True(worker.Start(() => { while (true) { ticks++; Thread.Sleep(10); } }));
            Thread.Sleep(100);
            worker.Pause();
            // Waiting 100 ms after Pause lets a tick already in its 10 ms sleep finish before the
            // count is sampled; the next 200 ms must then add nothing.
            Thread.Sleep(100);
            int paused = ticks;
            Thread.Sleep(200);
            Assert.Equal(paused, ticks);
            worker.Resume();
            Thread.Sleep(200);
            Assert.True(ticks > paused);
            worker.Stop();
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
            // The names are swapped on reload, so account-b's entry appears under slot 0 and
            // account-a, now slot 1, has none: entries follow the account name, not the slot
            // number.
            reloaded.SetSlotName(0, "account-b");
            reloaded.SetSlotName(1, "account-a");
            Assert.True(reloaded.LoadFavorites());
            Assert.True(reloaded.IsEntrySet(0, 0));
            Assert.Equal("Page B", reloaded.GetEntryTitle(0, 0));
            Assert.Equal("https://ameblo.jp/b/", reloaded.GetEntryUrl(0, 0));
            Assert.False(reloaded.IsEntrySet(1, 0));
        }
    }
}
