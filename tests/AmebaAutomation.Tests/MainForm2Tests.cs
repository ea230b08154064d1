/*
 * Tests the main window end to end: start-up in a trial and after it expires, the account dialog,
 * runs over the ID list with resume and abort, the run timer, licence entry, and settings that
 * must survive a restart. TestWindow subclasses MainForm2 to expose its protected members and sets
 * flags from overridden hooks, which Open and RunAndWait wait on while pumping the message loop.
 * WindowTests deletes the shared data files before and after each test and saves zero wait times;
 * a restart is a second TestWindow opened after the first is closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccountSettings;
using Licensing;
using RaltaLor;
using Xunit;

namespace AmebaAutomation.Tests
{
    // MainForm2 as the program builds it, with its members opened to the tests.
    internal class TestWindow : MainForm2
    {
        /// <summary>
        /// Set by the OnShown, OnCompleted and OnProgress overrides below; WorkingFilesKept holds
        /// whether both working files existed at the latest progress report.
        /// </summary>
        public bool Started, Completed, WorkingFilesKept;

        public ResultListView2 Ids { get { return PostIds; } }
        public NgIdListView Ng { get { return NgIds; } }
        /// <summary>
        /// new hides the inherited Browser so tests reach the crawler publicly.
        /// </summary>
        public new BlogPageCrawler Browser { get { return base.Browser; } }
        public SearchSlotManager Favourites { get { return Favorites; } }
        public MyAccountInfo Accounts { get { return Account; } }
        public int Slot { get { return CurrentListIndex; } }
        public bool BuildFavouritesMenu() { return ApplyToMenu(MainMenuStrip); }
        public void EntryAdded() { OnEntryAdded(); }
        public void PressKey(Keys key) { OnKeyDown(new KeyEventArgs(key)); }

        // Calls one of the window's own event handlers, as its control would.
        public void Handler(string name) { TestSupport.Call(this, name, this, EventArgs.Empty); }

        // What an ID collection leaves: the IDs in the browser's results and in the list.
        public void Add(params string[] ids)
        {
            foreach (string id in ids)
            {
                // Each ID gets the name name-<id>, which the tests assert on.
                Browser.AddResult(id, "name-" + id);
            }
            // Copies the browser's results into the ID list, so both start in the same order.
            CopyPostsToIdList();
        }

        public string[] ListIds()
        {
            return Enumerable.Range(0, PostIds.GetRowCount()).Select(i => PostIds.GetAmebaId(i)).ToArray();
        }

        public string[] BrowserIds()
        {
            return Enumerable.Range(0, Browser.GetResultCount()).Select(i => Browser.GetResultTitle(i)).ToArray();
        }

        public string[] NgIdList()
        {
            return Enumerable.Range(0, NgIds.GetRowCount()).Select(i => NgIds.GetIdAt(i)).ToArray();
        }

        public string[] Statuses()
        {
            return Enumerable.Range(0, PostIds.GetRowCount()).Select(i => PostIds.GetCellText(i, ResultListView2.ColumnStatus)).ToArray();
        }

        /// <summary>
        /// Searches nested controls and takes the first match; an unknown name throws
        /// IndexOutOfRangeException.
        /// </summary>
        public T Get<T>(string name) where T : Control { return (T)Controls.Find(name, true)[0]; }
        public ToolStripMenuItem MenuItem(string name) { return FindItem(MainMenuStrip.Items, name); }

        private static ToolStripMenuItem FindItem(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                // Depth first over menu items only, so separators and other item kinds are
                // skipped; null when no item has the name.
                ToolStripMenuItem found = item.Name == name ? item : FindItem(item.DropDownItems, name);
                if (found != null) { return found; }
            }
            return null;
        }

        protected override void OnShown(EventArgs e) { base.OnShown(e); Started = true; }
        protected override void OnCompleted() { base.OnCompleted(); Completed = true; }

        protected override void OnProgress(int done, int total)
        {
            base.OnProgress(done, total);
            // Sampled during the run, because by the time the window is disposed the working files
            // are gone.
            WorkingFilesKept = File.Exists(TestSupport.AppFile("working.dat")) && File.Exists(TestSupport.AppFile("workingList.csv"));
        }

        // Opens the window as the program does and waits for its Shown work.
        public static TestWindow Open()
        {
            TestWindow form = new TestWindow();
            // Pages never load under Mono: let each load end at a 1-second timeout instead of 10.
            typeof(App.Interop.FilteredWebBrowser).GetField("pageTimeout", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(form.Browser, TimeSpan.FromSeconds(1));
            // Show rather than ShowDialog keeps control here, and Pump runs the message loop until
            // OnShown has set Started, for at most 10 seconds.
            form.Show();
            Pump(() => form.Started, 10);
            return form;
        }

        // Presses a run button, answering its boxes with OK, and waits for the run's end.
        public List<string> RunAndWait(string button)
        {
            // Made before the click so every box the run raises is answered OK; the captions it
            // recorded are returned.
            Timer answer = TestSupport.AnswerBoxes(true);
            Get<Button>(button).PerformClick();
            // The whole run has 90 seconds.
            Pump(() => Completed, 90);
            return TestSupport.Captions(answer);
        }

        public static void Pump(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // DoEvents rather than sleeping keeps timers and handlers on this thread running while
            // waiting.
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            // done is checked once more after the loop, so a condition met right at the deadline
            // still passes.
            Assert.True(done(), "the window did not get there in time");
        }
    }

    // The window's tests share the program's data files: each starts with none of them.
    public abstract class WindowTests : IDisposable
    {
        /// <summary>
        /// Deleted before and after each test so no test sees another's data or settings.
        /// </summary>
        private static readonly string[] Files = { "account.dat", "option.dat", "option2.dat", "option3.dat", "keyword.txt", "ngIdList.csv", "favorite.dat", "Daltarix.xml", "working.dat", "workingList.csv" };

        protected WindowTests()
        {
            TestSupport.Delete(Files);
            // No wait between the rows of a run.
            BrowserSettings waits = new BrowserSettings { PetaMinWaitSeconds = 0, PetaMaxWaitSeconds = 0, IineMinWaitSeconds = 0, IineMaxWaitSeconds = 0 };
            // Saved after the deletion, so the window reads these zero waits when it opens.
            waits.Save();
        }

        public void Dispose()
        {
            TestSupport.Delete(Files);
        }

        protected static void Owner(string id)
        {
            // Slot 0 with a password; later tests read it back as the selected account.
            MyAccountInfo account = new MyAccountInfo();
            account.SetID(0, id);
            account.SetPW(0, "pw");
            account.Save();
        }
    }

    public class MainForm2Tests : WindowTests
    {
        [Fact]
        public void TrialEnablesTheRunButtonsOnlyAndAnExpiredTrialNeither()
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                // In a trial the run button is enabled and the list save button is not.
                Assert.True(form.Get<Button>("btnActIine").Enabled);
                Assert.False(form.Get<Button>("btnListSave").Enabled);
                form.Dispose();
            });

            MyAccountInfo account = new MyAccountInfo();
            // Moving the first start-up date back 31 days ends the trial: one box appears while
            // opening and both buttons stay disabled.
            account.strInitStartUpDate = DateTime.Now.AddDays(-31).ToString("yyyy/MM/dd");
            account.Save();
            TestSupport.Sta(() =>
            {
                // Started before Open because the expiry box appears during start-up.
                Timer closer = TestSupport.AnswerBoxes(false);
                TestWindow form = TestWindow.Open();
                Assert.Single(TestSupport.Captions(closer));
                Assert.False(form.Get<Button>("btnActIine").Enabled);
                Assert.False(form.Get<Button>("btnListSave").Enabled);
                form.Dispose();
            });
        }

        [Fact]
        public void AnUnreadableAccountFileStartsATrialFromToday()
        {
            // One byte that is not an account file; the window starts a fresh trial and saves the
            // current date as the first start-up.
            File.WriteAllBytes(TestSupport.AppFile("account.dat"), new byte[] { 0 });
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                Assert.True(form.Get<Button>("btnActIine").Enabled);
                form.Dispose();
            });
            // Read from the file after the window is gone, so the date was saved and not only held
            // in memory.
            Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), new MyAccountInfo().strInitStartUpDate);
        }

        // An empty slot chosen and then cancelled leaves the accounts as they were; a valid one is
        // saved, and a login whose page never shows its form is reported.
        [Fact]
        public void TheAccountDialogStaysOpenOnAnEmptySlotCancelsItAndSavesAValidOne()
        {
            // member-a in slot 0 must survive both the empty-slot attempt and the cancel.
            Owner("member-a");
            List<string> warnings = null, loginBoxes = null;
            bool openAfterEmptySlot = false;
            string storedAfterEmptySlot = null, selectedAfterCancel = null;
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                TestSupport.OnDialog<AccountSettingsDialog>(d =>
                {
                    // Boxes raised in this dialog are answered by this timer; selecting
                    // radioButton2, an empty slot, and pressing Set warns once and keeps the
                    // dialog open.
                    Timer answer = TestSupport.AnswerBoxes(false, d);
                    ((RadioButton)TestSupport.Field(d, "radioButton2")).Checked = true;
                    TestSupport.Click(d, "btnSet");
                    TestSupport.OnDialog<AccountSettingsDialog>(again =>
                    {
                        warnings = TestSupport.Captions(answer);
                        // Reference equality shows the warning returned to the same dialog
                        // instance.
                        openAfterEmptySlot = again == d;
                        // Read from the file while the dialog is still open, so the empty slot was
                        // not saved.
                        storedAfterEmptySlot = new MyAccountInfo().GetSelectedID();
                        TestSupport.Click(d, "btnCancel");
                    });
                });
                form.MenuItem("menuItemSetAccount").PerformClick();
                selectedAfterCancel = form.Accounts.GetSelectedID();

                Timer login = null;
                TestSupport.OnDialog<AccountSettingsDialog>(d =>
                {
                    login = TestSupport.AnswerBoxes(false, d);
                    // Set saves member-b as the selected ID and then tries to log in, which raises
                    // the ログイン box.
                    TestSupport.Enter(d, "textBoxID1", "member-b");
                    TestSupport.Click(d, "btnSet");
                });
                form.MenuItem("menuItemSetAccount").PerformClick();
                loginBoxes = TestSupport.Captions(login);
                form.Dispose();
            });
            // Values were captured in locals inside the Sta callback and are asserted here, after
            // the windows are gone.
            Assert.True(openAfterEmptySlot);
            Assert.Equal(new[] { "未入力" }, warnings);
            Assert.Equal("member-a", storedAfterEmptySlot);
            Assert.Equal("member-a", selectedAfterCancel);
            Assert.Equal("member-b", new MyAccountInfo().GetSelectedID());
            Assert.Equal(new[] { "ログイン" }, loginBoxes);
        }

        // Each run marks every row; the matching NG(×) item then adds them all, another item none.
        [Theory]
        [InlineData("btnActPeta", "▲ ペタ:×", "menuAddPackNGIDPeta_Click", "menuAddPackNGIDIine_Click")]
        [InlineData("btnActIine", "▲  いいね！:×", "menuAddPackNGIDIine_Click", "menuAddPackNGIDPetaIine_Click")]
        [InlineData("btnActPetaIine", "▲ ペタ:×▲  いいね！:×", "menuAddPackNGIDPetaIine_Click", null)]
        public void ARunMarksEveryRowAndItsNgItemAddsThem(string button, string status, string ngItem, string otherNgItem)
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                // Every run test first clicks this item, which clears MemoryCheckEnabled, as the
                // restart test confirms.
                form.MenuItem("menuUseCheckMemOFF").PerformClick();
                form.Add("first-id", "second-id");
                // The only box during the run is the start confirmation 開始確認, answered OK by
                // RunAndWait.
                Assert.Equal("開始確認", form.RunAndWait(button).Single());
                Assert.True(form.WorkingFilesKept);
                // Each row gets the run's status text; the combined run's text is the Peta text
                // followed by the Iine text.
                Assert.Equal(new[] { status, status }, form.Statuses());
                // The last row's time is filled in, so the run reached it.
                Assert.NotEqual("", form.Ids.GetCellText(1, ResultListView2.ColumnTime));

                // The context menu is disabled, so its items' handlers are called directly.
                Assert.False(form.Ids.ContextMenuStrip.Enabled);
                Timer answer = TestSupport.AnswerBoxes(true);
                // The Iine item adds no Peta-marked rows and the combined item adds no Iine-marked
                // rows; the combined run has no item to compare with.
                if (otherNgItem != null)
                {
                    form.Handler(otherNgItem);
                    Assert.Empty(form.NgIdList());
                }
                form.Handler(ngItem);
                answer.Stop();
                Assert.Equal(new[] { "first-id", "second-id" }, form.NgIdList());
                form.Dispose();
            });
            // Both working files are gone after the run completed and the window was disposed.
            Assert.False(File.Exists(TestSupport.AppFile("working.dat")));
            Assert.False(File.Exists(TestSupport.AppFile("workingList.csv")));
        }

        [Fact]
        public void AnInterruptedRunResumesAfterItsLastRow()
        {
            TestSupport.Sta(() =>
            {
                ResultListView2 list = new ResultListView2();
                list.AddRow("first-id", "", "");
                list.AddRow("second-id", "", "");
                WorkingState state = new WorkingState();
                // Leaves working files as an interrupted run would: two rows and a saved index of
                // 2.
                state.SetIndexAndSave(2);
                list.WriteCsv(state.WorkingListPath, false);

                // A box shown while the window opens is answered OK, and the saved list is loaded.
                Timer answer = TestSupport.AnswerBoxes(true);
                TestWindow form = TestWindow.Open();
                answer.Stop();
                form.MenuItem("menuUseCheckMemOFF").PerformClick();
                Assert.Equal("前回 済み", form.Ids.GetCellText(0, ResultListView2.ColumnStatus));
                form.RunAndWait("btnActIine");
                // Traced: only row 1 gets the run's mark, and row 0's 前回 済み status is cleared to
                // empty.
                Assert.Equal(new[] { "", "▲  いいね！:×" }, form.Statuses());
                form.Dispose();
            });
        }

        // An unregistered copy warns past 30 IDs; Esc or the abort button ends the run after its row.
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AbortingStopsAfterTheCurrentRowAndRemovesTheWorkingFiles(bool escape)
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                form.MenuItem("menuUseCheckMemOFF").PerformClick();
                // 31 rows, so RunAndWait records 開始確認, then 確認 for the count over 30, then 終了
                // after the abort.
                form.Add(Enumerable.Range(0, 31).Select(i => "id-" + i).ToArray());
                Button abort = form.Get<Button>("btnAbort");
                // Checks every 100 ms until the abort button is visible, that is, until the run
                // has started, then stops itself and aborts once, by Esc or by the button.
                Timer press = new Timer { Interval = 100 };
                press.Tick += (s, e) =>
                {
                    if (!abort.Visible) return;
                    press.Stop();
                    if (escape) { form.PressKey(Keys.Escape); }
                    else { abort.PerformClick(); }
                };
                press.Start();
                Assert.Equal(new[] { "開始確認", "確認", "終了" }, form.RunAndWait("btnActIine"));
                // Row 0 was in progress when the abort came and still finishes; the other 30 rows
                // keep empty statuses.
                Assert.Equal("▲  いいね！:×", form.Ids.GetCellText(0, ResultListView2.ColumnStatus));
                Assert.Equal(30, form.Statuses().Count(s => s == ""));
                form.Dispose();
            });
            Assert.False(File.Exists(TestSupport.AppFile("working.dat")));
            Assert.False(File.Exists(TestSupport.AppFile("workingList.csv")));
        }

        [Theory]
        [InlineData(-1)]
        [InlineData(1)]
        public void TheTimersTimeIsPlacedTodayOrTomorrow(int hoursFromNow)
        {
            TimeSpan time = DateTime.Now.AddHours(hoursFromNow).TimeOfDay;
            ScheduleSettings timing = new ScheduleSettings { Hour = time.Hours, Minute = time.Minutes, Second = time.Seconds };
            timing.Save();
            // tomorrow holds when the time is not later than now, so -1 expects 翌日 and +1 does
            // not; at 23:30, +1 gives 00:30, which is earlier than now, so 翌日 is expected there
            // too.
            bool tomorrow = new TimeSpan(time.Hours, time.Minutes, time.Seconds) <= DateTime.Now.TimeOfDay;
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                form.Add("first-id");
                Timer answer = TestSupport.AnswerBoxes(true);
                // Starting the timer raises a box answered OK; lblTimer2 then shows the start
                // time, with 翌日 when it falls on the next day.
                form.MenuItem("menuItemTimerAct").PerformClick();
                answer.Stop();
                Label shown = form.Get<Label>("lblTimer2");
                Assert.True(shown.Visible);
                Assert.Equal(tomorrow, shown.Text.StartsWith("翌日 "));
                // Minutes and seconds are unpadded, for example 5分7秒.
                Assert.EndsWith(time.Minutes + "分" + time.Seconds + "秒", shown.Text);
                // Cancels the timer so it cannot fire after the window is disposed.
                form.Get<Button>("btnCancelTimerAutoProc").PerformClick();
                form.Dispose();
            });
        }

        [Fact]
        public void MenuSettingsAndTheNgListSurviveARestart()
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                form.MenuItem("menuUseCheckMemOFF").PerformClick();
                form.MenuItem("menuOptProfilePeta").PerformClick();
                // Two menu settings and one NG entry change, then the window closes with its boxes
                // answered OK and reopens on the same files.
                form.Ng.AddEntry("ng-id", "");
                Timer closer = TestSupport.AnswerBoxes(true);
                form.Close();
                closer.Stop();
                form.Dispose();

                TestWindow again = TestWindow.Open();
                Assert.False(again.MemoryCheckEnabled);
                Assert.True(again.MenuItem("menuUseCheckMemOFF").Checked);
                Assert.True(again.MenuItem("menuOptProfilePeta").Checked);
                Assert.Equal("ng-id", again.Ng.GetIdAt(0));
                again.Dispose();
            });
        }

        [Fact]
        public void TheSettingsDialogsKeepWhatWasEnteredAcrossARestart()
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                TestSupport.OnDialog<WaitTimeDialog>(d =>
                {
                    // boxes holds the dialog's wait inputs in order; only boxes 0 and 3 are set,
                    // so 1 and 2 keep the zeros saved by WindowTests, giving 3, 0, 0, 7 after the
                    // restart.
                    NumericUpDown[] boxes = (NumericUpDown[])TestSupport.Field(d, "boxes");
                    boxes[0].Value = 3;
                    boxes[3].Value = 7;
                    TestSupport.Click(d, "btnSet");
                });
                form.MenuItem("menuWaitTimeOpt").PerformClick();
                TestSupport.OnDialog<AmebaIdFetchSettingsDialog>(d =>
                {
                    ((CheckBox)TestSupport.Field(d, "chkGetReader")).Checked = true;
                    ((ComboBox)TestSupport.Field(d, "cmbGetReaderNum")).SelectedIndex = 4;
                    TestSupport.Click(d, "btnSet");
                });
                form.MenuItem("menuOptAutoGetAmebaID").PerformClick();
                // The shutdown label is hidden until the after-run shutdown option is set.
                Assert.False(form.Get<Label>("lblAutoShutdownMsg").Visible);
                TestSupport.OnDialog<ShutdownSettingsDialog>(d =>
                {
                    ((RadioButton)TestSupport.Field(d, "optAfterAutoShutdown")).PerformClick();
                    TestSupport.Click(d, "btnSet");
                });
                form.MenuItem("menuOptAutoShutdown").PerformClick();
                Assert.True(form.Get<Label>("lblAutoShutdownMsg").Visible);
                Timer closer = TestSupport.AnswerBoxes(true);
                form.Close();
                closer.Stop();
                form.Dispose();

                TestWindow again = TestWindow.Open();
                Assert.True(again.Get<Label>("lblAutoShutdownMsg").Visible);
                decimal[] waits = null;
                TestSupport.OnDialog<WaitTimeDialog>(d =>
                {
                    waits = ((NumericUpDown[])TestSupport.Field(d, "boxes")).Select(b => b.Value).ToArray();
                    // Cancel, so reading the values does not save them again.
                    TestSupport.Click(d, "btnCancel");
                });
                again.MenuItem("menuWaitTimeOpt").PerformClick();
                Assert.Equal(new decimal[] { 3, 0, 0, 7 }, waits);
                bool reader = false;
                int readerCount = -1;
                TestSupport.OnDialog<AmebaIdFetchSettingsDialog>(d =>
                {
                    reader = ((CheckBox)TestSupport.Field(d, "chkGetReader")).Checked;
                    readerCount = ((ComboBox)TestSupport.Field(d, "cmbGetReaderNum")).SelectedIndex;
                    TestSupport.Click(d, "btnCancel");
                });
                again.MenuItem("menuOptAutoGetAmebaID").PerformClick();
                Assert.True(reader);
                Assert.Equal(4, readerCount);
                again.Dispose();
            });
        }

        [Fact]
        public void LicenceEntriesAreStoredAndTheCopyStaysUnregistered()
        {
            List<string> captions = null;
            // Starts true, so the check fails if the restart never assigns it.
            bool listButtons = true;
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                Timer answer = null;
                TestSupport.OnDialog<LicenseRegistrationDlg>(d =>
                {
                    TestSupport.Enter(d, "txtRegNo", "12345");
                    TestSupport.Enter(d, "txtLicenseKey", "ABCD-EFGH-IJKL");
                    // One box follows Set, answered OK; its caption is the single one asserted
                    // below.
                    answer = TestSupport.AnswerBoxes(true, d);
                    TestSupport.Click(d, "btnSet");
                });
                form.MenuItem("menuRegLic").PerformClick();
                captions = TestSupport.Captions(answer);
                form.Dispose();

                TestWindow again = TestWindow.Open();
                // After a restart the list button is still disabled, so storing the entries did
                // not register the copy.
                listButtons = again.Get<Button>("btnListSave").Enabled;
                again.Dispose();
            });
            Assert.Single(captions);
            MyAccountInfo stored = new MyAccountInfo();
            Assert.Equal("12345", stored.strRegNo);
            Assert.Equal("ABCD-EFGH-IJKL", stored.strRegLicenseKey);
            // The number and key are stored as entered, yet IsRegistered returns false for them.
            Assert.False(stored.IsRegistered());
            Assert.False(listButtons);
        }
    }
}
