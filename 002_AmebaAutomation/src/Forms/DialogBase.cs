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
		/// <summary>
		/// 次の閉じる操作を一度だけ取り消す
		/// </summary>
		public bool CancelNextClose { get; set; }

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
