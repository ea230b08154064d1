using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaltaLor;
using Xunit;

namespace AmebaAutomation.Tests
{
    // MainForm2 as the program builds it; the run's start and its end are opened to the tests.
    internal class TestWindow : MainForm2
    {
        public bool Started, Completed, WorkingFilesKept;

        public ResultListView2 Ids { get { return PostIds; } }
        public NgIdListView Ng { get { return NgIds; } }
        public void Run(int mode) { StartRun(mode, false); }

        public void Add(params string[] ids)
        {
            foreach (string id in ids)
            {
                PostList.AddResult(id, "name-" + id);
            }
            CopyPostsToIdList();
        }

        public T Get<T>(string name) where T : Control { return (T)Controls.Find(name, true)[0]; }
        public ToolStripMenuItem MenuItem(string name) { return FindItem(MainMenuStrip.Items, name); }

        private static ToolStripMenuItem FindItem(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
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
            WorkingFilesKept = File.Exists(TestSupport.AppFile("working.dat")) && File.Exists(TestSupport.AppFile("workingList.csv"));
        }

        // Opens the window as the program does and waits for its Shown work.
        public static TestWindow Open()
        {
            TestWindow form = new TestWindow();
            // Pages never load under Mono: let each load end at a 1-second timeout instead of 10.
            typeof(App.Interop.FilteredWebBrowser).GetField("pageTimeout", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(form.PostList, TimeSpan.FromSeconds(1));
            form.Show();
            Pump(() => form.Started, 10);
            return form;
        }

        public void RunAndWait(int mode)
        {
            Run(mode);
            Pump(() => Completed, 90);
        }

        public static void Pump(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            Assert.True(done(), "the window did not get there in time");
        }

        // Presses OK (the accept button) of every modal box the path shows, from a timer of this thread.
        public static Timer AnswerOk()
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    if (box.AcceptButton != null) { box.AcceptButton.PerformClick(); }
                    else { box.DialogResult = DialogResult.OK; }
                }
            };
            timer.Start();
            return timer;
        }
    }

    public class MainForm2Tests : IDisposable
    {
        private static readonly string[] Files = { "account.dat", "option.dat", "option2.dat", "option3.dat", "ngIdList.csv", "favorite.dat", "Daltarix.xml", "working.dat", "workingList.csv" };

        public MainForm2Tests()
        {
            TestSupport.Delete(Files);
            // No wait between the rows of a run.
            BrowserSettings waits = new BrowserSettings { FirstLimit = 0, SecondLimit = 0, ThirdLimit = 0, FourthLimit = 0 };
            waits.Save();
        }

        public void Dispose()
        {
            TestSupport.Delete(Files);
        }

        [Fact]
        public void TrialEnablesTheRunButtonsOnlyAndAnExpiredTrialNeither()
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                Assert.True(form.Get<Button>("btnActIine").Enabled);
                Assert.False(form.Get<Button>("btnListSave").Enabled);
                form.Dispose();
            });

            MyAccountInfo account = new MyAccountInfo();
            account.strInitStartUpDate = DateTime.Now.AddDays(-31).ToString("yyyy/MM/dd");
            account.Save();
            TestSupport.Sta(() =>
            {
                Timer closer = TestSupport.CloseBoxes();
                TestWindow form = TestWindow.Open();
                closer.Stop();
                Assert.False(form.Get<Button>("btnActIine").Enabled);
                Assert.False(form.Get<Button>("btnListSave").Enabled);
                form.Dispose();
            });
        }

        [Fact]
        public void ALikeRunMarksEveryRowAndRemovesItsWorkingFiles()
        {
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                form.KeepRunning = false;
                form.Add("first-id", "second-id");
                form.RunAndWait(1);
                Assert.True(form.WorkingFilesKept);
                Assert.Equal("▲  いいね！:×", form.Ids.GetCellText(0, ResultListView2.ColumnStatus));
                Assert.Equal("▲  いいね！:×", form.Ids.GetCellText(1, ResultListView2.ColumnStatus));
                Assert.NotEqual("", form.Ids.GetCellText(1, ResultListView2.ColumnTime));
                form.Dispose();
            });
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
                state.SetIndexAndSave(2);
                list.WriteCsv(state.WorkingListPath, false);

                Timer answer = TestWindow.AnswerOk();
                TestWindow form = TestWindow.Open();
                answer.Stop();
                form.KeepRunning = false;
                Assert.Equal("前回 済み", form.Ids.GetCellText(0, ResultListView2.ColumnStatus));
                form.RunAndWait(1);
                Assert.Equal("", form.Ids.GetCellText(0, ResultListView2.ColumnStatus));
                Assert.Equal("▲  いいね！:×", form.Ids.GetCellText(1, ResultListView2.ColumnStatus));
                form.Dispose();
            });
        }

        [Theory]
        [InlineData(-1)]
        [InlineData(1)]
        public void TheTimersTimeIsPlacedTodayOrTomorrow(int hoursFromNow)
        {
            TimeSpan time = DateTime.Now.AddHours(hoursFromNow).TimeOfDay;
            ScheduleSettings timing = new ScheduleSettings { Mode = time.Hours, Minutes = time.Minutes, Repeat = time.Seconds };
            timing.Save();
            bool tomorrow = new TimeSpan(time.Hours, time.Minutes, time.Seconds) <= DateTime.Now.TimeOfDay;
            TestSupport.Sta(() =>
            {
                TestWindow form = TestWindow.Open();
                form.Add("first-id");
                Timer answer = TestWindow.AnswerOk();
                form.MenuItem("menuItemTimerAct").PerformClick();
                answer.Stop();
                Label shown = form.Get<Label>("lblTimer2");
                Assert.True(shown.Visible);
                Assert.Equal(tomorrow, shown.Text.StartsWith("翌日 "));
                Assert.EndsWith(time.Minutes + "分" + time.Seconds + "秒", shown.Text);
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
                form.Ng.AddEntry("ng-id", "");
                Timer closer = TestSupport.CloseBoxes();
                form.Close();
                closer.Stop();
                form.Dispose();

                TestWindow again = TestWindow.Open();
                Assert.False(again.KeepRunning);
                Assert.True(again.MenuItem("menuUseCheckMemOFF").Checked);
                Assert.True(again.MenuItem("menuOptProfilePeta").Checked);
                Assert.Equal("ng-id", again.Ng.GetIdAt(0));
                again.Dispose();
            });
        }
    }
}
