/*
 * Hosts the automation window: it builds an embedded browser crawler, a post-ID list and an NG-ID
 * list, and keeps the post list and the crawler's result list in step row by row. Loading,
 * pasting, shuffling or removing posts changes the list and then rebuilds or trims the crawler's
 * results, so index i means the same entry in both. Double-clicking a row in either list sends the
 * browser to that row's page. The account and license dialogs, login and logout run through the
 * crawler. AppOptions holds the settings stored in option.dat, loaded when it is constructed and
 * written back only by Save.
 */
using System;
using System.Windows.Forms;

using DataTools;
using AccountSettings;
using App.Interop;
using App.Progress;
using RaltaLor;

namespace AmebaAutomation
{
    public class MainForm : BaseForm
    {
        /// <summary>
        /// Passed by ref to the account and license dialogs, which edit this object in place.
        /// </summary>
        protected MyAccountInfo Account;
        protected AppOptions Options;
        protected BrowserSettings BrowserOptions;
        protected ScheduleSettings Timing;
        protected KeywordSettings SearchKeywords;
        protected SearchSlotManager Favorites;
        protected BlogPageCrawler Browser;
        private BrowserSite browserSite;
        /// <summary>
        /// Row i here matches result i in Browser; RebuildResults and the remove methods keep that
        /// true.
        /// </summary>
        protected ResultListView2 PostIds;
        protected NgIdListView NgIds;
        /// <summary>
        /// While true, double-clicks on the post list do not navigate.
        /// </summary>
        protected bool IsBusy;

        public MainForm()
        {
            InitializeMainForm();
        }

        private void InitializeMainForm()
        {
            // Browser emulation is set before any browser control is created, so the crawler built
            // below starts in the chosen mode.
            try
            {
                BrowserEmulation emulation = new BrowserEmulation();
                int ieVersion = emulation.GetIeMajorVersion();
                // Versions from 911 up pick IE11 mode, exactly 910 picks IE10 mode, and any other
                // value leaves the emulation setting as it is.
                if (ieVersion >= 911)
                {
                    emulation.SetIe11Mode();
                    emulation.EnsureEmulation();
                }
                else if (ieVersion == 910)
                {
                    emulation.SetIe10Mode();
                    emulation.EnsureEmulation();
                }

                this.Account = new MyAccountInfo();
                this.Options = new AppOptions();
                this.BrowserOptions = new BrowserSettings();
                this.Timing = new ScheduleSettings();
                this.SearchKeywords = new KeywordSettings();
                this.Favorites = new SearchSlotManager();
                this.IsBusy = false;
                this.DoubleBuffered = true;
                // Layout stays suspended while the three docked controls are made, and resumes at
                // the end without a forced layout pass.
                this.SuspendLayout();

                this.Browser = new BlogPageCrawler();
                this.Browser.Dock = DockStyle.Fill;
                this.Browser.Visible = true;
                this.Browser.SetUserAgent(BrowserOptions.UserAgent);
                this.PostIds = new ResultListView2();
                this.PostIds.Dock = DockStyle.Fill;
                this.PostIds.Visible = true;
                PostIds.DoubleClick += OnPostIdsDoubleClick;
                this.NgIds = new NgIdListView();
                this.NgIds.Dock = DockStyle.Fill;
                // The NG list starts hidden; SwitchListView shows one list at a time.
                this.NgIds.Visible = false;
                this.NgIds.SetBackColor(185, 185, 185);
                NgIds.DoubleClick += OnNgIdsDoubleClick;
                this.Browser.ShowScriptErrorDialogs(false);
                // The site object wraps the crawler so that the browser's help and message
                // requests reach the two handlers below.
                this.browserSite = new BrowserSite(Browser);
                this.browserSite.HelpRequested += OnBrowserHelpRequest;
                this.browserSite.MessageRequested += OnBrowserMessage;
                this.Browser.ClearWaiting();

                this.ResumeLayout(false);
            }
            catch (Exception)
            {
                // A window without its browser and lists cannot work: the failure goes to the caller.
                throw;
            }
        }
        private void OnBrowserHelpRequest(object sender, BrowserSite.HelpRequestEventArgs e)
        {
        }
        private void OnBrowserMessage(object sender, BrowserSite.MessageRequestEventArgs e)
        {
            // Cancel is set on every message request, so none is let through from pages.
            e.Cancel = true;
        }

        private void OnPostIdsDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // A hidden list still gets double-click events, so a hidden list or a busy form is
                // ignored. Any navigation error is swallowed.
                if (PostIds.Visible == false)
                {
                    return;
                }
                if (IsBusy) { return; }

                int sel = PostIds.GetCurrentIndex();
                if (sel >= 0)
                {
                    string url = PostIds.GetBlogUrl(sel);
                    Browser.StopLoading();
                    // Loading stops first, so a page still loading does not race the new
                    // navigation.
                    Browser.NavigateAndWait(url);
                }
                
            }
            catch (Exception)
            {
            }
        }
        private void OnNgIdsDoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Unlike the post list, this handler does not check IsBusy.
                if (NgIds.Visible == false)
                {
                    return;
                }

                int sel = NgIds.GetCurrentIndex();
                if (sel >= 0)
                {
                    // An out-of-range row gives an empty URL, but the check above already keeps
                    // sel in range.
                    string url = NgIds.GetProfileUrlAt(sel);
                    Browser.StopLoading();
                    Browser.NavigateAndWait(url);
                }

            }
            catch (Exception)
            {
            }
        }

        protected void ShowAccountDialog()
        {
            AccountSettings.AccountSettingsDialog dialog = new AccountSettings.AccountSettingsDialog(ref Account, "アメーバID");
            // The index is read before the dialog runs, so a change of selected account can be
            // seen after OK.
            int previousIndex = Account.nCurSelectedIndex;
            dialog.ShowDialog();
            if (dialog.DialogResult == DialogResult.OK)
            {
                Account.Save();
                OnAccountChanged();
                // A saved change may switch accounts, so results from the old session are cleared
                // before logging in again.
                ResetLists();
                Browser.StopLoading();
                // Only a different selected account forces a logout and a pause; the same account
                // goes straight to TryLogin.
                if (previousIndex != Account.nCurSelectedIndex)
                {
                    Browser.Logout();
                    Helpers.WaitSeconds(1);
                    Helpers.Sleep(500);
                }
                TryLogin();
            }
            else
            {
                // The dialog edits the store directly: a cancel goes back to what was saved.
                Account.LoadFile(MyAccountInfo.FilePath);
            }

        }
        /// <summary>
        /// After OK the user is only asked to restart; nothing here reloads the license.
        /// </summary>
        protected void ShowLicenseDialog()
        {
            Licensing.LicenseRegistrationDlg ライセンス入力 = new Licensing.LicenseRegistrationDlg(ref Account);
            ライセンス入力.ShowDialog();
            if (ライセンス入力.DialogResult == DialogResult.OK)
            {
                MessageBox.Show("アプリをいったん終了して、再びアプリを起動してください." + Environment.NewLine + "アプリ再起動後にライセンスが有効になります.", "アプリの再起動してください.", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        protected bool IsLicensed()
        {
            return Account.IsRegistered();
        }
        protected bool TryLogin()
        {
            try
            {
                // A null ID or password throws on Length and ends in the catch, so it also returns
                // false, without a message.
                string amebaId = Account.GetSelectedID();
                string pass = Account.GetSelectedPW();
                if (amebaId.Length < 1)
                {
                    MessageBox.Show("アカウントが設定されていません.\r\nアカウント設定メニューで入力設定してください.", "未設定", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (pass.Length < 1)
                {
                    MessageBox.Show("アカウントが設定されていません.\r\nアカウント設定メニューで入力設定してください.", "未設定", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                Browser.StopLoading();
                SetBusyState(true, false);
                // A false result covers both a failed login and an already logged-in session, as
                // the warning text says.
                if (!Browser.Login(amebaId, pass))
                {
                    MessageBox.Show("ログインできませんでした.\r\nまたは、すでにログイン済みです.\r\n\r\n【このメッセージが表示される場合の対処法】\r\n１．いったん「ログアウト」ボタンで、完全にログアウトします.\r\n２．再度ログインしてみてください.", "ログイン", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                SetBusyState(true, false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Besides logging out, this clears the crawler's stored authentication and asks it to
        /// release memory, then pauses through the two Helpers waits.
        /// </summary>
        protected void Logout()
        {
            Browser.StopLoading();
            Browser.Logout();
            Browser.ClearAuthCache();
            Browser.ReleaseMemory();
            Helpers.WaitSeconds(1);
            Helpers.Sleep(500);
        }
        /// <summary>
        /// Empty hook; ShowAccountDialog calls it after a saved account change.
        /// </summary>
        protected virtual void OnAccountChanged()
        {
        }
        // ログイン中の表示 (ブラウザから呼ばれる)
        public virtual void ShowLoginWait(bool working)
        {
        }
        // ログアウト中の表示 (ブラウザから呼ばれる)
        public virtual void ShowLogoutWait(bool working)
        {
        }

        /// <summary>
        /// Counts the crawler's results, not the rows of the post list.
        /// </summary>
        protected int GetPostCount()
        {
            return Browser.GetResultCount();
        }
        protected bool HasPosts()
        {
            if (Browser.GetResultCount() <= 0) { return false; }
            return true;
        }

        /// <summary>
        /// Clears both sides together so the row-to-result mapping stays aligned.
        /// </summary>
        protected void ResetLists()
        {
            Browser.ClearResults();
            PostIds.ClearRows();
        }
        /// <summary>
        /// Copies only results past the current row count, so repeated calls add only new ones:
        /// with 3 rows and 7 results, results 3 to 6 are added. Errors are swallowed, leaving the
        /// rows added so far.
        /// </summary>
        protected void CopyPostsToIdList()
        {
            try
            {
                int start = PostIds.GetRowCount();
                int limit = Browser.GetResultCount();
                for (int i = start; i < limit; i++)
                {
                    string amebaId = Browser.GetResultTitle(i);
                    string name = Browser.GetResultName(i);
                    string blogUrl = Browser.GetResultPageUrl(i);
                    PostIds.AddRow(amebaId, name, blogUrl);
                }

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// In NG mode the dialog result is ignored and true is returned; in post mode a false
        /// dialog result returns false before the crawler results are rebuilt.
        /// </summary>
        protected bool OpenListFile(bool isNgMode)
        {
            try
            {
                if (isNgMode)
                {
                    NgIds.ShowOpenDialog(false);
                }
                else
                {
                    if (PostIds.ShowOpenDialog(false) == false) { return false; }
                    RebuildResults();
                }
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the CSV into the post list and rebuilds the crawler's results from it; a failure
        /// in either step returns false.
        /// </summary>
        protected bool SetPostFileSource(string path)
        {
            try
            {

                if (PostIds.ReadCsv(path, false) == false) { return false; }
                if (RebuildResults() == false) { return false; }
                return true;

            }
            catch (Exception)
            {
                return false;
            }

        }
        /// <summary>
        /// Pastes from the clipboard into the NG list or the post list; only the post list triggers
        /// a rebuild of the crawler's results.
        /// </summary>
        public bool PasteIds(bool isNgMode)
        {
            try
            {
                if (isNgMode)
                {
                    NgIds.ImportCsv();
                }
                else
                {
                    PostIds.LoadFromText();
                    RebuildResults();
                }
                return true;

            }
            catch (Exception)
            {
                return false;
            }

        }
        /// <summary>
        /// Clears the crawler's results and re-adds each row's ID and name in row order, so result
        /// i matches row i again. Returns false if any step throws, and leaves the results partly
        /// rebuilt.
        /// </summary>
        private bool RebuildResults()
        {
            try
            {
                Browser.ClearResults();

                int limit = PostIds.GetRowCount();

                string amebaId, name;
                for (int i = 0; i < limit; i++)
                {
                    amebaId = PostIds.GetAmebaId(i);
                    name = PostIds.GetName(i);
                    Browser.AddResult(amebaId, name);
                }
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// The list row is removed only when the crawler removes its result, keeping both in step.
        /// </summary>
        protected void RemoveSelectedPost()
        {
            int row = PostIds.GetCurrentIndex();
            if (row >= 0)
            {
                if (Browser.RemoveResult(row) == true)
                {
                    PostIds.RemoveSelectedRow();
                }
            }
        }

        /// <summary>
        /// Walks from the last row down to startRow so that each removal leaves the indices of the
        /// rows still to go unchanged: with 5 rows and startRow 3, row 4 goes and then row 3. A
        /// startRow at or past the count does nothing.
        /// </summary>
        protected void RemoveFromIndex(int startRow)
        {
            int count = PostIds.GetRowCount();
            if (count <= startRow) { return; }
            for (int row = count - 1; row >= startRow; row--)
            {
                if (Browser.RemoveResult(row) == true)
                {
                    PostIds.RemoveRow(row);
                }
            }
        }
        /// <summary>
        /// An empty list returns false; one row skips the loop but still rebuilds and returns true.
        /// </summary>
        protected bool ShufflePosts()
        {
            try
            {
                Random rnd = new Random();
                int max = PostIds.GetRowCount();
                if (max <= 0)
                {
                    return false;
                }

                // Fisher–Yates shuffle over ID and name: with 3 rows, a random row from 0 to 2
                // swaps with row 2, then a random row from 0 to 1 swaps with row 1. Only ID and
                // name move between rows.
                for (int remaining = max; remaining > 1; remaining--)
                {
                    int i = rnd.Next(remaining);
                    string amebaId = PostIds.GetAmebaId(i);
                    string name = PostIds.GetName(i);
                    PostIds.SetIdAndName(i, PostIds.GetAmebaId(remaining-1), PostIds.GetName(remaining-1));
                    PostIds.SetIdAndName(remaining-1, amebaId, name);
                }
                // The crawler's results are rebuilt so that they follow the new row order.
                RebuildResults();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Exactly one list is visible and enabled after each call; the hidden one also stops
        /// taking input.
        /// </summary>
        protected void SwitchListView(bool showNgList)
        {
            if (showNgList == true)
            {
                PostIds.Visible = false;
                PostIds.Enabled = false;
                NgIds.Visible = true;
                NgIds.Enabled = true;
            }
            else
            {
                NgIds.Visible = false;
                NgIds.Enabled = false;
                PostIds.Visible = true;
                PostIds.Enabled = true;
            }
        }
        protected void RemoveSelectedNg()
        {
            if (NgIds.GetCurrentIndex() >= 0)
            {
                NgIds.RemoveSelectedRow();
            }
        }
        protected void AddSelectedToNg()
        {
            try
            {
                // Holds the selected index, not a count; a value below 0 means no row is selected.
                int rowCount = PostIds.GetCurrentIndex();
                if (rowCount < 0)
                {
                    MessageBox.Show("アメーバIDが 選択されていません.", "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An unregistered account may only add entries while the NG list has fewer than 5
                // rows.
                if (!Account.IsRegistered())
                {
                    int cx = NgIds.GetRowCount();
                    if (cx >= 5)
                    {
                        MessageBox.Show("試用期間中は、５件まで登録できます.", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
                AddSelectedPostToNg();
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Adds an NG row from the selected post's ID and name; AddEntry does not check whether the
        /// ID is already listed.
        /// </summary>
        private void AddSelectedPostToNg()
        {
            int row = PostIds.GetCurrentIndex();
            if (row >= 0)
            {
                string amebaId = PostIds.GetAmebaId(row);
                string name = PostIds.GetName(row);
                NgIds.AddEntry(amebaId, name);
            }

        }


        /// <summary>
        /// No results or a cancelled confirmation returns true, since there is nothing to do. A
        /// result is added if it is skipped, opened or locked; the non-short-circuit | queries all
        /// three for every row. The added count is shown at the end.
        /// </summary>
        protected bool AddAutoPetaNg()
        {
            try
            {
                int limit = Browser.GetResultCount();
                if (limit == 0) { return true; }
                if (MessageBox.Show("自動ペタがＮＧのIDをすべて NGリストに追加しますか?", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return true;
                }
                int added = 0;
                int row;
                for (row = 0; row < limit; row++)
                {
                    bool skipped = Browser.IsResultSkipped(row);
                    bool opened = Browser.IsResultOpened(row);
                    bool locked = Browser.IsResultLocked(row);
                    if ((skipped | opened | locked) == true)
                    {
                        string amebaId = Browser.GetResultTitle(row);
                        string name = Browser.GetResultName(row);
                        NgIds.AddEntry(amebaId, name);
                        added++;
                    }
                }
                MessageBox.Show(added.ToString() +"件 NGリストに追加しました.", "NGリスト", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;

            }
            catch (Exception)
            {
                return false;

            }

        }

        /// <summary>
        /// Same flow as AddAutoPetaNg, but the test is liked, blocked or locked.
        /// </summary>
        protected bool AddAutoLikeNg()
        {
            try
            {
                int limit = Browser.GetResultCount();
                if (limit == 0) { return true; }
                if (MessageBox.Show("自動いいねがＮＧのIDをすべて NGリストに追加しますか?", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return true;
                }
                int added = 0;
                int row;
                for (row = 0; row < limit; row++)
                {
                    bool liked = Browser.IsResultLiked(row);
                    bool blocked = Browser.IsResultBlocked(row);
                    bool locked = Browser.IsResultLocked(row);
                    if ((liked | blocked | locked) == true)
                    {
                        string amebaId = Browser.GetResultTitle(row);
                        string name = Browser.GetResultName(row);
                        NgIds.AddEntry(amebaId, name);
                        added++;
                    }

                }
                MessageBox.Show(added.ToString() + "件 NGリストに追加しました.", "NGリスト", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;

            }
            catch (Exception)
            {
                return false;

            }

        }

        /// <summary>
        /// Same flow again, but only locked results are added.
        /// </summary>
        protected bool AddBothNg()
        {
            try
            {
                int limit = Browser.GetResultCount();
                if (limit == 0) { return true; }
                if (MessageBox.Show("自動ペタといいね両方ＮＧのIDをすべて NGリストに追加しますか?", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return true;
                }
                int added = 0;
                int row;
                for (row = 0; row < limit; row++)
                {
                    bool locked = Browser.IsResultLocked(row);
                    if (locked == true)
                    {
                        string amebaId = Browser.GetResultTitle(row);
                        string name = Browser.GetResultName(row);
                        NgIds.AddEntry(amebaId, name);
                        added++;
                    }
                }
                MessageBox.Show(added.ToString() + "件 NGリストに追加しました.", "NGリスト", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return true;

            }
            catch (Exception)
            {
                return false;

            }

        }

        /// <summary>
        /// Reads all three columns of the selected NG row into the edit dialog and writes all three
        /// back only after OK.
        /// </summary>
        protected void EditNgEntry()
        {
            int row = NgIds.GetCurrentIndex();
            if (row < 0)
            {
                MessageBox.Show("アメーバIDが 選択されていません.", "確認", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string amebaId = NgIds.GetIdAt(row);
            string name = NgIds.GetNameAt(row);
            string note = NgIds.GetNoteAt(row);
            NgEditDialog dialog = new NgEditDialog(amebaId,name,note);
            dialog.ShowDialog();
            if (dialog.DialogResult == DialogResult.OK)
            {
                NgIds.SetIdColumn(row, dialog.AmebaId);
                NgIds.SetNameColumn(row, dialog.EntryName);
                NgIds.SetNoteColumn(row, dialog.Note);
            }
        }

        /// <summary>
        /// Empty here; TryLogin and ReloadPage call it, so a subclass decides what being busy shows
        /// or locks.
        /// </summary>
        protected virtual void SetBusyState(bool busy, bool lockControls)
        {
        }
        protected void SetMode(bool awake)
        {
        }

        protected void ReloadPage()
        {
            // Controls are locked, with true as the second argument, before the page is refreshed.
            SetBusyState(true, true);
            Browser.RefreshAndWait(1);
        }

        protected void OpenSpillPage()
        {
            Browser.NavigateAndWait("http://www.ugtop.com/spill.shtml");
        }

        protected void LogMemoryUsage()
        {
            try
            {
                // Reads several working-set and memory figures in kilobytes and one Available
                // KBytes counter sample; none of them is kept or returned, and errors are
                // swallowed.
                long wst = System.Environment.WorkingSet / 1024;

                using System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
                // MaxWorkingSet is an IntPtr, so the cast to int comes before the division by
                // 1024.
                int maxws = (int)process.MaxWorkingSet  / 1024;
                int minws = (int)process.MinWorkingSet / 1024;


                process.Refresh();
                long p1 = process.WorkingSet64 / 1024;
                long p2 = process.VirtualMemorySize64 / 1024;
                long p3 = process.PrivateMemorySize64 / 1024;

                int maxws2 = (int)process.MaxWorkingSet / 1024;
                int minws2 = (int)process.MinWorkingSet / 1024;


                System.Diagnostics.PerformanceCounter[] counter =
                new System.Diagnostics.PerformanceCounter[1];


                counter[0] = new System.Diagnostics.PerformanceCounter();
                counter[0].CategoryName = "Memory";
                counter[0].CounterName = "Available KBytes";
                counter[0].NextValue();
                counter[0].Dispose();

            }
            catch (Exception)
            {
            }
        }
        protected void TrimWorkingSet()
        {
            try
            {
                System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
                // Lowers the maximum and then the minimum working-set limit by one byte each; any
                // failure is swallowed.
                process.MaxWorkingSet = (IntPtr)((int)process.MaxWorkingSet - 1);
                process.MinWorkingSet = (IntPtr)((int)process.MinWorkingSet - 1);

            }
            catch (Exception)
            {
            }
        }

    }

    /// <summary>
    /// The saved data is the fields, not the properties: renaming a field loses its stored value,
    /// while renaming a property does not.
    /// </summary>
    [Serializable()]
    public class AppOptions
    {
        private bool enablePetaPost;
        private bool enableLikePost;
        private bool enableRandomOrder;
        private int petaIntervalSeconds;
        private bool enableSkipNg;
        private int maxRetryCount;
        private bool enableLogging;
        private int waitSeconds;

        private bool showBrowserWindow;
        private bool stopOnError;
        private bool confirmBeforeRun;
        private bool minimizeToTray;
        private bool playSound;
        private bool showNotifications;
        private int likeIntervalSeconds;
        private bool useProxy;
        private bool resumeOnStart;
        private bool reserved1;
        private bool reserved2;
        private bool reserved3;
        private bool reserved4;


        /// <summary>
        /// Kept out of the saved data, so the path is always set by the constructor.
        /// </summary>
        [NonSerialized()]
        private string filePath;

        /// <summary>
        /// The property names differ from the field names they read and write, so check the
        /// accessor for which field is meant.
        /// </summary>
        public bool PetaHistEnabled
        {
            get { return enablePetaPost; }
            set { enablePetaPost = value; }
        }

        public bool BlogUpdateEnabled
        {
            get { return enableLikePost; }
            set { enableLikePost = value;}
        }

        public bool ReaderEnabled
        {
            get { return enableRandomOrder; }
            set { enableRandomOrder = value;}
        }
        public int ReaderCount
        {
            get { return petaIntervalSeconds; }
            set { petaIntervalSeconds = value; }
        }
        public bool AmemberEnabled
        {
            get { return enableSkipNg; }
            set { enableSkipNg = value;}
        }

        public int AmemberCount
        {
            get { return maxRetryCount; }
            set { maxRetryCount = value; }
        }

        public bool IineHistEnabled
        {
            get { return enableLogging; }
            set { enableLogging = value; }
        }
        public int IineHistCount
        {
            get { return waitSeconds; }
            set { waitSeconds = value; }
        }

        public bool PetaFromProfile
        {
            get { return showBrowserWindow; }
            set { showBrowserWindow = value; }
        }

        public bool ShutdownAfterRun
        {
            get { return stopOnError; }
            set { stopOnError = value; }
        }

        public bool PetaRootBlogEnabled
        {
            get { return confirmBeforeRun; }
            set { confirmBeforeRun = value; }
        }

        public bool PetaRootProfileEnabled
        {
            get { return minimizeToTray; }
            set { minimizeToTray = value; }
        }

        public bool PetaRootSpaceEnabled
        {
            get { return playSound; }
            set { playSound = value; }
        }
        public bool PetaRootNowEnabled
        {
            get { return showNotifications; }
            set { showNotifications = value; }
        }

        public int PetaHistCount
        {
            get { return likeIntervalSeconds; }
            set { likeIntervalSeconds = value; }
        }

        public bool UseProxy
        {
            get { return useProxy; }
            set { useProxy = value; }
        }

        public bool ResumeOnStart
        {
            get { return resumeOnStart; }
            set { resumeOnStart = value; }
        }

        /// <summary>
        /// Defaults are set first, then Load overwrites them when option.dat reads cleanly, and
        /// InitializeDefaults, which is empty, runs last.
        /// </summary>
        public AppOptions()
        {
            enablePetaPost = true;
            enableLikePost = true;
            enableRandomOrder = false;
            petaIntervalSeconds = 30;
            enableSkipNg = false;
            maxRetryCount = 9;
            enableLogging = true;
            waitSeconds = 10;

            showBrowserWindow = false;
            stopOnError = false;
            confirmBeforeRun = true;
            minimizeToTray = false;
            playSound = false;
            showNotifications = true;
            likeIntervalSeconds = 40;
            useProxy = false;
            resumeOnStart = false;
            reserved1 = false;
            reserved2 = false;
            reserved3 = false;
            reserved4 = false;

            // The settings file always sits in the application folder.
            filePath = Helpers.GetAppPath() + "\\option.dat";
            // DataContractSerializer does not run this constructor when it reads the file, so the
            // Load inside it does not recurse.
            Load();
            InitializeDefaults();
        }

        public void InitializeDefaults()
        {
        }

        /// <summary>
        /// FileMode.Create truncates an existing file; any failure returns false and leaves the
        /// settings in memory unchanged.
        /// </summary>
        public bool Save()
        {
            try
            {
                using System.IO.FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(AppOptions));
                serializer.WriteObject(fs, this);
                fs.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A missing or unreadable file returns false and keeps the current values; otherwise all
        /// 21 fields are copied over, the first eight through their properties.
        /// </summary>
        public bool Load()
        {
            AppOptions saved = (AppOptions)LoadObject(filePath);
            if (saved == null) { return false; }

            PetaHistEnabled = saved.PetaHistEnabled;
            BlogUpdateEnabled = saved.BlogUpdateEnabled;
            ReaderEnabled = saved.ReaderEnabled;
            ReaderCount = saved.ReaderCount;
            AmemberEnabled = saved.AmemberEnabled;
            AmemberCount = saved.AmemberCount;
            IineHistEnabled = saved.IineHistEnabled;
            IineHistCount = saved.IineHistCount;

            showBrowserWindow = saved.showBrowserWindow;
            stopOnError = saved.stopOnError;
            confirmBeforeRun = saved.confirmBeforeRun;
            minimizeToTray = saved.minimizeToTray;
            playSound = saved.playSound;
            showNotifications = saved.showNotifications;
            likeIntervalSeconds = saved.likeIntervalSeconds;
            useProxy = saved.useProxy;
            resumeOnStart = saved.resumeOnStart;
            reserved1 = saved.reserved1;
            reserved2 = saved.reserved2;
            reserved3 = saved.reserved3;

            reserved4 = saved.reserved4;

            return true;
        }

        /// <summary>
        /// Returns null both when the file is absent and when reading or deserializing throws.
        /// </summary>
        private object LoadObject(string path)
        {
            try
            {
                if (Helpers.FileExists(path) == false) { return null; }

                using System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.Runtime.Serialization.DataContractSerializer serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(AppOptions));
                object o = serializer.ReadObject(fs);
                fs.Close();

                return o;
            }
            catch (Exception)
            {
                return null;
            }

        }

    }


}
