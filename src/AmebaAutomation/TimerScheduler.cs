/*
 * Holds one daily trigger time for the form. ShowSettingsDialog lets the user edit Timing, saves
 * it and calls SetScheduledTime. That method puts today's date on Timing's hour, minute and second
 * and moves the result a day ahead once Timing.StartTime has passed, recording this in isNextDay.
 * FormatScheduledTime turns the stored time into Japanese 12-hour text, and IsTimeReached compares
 * the clock against scheduledTime. Both read only what the last SetScheduledTime run left.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.Net.NetworkInformation;
using System.Management;

namespace AmebaAutomation
{
	public class TimerScheduler : LikeForm
	{
		#region バージョン設定

		// アプリケーションバージョン
		protected const string AppVersion = "4.0.3.1";

		#endregion

		#region フィールド

		// 予約日時
		private DateTime scheduledTime;

		// 翌日フラグ
		private bool isNextDay;

		#endregion

		public TimerScheduler()
		{
			// フィールド初期化
			isNextDay = false;
		}

		#region バージョン表示
		protected void ShowAboutDialog()
		{
			try
			{
				Forms.VersionDialog ver = new Forms.VersionDialog("ペタ支援犬ペーター, Version " + AppVersion, "Copyright (C) 2017 sample-vendor.example", "https://sample-vendor.example/", "Shibainu");
				ver.ShowDialog();
			}
			catch (Exception)
			{
			}
			finally
			{
			}
		}
		#endregion

		#region メニュー[ヘルプ] - [タイマー設定]
		// タイマー設定ダイアログ表示
		protected bool ShowSettingsDialog()
		{
			bool ret = false;

			// Without posts the dialog never opens and false is returned, whichever message box
			// button is pressed.
			if (!HasPosts())
			{
				MessageBox.Show("AmebaIDが取得されていません. IDを取得してからタイマー設定をしてください.", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
				return ret;
			}

			using AutoProcTimerDialog frm = new AutoProcTimerDialog(ref Timing);
			frm.ShowDialog();

			if (frm.DialogResult == DialogResult.OK)
			{
				// Only an OK result saves and reschedules; a cancelled dialog leaves the earlier
				// scheduledTime in place.
				Timing.Save();

				// 時刻に日付を付加
				SetScheduledTime();

				ret = true;
			}

			return ret;
		}

		// ユーザー指定予約時刻設定
		// 時刻に日付を付加
		private void SetScheduledTime()
		{
			try
			{
				// 現在日付を取得
				DateTime nowDate = DateTime.Now;
                // The date comes from the same Now reading used for the comparison below, so both
                // agree even across midnight.
                scheduledTime = new DateTime(nowDate.Year, nowDate.Month, nowDate.Day,
                                                                    Timing.Hour, Timing.Minute, Timing.Second);

				// 現在時刻と比較
				TimeSpan nowTime = nowDate.TimeOfDay;
				isNextDay = false;
				// The cutoff is checked against Timing.StartTime, and a time equal to now already
				// counts as passed. For example, at 14:00 a setting of 9:30:00 moves to 9:30:00
				// tomorrow.
				if (TimeSpan.Compare(nowTime, Timing.StartTime) >= 0)
				{
					// 翌日に設定
					scheduledTime = scheduledTime.AddDays(1);
					isNextDay = true;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
			}
		}

		/// <summary>
		/// ユーザー指定予約時刻文字列生成
		/// </summary>
		/// <returns>ユーザー指定予約時刻文字列</returns>
		protected string FormatScheduledTime()
		{
			string Time = "";
			int iHour;

			if(isNextDay == true)
			{
				// 翌日
				Time = "翌日 ";
			}

			// ユーザー指定予約時刻
			if (Timing.Hour <= 11)
			{
				// 午前
				Time = Time + "午前" + Timing.Hour.ToString() + "時";
			}
			else
			{
				// 午後
				iHour = Timing.Hour - 12;
				// Hour 12 gives 0 here and is shown as 午後12時, while hour 0 stays 午前0時. Minutes and
				// seconds are not padded, so 13:05:07 becomes 午後1時5分7秒.
				if(iHour == 0)
				{
					iHour = 12;
				}
				Time = Time + "午後" + iHour.ToString() + "時";
			}
			Time = Time + Timing.Minute.ToString() + "分";
			Time = Time + Timing.Second.ToString() + "秒";

			return Time;
		}

		/// <summary>
		/// ユーザー指定予約時刻判定
		/// </summary>
		/// <returns>true:ユーザー指定予約時刻,false:not ユーザー指定予約時刻</returns>
		protected bool IsTimeReached()
		{
			try
			{
				// Until SetScheduledTime has run, scheduledTime holds DateTime.MinValue, so this
				// returns true.
				if (DateTime.Compare(DateTime.Now, scheduledTime) >= 0)
				{
					return true;
				}
			}
			catch (Exception)
			{
			}
			finally
			{
			}

			return false;
		}

		#endregion
	}
}
