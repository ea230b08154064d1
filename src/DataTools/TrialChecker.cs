/*
 * Decides whether a trial that began on a given date is still within 30 days, and shows an expiry
 * message box when it is not.
 */
using System;
using System.Windows.Forms;

namespace DataTools
{
	// 試用期限チェック クラス
	public class TrialChecker
	{
		// 使用期限 - 定数
		private const int TrialDays = 30;
		// アプリケーション名
		private string appName;


		// コンストラクタ
		public TrialChecker( string name )
		{
			appName = name;


			return;
		}


		// 試用期限をチェック
		private bool IsWithinTrial( string startDate , int trialDays , ref int remainingDays )
		{
			string dateText = startDate;
			DateTime start;

			try
			{
				//--------------------------
				// 事前チェック

				if ( dateText.Length < 1 )	return false;

				// 文字列から日付型へ変更
				start = DateTime.Parse( dateText );
				//--------------------------
				TimeSpan tsFrom = DateTime.Now - start;	// 差の経過日数

				// TimeSpan.Days counts whole days, so 30 days and some hours after the start
				// leaves 0 remaining and is still valid, while day 31 gives -1 and ends the trial.
				int ss = tsFrom.Days;					// 構造体からその値を取得

				int tsNot = trialDays - ss;				// 残りの使用可能日数
				remainingDays = tsNot ;					// 値を渡す

				// 試用期限を過ぎている ( 終了 )
				if ( tsNot < 0 ) return false;
				//--------------------------

				return true;
			}
			catch( Exception em )
			{
				return false;
			}
		}



		// 試用期限を調べる
		public bool CheckTrial( string startDate )
		{
			try
			{
				//--------------------------
				// 試用期限を調べる
				int remainingDays = 0;

				// 日付が空の場合は、チェックしません
				if ( startDate.Length > 0 )

				{
					// An empty start date skips the check and passes. Unparsable text makes
					// IsWithinTrial return false and shows the expiry message.
					if ( IsWithinTrial( startDate , TrialDays , ref remainingDays ) == false )
					{
						// 試用期限切れ
						MessageBox.Show( "試用期限切れです." , "試用期限切れ" , MessageBoxButtons.OK , MessageBoxIcon.Exclamation );

						// 使用できない
						return false ;
					}
				}
				//--------------------------

				return true;
			}
			catch( Exception em )
			{
				return false;
			}
		}
	}
}
