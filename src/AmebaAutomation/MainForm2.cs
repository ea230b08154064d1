/*
 * Runs the main window of a blog automation tool. It puts an embedded browser and two ID lists
 * (PostIds and NgIds, both inherited) into the designer layout, and sends every button and menu
 * click to inherited operations such as StartRun, SelectMode and RequestCancel. Load enables
 * buttons according to license and trial state, and sets the trialExpired flag that later gates
 * login and account selection. Shown sets browser compatibility and resumes saved state. Closing
 * persists window geometry and three menu toggles through WindowLayout, and InitializeView reads
 * them back on the next start. Base callbacks then move the window between the idle view, the
 * progress view, the timer-wait view and the result panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AmebaAutomation
{
	/// <summary>
	/// Browser, PostIds, NgIds, Options, BrowserOptions, Account and the run methods are all
	/// inherited, because the class is not partial. This form only adapts them to controls and
	/// overrides the base UI callbacks.
	/// </summary>
	public class MainForm2 : TimerScheduler
	{
		/// <summary>
		/// Written only in MainForm2_Load. When true, btnLogin_Click and menuItemSetAccount_Click
		/// show an expiry message instead of proceeding, and menuItemLogin_Click reaches the same
		/// check through btnLogin_Click.
		/// </summary>
		private bool trialExpired = false;

		/// <summary>
		/// Owns the tooltip, both context menus and timerAutoStart, so Dispose releases all four
		/// together.
		/// </summary>
		private IContainer components;

		private Panel panelTop;

		private SplitContainer splitContainer;

		private Panel panelListBody;

		private Panel panelListTop;

		/// <summary>
		/// Enabled only for a registered copy, through SetListButtonsEnabled.
		/// </summary>
		private Button btnListLoad;

		private Button btnListSave;

		/// <summary>
		/// Not in either enable group, so it stays enabled whatever the license state.
		/// </summary>
		private Button btnListClear;

		private Button btnGetPeta;

		private MenuStrip menuStrip;

		private ToolStripMenuItem menuItemAmeba;

		private ToolStripMenuItem menuItemSetAccount;

		private ToolStripMenuItem menuItemHome;

		private ToolStripMenuItem menuItemBack;

		private ToolStripMenuItem menuItemHelp;

		private ToolStripMenuItem menuItemLogin;

		private ToolStripMenuItem menuItemLogout;

		private Button btnDelListItem;

		private ToolStripMenuItem menuVer;

		private ToolStripMenuItem menuItemForward;

		private Button btnTest;

		private Button btnOutputHtml;

		private Button btnGetAmebaIDInPage;

		/// <summary>
		/// Balloon tooltips whose texts are assigned in InitializeView rather than in the designer.
		/// </summary>
		private ToolTip toolTip;

		private ToolStripMenuItem menuRegLic;

		private Button btnLogin;

		/// <summary>
		/// Its Visible state doubles as the idle flag: MainForm2_FormClosing refuses to close while
		/// it is hidden.
		/// </summary>
		private Button btnLogout;

		private ToolStripMenuItem menuOption;

		private ToolStripMenuItem menuOptAutoGetAmebaID;

		private Button btnListDlbCheck;

		private ToolStripSeparator toolStripMenuItem1;

		private ToolStripMenuItem menuCheckReadBlog;

		private ToolStripSeparator toolStripMenuItem2;

		private ToolStripMenuItem menuOptAutoShutdown;

		/// <summary>
		/// Mirrors Options.ShutdownAfterRun in Load and after the shutdown dialog is confirmed with
		/// OK.
		/// </summary>
		private Label lblAutoShutdownMsg;

		private Label lblListCome;

		private Button btnActIine;

		private Button btnGetAmebaIDIineHist;

		private Label lblAutoPetaMsg;

		/// <summary>
		/// Uses the default 0..100 range, and OnProgress writes a percentage into it.
		/// </summary>
		private ProgressBar progBarPeta;

		/// <summary>
		/// Shown when a cancel is requested. It stays up until OnCompleted or the next run start
		/// hides it.
		/// </summary>
		private Label lblAbort;

		private Label lblProgBar;

		/// <summary>
		/// Its visibility also decides whether Escape cancels in MainForm2_KeyDown.
		/// </summary>
		private Button btnAbort;

		/// <summary>
		/// Not in either enable group, so it stays enabled whatever the license state.
		/// </summary>
		private Button btnAddBKList;

		private Label lblBKTitle;

		private Label lblBKTitle2;

		private Button btnBKDel;

		private ToolStripMenuItem menuShowBKList;

		private Button btnBKEdit;

		private ToolStripMenuItem menuWaitTimeOpt;

		private ToolStripMenuItem menuItemMvSearch;

		/// <summary>
		/// Attached to PostIds in InitializeView and disabled unless the copy is registered.
		/// </summary>
		private ContextMenuStrip contextMenuStrip1;

		private ToolStripMenuItem menuPasteAmebaID;

		private ToolStripSeparator toolStripMenuItem4;

		private ToolStripMenuItem menuCopyIDTab;

		private ToolStripMenuItem menuCopyIDComma;

		/// <summary>
		/// Attached to NgIds in InitializeView, with the same license gating as contextMenuStrip1.
		/// </summary>
		private ContextMenuStrip contextMenuStrip2;

		private ToolStripMenuItem menuPasteAmebaID2;

		private ToolStripSeparator toolStripSeparator1;

		private ToolStripMenuItem menuCopyIDTab2;

		private ToolStripMenuItem menuCopyIDComma2;

		private Button btnGetAmebaIDSearch;

		private ToolStripMenuItem menuMyFavorite;

		private ToolStripMenuItem menuAddMyFavorite;

		private ToolStripMenuItem menuMyFavoriteList;

		private ToolStripMenuItem menuAutoIDMyFavorite;

		private ToolStripSeparator toolStripMenuItem5;

		private ToolStripMenuItem menuOptPetaOption;

		private ToolStripMenuItem menuOptBlogPeta;

		private ToolStripMenuItem menuOptProfilePeta;

		private Button btnActPetaIine;

		private Button btnActPeta;

		private ToolStripSeparator toolStripMenuItem6;

		private ToolStripMenuItem menuAddPackNGIDPeta;

		private ToolStripMenuItem menuAddPackNGIDIine;

		private ToolStripMenuItem menuAddPackNGIDPetaIine;

		private ToolStripSeparator toolStripMenuItem7;

		private ToolStripMenuItem menuItemReLoad;

		private Button btnShuffleListData;

		private Button btnGetAmebaIDIineHist2;

		/// <summary>
		/// Shared by the login and logout wait messages, which only swap the two label texts.
		/// </summary>
		private Panel pnlWaitMsg;

		private Label lblWaitMsg;

		private Label lblWaitMsg2;

		private Label label3;

		private ToolStripMenuItem otherMenuItem;

		private ToolStripMenuItem menuItemCommentMng;

		private ToolStripMenuItem genreListMenuItem;

		private ToolStripMenuItem menuItemTimerAct;

		private Button btnCancelTimerAutoProc;

		/// <summary>
		/// Receives FormatScheduledTime text each time the timer view is entered.
		/// </summary>
		private Label lblTimer2;

		private Label lblTimer1;

		private Label lblTimer3;

		/// <summary>
		/// Polls IsTimeReached while armed by StartTimer. StopTimer disarms it before a timed run
		/// starts and when the user cancels.
		/// </summary>
		private Timer timerAutoStart;

		private Button btnSearchHashTag;

		private Panel pnlActDoneMsg;

		private Label lblHideDoneResultMsg;

		private Label lblActDoneMsg;

		private Label lblDoneResultMsg;

		private Label label2;

		private ToolStripSeparator toolStripMenuItem3;

		/// <summary>
		/// Shows one of lblBreakTimeMsg or lblWorking, as chosen by SetBusyState.
		/// </summary>
		private Panel pnlBreakTimeMsg;

		private Label lblBreakTimeMsg;

		private Label lblWorking;

		private ToolStripMenuItem menuUseCheckMem;

		private ToolStripMenuItem menuUseCheckMemON;

		private ToolStripMenuItem menuUseCheckMemOFF;

		private ToolStripMenuItem menuUsePageAutoScroll;

		private ToolStripMenuItem menuUsePageAutoScrollON;

		private ToolStripMenuItem menuUsePageAutoScrollOFF;

		/// <summary>
		/// Visible only for the duration of btnGetAmebaIDSearch_Click.
		/// </summary>
		private Panel pnlGetIDWaitMsg;

		private Label label4;

		private Label label1;

		private ToolStripMenuItem searchModeMenuItem;

		private ToolStripMenuItem menuAmebaSearchMode1;

		private ToolStripMenuItem menuAmebaSearchMode2;
		/// <summary>
		/// InitializeComponent must run first, because InitializeView adds Browser, PostIds and
		/// NgIds into designer panels and sets menu checks. KeyPreview lets Escape reach
		/// MainForm2_KeyDown even when a child control has focus.
		/// </summary>
		public MainForm2()
		{
			this.InitializeComponent();
			this.InitializeView();
			base.KeyPreview = true;
			// Closing is subscribed here, while Load, Shown and KeyDown are subscribed in
			// InitializeComponent.
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm2_FormClosing);
		}

		/// <summary>
		/// Both button groups start disabled. A registered license enables both. An unregistered
		/// copy that passes the trial check gets only the action buttons, so list save, load,
		/// delete, shuffle and both context menus stay off. Because exceptions are swallowed, a
		/// failure here leaves the buttons disabled.
		/// </summary>
		private void MainForm2_Load(object sender, EventArgs e)
		{
			try
			{
				this.trialExpired = false;
				this.SetActionButtonsEnabled(false);
				this.SetListButtonsEnabled(false);
				// Starts the shutdown notice in step with the saved option.
				// menuOptAutoShutdown_Click keeps it in sync afterwards.
				this.lblAutoShutdownMsg.Visible = this.Options.ShutdownAfterRun;
				// Lets the menu items marked Overflow AsNeeded move into the overflow drop-down
				// when the window is too narrow to show them.
				this.menuStrip.CanOverflow = true;
				if (!this.Account.IsRegistered())
				{
					// The checker is built from the account's stored trial data and then judged
					// against the initial start-up date.
					DataTools.TrialChecker checker = new DataTools.TrialChecker(this.Account.TrialData);
					if (checker.CheckTrial(this.Account.strInitStartUpDate))
					{
						this.SetActionButtonsEnabled(true);
					}
					else
					{
						// Checked by login and account selection, which show a message instead of
						// proceeding.
						this.trialExpired = true;
					}
					// Applies to every unregistered copy, whether or not the trial is still valid.
					this.NgIds.SelectItem(5);
				}
				else
				{
					// A registered copy enables both groups. The NG list selection applied to
					// unregistered copies is skipped.
					this.SetActionButtonsEnabled(true);
					this.SetListButtonsEnabled(true);
				}
				// Blocks the UI thread for one second inside Load, before the form is first shown.
				DataTools.Helpers.WaitSeconds(1);
			}
			catch (Exception)
			{
			}
		}

		private void MainForm2_Shown(object sender, EventArgs e)
		{
			// An exception in the compat-mode step skips both CheckResume and ApplyOptions,
			// because all three share one try block.
			try
			{
				DataTools.SystemInfo systemInfo = new DataTools.SystemInfo();
				// Compat mode true is chosen only on Windows 10. Every other OS gets false.
				if (systemInfo.IsWindows10())
				{
					this.Browser.SetCompatMode(true);
				}
				else
				{
					this.Browser.SetCompatMode(false);
				}
				this.CheckResume();
				// BrowserOptions is passed by ref, so ApplyOptions can update or replace the field
				// itself.
				this.Browser.ApplyOptions(ref this.BrowserOptions);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Saves window bounds and the three toggles before deciding whether to cancel, so the
		/// layout is written even when the close is refused. InitializeView reads these values back
		/// on the next start.
		/// </summary>
		private void MainForm2_FormClosing(object sender, FormClosingEventArgs e)
		{
			// If anything throws before Persist, nothing is saved and the close goes ahead,
			// because Cancel is never set.
			try
			{
				WindowLayout layout = new WindowLayout();
				// A minimized or maximized window keeps its normal bounds in RestoreBounds.
				System.Drawing.Rectangle bounds = (base.WindowState == FormWindowState.Normal) ? base.Bounds : base.RestoreBounds;
				layout.WindowLeft = bounds.X;
				layout.WindowTop = bounds.Y;
				layout.WindowWidth = bounds.Width;
				layout.WindowHeight = bounds.Height;
				// Booleans are stored as 1 or 0. InitializeView treats any value other than 1 as
				// off.
				if (this.MemoryCheckEnabled)
				{
					layout.CheckMemory = 1;
				}
				else
				{
					layout.CheckMemory = 0;
				}
				if (this.Browser.AutoScroll)
				{
					layout.Scroll = 1;
				}
				else
				{
					layout.Scroll = 0;
				}
				// The mapping is inverted: KensakuMode 0 means PreferTextInput is true.
				// InitializeView must use the same mapping.
				if (this.Browser.PreferTextInput)
				{
					layout.KensakuMode = 0;
				}
				else
				{
					layout.KensakuMode = 1;
				}
				layout.Persist();
				// btnLogout is hidden by SetMainButtonsVisible(false), which runs during an
				// automatic run and while the timer is waiting. So the window cannot be closed in
				// either state. With Options.ShutdownAfterRun on, the close goes ahead without the
				// confirmation prompt.
				if (!this.btnLogout.Visible)
				{
					e.Cancel = true;
				}
				else if (!this.Options.ShutdownAfterRun)
				{
					// Lists are saved before the prompt, so they are written even if the user then
					// cancels the close. With ShutdownAfterRun on, this save is not made here.
					this.SaveAll();
					if (MessageBox.Show("終了しますか?", "終了確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
					{
						e.Cancel = true;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private void MainForm2_KeyDown(object sender, KeyEventArgs e)
		{
			// btnAbort is visible only while progress is shown, so Escape has no effect outside a
			// run.
			if (e.KeyCode == Keys.Escape && 
				this.btnAbort.Visible)
			{
				this.lblAbort.Visible = true;
				// Does the same as btnAbort_Click.
				this.RequestCancel();
			}
		}

		/// <summary>
		/// Twelve controls form the action group, including btnLogout and btnListDlbCheck.
		/// btnListClear, btnAddBKList and the NG-list buttons are in neither group.
		/// </summary>
		private void SetActionButtonsEnabled(bool enabled)
		{
			this.btnLogin.Enabled = enabled;
			this.btnLogout.Enabled = enabled;
			this.btnGetPeta.Enabled = enabled;
			this.btnGetAmebaIDInPage.Enabled = enabled;
			this.btnGetAmebaIDIineHist.Enabled = enabled;
			this.btnGetAmebaIDIineHist2.Enabled = enabled;
			this.btnGetAmebaIDSearch.Enabled = enabled;
			this.btnActPeta.Enabled = enabled;
			this.btnActIine.Enabled = enabled;
			this.btnActPetaIine.Enabled = enabled;
			this.btnListDlbCheck.Enabled = enabled;
			this.btnSearchHashTag.Enabled = enabled;
		}

		/// <summary>
		/// Restores window geometry and the three toggles saved by MainForm2_FormClosing. Location
		/// takes effect because the designer sets StartPosition to Manual. If Restore throws, the
		/// remaining settings keep their defaults and the toggle menu items stay unchecked.
		/// </summary>
		private void InitializeView()
		{
			try
			{
				base.Text = "ペタ支援犬ペーター 4.0.3.1";
				// The Browser joins the four message panels that the designer already placed in
				// Panel2.
				this.splitContainer.Panel2.Controls.Add(this.Browser);
				// Both lists share panelListBody. NgIds.Visible is what the other handlers read to
				// tell which list is showing.
				this.panelListBody.Controls.Add(this.PostIds);
				this.panelListBody.Controls.Add(this.NgIds);
				this.PostIds.ContextMenuStrip = this.contextMenuStrip1;
				this.NgIds.ContextMenuStrip = this.contextMenuStrip2;
				this.toolTip.SetToolTip(this.btnLogin, "アメーバブログにログインします.");
				this.toolTip.SetToolTip(this.btnLogout, "アメーバブログからログアウトします.");
				this.toolTip.SetToolTip(this.btnGetPeta, "ぺたされたページ、チェックリスト\nのAmebaIDを自動で取得");
				this.toolTip.SetToolTip(this.btnGetAmebaIDInPage, "マイページのブログ更新情報、\nランキングのページ、\n自分以外のアメブロの読者一覧ページ、\nグルっぽの掲示板、\nアメーバ検索結果ページ\nブログ記事(いいね!した人ID取得)に移動してクリック");
				this.toolTip.SetToolTip(this.btnGetAmebaIDIineHist, "いいね履歴のいいねされた記事からAmebaIDを取得します.");
				this.toolTip.SetToolTip(this.btnGetAmebaIDIineHist2, "いいね履歴のいいねしてくれた人のAmebaIDを取得します.");
				this.toolTip.SetToolTip(this.btnGetAmebaIDSearch, "アメーバ検索結果からAmebaIDを取得します.");
				this.toolTip.SetToolTip(this.btnSearchHashTag, "ハッシュタグ検索結果からAmebaIDを取得します.");
				this.toolTip.SetToolTip(this.btnActPeta, "自動ペタを開始します.");
				this.toolTip.SetToolTip(this.btnActIine, "自動いいね!を開始します.");
				this.toolTip.SetToolTip(this.btnActPetaIine, "自動ペタといいね!を開始します.");
				this.toolTip.SetToolTip(this.btnAddBKList, "自動「ペタ」や「いいね」したくないAmebaIDを登録します.");
				this.toolTip.SetToolTip(this.btnListDlbCheck, "重複ID, NGリストIDを削除します.");
				this.toolTip.SetToolTip(this.btnShuffleListData, "巡回AmebaID一覧のIDをランダムに並べ替えます.");
				// Exactly one of the two peta source items is checked, mirroring
				// Options.PetaFromProfile.
				if (this.Options.PetaFromProfile)
				{
					this.menuOptProfilePeta.Checked = true;
				}
				else
				{
					this.menuOptBlogPeta.Checked = true;
				}
				WindowLayout layout = new WindowLayout();
				layout.Restore();
				// Geometry is applied exactly as stored, with no check that the window lands on a
				// visible screen.
				base.Location = new Point(layout.WindowLeft, layout.WindowTop);
				base.Size = new Size(layout.WindowWidth, layout.WindowHeight);
				if (layout.CheckMemory == 1)
				{
					this.MemoryCheckEnabled = true;
					this.menuUseCheckMemON.Checked = true;
				}
				else
				{
					this.MemoryCheckEnabled = false;
					this.menuUseCheckMemOFF.Checked = true;
				}
				// Works like CheckMemory: only 1 turns auto scroll on, and every other value
				// checks the OFF item.
				if (layout.Scroll == 1)
				{
					this.Browser.AutoScroll = true;
					this.menuUsePageAutoScrollON.Checked = true;
				}
				else
				{
					this.Browser.AutoScroll = false;
					this.menuUsePageAutoScrollOFF.Checked = true;
				}
				// KensakuMode 0 selects mode 1 (PreferTextInput true). This must agree with the
				// mapping in MainForm2_FormClosing.
				if (layout.KensakuMode == 0)
				{
					this.Browser.PreferTextInput = true;
					this.menuAmebaSearchMode1.Checked = true;
				}
				else
				{
					this.Browser.PreferTextInput = false;
					this.menuAmebaSearchMode2.Checked = true;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The two views are exact opposites: the main buttons and menu, or the abort button and
		/// progress bar.
		/// </summary>
		private void SetRunningView(bool running)
		{
			if (running)
			{
				this.SetMainButtonsVisible(false);
				this.SetProgressVisible(true);
			}
			else
			{
				this.SetMainButtonsVisible(true);
				this.SetProgressVisible(false);
			}
		}

		/// <summary>
		/// Sets the scheduled time text before the labels become visible. Main buttons and progress
		/// are both hidden, so the menu is disabled and btnCancelTimerAutoProc is the only way out
		/// of the waiting state.
		/// </summary>
		private void SetTimerView(bool waiting)
		{
			if (waiting)
			{
				// FormatScheduledTime is called on each entry, so re-arming the timer shows the
				// newly chosen time.
				this.lblTimer2.Text = this.FormatScheduledTime();
				this.SetMainButtonsVisible(false);
				this.SetProgressVisible(false);
				this.lblTimer1.Visible = true;
				this.lblTimer2.Visible = true;
				this.lblTimer3.Visible = true;
				this.btnCancelTimerAutoProc.Visible = true;
			}
			else
			{
				// Leaving the timer view always returns to the idle view, never to the progress
				// view.
				this.SetMainButtonsVisible(true);
				this.SetProgressVisible(false);
				this.lblTimer1.Visible = false;
				this.lblTimer2.Visible = false;
				this.lblTimer3.Visible = false;
				this.btnCancelTimerAutoProc.Visible = false;
			}
		}

		/// <summary>
		/// btnBKDel and btnBKEdit are always hidden here, whatever the argument, so restoring the
		/// main view shows the ID list buttons. Callers switch away from the NG list before a run
		/// starts. menuStrip.Enabled follows the argument, which blocks menu actions during a run.
		/// </summary>
		private void SetMainButtonsVisible(bool visible)
		{
			this.btnLogin.Visible = visible;
			this.btnGetPeta.Visible = visible;
			this.btnGetAmebaIDInPage.Visible = visible;
			this.btnGetAmebaIDIineHist.Visible = visible;
			this.btnGetAmebaIDIineHist2.Visible = visible;
			this.btnGetAmebaIDSearch.Visible = visible;
			this.btnActPeta.Visible = visible;
			this.btnActIine.Visible = visible;
			this.btnActPetaIine.Visible = visible;
			// FormClosing reads this visibility, so hiding the main buttons also blocks closing
			// the window.
			this.btnLogout.Visible = visible;
			this.btnSearchHashTag.Visible = visible;
			this.lblListCome.Visible = visible;
			this.btnListClear.Visible = visible;
			this.btnDelListItem.Visible = visible;
			this.btnListSave.Visible = visible;
			this.btnListLoad.Visible = visible;
			this.btnListDlbCheck.Visible = visible;
			this.btnAddBKList.Visible = visible;
			this.btnShuffleListData.Visible = visible;
			this.btnBKDel.Visible = false;
			this.btnBKEdit.Visible = false;
			this.menuStrip.Enabled = visible;
		}

		private void SetProgressVisible(bool visible)
		{
			// Escape handling depends on this visibility, so cancel is possible only while
			// progress is shown.
			this.btnAbort.Visible = visible;
			this.progBarPeta.Visible = visible;
			this.lblProgBar.Visible = visible;
			this.lblAutoPetaMsg.Visible = visible;
		}

		/// <summary>
		/// Only OK writes the new user agent into BrowserOptions and saves it. Cancel leaves both
		/// unchanged.
		/// </summary>
		private void ShowUserAgentDialog()
		{
			using UserAgentDialog dialog = new UserAgentDialog(this.BrowserOptions.UserAgent);
			dialog.ShowDialog();
			if (dialog.DialogResult == DialogResult.OK)
			{
				this.BrowserOptions.UserAgent = dialog.UserAgent;
				this.BrowserOptions.Save();
			}
		}

		protected override void OnStarted()
		{
			// Hides the main buttons and disables the menu for the whole run.
			this.SetRunningView(true);
		}

		protected override void OnCompleted()
		{
			this.SetRunningView(false);
			// Clears a leftover abort notice so it does not remain after a cancelled run.
			this.lblAbort.Visible = false;
		}

		/// <summary>
		/// Integer percentage for the default 0..100 bar. For example, 3 of 8 gives 300 / 8 = 37.
		/// total must be non-zero, and done must not exceed total, or Value falls outside the bar's
		/// range.
		/// </summary>
		protected override void OnProgress(int done, int total)
		{
			// For done 3 and total 8, the label begins "3/8" and the bar is set to 37.
			this.lblProgBar.Text = done.ToString() + "/" + total.ToString() + "件 終えてます...";
			this.progBarPeta.Value = done * 100 / total;
		}

		/// <summary>
		/// Also disables both list context menus, so paste and copy are unavailable unless
		/// registered.
		/// </summary>
		private void SetListButtonsEnabled(bool enabled)
		{
			this.btnListSave.Enabled = enabled;
			this.btnListLoad.Enabled = enabled;
			this.btnDelListItem.Enabled = enabled;
			this.btnShuffleListData.Enabled = enabled;
			this.contextMenuStrip1.Enabled = enabled;
			this.contextMenuStrip2.Enabled = enabled;
		}

		/// <summary>
		/// Clears the saved resume state along with the list, so a later CheckResume does not bring
		/// back the removed IDs.
		/// </summary>
		private void btnListClear_Click(object sender, EventArgs e)
		{
			this.ResetLists();
			this.ClearResume();
		}

		/// <summary>
		/// Saves whichever list is currently visible.
		/// </summary>
		private void btnListSave_Click(object sender, EventArgs e)
		{
			if (this.NgIds.Visible)
			{
				this.NgIds.ShowSaveDialog(false);
			}
			else
			{
				this.PostIds.ShowSaveDialog(false);
			}
		}

		private void btnListLoad_Click(object sender, EventArgs e)
		{
			// Passes true when the NG list is showing, so the loaded file goes to the visible
			// list.
			this.OpenListFile(this.NgIds.Visible);
		}

		private void btnDelListItem_Click(object sender, EventArgs e)
		{
			this.RemoveSelectedPost();
		}

		/// <summary>
		/// Only the ID-list view shows this button. SetNgListView hides it while the NG list is up.
		/// </summary>
		private void btnListDlbCheck_Click(object sender, EventArgs e)
		{
			this.TryCollectIds();
		}

		private void btnAddBKList_Click(object sender, EventArgs e)
		{
			this.AddSelectedToNg();
		}

		private void btnShuffleListData_Click(object sender, EventArgs e)
		{
			this.ShufflePosts();
		}

		/// <summary>
		/// Returns early when the requested list is already shown, so the button set is toggled
		/// only on a real switch. Each NG list control is the inverse of an ID list control.
		/// </summary>
		private void SetNgListView(bool showNgList)
		{
			if (showNgList)
			{
				if (this.NgIds.Visible)
				{
					return;
				}
				this.SwitchListView(true);
			}
			else
			{
				if (!this.NgIds.Visible)
				{
					return;
				}
				this.SwitchListView(false);
			}
			// btnListSave and btnListLoad are not toggled, because they act on whichever list is
			// visible.
			this.btnListClear.Visible = !showNgList;
			this.btnDelListItem.Visible = !showNgList;
			this.btnAddBKList.Visible = !showNgList;
			this.btnListDlbCheck.Visible = !showNgList;
			this.btnShuffleListData.Visible = !showNgList;
			this.lblBKTitle.Visible = showNgList;
			this.lblBKTitle2.Visible = showNgList;
			this.btnBKDel.Visible = showNgList;
			this.btnBKEdit.Visible = showNgList;
		}

		private void btnBKDel_Click(object sender, EventArgs e)
		{
			this.RemoveSelectedNg();
		}

		private void btnBKEdit_Click(object sender, EventArgs e)
		{
			this.EditNgEntry();
		}

		/// <summary>
		/// Fires every 5000 ms (the designer interval), so a scheduled start can begin up to five
		/// seconds late. Exceptions are swallowed, so the next tick tries again.
		/// </summary>
		private void timerAutoStart_Tick(object sender, EventArgs e)
		{
			try
			{
				if (this.IsTimeReached())
				{
					this.RunTimedStart();
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The timer is armed only when the settings dialog reports success. Otherwise the view is
		/// left unchanged.
		/// </summary>
		private void StartTimer()
		{
			if (this.ShowSettingsDialog())
			{
				// Switches back to the ID list first, so the NG list is not left showing while the
				// timer waits.
				this.SetNgListView(false);
				this.SetTimerView(true);
				this.timerAutoStart.Enabled = true;
				this.timerAutoStart.Start();
			}
		}

		private void StopTimer()
		{
			// Stopping before the view change means no tick can fire a timed start after the
			// labels are hidden.
			this.timerAutoStart.Stop();
			this.timerAutoStart.Enabled = false;
			this.SetTimerView(false);
		}

		/// <summary>
		/// Stops the timer first so later ticks cannot start a second run. Uses the same first
		/// argument as the like button, but passes false where the buttons pass true.
		/// </summary>
		private void RunTimedStart()
		{
			this.StopTimer();
			this.lblAbort.Visible = false;
			this.SetNgListView(false);
			this.StartRun(1, false);
		}

		protected override void OnAccountChanged()
		{
			// Entries are restored before the menu is rebuilt, so the menu reflects the new
			// account's entries.
			this.RestoreEntries();
			this.ApplyToMenu(this.menuStrip);
		}

		protected override void OnEntryAdded()
		{
			// Refreshes the existing menu after an entry is added, instead of the full ApplyToMenu
			// used on an account change.
			this.RefreshMenu(this.menuStrip);
		}

		private void menuItemSetAccount_Click(object sender, EventArgs e)
		{
			if (this.trialExpired)
			{
				MessageBox.Show("試用期限切れです.", "試用期限切れ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				// Dismisses the result and wait panels before the account dialog opens.
				this.SetDoneMessageVisible(false);
				this.ShowWaitMessage(false);
				this.ShowAccountDialog();
			}
		}

		/// <summary>
		/// Copies every field into the dialog and back. Settings are saved only on OK, so Cancel
		/// discards edits.
		/// </summary>
		private void menuOptAutoGetAmebaID_Click(object sender, EventArgs e)
		{
			using AmebaIdFetchSettingsDialog dialog = new AmebaIdFetchSettingsDialog();
			dialog.PetaHistEnabled = this.Options.PetaHistEnabled;
			dialog.PetaHistCount = this.Options.PetaHistCount;
			dialog.PetaRootBlogEnabled = this.Options.PetaRootBlogEnabled;
			dialog.PetaRootProfileEnabled = this.Options.PetaRootProfileEnabled;
			dialog.PetaRootSpaceEnabled = this.Options.PetaRootSpaceEnabled;
			dialog.PetaRootNowEnabled = this.Options.PetaRootNowEnabled;
			dialog.BlogUpdateEnabled = this.Options.BlogUpdateEnabled;
			dialog.ReaderEnabled = this.Options.ReaderEnabled;
			dialog.AmemberEnabled = this.Options.AmemberEnabled;
			dialog.IineHistEnabled = this.Options.IineHistEnabled;
			dialog.ReaderCount = this.Options.ReaderCount;
			dialog.AmemberCount = this.Options.AmemberCount;
			dialog.IineHistCount = this.Options.IineHistCount;
			dialog.ShowDialog();
			if (dialog.DialogResult == DialogResult.OK)
			{
				this.Options.PetaHistCount = dialog.PetaHistCount;
				this.Options.PetaHistEnabled = dialog.PetaHistEnabled;
				this.Options.PetaRootBlogEnabled = dialog.PetaRootBlogEnabled;
				this.Options.PetaRootProfileEnabled = dialog.PetaRootProfileEnabled;
				this.Options.PetaRootSpaceEnabled = dialog.PetaRootSpaceEnabled;
				this.Options.PetaRootNowEnabled = dialog.PetaRootNowEnabled;
				this.Options.IineHistEnabled = dialog.IineHistEnabled;
				this.Options.BlogUpdateEnabled = dialog.BlogUpdateEnabled;
				this.Options.ReaderEnabled = dialog.ReaderEnabled;
				this.Options.AmemberEnabled = dialog.AmemberEnabled;
				this.Options.ReaderCount = dialog.ReaderCount;
				this.Options.AmemberCount = dialog.AmemberCount;
				this.Options.IineHistCount = dialog.IineHistCount;
				this.Options.Save();
			}
		}

		private void menuWaitTimeOpt_Click(object sender, EventArgs e)
		{
			using WaitTimeDialog dialog = new WaitTimeDialog(ref this.BrowserOptions);
			dialog.ShowDialog();
			if (dialog.DialogResult == DialogResult.OK)
			{
				this.BrowserOptions.Save();
			}
		}

		private void menuUseCheckMemON_Click(object sender, EventArgs e)
		{
			// Takes effect immediately but is persisted only when the window closes, through
			// MainForm2_FormClosing.
			this.MemoryCheckEnabled = true;
			this.menuUseCheckMemON.Checked = true;
			this.menuUseCheckMemOFF.Checked = false;
		}

		private void menuUseCheckMemOFF_Click(object sender, EventArgs e)
		{
			this.MemoryCheckEnabled = false;
			this.menuUseCheckMemON.Checked = false;
			this.menuUseCheckMemOFF.Checked = true;
		}

		private void menuUsePageAutoScrollON_Click(object sender, EventArgs e)
		{
			// Takes effect immediately and is persisted only at close, like the memory check
			// toggle.
			this.Browser.AutoScroll = true;
			this.menuUsePageAutoScrollON.Checked = true;
			this.menuUsePageAutoScrollOFF.Checked = false;
		}

		private void menuUsePageAutoScrollOFF_Click(object sender, EventArgs e)
		{
			this.Browser.AutoScroll = false;
			this.menuUsePageAutoScrollON.Checked = false;
			this.menuUsePageAutoScrollOFF.Checked = true;
		}

		private void menuAmebaSearchMode1_Click(object sender, EventArgs e)
		{
			// Mode 1 is stored on close as KensakuMode 0, following the inverted mapping noted in
			// FormClosing.
			this.Browser.PreferTextInput = true;
			this.menuAmebaSearchMode1.Checked = true;
			this.menuAmebaSearchMode2.Checked = false;
		}

		private void menuAmebaSearchMode2_Click(object sender, EventArgs e)
		{
			this.Browser.PreferTextInput = false;
			this.menuAmebaSearchMode1.Checked = false;
			this.menuAmebaSearchMode2.Checked = true;
		}

		/// <summary>
		/// Acts only when the item is not already checked, so repeated clicks do not save again.
		/// The two items together behave like a radio pair.
		/// </summary>
		private void menuOptBlogPeta_Click(object sender, EventArgs e)
		{
			if (!this.menuOptBlogPeta.Checked)
			{
				this.menuOptBlogPeta.Checked = true;
				this.menuOptProfilePeta.Checked = false;
				this.Options.PetaFromProfile = false;
				this.Options.Save();
			}
		}

		private void menuOptProfilePeta_Click(object sender, EventArgs e)
		{
			// Mirrors menuOptBlogPeta_Click, with the checks and the option reversed.
			if (!this.menuOptProfilePeta.Checked)
			{
				this.menuOptBlogPeta.Checked = false;
				this.menuOptProfilePeta.Checked = true;
				this.Options.PetaFromProfile = true;
				this.Options.Save();
			}
		}

		private void menuCheckReadBlog_Click(object sender, EventArgs e)
		{
			// Unlike the other SelectMode callers, leaves the current list view as it is.
			this.SelectMode(ModeBlogCheck);
		}

		private void menuOptAutoShutdown_Click(object sender, EventArgs e)
		{
			using ShutdownSettingsDialog dialog = new ShutdownSettingsDialog(this.Options.ShutdownAfterRun);
			dialog.ShowDialog();
			if (dialog.DialogResult == DialogResult.OK)
			{
				// The saved value also decides whether FormClosing asks for confirmation and calls
				// SaveAll.
				this.Options.ShutdownAfterRun = dialog.ShutdownSelected;
				this.Options.Save();
				this.lblAutoShutdownMsg.Visible = this.Options.ShutdownAfterRun;
			}
		}

		private void menuShowBKList_Click(object sender, EventArgs e)
		{
			// Toggles between the two lists. SetNgListView returns early if the target list is
			// already shown.
			if (!this.NgIds.Visible)
			{
				this.SetNgListView(true);
			}
			else
			{
				this.SetNgListView(false);
			}
		}

		/// <summary>
		/// Routed through btnLogin_Click so the trial expiry check also applies to the menu.
		/// </summary>
		private void menuItemLogin_Click(object sender, EventArgs e)
		{
			this.btnLogin_Click(sender, e);
		}

		private void menuItemLogout_Click(object sender, EventArgs e)
		{
			// Unlike btnLogout_Click, this does not hide the wait panel before logging out.
			this.Logout();
		}

		private void menuItemHome_Click(object sender, EventArgs e)
		{
			this.SetDoneMessageVisible(false);
			// With show false, SetBusyState ignores working and just hides the break-time panel
			// before navigating.
			this.SetBusyState(true, false);
			this.Browser.OpenMypage();
		}

		private void menuItemReLoad_Click(object sender, EventArgs e)
		{
			this.ReloadPage();
		}

		private void menuItemBack_Click(object sender, EventArgs e)
		{
			this.Browser.GoBack();
		}

		private void menuItemForward_Click(object sender, EventArgs e)
		{
			this.Browser.GoForward();
		}

		private void menuAddMyFavorite_Click(object sender, EventArgs e)
		{
			this.SelectEntry();
		}

		private void menuMyFavoriteList_Click(object sender, EventArgs e)
		{
			this.EditEntries(this.menuStrip);
		}

		private void menuAutoIDMyFavorite_Click(object sender, EventArgs e)
		{
			this.SetNgListView(false);
			this.SelectMode(ModeFavoritePages);
		}

		private void rankingMenuItem_Click(object sender, EventArgs e)
		{
			this.Browser.OpenTop();
		}

		private void genreListMenuItem_Click(object sender, EventArgs e)
		{
			this.Browser.OpenBlogger();
		}

		private void menuItemMvSearch_Click(object sender, EventArgs e)
		{
			this.Browser.OpenSearch();
		}

		private void menuItemCommentMng_Click(object sender, EventArgs e)
		{
			this.Browser.OpenCommentList();
		}

		private void menuItemTimerAct_Click(object sender, EventArgs e)
		{
			this.StartTimer();
		}

		private void menuVer_Click(object sender, EventArgs e)
		{
			this.ShowAboutDialog();
		}

		private void menuRegLic_Click(object sender, EventArgs e)
		{
			this.ShowLicenseDialog();
		}

		private void menuPasteAmebaID_Click(object sender, EventArgs e)
		{
			// false targets PostIds. menuPasteAmebaID2_Click passes true for the NG list.
			this.PasteIds(false);
		}

		private void menuCopyIDTab_Click(object sender, EventArgs e)
		{
			// true requests tab-separated output and false comma-separated, as the two menu texts
			// show.
			this.PostIds.SaveAsCsv(true);
		}

		private void menuCopyIDComma_Click(object sender, EventArgs e)
		{
			this.PostIds.SaveAsCsv(false);
		}

		private void menuAddPackNGIDPeta_Click(object sender, EventArgs e)
		{
			this.AddAutoPetaNg();
		}

		private void menuAddPackNGIDIine_Click(object sender, EventArgs e)
		{
			this.AddAutoLikeNg();
		}

		private void menuAddPackNGIDPetaIine_Click(object sender, EventArgs e)
		{
			this.AddBothNg();
		}

		private void menuPasteAmebaID2_Click(object sender, EventArgs e)
		{
			this.PasteIds(true);
		}

		private void menuCopyIDTab2_Click(object sender, EventArgs e)
		{
			// NgIds uses ExportCsv where PostIds uses SaveAsCsv, with the same tab and comma flag.
			this.NgIds.ExportCsv(true);
		}

		private void menuCopyIDComma2_Click(object sender, EventArgs e)
		{
			this.NgIds.ExportCsv(false);
		}

		/// <summary>
		/// Shares pnlWaitMsg and its labels with ShowLogoutMessage, so hiding either message hides
		/// both.
		/// </summary>
		public void ShowWaitMessage(bool show)
		{
			if (show)
			{
				this.lblWaitMsg.Text = "ログインしています... もう少しお待ちください...";
				this.lblWaitMsg2.Text = "表示まで あと少し.  あと数秒です...";
				this.pnlWaitMsg.Visible = true;
			}
			else
			{
				this.pnlWaitMsg.Visible = false;
			}
		}

		public void ShowLogoutMessage(bool show)
		{
			if (show)
			{
				// Only the texts differ from the login message, and the panel is the same.
				this.lblWaitMsg.Text = "ログアウトしています...";
				this.lblWaitMsg2.Text = "しばらくお待ちください...";
				this.pnlWaitMsg.Visible = true;
			}
			else
			{
				this.pnlWaitMsg.Visible = false;
			}
		}

		// ブラウザのログイン中・ログアウト中の表示
		public override void ShowLoginWait(bool show)
		{
			this.ShowWaitMessage(show);
		}

		public override void ShowLogoutWait(bool show)
		{
			this.ShowLogoutMessage(show);
		}

		private void pnlWaitMsg_Click(object sender, EventArgs e)
		{
			// The panel is shared, so clicking it also dismisses a logout message.
			this.ShowWaitMessage(false);
		}

		/// <summary>
		/// With show true, working picks which of the two labels is displayed in the shared panel.
		/// With show false, the panel is hidden and working is ignored.
		/// </summary>
		protected override void SetBusyState(bool working, bool show)
		{
			if (show)
			{
				if (working)
				{
					this.lblBreakTimeMsg.Visible = false;
					this.lblWorking.Visible = true;
				}
				else
				{
					this.lblBreakTimeMsg.Visible = true;
					this.lblWorking.Visible = false;
				}
				this.pnlBreakTimeMsg.Visible = true;
			}
			else
			{
				this.pnlBreakTimeMsg.Visible = false;
			}
		}

		private void pnlBreakTimeMsg_Click(object sender, EventArgs e)
		{
			// Same effect as SetBusyState with show false: the panel is hidden and working is
			// ignored.
			this.SetBusyState(false, false);
		}

		protected override void OnFinished(string message)
		{
			// The text is set before the panel is shown, replacing the designer's placeholder
			// summary.
			this.lblDoneResultMsg.Text = message;
			this.SetDoneMessageVisible(true);
		}

		public void SetDoneMessageVisible(bool visible)
		{
			if (visible)
			{
				this.pnlActDoneMsg.Visible = true;
			}
			else
			{
				this.pnlActDoneMsg.Visible = false;
			}
		}

		private void pnlActDoneMsg_Click(object sender, EventArgs e)
		{
			this.SetDoneMessageVisible(false);
		}

		private void lblHideDoneResultMsg_Click(object sender, EventArgs e)
		{
			this.SetDoneMessageVisible(false);
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			if (this.trialExpired)
			{
				MessageBox.Show("試用期限切れです.", "試用期限切れ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				this.SetDoneMessageVisible(false);
				this.ShowWaitMessage(false);
				// The menu is rebuilt only when TryLogin reports success. A failed login leaves it
				// unchanged.
				if (this.TryLogin())
				{
					this.ApplyToMenu(this.menuStrip);
				}
			}
		}

		private void btnLogout_Click(object sender, EventArgs e)
		{
			this.ShowWaitMessage(false);
			this.Logout();
		}

		private void btnGetPeta_Click(object sender, EventArgs e)
		{
			this.ShowWaitMessage(false);
			this.SetNgListView(false);
			// Switches to the ID list before the mode starts, so fetched IDs land in the visible
			// list.
			this.SelectMode(ModeAutoFetch);
		}

		/// <summary>
		/// Disables the button during the fetch to block a second click. The finally block
		/// re-enables it even after an exception.
		/// </summary>
		private void btnGetAmebaIDInPage_Click(object sender, EventArgs e)
		{
			try
			{
				this.btnGetAmebaIDInPage.Enabled = false;
				this.ShowWaitMessage(false);
				this.SetNgListView(false);
				this.TryFetchAllIds();
			}
			catch (Exception)
			{
			}
			finally
			{
				this.btnGetAmebaIDInPage.Enabled = true;
			}
		}

		private void btnGetAmebaIDIineHist_Click(object sender, EventArgs e)
		{
			// Unlike its sibling handlers, this does not hide the wait panel first.
			this.SetNgListView(false);
			this.SelectMode(ModeIineHistory);
		}

		private void btnGetAmebaIDIineHist2_Click(object sender, EventArgs e)
		{
			this.ShowWaitMessage(false);
			this.SetNgListView(false);
			this.SelectMode(ModeIineUsers);
		}

		/// <summary>
		/// The finally block hides the wait panel even when RunSettingsFetch throws.
		/// </summary>
		private void btnGetAmebaIDSearch_Click(object sender, EventArgs e)
		{
			try
			{
				this.ShowWaitMessage(false);
				this.SetNgListView(false);
				// Shown before the synchronous fetch. The finally block hides it again on success
				// or on an exception.
				this.pnlGetIDWaitMsg.Visible = true;
				this.RunSettingsFetch();
				this.pnlGetIDWaitMsg.Visible = false;
			}
			catch (Exception)
			{
			}
			finally
			{
				this.pnlGetIDWaitMsg.Visible = false;
			}
		}

		private void btnSearchHashTag_Click(object sender, EventArgs e)
		{
			this.ShowWaitMessage(false);
			this.SetNgListView(false);
			this.SelectMode(ModeHashTagSearch);
		}

		/// <summary>
		/// StartRun modes: 0 for peta, 1 for like, 2 for both, as in the two handlers below.
		/// </summary>
		private void btnActPeta_Click(object sender, EventArgs e)
		{
			// Each start clears the previous result panel and abort notice, then switches to the
			// ID list before StartRun.
			this.SetDoneMessageVisible(false);
			this.lblAbort.Visible = false;
			this.SetNgListView(false);
			this.StartRun(0, true);
		}

		private void btnActIine_Click(object sender, EventArgs e)
		{
			this.SetDoneMessageVisible(false);
			this.lblAbort.Visible = false;
			this.SetNgListView(false);
			this.StartRun(1, true);
		}

		private void btnActPetaIine_Click(object sender, EventArgs e)
		{
			this.SetDoneMessageVisible(false);
			this.lblAbort.Visible = false;
			this.SetNgListView(false);
			this.StartRun(2, true);
		}

		private void btnAbort_Click(object sender, EventArgs e)
		{
			// The notice appears at once. The run itself stops only when the base class acts on
			// RequestCancel.
			this.lblAbort.Visible = true;
			this.RequestCancel();
		}

		private void btnCancelTimerAutoProc_Click(object sender, EventArgs e)
		{
			// Disarms the timer and restores the idle view without starting a run.
			this.StopTimer();
		}

		private void btnOutputHtml_Click(object sender, EventArgs e)
		{
			this.Browser.SaveSource();
		}

		private void btnTest_Click(object sender, EventArgs e)
		{
			this.Browser.NavigateToSpillPage();
		}

		protected override void Dispose(bool disposing)
		{
			// Disposing components also stops and releases timerAutoStart and both context menus.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. timerAutoStart.Interval is 5000 ms. Manual StartPosition lets
		/// InitializeView place the window.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MainForm2));
			this.panelTop = new Panel();
			this.lblTimer2 = new Label();
			this.lblTimer1 = new Label();
			this.btnAbort = new Button();
			this.lblProgBar = new Label();
			this.progBarPeta = new ProgressBar();
			this.lblAbort = new Label();
			this.lblAutoPetaMsg = new Label();
			this.btnGetAmebaIDIineHist = new Button();
			this.btnActIine = new Button();
			this.lblAutoShutdownMsg = new Label();
			this.btnLogout = new Button();
			this.btnLogin = new Button();
			this.btnGetAmebaIDInPage = new Button();
			this.btnOutputHtml = new Button();
			this.btnTest = new Button();
			this.btnGetPeta = new Button();
			this.menuStrip = new MenuStrip();
			this.menuItemAmeba = new ToolStripMenuItem();
			this.menuItemSetAccount = new ToolStripMenuItem();
			this.menuItemLogin = new ToolStripMenuItem();
			this.menuItemLogout = new ToolStripMenuItem();
			this.menuOption = new ToolStripMenuItem();
			this.menuOptAutoGetAmebaID = new ToolStripMenuItem();
			this.menuWaitTimeOpt = new ToolStripMenuItem();
			this.menuUseCheckMem = new ToolStripMenuItem();
			this.menuUseCheckMemON = new ToolStripMenuItem();
			this.menuUseCheckMemOFF = new ToolStripMenuItem();
			this.menuUsePageAutoScroll = new ToolStripMenuItem();
			this.menuUsePageAutoScrollON = new ToolStripMenuItem();
			this.menuUsePageAutoScrollOFF = new ToolStripMenuItem();
			this.toolStripMenuItem3 = new ToolStripSeparator();
			this.menuOptPetaOption = new ToolStripMenuItem();
			this.menuOptBlogPeta = new ToolStripMenuItem();
			this.menuOptProfilePeta = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripSeparator();
			this.menuCheckReadBlog = new ToolStripMenuItem();
			this.toolStripMenuItem2 = new ToolStripSeparator();
			this.menuOptAutoShutdown = new ToolStripMenuItem();
			this.menuShowBKList = new ToolStripMenuItem();
			this.menuItemHome = new ToolStripMenuItem();
			this.menuItemReLoad = new ToolStripMenuItem();
			this.menuItemBack = new ToolStripMenuItem();
			this.menuItemForward = new ToolStripMenuItem();
			this.menuMyFavorite = new ToolStripMenuItem();
			this.menuAddMyFavorite = new ToolStripMenuItem();
			this.menuMyFavoriteList = new ToolStripMenuItem();
			this.menuAutoIDMyFavorite = new ToolStripMenuItem();
			this.toolStripMenuItem5 = new ToolStripSeparator();
			this.genreListMenuItem = new ToolStripMenuItem();
			this.menuItemMvSearch = new ToolStripMenuItem();
			this.otherMenuItem = new ToolStripMenuItem();
			this.menuItemCommentMng = new ToolStripMenuItem();
			this.menuItemTimerAct = new ToolStripMenuItem();
			this.menuItemHelp = new ToolStripMenuItem();
			this.menuVer = new ToolStripMenuItem();
			this.toolStripMenuItem7 = new ToolStripSeparator();
			this.menuRegLic = new ToolStripMenuItem();
			this.btnGetAmebaIDSearch = new Button();
			this.btnActPeta = new Button();
			this.btnActPetaIine = new Button();
			this.btnGetAmebaIDIineHist2 = new Button();
			this.btnSearchHashTag = new Button();
			this.lblTimer3 = new Label();
			this.btnCancelTimerAutoProc = new Button();
			this.splitContainer = new SplitContainer();
			this.panelListBody = new Panel();
			this.panelListTop = new Panel();
			this.btnShuffleListData = new Button();
			this.btnBKEdit = new Button();
			this.btnBKDel = new Button();
			this.lblBKTitle2 = new Label();
			this.lblBKTitle = new Label();
			this.btnAddBKList = new Button();
			this.lblListCome = new Label();
			this.btnListDlbCheck = new Button();
			this.btnDelListItem = new Button();
			this.btnListLoad = new Button();
			this.btnListSave = new Button();
			this.btnListClear = new Button();
			this.pnlGetIDWaitMsg = new Panel();
			this.label4 = new Label();
			this.label1 = new Label();
			this.pnlBreakTimeMsg = new Panel();
			this.lblWorking = new Label();
			this.lblBreakTimeMsg = new Label();
			this.pnlActDoneMsg = new Panel();
			this.lblDoneResultMsg = new Label();
			this.label2 = new Label();
			this.lblHideDoneResultMsg = new Label();
			this.lblActDoneMsg = new Label();
			this.pnlWaitMsg = new Panel();
			this.label3 = new Label();
			this.lblWaitMsg = new Label();
			this.lblWaitMsg2 = new Label();
			this.toolTip = new ToolTip(this.components);
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.menuPasteAmebaID = new ToolStripMenuItem();
			this.toolStripMenuItem4 = new ToolStripSeparator();
			this.menuCopyIDTab = new ToolStripMenuItem();
			this.menuCopyIDComma = new ToolStripMenuItem();
			this.toolStripMenuItem6 = new ToolStripSeparator();
			this.menuAddPackNGIDPeta = new ToolStripMenuItem();
			this.menuAddPackNGIDIine = new ToolStripMenuItem();
			this.menuAddPackNGIDPetaIine = new ToolStripMenuItem();
			this.contextMenuStrip2 = new ContextMenuStrip(this.components);
			this.menuPasteAmebaID2 = new ToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.menuCopyIDTab2 = new ToolStripMenuItem();
			this.menuCopyIDComma2 = new ToolStripMenuItem();
			this.timerAutoStart = new Timer(this.components);
			this.searchModeMenuItem = new ToolStripMenuItem();
			this.menuAmebaSearchMode1 = new ToolStripMenuItem();
			this.menuAmebaSearchMode2 = new ToolStripMenuItem();
			this.panelTop.SuspendLayout();
			this.menuStrip.SuspendLayout();
			((ISupportInitialize)this.splitContainer).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.panelListTop.SuspendLayout();
			this.pnlGetIDWaitMsg.SuspendLayout();
			this.pnlBreakTimeMsg.SuspendLayout();
			this.pnlActDoneMsg.SuspendLayout();
			this.pnlWaitMsg.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.contextMenuStrip2.SuspendLayout();
			base.SuspendLayout();
			this.panelTop.BackColor = SystemColors.Control;
			this.panelTop.Controls.Add(this.lblTimer2);
			this.panelTop.Controls.Add(this.lblTimer1);
			this.panelTop.Controls.Add(this.btnAbort);
			this.panelTop.Controls.Add(this.lblProgBar);
			this.panelTop.Controls.Add(this.progBarPeta);
			this.panelTop.Controls.Add(this.lblAbort);
			this.panelTop.Controls.Add(this.lblAutoPetaMsg);
			this.panelTop.Controls.Add(this.btnGetAmebaIDIineHist);
			this.panelTop.Controls.Add(this.btnActIine);
			this.panelTop.Controls.Add(this.lblAutoShutdownMsg);
			this.panelTop.Controls.Add(this.btnLogout);
			this.panelTop.Controls.Add(this.btnLogin);
			this.panelTop.Controls.Add(this.btnGetAmebaIDInPage);
			this.panelTop.Controls.Add(this.btnOutputHtml);
			this.panelTop.Controls.Add(this.btnTest);
			this.panelTop.Controls.Add(this.btnGetPeta);
			this.panelTop.Controls.Add(this.menuStrip);
			this.panelTop.Controls.Add(this.btnGetAmebaIDSearch);
			this.panelTop.Controls.Add(this.btnActPeta);
			this.panelTop.Controls.Add(this.btnActPetaIine);
			this.panelTop.Controls.Add(this.btnGetAmebaIDIineHist2);
			this.panelTop.Controls.Add(this.btnSearchHashTag);
			this.panelTop.Dock = DockStyle.Top;
			this.panelTop.Location = new Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new Size(1234, 82);
			this.panelTop.TabIndex = 0;
			this.lblTimer2.AutoSize = true;
			this.lblTimer2.Font = new Font("MS UI Gothic", 21.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.lblTimer2.ForeColor = Color.Red;
			this.lblTimer2.Location = new Point(57, 51);
			this.lblTimer2.Name = "lblTimer2";
			this.lblTimer2.Size = new Size(248, 29);
			this.lblTimer2.TabIndex = 33;
			this.lblTimer2.Text = "午後00時00分00秒";
			this.lblTimer2.Visible = false;
			this.lblTimer1.AutoSize = true;
			this.lblTimer1.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblTimer1.ForeColor = Color.Blue;
			this.lblTimer1.Location = new Point(20, 30);
			this.lblTimer1.Name = "lblTimer1";
			this.lblTimer1.Size = new Size(222, 16);
			this.lblTimer1.TabIndex = 32;
			this.lblTimer1.Text = "自動いいね開始タイマー設定中";
			this.lblTimer1.Visible = false;
			this.btnAbort.Location = new Point(857, 27);
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new Size(176, 32);
			this.btnAbort.TabIndex = 24;
			this.btnAbort.Text = "中止(Escキーでも中止できます)";
			this.btnAbort.UseVisualStyleBackColor = true;
			this.btnAbort.Visible = false;
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			this.lblProgBar.AutoSize = true;
			this.lblProgBar.Location = new Point(549, 51);
			this.lblProgBar.Name = "lblProgBar";
			this.lblProgBar.Size = new Size(44, 12);
			this.lblProgBar.TabIndex = 23;
			this.lblProgBar.Text = "件 済み";
			this.lblProgBar.Visible = false;
			this.progBarPeta.Location = new Point(177, 45);
			this.progBarPeta.Name = "progBarPeta";
			this.progBarPeta.Size = new Size(366, 23);
			this.progBarPeta.TabIndex = 22;
			this.progBarPeta.Visible = false;
			this.lblAbort.AutoSize = true;
			this.lblAbort.ForeColor = Color.Red;
			this.lblAbort.Location = new Point(832, 63);
			this.lblAbort.Name = "lblAbort";
			this.lblAbort.Size = new Size(186, 12);
			this.lblAbort.TabIndex = 21;
			this.lblAbort.Text = "中止！ あと少ししたら中止します。。。";
			this.lblAbort.Visible = false;
			this.lblAutoPetaMsg.AutoSize = true;
			this.lblAutoPetaMsg.ForeColor = Color.Blue;
			this.lblAutoPetaMsg.Location = new Point(549, 30);
			this.lblAutoPetaMsg.Name = "lblAutoPetaMsg";
			this.lblAutoPetaMsg.Size = new Size(283, 12);
			this.lblAutoPetaMsg.TabIndex = 20;
			this.lblAutoPetaMsg.Text = "がんばっています... ....〆(･ω･。)  少しだけ待ってください。。。";
			this.lblAutoPetaMsg.Visible = false;
			this.btnGetAmebaIDIineHist.ForeColor = Color.FromArgb(0, 192, 0);
			this.btnGetAmebaIDIineHist.Location = new Point(310, 34);
			this.btnGetAmebaIDIineHist.Name = "btnGetAmebaIDIineHist";
			this.btnGetAmebaIDIineHist.Size = new Size(93, 35);
			this.btnGetAmebaIDIineHist.TabIndex = 19;
			this.btnGetAmebaIDIineHist.Text = "いいね！履歴からAmebaID取得";
			this.btnGetAmebaIDIineHist.UseVisualStyleBackColor = true;
			this.btnGetAmebaIDIineHist.Click += new System.EventHandler(this.btnGetAmebaIDIineHist_Click);
			this.btnActIine.ForeColor = Color.FromArgb(192, 0, 192);
			this.btnActIine.Location = new Point(823, 34);
			this.btnActIine.Name = "btnActIine";
			this.btnActIine.Size = new Size(93, 35);
			this.btnActIine.TabIndex = 17;
			this.btnActIine.Text = "自動いいね開始";
			this.btnActIine.UseVisualStyleBackColor = true;
			this.btnActIine.Click += new System.EventHandler(this.btnActIine_Click);
			this.lblAutoShutdownMsg.AutoSize = true;
			this.lblAutoShutdownMsg.BackColor = Color.FromArgb(255, 192, 192);
			this.lblAutoShutdownMsg.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblAutoShutdownMsg.ForeColor = Color.Red;
			this.lblAutoShutdownMsg.Location = new Point(579, 16);
			this.lblAutoShutdownMsg.Name = "lblAutoShutdownMsg";
			this.lblAutoShutdownMsg.Size = new Size(426, 15);
			this.lblAutoShutdownMsg.TabIndex = 16;
			this.lblAutoShutdownMsg.Text = "自動ペタorいいね後に 自動パソコン電源OFF設定 になっています.";
			this.btnLogout.Location = new Point(1044, 34);
			this.btnLogout.Name = "btnLogout";
			this.btnLogout.Size = new Size(88, 35);
			this.btnLogout.TabIndex = 4;
			this.btnLogout.Text = "ログアウト";
			this.btnLogout.UseVisualStyleBackColor = true;
			this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
			this.btnLogin.BackColor = SystemColors.Control;
			this.btnLogin.Location = new Point(0, 34);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new Size(93, 35);
			this.btnLogin.TabIndex = 0;
			this.btnLogin.Text = "ログイン";
			this.btnLogin.UseVisualStyleBackColor = false;
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			this.btnGetAmebaIDInPage.ForeColor = Color.DodgerBlue;
			this.btnGetAmebaIDInPage.Location = new Point(211, 34);
			this.btnGetAmebaIDInPage.Name = "btnGetAmebaIDInPage";
			this.btnGetAmebaIDInPage.Size = new Size(93, 35);
			this.btnGetAmebaIDInPage.TabIndex = 2;
			this.btnGetAmebaIDInPage.Text = "ページ内AmebaID取得";
			this.btnGetAmebaIDInPage.UseVisualStyleBackColor = true;
			this.btnGetAmebaIDInPage.Click += new System.EventHandler(this.btnGetAmebaIDInPage_Click);
			this.btnOutputHtml.Location = new Point(1173, 12);
			this.btnOutputHtml.Name = "btnOutputHtml";
			this.btnOutputHtml.Size = new Size(58, 23);
			this.btnOutputHtml.TabIndex = 15;
			this.btnOutputHtml.Text = "Src出力";
			this.btnOutputHtml.UseVisualStyleBackColor = true;
			this.btnOutputHtml.Visible = false;
			this.btnOutputHtml.Click += new System.EventHandler(this.btnOutputHtml_Click);
			this.btnTest.Location = new Point(1182, 40);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new Size(37, 23);
			this.btnTest.TabIndex = 14;
			this.btnTest.Text = "Test";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Visible = false;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			this.btnGetPeta.ForeColor = Color.Blue;
			this.btnGetPeta.Location = new Point(112, 34);
			this.btnGetPeta.Name = "btnGetPeta";
			this.btnGetPeta.Size = new Size(93, 35);
			this.btnGetPeta.TabIndex = 1;
			this.btnGetPeta.Text = "自動AmebaID取得";
			this.btnGetPeta.UseVisualStyleBackColor = true;
			this.btnGetPeta.Click += new System.EventHandler(this.btnGetPeta_Click);
			this.menuStrip.Items.AddRange(new ToolStripItem[]
			{
				this.menuItemAmeba,
				this.menuOption,
				this.menuShowBKList,
				this.menuItemHome,
				this.menuItemReLoad,
				this.menuItemBack,
				this.menuItemForward,
				this.menuMyFavorite,
				this.genreListMenuItem,
				this.menuItemMvSearch,
				this.otherMenuItem,
				this.menuItemHelp
			});
			this.menuStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.menuStrip.Location = new Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new Size(1234, 24);
			this.menuStrip.TabIndex = 10;
			this.menuStrip.Text = "menuStrip1";
			this.menuItemAmeba.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.menuItemSetAccount,
				this.menuItemLogin,
				this.menuItemLogout
			});
			this.menuItemAmeba.Name = "menuItemAmeba";
			this.menuItemAmeba.Size = new Size(79, 20);
			this.menuItemAmeba.Text = "アカウント(&A)";
			this.menuItemSetAccount.Name = "menuItemSetAccount";
			this.menuItemSetAccount.Size = new Size(181, 22);
			this.menuItemSetAccount.Text = "アカウント選択・設定...";
			this.menuItemSetAccount.Click += new System.EventHandler(this.menuItemSetAccount_Click);
			this.menuItemLogin.Name = "menuItemLogin";
			this.menuItemLogin.Size = new Size(181, 22);
			this.menuItemLogin.Text = "ログイン";
			this.menuItemLogin.Click += new System.EventHandler(this.menuItemLogin_Click);
			this.menuItemLogout.Name = "menuItemLogout";
			this.menuItemLogout.Size = new Size(181, 22);
			this.menuItemLogout.Text = "ログアウト";
			this.menuItemLogout.Click += new System.EventHandler(this.menuItemLogout_Click);
			this.menuOption.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.menuOptAutoGetAmebaID,
				this.menuWaitTimeOpt,
				this.menuUseCheckMem,
				this.menuUsePageAutoScroll,
				this.searchModeMenuItem,
				this.toolStripMenuItem3,
				this.menuOptPetaOption,
				this.toolStripMenuItem1,
				this.menuCheckReadBlog,
				this.toolStripMenuItem2,
				this.menuOptAutoShutdown
			});
			this.menuOption.Name = "menuOption";
			this.menuOption.Size = new Size(60, 20);
			this.menuOption.Text = "設定(&O)";
			this.menuOptAutoGetAmebaID.Name = "menuOptAutoGetAmebaID";
			this.menuOptAutoGetAmebaID.Size = new Size(213, 22);
			this.menuOptAutoGetAmebaID.Text = "自動AmebaID取得の設定...";
			this.menuOptAutoGetAmebaID.Click += new System.EventHandler(this.menuOptAutoGetAmebaID_Click);
			this.menuWaitTimeOpt.Name = "menuWaitTimeOpt";
			this.menuWaitTimeOpt.Size = new Size(213, 22);
			this.menuWaitTimeOpt.Text = "待機時間の設定...";
			this.menuWaitTimeOpt.Click += new System.EventHandler(this.menuWaitTimeOpt_Click);
			this.menuUseCheckMem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.menuUseCheckMemON,
				this.menuUseCheckMemOFF
			});
			this.menuUseCheckMem.Name = "menuUseCheckMem";
			this.menuUseCheckMem.Size = new Size(213, 22);
			this.menuUseCheckMem.Text = "使用メモリーチェック";
			this.menuUseCheckMemON.Name = "menuUseCheckMemON";
			this.menuUseCheckMemON.Size = new Size(135, 22);
			this.menuUseCheckMemON.Text = "チェックする";
			this.menuUseCheckMemON.Click += new System.EventHandler(this.menuUseCheckMemON_Click);
			this.menuUseCheckMemOFF.Name = "menuUseCheckMemOFF";
			this.menuUseCheckMemOFF.Size = new Size(135, 22);
			this.menuUseCheckMemOFF.Text = "チェックしない";
			this.menuUseCheckMemOFF.Click += new System.EventHandler(this.menuUseCheckMemOFF_Click);
			this.menuUsePageAutoScroll.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.menuUsePageAutoScrollON,
				this.menuUsePageAutoScrollOFF
			});
			this.menuUsePageAutoScroll.Name = "menuUsePageAutoScroll";
			this.menuUsePageAutoScroll.Size = new Size(213, 22);
			this.menuUsePageAutoScroll.Text = "いいねボタン表示スクロール";
			this.menuUsePageAutoScrollON.Name = "menuUsePageAutoScrollON";
			this.menuUsePageAutoScrollON.Size = new Size(152, 22);
			this.menuUsePageAutoScrollON.Text = "スクロールあり";
			this.menuUsePageAutoScrollON.Click += new System.EventHandler(this.menuUsePageAutoScrollON_Click);
			this.menuUsePageAutoScrollOFF.Name = "menuUsePageAutoScrollOFF";
			this.menuUsePageAutoScrollOFF.Size = new Size(152, 22);
			this.menuUsePageAutoScrollOFF.Text = "スクロールなし";
			this.menuUsePageAutoScrollOFF.Click += new System.EventHandler(this.menuUsePageAutoScrollOFF_Click);
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new Size(210, 6);
			this.menuOptPetaOption.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.menuOptBlogPeta,
				this.menuOptProfilePeta
			});
			this.menuOptPetaOption.Name = "menuOptPetaOption";
			this.menuOptPetaOption.Size = new Size(213, 22);
			this.menuOptPetaOption.Text = "自動ペタの設定";
			this.menuOptBlogPeta.Name = "menuOptBlogPeta";
			this.menuOptBlogPeta.Size = new Size(163, 22);
			this.menuOptBlogPeta.Text = "ブログからペタ";
			this.menuOptBlogPeta.Click += new System.EventHandler(this.menuOptBlogPeta_Click);
			this.menuOptProfilePeta.Name = "menuOptProfilePeta";
			this.menuOptProfilePeta.Size = new Size(163, 22);
			this.menuOptProfilePeta.Text = "プロフィールからペタ";
			this.menuOptProfilePeta.Click += new System.EventHandler(this.menuOptProfilePeta_Click);
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(210, 6);
			this.menuCheckReadBlog.Name = "menuCheckReadBlog";
			this.menuCheckReadBlog.Size = new Size(213, 22);
			this.menuCheckReadBlog.Text = "お気に入りブログの確認...";
			this.menuCheckReadBlog.Click += new System.EventHandler(this.menuCheckReadBlog_Click);
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new Size(210, 6);
			this.menuOptAutoShutdown.Name = "menuOptAutoShutdown";
			this.menuOptAutoShutdown.Size = new Size(213, 22);
			this.menuOptAutoShutdown.Text = "自動シャットダウンの設定...";
			this.menuOptAutoShutdown.Click += new System.EventHandler(this.menuOptAutoShutdown_Click);
			this.menuShowBKList.Name = "menuShowBKList";
			this.menuShowBKList.Size = new Size(116, 20);
			this.menuShowBKList.Text = "NG IDリスト切替(&N)";
			this.menuShowBKList.Click += new System.EventHandler(this.menuShowBKList_Click);
			this.menuItemHome.Name = "menuItemHome";
			this.menuItemHome.Overflow = ToolStripItemOverflow.AsNeeded;
			this.menuItemHome.Size = new Size(84, 20);
			this.menuItemHome.Text = "マイページ(&M)";
			this.menuItemHome.Click += new System.EventHandler(this.menuItemHome_Click);
			this.menuItemReLoad.Name = "menuItemReLoad";
			this.menuItemReLoad.Overflow = ToolStripItemOverflow.AsNeeded;
			this.menuItemReLoad.Size = new Size(81, 20);
			this.menuItemReLoad.Text = "表示更新(&E)";
			this.menuItemReLoad.Click += new System.EventHandler(this.menuItemReLoad_Click);
			this.menuItemBack.Name = "menuItemBack";
			this.menuItemBack.Overflow = ToolStripItemOverflow.AsNeeded;
			this.menuItemBack.Size = new Size(55, 20);
			this.menuItemBack.Text = "戻る(&B)";
			this.menuItemBack.Click += new System.EventHandler(this.menuItemBack_Click);
			this.menuItemForward.Name = "menuItemForward";
			this.menuItemForward.Overflow = ToolStripItemOverflow.AsNeeded;
			this.menuItemForward.Size = new Size(56, 20);
			this.menuItemForward.Text = "進む(&P)";
			this.menuItemForward.Click += new System.EventHandler(this.menuItemForward_Click);
			this.menuMyFavorite.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.menuAddMyFavorite,
				this.menuMyFavoriteList,
				this.menuAutoIDMyFavorite,
				this.toolStripMenuItem5
			});
			this.menuMyFavorite.Name = "menuMyFavorite";
			this.menuMyFavorite.Overflow = ToolStripItemOverflow.AsNeeded;
			this.menuMyFavorite.Size = new Size(84, 20);
			this.menuMyFavorite.Text = "お気に入り(&F)";
			this.menuAddMyFavorite.Name = "menuAddMyFavorite";
			this.menuAddMyFavorite.Size = new Size(229, 22);
			this.menuAddMyFavorite.Text = "現在のページをお気に入りに追加";
			this.menuAddMyFavorite.Click += new System.EventHandler(this.menuAddMyFavorite_Click);
			this.menuMyFavoriteList.Name = "menuMyFavoriteList";
			this.menuMyFavoriteList.Size = new Size(229, 22);
			this.menuMyFavoriteList.Text = "お気に入りの整理...";
			this.menuMyFavoriteList.Click += new System.EventHandler(this.menuMyFavoriteList_Click);
			this.menuAutoIDMyFavorite.Name = "menuAutoIDMyFavorite";
			this.menuAutoIDMyFavorite.Size = new Size(229, 22);
			this.menuAutoIDMyFavorite.Text = "全お気に入りから自動ID取得";
			this.menuAutoIDMyFavorite.Click += new System.EventHandler(this.menuAutoIDMyFavorite_Click);
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new Size(226, 6);
			this.genreListMenuItem.Name = "新ランキング一覧RToolStripMenuItem";
			this.genreListMenuItem.Size = new Size(119, 20);
			this.genreListMenuItem.Text = "公式ジャンル一覧(&R)";
			this.genreListMenuItem.Click += new System.EventHandler(this.genreListMenuItem_Click);
			this.menuItemMvSearch.Name = "menuItemMvSearch";
			this.menuItemMvSearch.Overflow = ToolStripItemOverflow.AsNeeded;
			this.menuItemMvSearch.Size = new Size(94, 20);
			this.menuItemMvSearch.Text = "Ameba検索(&S)";
			this.menuItemMvSearch.Click += new System.EventHandler(this.menuItemMvSearch_Click);
			this.otherMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.menuItemCommentMng,
				this.menuItemTimerAct
			});
			this.otherMenuItem.Name = "その他ToolStripMenuItem";
			this.otherMenuItem.Size = new Size(50, 20);
			this.otherMenuItem.Text = "その他";
			this.menuItemCommentMng.Name = "menuItemCommentMng";
			this.menuItemCommentMng.Size = new Size(167, 22);
			this.menuItemCommentMng.Text = "コメント管理表示";
			this.menuItemCommentMng.Click += new System.EventHandler(this.menuItemCommentMng_Click);
			this.menuItemTimerAct.Name = "menuItemTimerAct";
			this.menuItemTimerAct.Size = new Size(167, 22);
			this.menuItemTimerAct.Text = "タイマーで自動開始";
			this.menuItemTimerAct.Click += new System.EventHandler(this.menuItemTimerAct_Click);
			this.menuItemHelp.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.menuVer,
				this.toolStripMenuItem7,
				this.menuRegLic
			});
			this.menuItemHelp.Name = "menuItemHelp";
			this.menuItemHelp.Overflow = ToolStripItemOverflow.AsNeeded;
			this.menuItemHelp.Size = new Size(65, 20);
			this.menuItemHelp.Text = "ヘルプ(&H)";
			this.menuVer.Name = "menuVer";
			this.menuVer.Size = new Size(256, 22);
			this.menuVer.Text = "ペタ支援犬の使い方・バージョン情報...";
			this.menuVer.Click += new System.EventHandler(this.menuVer_Click);
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			this.toolStripMenuItem7.Size = new Size(253, 6);
			this.menuRegLic.Name = "menuRegLic";
			this.menuRegLic.Size = new Size(256, 22);
			this.menuRegLic.Text = "ライセンス登録...";
			this.menuRegLic.Click += new System.EventHandler(this.menuRegLic_Click);
			this.btnGetAmebaIDSearch.ForeColor = Color.Teal;
			this.btnGetAmebaIDSearch.Location = new Point(511, 34);
			this.btnGetAmebaIDSearch.Name = "btnGetAmebaIDSearch";
			this.btnGetAmebaIDSearch.Size = new Size(93, 35);
			this.btnGetAmebaIDSearch.TabIndex = 25;
			this.btnGetAmebaIDSearch.Text = "アメーバ検索からAmebaID取得";
			this.btnGetAmebaIDSearch.UseVisualStyleBackColor = true;
			this.btnGetAmebaIDSearch.Click += new System.EventHandler(this.btnGetAmebaIDSearch_Click);
			this.btnActPeta.ForeColor = Color.Red;
			this.btnActPeta.Location = new Point(724, 34);
			this.btnActPeta.Name = "btnActPeta";
			this.btnActPeta.Size = new Size(93, 35);
			this.btnActPeta.TabIndex = 27;
			this.btnActPeta.Text = "自動ペタ開始";
			this.btnActPeta.UseVisualStyleBackColor = true;
			this.btnActPeta.Click += new System.EventHandler(this.btnActPeta_Click);
			this.btnActPetaIine.ForeColor = Color.Fuchsia;
			this.btnActPetaIine.Location = new Point(922, 34);
			this.btnActPetaIine.Name = "btnActPetaIine";
			this.btnActPetaIine.Size = new Size(93, 35);
			this.btnActPetaIine.TabIndex = 28;
			this.btnActPetaIine.Text = "自動ペタ と いいね開始";
			this.btnActPetaIine.UseVisualStyleBackColor = true;
			this.btnActPetaIine.Click += new System.EventHandler(this.btnActPetaIine_Click);
			this.btnGetAmebaIDIineHist2.ForeColor = Color.FromArgb(192, 64, 0);
			this.btnGetAmebaIDIineHist2.Location = new Point(410, 34);
			this.btnGetAmebaIDIineHist2.Name = "btnGetAmebaIDIineHist2";
			this.btnGetAmebaIDIineHist2.Size = new Size(93, 35);
			this.btnGetAmebaIDIineHist2.TabIndex = 29;
			this.btnGetAmebaIDIineHist2.Text = "いいね!してくれた人から取得";
			this.btnGetAmebaIDIineHist2.UseVisualStyleBackColor = true;
			this.btnGetAmebaIDIineHist2.Click += new System.EventHandler(this.btnGetAmebaIDIineHist2_Click);
			this.btnSearchHashTag.ForeColor = Color.LightSeaGreen;
			this.btnSearchHashTag.Location = new Point(611, 34);
			this.btnSearchHashTag.Name = "btnSearchHashTag";
			this.btnSearchHashTag.Size = new Size(93, 35);
			this.btnSearchHashTag.TabIndex = 34;
			this.btnSearchHashTag.Text = "ハッシュタグ検索からID取得";
			this.btnSearchHashTag.UseVisualStyleBackColor = true;
			this.btnSearchHashTag.Click += new System.EventHandler(this.btnSearchHashTag_Click);
			this.lblTimer3.AutoSize = true;
			this.lblTimer3.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblTimer3.Location = new Point(62, 14);
			this.lblTimer3.Name = "lblTimer3";
			this.lblTimer3.Size = new Size(236, 16);
			this.lblTimer3.TabIndex = 31;
			this.lblTimer3.Text = "になったら 自動いいね開始します.";
			this.lblTimer3.Visible = false;
			this.btnCancelTimerAutoProc.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.btnCancelTimerAutoProc.Location = new Point(112, 43);
			this.btnCancelTimerAutoProc.Name = "btnCancelTimerAutoProc";
			this.btnCancelTimerAutoProc.Size = new Size(129, 30);
			this.btnCancelTimerAutoProc.TabIndex = 30;
			this.btnCancelTimerAutoProc.Text = "タイマー解除";
			this.btnCancelTimerAutoProc.UseVisualStyleBackColor = true;
			this.btnCancelTimerAutoProc.Visible = false;
			this.btnCancelTimerAutoProc.Click += new System.EventHandler(this.btnCancelTimerAutoProc_Click);
			this.splitContainer.Dock = DockStyle.Fill;
			this.splitContainer.Location = new Point(0, 82);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Panel1.Controls.Add(this.panelListBody);
			this.splitContainer.Panel1.Controls.Add(this.panelListTop);
			this.splitContainer.Panel2.Controls.Add(this.pnlGetIDWaitMsg);
			this.splitContainer.Panel2.Controls.Add(this.pnlBreakTimeMsg);
			this.splitContainer.Panel2.Controls.Add(this.pnlActDoneMsg);
			this.splitContainer.Panel2.Controls.Add(this.pnlWaitMsg);
			this.splitContainer.Size = new Size(1234, 578);
			this.splitContainer.SplitterDistance = 376;
			this.splitContainer.TabIndex = 1;
			this.panelListBody.Dock = DockStyle.Fill;
			this.panelListBody.Location = new Point(0, 90);
			this.panelListBody.Name = "panelListBody";
			this.panelListBody.Size = new Size(376, 488);
			this.panelListBody.TabIndex = 1;
			this.panelListTop.Controls.Add(this.btnCancelTimerAutoProc);
			this.panelListTop.Controls.Add(this.btnShuffleListData);
			this.panelListTop.Controls.Add(this.btnBKEdit);
			this.panelListTop.Controls.Add(this.lblTimer3);
			this.panelListTop.Controls.Add(this.btnBKDel);
			this.panelListTop.Controls.Add(this.lblBKTitle2);
			this.panelListTop.Controls.Add(this.lblBKTitle);
			this.panelListTop.Controls.Add(this.btnAddBKList);
			this.panelListTop.Controls.Add(this.lblListCome);
			this.panelListTop.Controls.Add(this.btnListDlbCheck);
			this.panelListTop.Controls.Add(this.btnDelListItem);
			this.panelListTop.Controls.Add(this.btnListLoad);
			this.panelListTop.Controls.Add(this.btnListSave);
			this.panelListTop.Controls.Add(this.btnListClear);
			this.panelListTop.Dock = DockStyle.Top;
			this.panelListTop.Location = new Point(0, 0);
			this.panelListTop.Name = "panelListTop";
			this.panelListTop.Size = new Size(376, 90);
			this.panelListTop.TabIndex = 0;
			this.btnShuffleListData.Location = new Point(121, 43);
			this.btnShuffleListData.Name = "btnShuffleListData";
			this.btnShuffleListData.Size = new Size(100, 23);
			this.btnShuffleListData.TabIndex = 11;
			this.btnShuffleListData.Text = "並びをシャッフル";
			this.btnShuffleListData.UseVisualStyleBackColor = true;
			this.btnShuffleListData.Click += new System.EventHandler(this.btnShuffleListData_Click);
			this.btnBKEdit.Location = new Point(314, 11);
			this.btnBKEdit.Name = "btnBKEdit";
			this.btnBKEdit.Size = new Size(53, 23);
			this.btnBKEdit.TabIndex = 10;
			this.btnBKEdit.Text = "編集";
			this.btnBKEdit.UseVisualStyleBackColor = true;
			this.btnBKEdit.Visible = false;
			this.btnBKEdit.Click += new System.EventHandler(this.btnBKEdit_Click);
			this.btnBKDel.Location = new Point(255, 11);
			this.btnBKDel.Name = "btnBKDel";
			this.btnBKDel.Size = new Size(53, 23);
			this.btnBKDel.TabIndex = 9;
			this.btnBKDel.Text = "削除";
			this.btnBKDel.UseVisualStyleBackColor = true;
			this.btnBKDel.Visible = false;
			this.btnBKDel.Click += new System.EventHandler(this.btnBKDel_Click);
			this.lblBKTitle2.AutoSize = true;
			this.lblBKTitle2.Location = new Point(4, 22);
			this.lblBKTitle2.Name = "lblBKTitle2";
			this.lblBKTitle2.Size = new Size(238, 12);
			this.lblBKTitle2.TabIndex = 8;
			this.lblBKTitle2.Text = "自動「ペタ」や「いいね」したくないAmebaIDの一覧.";
			this.lblBKTitle2.Visible = false;
			this.lblBKTitle.AutoSize = true;
			this.lblBKTitle.Font = new Font("MS UI Gothic", 10f, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblBKTitle.ForeColor = Color.Blue;
			this.lblBKTitle.Location = new Point(3, 4);
			this.lblBKTitle.Name = "lblBKTitle";
			this.lblBKTitle.Size = new Size(129, 14);
			this.lblBKTitle.TabIndex = 7;
			this.lblBKTitle.Text = "NG AmebaID リスト";
			this.lblBKTitle.Visible = false;
			this.btnAddBKList.Location = new Point(121, 12);
			this.btnAddBKList.Name = "btnAddBKList";
			this.btnAddBKList.Size = new Size(100, 23);
			this.btnAddBKList.TabIndex = 6;
			this.btnAddBKList.Text = "NGリストに追加";
			this.btnAddBKList.UseVisualStyleBackColor = true;
			this.btnAddBKList.Click += new System.EventHandler(this.btnAddBKList_Click);
			this.lblListCome.AutoSize = true;
			this.lblListCome.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.lblListCome.Location = new Point(7, 69);
			this.lblListCome.Name = "lblListCome";
			this.lblListCome.Size = new Size(242, 12);
			this.lblListCome.TabIndex = 5;
			this.lblListCome.Text = "(リスト項目ダブルクリックで そのブログを表示します.)";
			this.btnListDlbCheck.Location = new Point(255, 12);
			this.btnListDlbCheck.Name = "btnListDlbCheck";
			this.btnListDlbCheck.Size = new Size(95, 23);
			this.btnListDlbCheck.TabIndex = 4;
			this.btnListDlbCheck.Text = "重複ID等 削除";
			this.btnListDlbCheck.UseVisualStyleBackColor = true;
			this.btnListDlbCheck.Click += new System.EventHandler(this.btnListDlbCheck_Click);
			this.btnDelListItem.Location = new Point(62, 12);
			this.btnDelListItem.Name = "btnDelListItem";
			this.btnDelListItem.Size = new Size(53, 23);
			this.btnDelListItem.TabIndex = 3;
			this.btnDelListItem.Text = "削除";
			this.btnDelListItem.UseVisualStyleBackColor = true;
			this.btnDelListItem.Click += new System.EventHandler(this.btnDelListItem_Click);
			this.btnListLoad.Location = new Point(314, 43);
			this.btnListLoad.Name = "btnListLoad";
			this.btnListLoad.Size = new Size(53, 23);
			this.btnListLoad.TabIndex = 2;
			this.btnListLoad.Text = "読込...";
			this.btnListLoad.UseVisualStyleBackColor = true;
			this.btnListLoad.Click += new System.EventHandler(this.btnListLoad_Click);
			this.btnListSave.Location = new Point(255, 43);
			this.btnListSave.Name = "btnListSave";
			this.btnListSave.Size = new Size(53, 23);
			this.btnListSave.TabIndex = 1;
			this.btnListSave.Text = "保存...";
			this.btnListSave.UseVisualStyleBackColor = true;
			this.btnListSave.Click += new System.EventHandler(this.btnListSave_Click);
			this.btnListClear.Location = new Point(3, 12);
			this.btnListClear.Name = "btnListClear";
			this.btnListClear.Size = new Size(53, 23);
			this.btnListClear.TabIndex = 0;
			this.btnListClear.Text = "クリア";
			this.btnListClear.UseVisualStyleBackColor = true;
			this.btnListClear.Click += new System.EventHandler(this.btnListClear_Click);
			this.pnlGetIDWaitMsg.BackColor = Color.LightCyan;
			this.pnlGetIDWaitMsg.Controls.Add(this.label4);
			this.pnlGetIDWaitMsg.Controls.Add(this.label1);
			this.pnlGetIDWaitMsg.Location = new Point(116, 105);
			this.pnlGetIDWaitMsg.Name = "pnlGetIDWaitMsg";
			this.pnlGetIDWaitMsg.Size = new Size(336, 102);
			this.pnlGetIDWaitMsg.TabIndex = 3;
			this.pnlGetIDWaitMsg.Visible = false;
			this.label4.AutoSize = true;
			this.label4.ForeColor = Color.Blue;
			this.label4.Location = new Point(28, 43);
			this.label4.Name = "label4";
			this.label4.Size = new Size(187, 36);
			this.label4.TabIndex = 1;
			this.label4.Text = "取得件数が多い場合 取得終わるまで\r\n\r\n少し時間がかかります...";
			this.label1.AutoSize = true;
			this.label1.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.label1.ForeColor = Color.Blue;
			this.label1.Location = new Point(27, 14);
			this.label1.Name = "label1";
			this.label1.Size = new Size(287, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "アメーバ検索結果からID取得しています...";
			this.pnlBreakTimeMsg.BackColor = Color.AliceBlue;
			this.pnlBreakTimeMsg.Controls.Add(this.lblWorking);
			this.pnlBreakTimeMsg.Controls.Add(this.lblBreakTimeMsg);
			this.pnlBreakTimeMsg.Location = new Point(3, 8);
			this.pnlBreakTimeMsg.Name = "pnlBreakTimeMsg";
			this.pnlBreakTimeMsg.Size = new Size(256, 94);
			this.pnlBreakTimeMsg.TabIndex = 2;
			this.pnlBreakTimeMsg.Visible = false;
			this.pnlBreakTimeMsg.Click += new System.EventHandler(this.pnlBreakTimeMsg_Click);
			this.lblWorking.AutoSize = true;
			this.lblWorking.ForeColor = Color.Blue;
			this.lblWorking.Location = new Point(15, 12);
			this.lblWorking.Name = "lblWorking";
			this.lblWorking.Size = new Size(195, 60);
			this.lblWorking.TabIndex = 1;
			this.lblWorking.Text = "IDを取得しています...\r\n\r\n" +
			"たくさんのID取得の場合 取得終わるまで\r\n\r\n少し時間がかかります...";
			this.lblBreakTimeMsg.AutoSize = true;
			this.lblBreakTimeMsg.ForeColor = Color.Blue;
			this.lblBreakTimeMsg.Location = new Point(14, 12);
			this.lblBreakTimeMsg.Name = "lblBreakTimeMsg";
			this.lblBreakTimeMsg.Size = new Size(203, 60);
			this.lblBreakTimeMsg.TabIndex = 0;
			this.lblBreakTimeMsg.Text = "メモリーの負荷を減らすために、\r\n\r\nペーターは白い画面で寄り道をしています...\r\n\r\n少し休んだら、再開します...";
			this.pnlActDoneMsg.BackColor = Color.LightCyan;
			this.pnlActDoneMsg.Controls.Add(this.lblDoneResultMsg);
			this.pnlActDoneMsg.Controls.Add(this.label2);
			this.pnlActDoneMsg.Controls.Add(this.lblHideDoneResultMsg);
			this.pnlActDoneMsg.Controls.Add(this.lblActDoneMsg);
			this.pnlActDoneMsg.Location = new Point(182, 136);
			this.pnlActDoneMsg.Name = "pnlActDoneMsg";
			this.pnlActDoneMsg.Size = new Size(363, 273);
			this.pnlActDoneMsg.TabIndex = 1;
			this.pnlActDoneMsg.Visible = false;
			this.pnlActDoneMsg.Click += new System.EventHandler(this.pnlActDoneMsg_Click);
			this.lblDoneResultMsg.AutoSize = true;
			this.lblDoneResultMsg.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.lblDoneResultMsg.Location = new Point(99, 34);
			this.lblDoneResultMsg.Name = "lblDoneResultMsg";
			this.lblDoneResultMsg.Size = new Size(134, 169);
			this.lblDoneResultMsg.TabIndex = 3;
			this.lblDoneResultMsg.Text = string.Concat(new string[]
			{
				"自動いいね 終えました.",
				Environment.NewLine,
				Environment.NewLine,
				"ペタした件数：",
				Environment.NewLine,
				Environment.NewLine,
				"ペタＮＧ件数：",
				Environment.NewLine,
				Environment.NewLine,
				"いいねした件数：",
				Environment.NewLine,
				Environment.NewLine,
				"いいね済みだった件数：",
				Environment.NewLine,
				Environment.NewLine,
				"いいねＮＧ件数：",
				Environment.NewLine,
				Environment.NewLine,
				"ブログ見つからない件数："
			});
			this.label2.AutoSize = true;
			this.label2.Location = new Point(30, 246);
			this.label2.Name = "label2";
			this.label2.Size = new Size(306, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "(※終了時は ページ表示の負荷少ない検索画面を表示します.)";
			this.lblHideDoneResultMsg.AutoSize = true;
			this.lblHideDoneResultMsg.Font = new Font("MS UI Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.lblHideDoneResultMsg.ForeColor = Color.Blue;
			this.lblHideDoneResultMsg.Location = new Point(111, 223);
			this.lblHideDoneResultMsg.Name = "lblHideDoneResultMsg";
			this.lblHideDoneResultMsg.Size = new Size(112, 13);
			this.lblHideDoneResultMsg.TabIndex = 1;
			this.lblHideDoneResultMsg.Text = "[結果の表示を消す]";
			this.lblHideDoneResultMsg.Click += new System.EventHandler(this.lblHideDoneResultMsg_Click);
			this.lblActDoneMsg.AutoSize = true;
			this.lblActDoneMsg.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblActDoneMsg.ForeColor = Color.Blue;
			this.lblActDoneMsg.Location = new Point(17, 9);
			this.lblActDoneMsg.Name = "lblActDoneMsg";
			this.lblActDoneMsg.Size = new Size(99, 16);
			this.lblActDoneMsg.TabIndex = 0;
			this.lblActDoneMsg.Text = "終了しました.";
			this.pnlWaitMsg.BackColor = Color.AliceBlue;
			this.pnlWaitMsg.Controls.Add(this.label3);
			this.pnlWaitMsg.Controls.Add(this.lblWaitMsg);
			this.pnlWaitMsg.Controls.Add(this.lblWaitMsg2);
			this.pnlWaitMsg.Location = new Point(182, 22);
			this.pnlWaitMsg.Name = "pnlWaitMsg";
			this.pnlWaitMsg.Size = new Size(363, 98);
			this.pnlWaitMsg.TabIndex = 0;
			this.pnlWaitMsg.Visible = false;
			this.pnlWaitMsg.Click += new System.EventHandler(this.pnlWaitMsg_Click);
			this.label3.AutoSize = true;
			this.label3.Location = new Point(18, 68);
			this.label3.Name = "label3";
			this.label3.Size = new Size(205, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "(混雑など通信状況によって遅い場合あり.)";
			this.lblWaitMsg.AutoSize = true;
			this.lblWaitMsg.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblWaitMsg.ForeColor = Color.Blue;
			this.lblWaitMsg.Location = new Point(17, 11);
			this.lblWaitMsg.Name = "lblWaitMsg";
			this.lblWaitMsg.Size = new Size(167, 16);
			this.lblWaitMsg.TabIndex = 1;
			this.lblWaitMsg.Text = "もう少しお待ちください...";
			this.lblWaitMsg2.AutoSize = true;
			this.lblWaitMsg2.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 128);
			this.lblWaitMsg2.ForeColor = Color.Blue;
			this.lblWaitMsg2.Location = new Point(17, 43);
			this.lblWaitMsg2.Name = "lblWaitMsg2";
			this.lblWaitMsg2.Size = new Size(134, 16);
			this.lblWaitMsg2.TabIndex = 0;
			this.lblWaitMsg2.Text = "表示まで あと少し.";
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 200;
			this.toolTip.IsBalloon = true;
			this.toolTip.ReshowDelay = 100;
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.menuPasteAmebaID,
				this.toolStripMenuItem4,
				this.menuCopyIDTab,
				this.menuCopyIDComma,
				this.toolStripMenuItem6,
				this.menuAddPackNGIDPeta,
				this.menuAddPackNGIDIine,
				this.menuAddPackNGIDPetaIine
			});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new Size(366, 148);
			this.menuPasteAmebaID.Name = "menuPasteAmebaID";
			this.menuPasteAmebaID.Size = new Size(365, 22);
			this.menuPasteAmebaID.Text = "Ameba IDリスト 貼り付け";
			this.menuPasteAmebaID.Click += new System.EventHandler(this.menuPasteAmebaID_Click);
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new Size(362, 6);
			this.menuCopyIDTab.Name = "menuCopyIDTab";
			this.menuCopyIDTab.Size = new Size(365, 22);
			this.menuCopyIDTab.Text = "AmebaIDリスト コピー(タブ区切り)";
			this.menuCopyIDTab.Click += new System.EventHandler(this.menuCopyIDTab_Click);
			this.menuCopyIDComma.Name = "menuCopyIDComma";
			this.menuCopyIDComma.Size = new Size(365, 22);
			this.menuCopyIDComma.Text = "AmebaIDリスト コピー(カンマ区切り)";
			this.menuCopyIDComma.Click += new System.EventHandler(this.menuCopyIDComma_Click);
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new Size(362, 6);
			this.menuAddPackNGIDPeta.Name = "menuAddPackNGIDPeta";
			this.menuAddPackNGIDPeta.Size = new Size(365, 22);
			this.menuAddPackNGIDPeta.Text = "自動ペタNG(×)のIDをすべて NG IDリストに追加";
			this.menuAddPackNGIDPeta.Click += new System.EventHandler(this.menuAddPackNGIDPeta_Click);
			this.menuAddPackNGIDIine.Name = "menuAddPackNGIDIine";
			this.menuAddPackNGIDIine.Size = new Size(365, 22);
			this.menuAddPackNGIDIine.Text = "自動いいねNG(×)のIDをすべて NG IDリストに追加";
			this.menuAddPackNGIDIine.Click += new System.EventHandler(this.menuAddPackNGIDIine_Click);
			this.menuAddPackNGIDPetaIine.Name = "menuAddPackNGIDPetaIine";
			this.menuAddPackNGIDPetaIine.Size = new Size(365, 22);
			this.menuAddPackNGIDPetaIine.Text = "自動ペタといいね両方NG(×)のIDをすべて NG IDリストに追加";
			this.menuAddPackNGIDPetaIine.Click += new System.EventHandler(this.menuAddPackNGIDPetaIine_Click);
			this.contextMenuStrip2.Items.AddRange(new ToolStripItem[]
			{
				this.menuPasteAmebaID2,
				this.toolStripSeparator1,
				this.menuCopyIDTab2,
				this.menuCopyIDComma2
			});
			this.contextMenuStrip2.Name = "contextMenuStrip2";
			this.contextMenuStrip2.Size = new Size(263, 76);
			this.menuPasteAmebaID2.Name = "menuPasteAmebaID2";
			this.menuPasteAmebaID2.Size = new Size(262, 22);
			this.menuPasteAmebaID2.Text = "NG Ameba IDリスト 貼り付け";
			this.menuPasteAmebaID2.Click += new System.EventHandler(this.menuPasteAmebaID2_Click);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(259, 6);
			this.menuCopyIDTab2.Name = "menuCopyIDTab2";
			this.menuCopyIDTab2.Size = new Size(262, 22);
			this.menuCopyIDTab2.Text = "NG AmebaIDリスト コピー(タブ区切り)";
			this.menuCopyIDTab2.Click += new System.EventHandler(this.menuCopyIDTab2_Click);
			this.menuCopyIDComma2.Name = "menuCopyIDComma2";
			this.menuCopyIDComma2.Size = new Size(262, 22);
			this.menuCopyIDComma2.Text = "NG AmebaIDリスト コピー(カンマ区切り)";
			this.menuCopyIDComma2.Click += new System.EventHandler(this.menuCopyIDComma2_Click);
			this.timerAutoStart.Interval = 5000;
			this.timerAutoStart.Tick += new System.EventHandler(this.timerAutoStart_Tick);
			this.searchModeMenuItem.DropDownItems.AddRange(new ToolStripItem[]
			{
				this.menuAmebaSearchMode1,
				this.menuAmebaSearchMode2
			});
			this.searchModeMenuItem.Name = "ameba検索モードの設定ToolStripMenuItem";
			this.searchModeMenuItem.Size = new Size(213, 22);
			this.searchModeMenuItem.Text = "Ameba検索モードの設定";
			this.menuAmebaSearchMode1.Name = "menuAmebaSearchMode1";
			this.menuAmebaSearchMode1.Size = new Size(152, 22);
			this.menuAmebaSearchMode1.Text = "検索モード1";
			this.menuAmebaSearchMode1.Click += new System.EventHandler(this.menuAmebaSearchMode1_Click);
			this.menuAmebaSearchMode2.Name = "menuAmebaSearchMode2";
			this.menuAmebaSearchMode2.Size = new Size(152, 22);
			this.menuAmebaSearchMode2.Text = "検索モード2";
			this.menuAmebaSearchMode2.Click += new System.EventHandler(this.menuAmebaSearchMode2_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(1234, 660);
			base.Controls.Add(this.splitContainer);
			base.Controls.Add(this.panelTop);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.MainMenuStrip = this.menuStrip;
			base.Name = "FormMain";
			base.StartPosition = FormStartPosition.Manual;
			this.Text = "FormMain";
			base.Load += new System.EventHandler(this.MainForm2_Load);
			base.Shown += new System.EventHandler(this.MainForm2_Shown);
			base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm2_KeyDown);
			this.panelTop.ResumeLayout(false);
			this.panelTop.PerformLayout();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((ISupportInitialize)this.splitContainer).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.panelListTop.ResumeLayout(false);
			this.panelListTop.PerformLayout();
			this.pnlGetIDWaitMsg.ResumeLayout(false);
			this.pnlGetIDWaitMsg.PerformLayout();
			this.pnlBreakTimeMsg.ResumeLayout(false);
			this.pnlBreakTimeMsg.PerformLayout();
			this.pnlActDoneMsg.ResumeLayout(false);
			this.pnlActDoneMsg.PerformLayout();
			this.pnlWaitMsg.ResumeLayout(false);
			this.pnlWaitMsg.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.contextMenuStrip2.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
