/*
 * Collects user IDs through the form's Browser object into the ID list, using one of several
 * modes, and can also check whether favorite blogs still exist. SelectMode stores the chosen mode
 * in currentMode, then runs either RunModeWithReport or CheckFavoriteBlogExistence. Each of those
 * asks for confirmation or settings and opens a progress dialog through ShowProgress. Work started
 * through OnWorkStarted runs RunCurrentMode on the UI thread, and RunCurrentMode dispatches on
 * currentMode, so currentMode must hold the intended mode before work starts. Most collectors
 * finish by calling CopyPostsToIdList, which moves the Browser's results into the visible ID list.
 */
using System;
using System.Windows.Forms;
using App.Progress;

namespace AmebaAutomation
{
	public class AmebaIdFetcherForm : RecentFilesMenu
	{
		protected const int DelayMs = 300;

		/// <summary>
		/// The mode constants are the values of currentMode that both switches match. No mode uses
		/// the value 6.
		/// </summary>
		protected const int ModeAutoFetch = 1;

		protected const int ModeIineHistory = 2;

		protected const int ModeSearch = 3;

		protected const int ModeHashTagSearch = 4;

		protected const int ModeFavoritePages = 5;

		protected const int ModeIineUsers = 7;

		protected const int ModeBlogCheck = 8;

		/// <summary>
		/// Read by RunCurrentMode and RunCollection to choose the work. It starts as ModeAutoFetch.
		/// </summary>
		protected int currentMode;

		/// <summary>
		/// Reset and incremented by CountMissingBlogs, then shown in the summary by
		/// CheckFavoriteBlogExistence.
		/// </summary>
		private int missingBlogCount;

		public AmebaIdFetcherForm()
		{
			this.currentMode = ModeAutoFetch;
			this.missingBlogCount = 0;
		}

		protected override void OnWorkStarted()
		{
			// Invoke runs the delegate synchronously on the form's thread, because the work
			// touches the Browser and the list controls.
			WorkDelegate work = new WorkDelegate(this.RunCurrentMode);
			this.Invoke(work);
		}

		private void RunCurrentMode()
		{
			// Maps the stored mode to its worker. An unknown mode only writes to the console and
			// does no work.
			switch (this.currentMode)
			{
				case ModeAutoFetch:
				{
					this.RunCollection(ModeAutoFetch);
					return;
				}
				case ModeIineHistory:
				{
					this.RunCollection(ModeIineHistory);
					return;
				}
				case ModeSearch:
				{
					this.RunCollection(ModeSearch);
					return;
				}
				case ModeHashTagSearch:
				{
					this.RunCollection(ModeHashTagSearch);
					return;
				}
				case ModeFavoritePages:
				{
					this.RunCollection(ModeFavoritePages);
					return;
				}
				case ModeIineUsers:
				{
					this.RunCollection(ModeIineUsers);
					return;
				}
				case ModeBlogCheck:
				{
					this.RunExistenceCheck();
					return;
				}
				default:
				{
					Console.WriteLine("Default case");
					return;
				}
			}
		}

		protected void SelectMode(int mode)
		{
			this.SetBusyState(true, false);
			DataTools.Helpers.WaitSeconds(1);
			// ModeBlogCheck has its own flow. Every other known mode shares RunModeWithReport. An
			// unknown mode only logs, after the busy state has already been set.
			switch (mode)
			{
				case ModeAutoFetch:
				{
					this.currentMode = ModeAutoFetch;
					this.RunModeWithReport();
					return;
				}
				case ModeIineHistory:
				{
					this.currentMode = ModeIineHistory;
					this.RunModeWithReport();
					return;
				}
				case ModeSearch:
				{
					this.currentMode = ModeSearch;
					this.RunModeWithReport();
					return;
				}
				case ModeHashTagSearch:
				{
					this.currentMode = ModeHashTagSearch;
					this.RunModeWithReport();
					return;
				}
				case ModeFavoritePages:
				{
					this.currentMode = ModeFavoritePages;
					this.RunModeWithReport();
					return;
				}
				case ModeIineUsers:
				{
					this.currentMode = ModeIineUsers;
					this.RunModeWithReport();
					return;
				}
				case ModeBlogCheck:
				{
					this.currentMode = ModeBlogCheck;
					this.CheckFavoriteBlogExistence();
					return;
				}
				default:
				{
					Console.WriteLine("Default case");
					return;
				}
			}
		}

		/// <summary>
		/// Search and hashtag modes need their settings dialog accepted, while the remaining modes
		/// show a plain OK/Cancel prompt. Cancelling at any of these steps returns before the lists
		/// are touched.
		/// </summary>
		protected void RunModeWithReport()
		{
			if (this.currentMode != ModeSearch)
			{
				if (this.currentMode != ModeHashTagSearch)
				{
					if (this.currentMode != ModeFavoritePages)
					{
						if (MessageBox.Show("AmebaID取得 を開始します.", "開始確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
						{
							return;
						}
					}
					else
					{
						if (MessageBox.Show("すべてのお気に入りページから AmebaID取得を開始します.", "開始確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
						{
							return;
						}
					}
				}
				else
				{
					if (!this.ShowHashTagSearch())
					{
						return;
					}
				}
			}
			else
			{
				if (!this.ShowSearchSettings())
				{
					return;
				}
			}
			// Clearing is optional. Answering No keeps the existing IDs, which is why the added
			// count below is measured as a difference.
			if (this.Browser.GetResultCount() > 0 && MessageBox.Show("リストにAmebaIDがあります. クリアしますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				this.ResetLists();
			}
			int added;
			// The baseline is taken after the optional clear. For example, with 10 IDs kept and 25
			// after the run, the report shows 15.
			int countBefore = this.Browser.GetResultCount();
			// Places the dialog centred horizontally for a width of 375, and one fifth of the way
			// down the form.
			this.ShowProgress(ProgressDialog.ModeManual, this.Left + (this.Width - 375) / 2, this.Top + this.Height / 5, false, true, false);
			added = this.Browser.GetResultCount() - countBefore;
			string message;
			// Zero or fewer new IDs adds a hint that slow page loads may have caused the miss and
			// that the user should try again.
			if (added < 1)
			{
				message = added.ToString() + "件 の AmebaID を取得しました.\r\n\r\nページの表示等が遅く取得できなかった場合があります.\r\nもう一度 取得してみたください.";
			}
			else
			{
				message = added.ToString() + "件 の AmebaID を取得しました.";
			}
			MessageBox.Show(message, "AmebaID取得", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Any exception is swallowed and turns into false. The result is not checked by
		/// RunCurrentMode.
		/// </summary>
		private bool RunCollection(int mode)
		{
			bool flag;
			try
			{
				this.Browser.StopLoading();
				this.Browser.ShowScriptErrorDialogs(false);
				bool cancelled = false;
				// Dispatches on the field, not on the mode argument. In auto mode each enabled
				// source runs in a fixed order, and a cancel request after one source skips all
				// the later ones.
				switch (this.currentMode)
				{
					case ModeAutoFetch:
					{
						if (this.Options.PetaHistEnabled)
						{
							// The link-type filters must be set before CollectPetaPages reads
							// them.
							this.Browser.IncludeAmeblo = this.Options.PetaRootBlogEnabled;
							this.Browser.IncludeProfile = this.Options.PetaRootProfileEnabled;
							this.Browser.IncludeEmptyLinks = this.Options.PetaRootSpaceEnabled;
							this.Browser.IncludeNow = this.Options.PetaRootNowEnabled;
							this.Browser.CollectPetaPages(this.Options.PetaHistCount);
							cancelled = this.IsCancelRequested();
						}
						if (!cancelled && this.Options.BlogUpdateEnabled)
						{
							this.Browser.RunChecklistScrape();
							cancelled = this.IsCancelRequested();
						}
						if (!cancelled && this.Options.IineHistEnabled)
						{
							this.Browser.CollectIineEntries(this.Options.IineHistCount);
							cancelled = this.IsCancelRequested();
						}
						if (!cancelled && this.Options.ReaderEnabled)
						{
							this.Browser.CollectFavorites(this.Options.ReaderCount);
							cancelled = this.IsCancelRequested();
						}
						if (!cancelled && this.Options.AmemberEnabled)
						{
							this.Browser.CollectOwnerList(this.Options.AmemberCount);
							cancelled = this.IsCancelRequested();
						}
						break;
					}
					case ModeIineHistory:
					{
						this.Browser.CollectIineEntries(this.Options.IineHistCount);
						break;
					}
					case ModeSearch:
					{
						this.Browser.RunSearch();
						break;
					}
					case ModeHashTagSearch:
					{
						this.Browser.CollectBlogs();
						break;
					}
					case ModeIineUsers:
					{
						this.Browser.CollectUserEntries(this.Options.IineHistCount);
						break;
					}
					case ModeFavoritePages:
					{
						this.CollectFromFavoritePages();
						break;
					}
				}
				// Runs for every mode. An exception earlier in the method skips this copy, so the
				// list is left unchanged.
				this.CopyPostsToIdList();
				flag = true;
			}
			catch (Exception)
			{
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Applies three filters in order: duplicates for the selected account, excluded IDs, then
		/// invalid entries. The first one that returns false stops the chain. On success the rows
		/// are cleared and refilled, so the list mirrors the filtered results.
		/// </summary>
		protected bool TryCollectIds()
		{
			bool flag;
			try
			{
				if (!this.Browser.RemoveDuplicateEntries(this.Account.GetSelectedID()))
				{
					flag = false;
				}
				else
				{
					if (!this.MarkExcludedIds())
					{
						flag = false;
					}
					else
					{
						if (!this.Browser.PurgeInvalidEntries())
						{
							flag = false;
						}
						else
						{
							this.PostIds.ClearRows();
							this.CopyPostsToIdList();
							flag = true;
						}
					}
				}
			}
			catch (Exception)
			{
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Each unpinned result is compared with every excluded ID, and the result is unset on the
		/// first match. An empty exclusion list or an empty result list returns true without doing
		/// any work.
		/// </summary>
		private bool MarkExcludedIds()
		{
			bool flag;
			try
			{
				int index;
				int excludedIndex;
				int excludedCount = this.NgIds.GetRowCount();
				if (excludedCount == 0)
				{
					flag = true;
				}
				else
				{
					int idCount = this.Browser.GetResultCount();
					if (idCount == 0)
					{
						flag = true;
					}
					else
					{
						for (index = 0; index < idCount; index++)
						{
							if (!this.Browser.IsResultPinned(index))
							{
								string id = this.Browser.GetResultTitle(index);
								for (excludedIndex = 0; excludedIndex < excludedCount; excludedIndex++)
								{
									string excludedId = this.NgIds.GetIdAt(excludedIndex);
									if (DataTools.Helpers.IsEqual(id, excludedId, true))
									{
										this.Browser.SetResultUnset(index);
										break;
									}
								}
							}
						}
						flag = true;
					}
				}
			}
			catch (Exception)
			{
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Scrapes only the page of the selected account. The include filters are set first, and
		/// the busy state is changed around the scrape.
		/// </summary>
		protected bool TryFetchAllIds()
		{
			bool flag;
			try
			{
				this.Browser.StopLoading();
				this.SetBusyState(true, false);
				DataTools.Helpers.WaitSeconds(1);
				this.Browser.IncludeAmeblo = this.Options.PetaRootBlogEnabled;
				this.Browser.IncludeProfile = this.Options.PetaRootProfileEnabled;
				this.Browser.IncludeEmptyLinks = this.Options.PetaRootSpaceEnabled;
				this.Browser.IncludeNow = this.Options.PetaRootNowEnabled;
				this.Browser.SetPageUrl(this.Account.GetSelectedID());
				this.SetBusyState(true, true);
				int count = this.Browser.ScrapeCurrentPage();
				this.SetBusyState(false, false);
				this.CopyPostsToIdList();
				string message;
				if (count == 0)
				{
					message = count.ToString() + "件 AmebaID取得しました.";
				}
				else
				{
					message = count.ToString() + "件 AmebaID取得しました.";
				}
				MessageBox.Show(message, "AmebaID取得", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				flag = true;
			}
			catch (Exception)
			{
				// Clears the busy state on failure so the form is not left busy.
				this.SetBusyState(false, false);
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Asks for confirmation, runs a progress dialog centred on the parent, then always shows
		/// the finished message, whatever the dialog did.
		/// </summary>
		private void CheckSubscribedBlogs()
		{
			if (MessageBox.Show("自分が読者登録してるブログをチェックしますか？", "開始確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				return;
			}
			this.ShowProgress(ProgressDialog.ModeCenterParent, 0, 0, false, true, true);
			MessageBox.Show("読者登録済みブログのチェック終えました.", "読者登録済みブログのチェック", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		protected void CheckFavoriteBlogExistence()
		{
			if (MessageBox.Show("お気に入りのブログ(あなたが読者登録したブログ)の 存在有無 を確認します. よろしいですか？", "開始確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				return;
			}
			// Clears the lists so the indexes used in CountMissingBlogs start from the favorites
			// alone.
			this.ResetLists();
			this.ShowProgress(ProgressDialog.ModeCenterParent, 0, 0, false, true, true);
			MessageBox.Show(string.Concat("有無確認終えました. (見つからないブログ数 : ", this.missingBlogCount.ToString(), " 件)"), "終了", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Loads every favorite, copies the favorites into the list, then probes each row. Any
		/// exception returns false.
		/// </summary>
		private bool RunExistenceCheck()
		{
			bool flag;
			try
			{
				this.Browser.StopLoading();
				this.Browser.CollectAllFavorites();
				this.CopyPostsToIdList();
				this.CountMissingBlogs();
				flag = true;
			}
			catch (Exception)
			{
				flag = false;
			}
			return flag;
		}

		private void CountMissingBlogs()
		{
			try
			{
				// Resetting the count first means an empty list reports 0 missing blogs.
				this.missingBlogCount = 0;
				int index;
				int total = this.Browser.GetResultCount();
				if (total <= 0)
				{
					return;
				}
				this.Browser.ShowScriptErrorDialogs(false);
				index = 0;
				// A cancel request breaks the loop and keeps the partial count. The progress text
				// shows the entries already done, so "3/10" is shown while the fourth entry is
				// being checked.
				while (index < total)
				{
					if (this.IsCancelRequested())
					{
						break;
					}
					else
					{
						string progress = string.Concat(index.ToString(), "/", total.ToString(), "件 終えてます...");
						this.SetDetailText(progress);
						this.PostIds.SelectRow(index);
						// A page that fails to load gets an empty status and counts as missing.
						// Otherwise the row's status shows the page title.
						if (!this.Browser.TryLoadPage(index))
						{
							this.PostIds.SetStatus(index, "");
							this.missingBlogCount++;
						}
						else
						{
							this.PostIds.SetStatus(index, this.Browser.GetPageTitle());
						}
						// Waits one second per entry, so 60 favorites take at least a minute.
						DataTools.Helpers.WaitSeconds(1);
						index++;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The dialog edits SearchKeywords by reference. The keywords are applied to the Browser
		/// and saved only when the dialog returns OK.
		/// </summary>
		private bool ShowSearchSettings()
		{
			bool flag;
			try
			{
				SearchSettingsDialog dialog = new SearchSettingsDialog(ref this.SearchKeywords);
				dialog.ShowDialog();
				if (dialog.DialogResult != DialogResult.OK)
				{
					flag = false;
				}
				else
				{
					this.Browser.ApplySettings(ref this.SearchKeywords);
					this.SearchKeywords.Save();
					flag = true;
				}
			}
			catch (Exception)
			{
				flag = false;
			}
			return flag;
		}

		private bool ShowHashTagSearch()
		{
			bool flag;
			try
			{
				// On OK, the dialog's tag and maximum ID count are passed to the Browser before
				// collection starts.
				HashTagSearchDialog dialog = new HashTagSearchDialog();
				dialog.ShowDialog();
				if (dialog.DialogResult != DialogResult.OK)
				{
					flag = false;
				}
				else
				{
					this.Browser.SetSearch(dialog.SearchTag, dialog.MaxIdCount);
					flag = true;
				}
			}
			catch (Exception)
			{
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Walks the slots of the current favorites list and skips the unset ones. The list is
		/// copied after each page, so it grows page by page.
		/// </summary>
		private bool CollectFromFavoritePages()
		{
			bool flag;
			try
			{
				this.Browser.StopLoading();
				this.Browser.IncludeAmeblo = this.Options.PetaRootBlogEnabled;
				this.Browser.IncludeProfile = this.Options.PetaRootProfileEnabled;
				this.Browser.IncludeEmptyLinks = this.Options.PetaRootSpaceEnabled;
				this.Browser.IncludeNow = this.Options.PetaRootNowEnabled;
				this.Browser.ResetState();
				int pageCount = this.Favorites.GetSlotCount(this.CurrentListIndex);
				for (int index = 0; index < pageCount; index++)
				{
					if (this.Favorites.IsEntrySet(this.CurrentListIndex, index))
					{
						string pageUrl = this.Favorites.GetEntryUrl(this.CurrentListIndex, index);
						((IineSession)this.Browser).OpenPage(pageUrl);
						this.CopyPostsToIdList();
					}
				}
				flag = true;
			}
			catch (Exception)
			{
				flag = false;
			}
			return flag;
		}

		/// <summary>
		/// Reports the total result count, not the number newly added, because no baseline is
		/// taken. A zero count adds a hint to change the search mode setting.
		/// </summary>
		protected void RunSettingsFetch()
		{
			try
			{
				if (this.ShowSearchSettings())
				{
					this.Browser.RunSearch();
					this.CopyPostsToIdList();
					int count = this.Browser.GetResultCount();
					string message;
					if (count < 1)
					{
						message = count.ToString() + "件 の AmebaID を取得しました.\r\n\r\nページの表示等が遅く取得できなかった場合があります.\r\nもう一度 取得してみたください.\r\n\r\n(※または、メニューの[設定]-[アメーバ検索モード]を変えてみてください.)";
					}
					else
					{
						message = count.ToString() + "件 の AmebaID を取得しました.";
					}
					MessageBox.Show(message, "AmebaID取得", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception)
			{
			}
		}

		public void RefreshView()
		{
		}

		/// <summary>
		/// Signature used to marshal RunCurrentMode through Invoke.
		/// </summary>
		private delegate void WorkDelegate();
	}
}
