using System;
using System.Windows.Forms;

namespace AmebaAutomation
{
	public class AmebaIdFetcherForm : RecentFilesMenu
	{
		protected const int DelayMs = 300;

		protected const int ModeSingleBlog = 1;

		protected const int ModeBlogList = 2;

		protected const int ModeFavoritesCheck = 3;

		protected const int ModeFollowers = 4;

		protected const int ModeFavoritePages = 5;

		protected const int ModeUrlFile = 7;

		protected const int ModeBlogCheck = 8;

		protected int currentMode;

		private int missingBlogCount;

		public AmebaIdFetcherForm()
		{
			this.currentMode = 1;
			this.missingBlogCount = 0;
		}

		protected virtual void SetBusyState(bool busy, bool lockControls)
		{
		}

		protected override void StartWork()
		{
			base.StartWork();
			WorkDelegate work = new WorkDelegate(this.RunCurrentMode);
			this.Invoke(work);
		}

		private void RunCurrentMode()
		{
			switch (this.currentMode)
			{
				case 1:
				{
					this.RunCollection(1);
					return;
				}
				case 2:
				{
					this.RunCollection(2);
					return;
				}
				case 3:
				{
					this.RunCollection(3);
					return;
				}
				case 4:
				{
					this.RunCollection(4);
					return;
				}
				case 5:
				{
					this.RunCollection(5);
					return;
				}
				case 7:
				{
					this.RunCollection(7);
					return;
				}
				case 8:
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
			this.bhn(true, false);
			DataTools.Helpers.WaitSeconds(1);
			switch (mode)
			{
				case 1:
				{
					this.currentMode = 1;
					this.RunModeWithReport();
					return;
				}
				case 2:
				{
					this.currentMode = 2;
					this.RunModeWithReport();
					return;
				}
				case 3:
				{
					this.currentMode = 3;
					this.RunModeWithReport();
					return;
				}
				case 4:
				{
					this.currentMode = 4;
					this.RunModeWithReport();
					return;
				}
				case 5:
				{
					this.currentMode = 5;
					this.RunModeWithReport();
					return;
				}
				case 7:
				{
					this.currentMode = 7;
					this.RunModeWithReport();
					return;
				}
				case 8:
				{
					this.currentMode = 8;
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

		protected void RunModeWithReport()
		{
			if (this.currentMode != 3)
			{
				if (this.currentMode != 4)
				{
					if (this.currentMode != 5)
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
			if (this.bgc.aga() > 0 && MessageBox.Show("リストにAmebaIDがあります. クリアしますか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				this.bgv();
			}
			int added;
			int countBefore = this.bgc.aga();
			this.mc(1, this.Left + (this.Width - 375) / 2, this.Top + this.Height / 5, false, true, false);
			added = this.bgc.aga() - countBefore;
			string message;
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

		private bool RunCollection(int mode)
		{
			bool flag;
			try
			{
				this.bgc.py();
				this.bgc.pz(false);
				bool cancelled = false;
				switch (this.currentMode)
				{
					case 1:
					{
						if (this.bfx.ccu)
						{
							this.bgc.IncludeAmeblo = this.bfx.cde;
							this.bgc.IncludeProfile = this.bfx.cdf;
							this.bgc.IncludeEmptyLinks = this.bfx.cdg;
							this.bgc.IncludeNow = this.bfx.cdh;
							this.bgc.CollectPetaPages(this.bfx.cdi);
							cancelled = this.mj();
						}
						if (!cancelled && this.bfx.ccv)
						{
							this.bgc.RunChecklistScrape();
							cancelled = this.mj();
						}
						if (!cancelled && this.bfx.cda)
						{
							this.bgc.ana(this.bfx.cdb);
							cancelled = this.mj();
						}
						if (!cancelled && this.bfx.ccw)
						{
							this.bgc.CollectFavorites(this.bfx.ccx);
							cancelled = this.mj();
						}
						if (!cancelled && this.bfx.ccy)
						{
							this.bgc.CollectOwnerList(this.bfx.ccz);
							cancelled = this.mj();
						}
						break;
					}
					case 2:
					{
						this.bgc.ana(this.bfx.cdb);
						break;
					}
					case 3:
					{
						this.bgc.aez();
						break;
					}
					case 4:
					{
						this.bgc.aok();
						break;
					}
					case 7:
					{
						this.bgc.aoa(this.bfx.cdb);
						break;
					}
					case 5:
					{
						this.CollectFromFavoritePages();
						break;
					}
				}
				this.bgw();
				flag = true;
			}
			catch (Exception)
			{
				flag = false;
			}
			return flag;
		}

		protected bool TryCollectIds()
		{
			bool flag;
			try
			{
				if (!this.bgc.RemoveDuplicateEntries(this.bfw.wg()))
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
						if (!this.bgc.PurgeInvalidEntries())
						{
							flag = false;
						}
						else
						{
							this.bgf.hg();
							this.bgw();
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

		private bool MarkExcludedIds()
		{
			bool flag;
			try
			{
				int index;
				int excludedIndex;
				int excludedCount = this.bgg.hl();
				if (excludedCount == 0)
				{
					flag = true;
				}
				else
				{
					int idCount = this.bgc.aga();
					if (idCount == 0)
					{
						flag = true;
					}
					else
					{
						for (index = 0; index < idCount; index++)
						{
							if (!this.bgc.age(index))
							{
								string id = this.bgc.agb(index);
								for (excludedIndex = 0; excludedIndex < excludedCount; excludedIndex++)
								{
									string excludedId = this.bgg.bkf(excludedIndex);
									if (DataTools.Helpers.IsEqual(id, excludedId, true))
									{
										this.bgc.agf(index);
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

		protected bool TryFetchAllIds()
		{
			bool flag;
			try
			{
				this.bgc.py();
				this.bhn(true, false);
				DataTools.Helpers.WaitSeconds(1);
				this.bgc.IncludeAmeblo = this.bfx.cde;
				this.bgc.IncludeProfile = this.bfx.cdf;
				this.bgc.IncludeEmptyLinks = this.bfx.cdg;
				this.bgc.IncludeNow = this.bfx.cdh;
				this.bgc.SetPageUrl(this.bfw.wg());
				this.SetBusyState(true, true);
				int count = this.bgc.akc();
				this.SetBusyState(false, false);
				this.bgw();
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
				this.SetBusyState(false, false);
				flag = false;
			}
			return flag;
		}

		private void CheckSubscribedBlogs()
		{
			if (MessageBox.Show("自分が読者登録してるブログをチェックしますか？", "開始確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				return;
			}
			this.mc(0, 0, 0, false, true, true);
			MessageBox.Show("読者登録済みブログのチェック終えました.", "読者登録済みブログのチェック", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		protected void CheckFavoriteBlogExistence()
		{
			if (MessageBox.Show("お気に入りのブログ(あなたが読者登録したブログ)の 存在有無 を確認します. よろしいですか？", "開始確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				return;
			}
			this.bgv();
			this.mc(0, 0, 0, false, true, true);
			MessageBox.Show(string.Concat("有無確認終えました. (見つからないブログ数 : ", this.missingBlogCount.ToString(), " 件)"), "終了", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private bool RunExistenceCheck()
		{
			bool flag;
			try
			{
				this.bgc.py();
				this.bgc.CollectAllFavorites();
				this.bgw();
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
				this.missingBlogCount = 0;
				int index;
				int total = this.bgc.aga();
				if (total <= 0)
				{
					return;
				}
				this.bgc.pz(false);
				index = this.bgc.aga();
				while (index < total)
				{
					if (this.mj())
					{
						break;
					}
					else
					{
						string progress = string.Concat(index.ToString(), "/", total.ToString(), "件 終えてます...");
						this.mk(progress);
						this.bgf.hs(index);
						if (!this.bgc.ads(index))
						{
							this.bgf.bpo(index, "");
							this.missingBlogCount++;
						}
						else
						{
							this.bgf.bpo(index, this.bgc.adl());
						}
						DataTools.Helpers.WaitSeconds(1);
						index++;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private bool ShowSearchSettings()
		{
			bool flag;
			try
			{
				SearchSettingsDialog dialog = new SearchSettingsDialog(ref this.bga);
				dialog.ShowDialog();
				if (dialog.DialogResult != DialogResult.OK)
				{
					flag = false;
				}
				else
				{
					this.bgc.aey(ref this.bga);
					this.bga.ahw();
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
				HashTagSearchDialog dialog = new HashTagSearchDialog();
				dialog.ShowDialog();
				if (dialog.DialogResult != DialogResult.OK)
				{
					flag = false;
				}
				else
				{
					this.bgc.aoj(dialog.SearchTag, dialog.MaxIdCount);
					flag = true;
				}
			}
			catch (Exception)
			{
				flag = false;
			}
			return flag;
		}

		private bool CollectFromFavoritePages()
		{
			bool flag;
			try
			{
				this.bgc.py();
				this.bgc.IncludeAmeblo = this.bfx.cde;
				this.bgc.IncludeProfile = this.bfx.cdf;
				this.bgc.IncludeEmptyLinks = this.bfx.cdg;
				this.bgc.IncludeNow = this.bfx.cdh;
				this.bgc.anv();
				int pageCount = this.bgb.ajc(this.CurrentListIndex);
				for (int index = 0; index < pageCount; index++)
				{
					if (this.bgb.ajd(this.CurrentListIndex, index))
					{
						string pageUrl = this.bgb.ajf(this.CurrentListIndex, index);
						this.bgc.anw(pageUrl);
						this.bgw();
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

		protected void RunSettingsFetch()
		{
			try
			{
				if (this.ShowSearchSettings())
				{
					this.bgc.aez();
					this.bgw();
					int count = this.bgc.aga();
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

		private delegate void WorkDelegate();
	}
}
