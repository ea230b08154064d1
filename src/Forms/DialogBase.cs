/*
 * Makes buttons that carry a DialogResult close the dialog only after their Click handlers
 * attached before load have run. On load it walks the nested controls, clears each such button's
 * DialogResult, and adds a Click handler that sets the form's DialogResult instead.
 * CancelNextClose is read by that handler and by OnFormClosing, so whichever comes first swallows
 * one close and clears the flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Forms
{
	/// <summary>
	/// ダイアログの基本クラス
	/// </summary>
	public class DialogBase : Form
	{
		private bool cancelNextClose;

		/// <summary>
		/// 次の閉じる操作を一度だけ取り消す
		/// </summary>
		public bool CancelNextClose
		{
			get
			{
				return cancelNextClose;
			}
			set
			{
				cancelNextClose = value;
			}
		}

		/// <summary>
		/// DialogResult を持つボタンは、その Click の処理が終わってから閉じる
		/// (Mono ではボタンの DialogResult が Click の処理より先にダイアログを閉じるため)
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			CloseAfterClick( Controls );
		}

		private void CloseAfterClick( Control.ControlCollection controls )
		{
			foreach ( Control control in controls )
			{
				Button button = control as Button;
				if ( button != null && button.DialogResult != DialogResult.None )
				{
					// The value is captured per button before it is cleared, so each closure sets
					// its own button's result.
					DialogResult result = button.DialogResult;
					button.DialogResult = DialogResult.None;
					button.Click += delegate
					{
						if ( CancelNextClose )
						{
							CancelNextClose = false;
							return;
						}
						DialogResult = result;
					};
				}
				// Recursion reaches buttons inside panels or group boxes; buttons added after
				// OnLoad keep their DialogResult unchanged.
				CloseAfterClick( control.Controls );
			}
		}

		protected override void OnFormClosing( FormClosingEventArgs e )
		{
			if ( CancelNextClose )
			{
				CancelNextClose = false;
				e.Cancel = true;
			}
			base.OnFormClosing( e );
		}
	}
}
