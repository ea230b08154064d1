/*
 * Shows a modal progress dialog while a form's long-running work runs on a background thread, plus
 * a simpler dialog that closes itself on a timer. A BaseForm subclass calls ShowProgress, which
 * creates a ProgressDialog owned by the form and blocks in ShowDialog. The dialog's Load handler
 * calls the owner's StartWork, which starts RunWorkAndClose on a WorkerThread. That thread runs
 * the subclass's OnWorkStarted, then marshals CloseProgressWindow onto the dialog's thread to
 * close and dispose the dialog, which lets ShowDialog return. The pause and cancel buttons act
 * through the owner's worker or through a flag the work can poll with IsCancelRequested.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace App.Progress
{
    #region base class
    /// <summary>
    /// Created and shown by BaseForm.ShowProgress. Owner must be a BaseForm, because both Load and
    /// the pause button cast it to one.
    /// </summary>
    public class ProgressDialog : Form
    {
        // about talking.
        private bool isCancelRequested = false;   // tell progressdialog (true, false)
        private bool isPaused = false;            // tell progressdialog (true:pause, false: retry)

        // 表示位置
        public const int ModeCenterParent = 0;	// center with parent
        /// <summary>
        /// Values for positionMode. Any other value falls to the default branch and is centered on the
        /// parent.
        /// </summary>
        public const int ModeManual = 1;	// any position
        public const int ModeCenterScreen = 2;	// center of screen


        // 必須
        private System.ComponentModel.IContainer components = null;

        // 設計
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonPause;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private Label label3;                                       // 詳細情報


        /// <summary>
        /// Init
        /// </summary>
        public ProgressDialog(int positionMode, int x, int y )
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            isCancelRequested = false;
            isPaused = false;
            // The detail label starts hidden; ShowProgress turns it on through SetDetailVisible
            // when asked.
            label3.Visible = false;

            //
            // 開始時に移動制御
            //
            switch (positionMode)
            {
                default:
                // 表示位置
                case ModeCenterParent: // center with parent
                {
                    // Parent のセンタに表示
                    StartPosition = FormStartPosition.CenterParent;

                    break;
                } // case
                case ModeManual: // any position
                {
                    // 位置指定
                    StartPosition = FormStartPosition.Manual;
                    // Location takes effect only with a Manual start position. The 375x135 size
                    // replaces the designer's client size only in this mode.
                    Location = new System.Drawing.Point(x, y);
                    // サイズ
                    this.Size = new System.Drawing.Size(375, 135);
                    break;
                } // case
                case ModeCenterScreen: // center of screen
                {
                    // 画面のセンタに表示
                    StartPosition = FormStartPosition.CenterScreen;
                    break;
                } // case
            } // switch( )
        } // Constructor( )


        //////////////////////////////////////////////////////////////////////////
        // event proc
        //////////////////////////////////////////////////////////////////////////

        // ダイアログのロード時に実行 init
        private void ProgressDialog_Load(object sender, EventArgs e)
        {
            // Any exception, including a failed cast of Owner to BaseForm, is swallowed here. In
            // that case no work starts and the dialog stays open.
            try
            {
                //
                System.Threading.Thread.Sleep(10);

                // Visibleになるのを待機する
                while (!this.Visible)
                {
                    // Polls in 10 ms steps until Visible is true, then starts the owner's work.
                    System.Threading.Thread.Sleep(10);  // すこし待機
                }

                // Parentはすべて存在しているはず
                ((BaseForm)this.Owner).StartWork();
            }
            catch (Exception ex)
            {
            }
        }

        
        /// <summary>
        /// 一時停止可能
        /// </summary>
        public void SetSuspendVisible(bool bVisible)
        {
            buttonPause.Visible = bVisible;
        }

        /// <summary>
        /// 中止可能
        /// </summary>
        public void SetAbortVisible(bool bVisible)
        {
            buttonCancel.Visible = bVisible;
        }

        public bool IsCancelRequested()
        {
            return isCancelRequested;
        }
        public void SetDetailVisible(bool bVisible)
        {
            label3.Visible = bVisible;
        }

        public void SetDetailText(string s)
        {
            try
            {
                // Any exception from setting the label is swallowed, leaving the previous text.
                // Called from the worker thread, the text is set on the dialog's thread.
                if (label3.InvokeRequired)
                {
                    label3.Invoke(new Action<string>(SetDetailText), s);
                    return;
                }
                label3.Text = s;
            }
            catch (Exception ex)
            {
            }
        }

        // clk btnCancel
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancelling only sets the flag that BaseForm.IsCancelRequested reports. The work
            // keeps running until it checks the flag and returns.
            isCancelRequested = true;

            label3.Text = "もう しばらくしたら終えます.";
            label3.Visible = true;
        }


        private void buttonRetry_Click(object sender, EventArgs e)
        {
            // The button toggles. The first click suspends the owner's worker thread and relabels
            // the button; the next click resumes it. isPaused records which of the two states the
            // button is in.
            if (isPaused == false)
            {
                // process suspend
                ((BaseForm)this.Owner).PauseWork();
                buttonPause.Text = "再開";
                isPaused = true;
            }
            else
            {
                // process resume
                ((BaseForm)this.Owner).ResumeWork();
                buttonPause.Text = "一時停止";
                isPaused = false;
            }
        }


        //////////////////////////////////////////////////////////////////////////
        // dispose
        //////////////////////////////////////////////////////////////////////////

        // ProgressDialogで使用しているFormを明示的に開放する
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // 設計画面で登録されたオブジェクトを開放する
                components.Dispose();           // components : メンバを識別するための代名詞
            }

            base.Dispose(disposing);
        }


        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容を、コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonPause = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(246, 23);
            this.buttonCancel.Name = "btnAbort";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "中止";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // btnSuspend
            // 
            this.buttonPause.Location = new System.Drawing.Point(246, 63);
            this.buttonPause.Name = "btnSuspend";
            this.buttonPause.Size = new System.Drawing.Size(75, 23);
            this.buttonPause.TabIndex = 1;
            this.buttonPause.Text = "一時停止";
            this.buttonPause.UseVisualStyleBackColor = true;
            this.buttonPause.Click += new System.EventHandler(this.buttonRetry_Click);
            // 
            // lblProgress
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(29, 26);
            this.label1.Name = "lblProgress";
            this.label1.Size = new System.Drawing.Size(149, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "がんばっています... ....〆(･ω･。)";
            // 
            // lblProgress2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(31, 52);
            this.label2.Name = "lblProgress2";
            this.label2.Size = new System.Drawing.Size(131, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "少しだけ待ってください。。。";
            // 
            // lblProgress3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(151, 74);
            this.label3.Name = "lblProgress3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "-";
            this.label3.Visible = false;
            // 
            // ProgressDg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 107);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonPause);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyProgressDlg";
            this.Text = "処理中...";
            this.Load += new System.EventHandler(this.ProgressDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion

    /// 応用 **************************************************************
    public class BaseForm : Form
    {
        /// <summary>
        /// Non-null only between ShowProgress and CloseProgressWindow. The worker thread polls it,
        /// and the forwarding methods below return defaults while it is null.
        /// </summary>
        protected ProgressDialog ProgressWindow;
        private WorkerThread worker;           // Worker1

        public BaseForm()
        {
            //
            worker = new WorkerThread();           // Worker1;
        }


        /// <summary>
        /// ブロッキング型関数を開始し、外観を制御する
        /// </summary>
        /// <returns></returns>
        protected void ShowProgress(int positionMode, int x, int y, bool pauseVisible, bool abortVisible, bool detailVisible)
        {
            // ProgressDlg クラスインスタンスを生成( )
            ProgressWindow = new ProgressDialog(positionMode, x, y);

            // 位置制御
            ProgressWindow.SetSuspendVisible(pauseVisible);   // 一時停止可能
            // abortVisible drives the cancel button here, while pauseVisible on the line above
            // drives the pause button.
            ProgressWindow.SetAbortVisible(abortVisible);  // 中止可能
            // Owner must be set before ShowDialog, because the dialog's Load handler casts it to
            // BaseForm to call StartWork.
            ProgressWindow.Owner = this;
            ProgressWindow.SetDetailVisible(detailVisible); // detail info.

            // インスタンスを参照してブロック
            // Dialogの終了まで、以下の行へは制御がもどらない
            ProgressWindow.ShowDialog();
        }


        /// <summary>
        /// Form Close (Start)
        /// </summary>
        /// <returns></returns>
        private void CloseProgressWindow()
        {
            // Runs on the dialog's thread through Invoke from RunWorkAndClose. Closing ends the
            // ShowDialog call in ShowProgress, and clearing the field makes IsCancelRequested and
            // SetDetailText fall back to their defaults. Exceptions are swallowed.
            try
            {
                if (ProgressWindow != null)
                {
                    // 表示を終了
                    ProgressWindow.Close();

                    // Dispose to ProgressDialog
                    ProgressWindow.Dispose();
                    ProgressWindow = null;
                }
            }
            catch (Exception ex)
            {
            }
        }

        //////////////////////////////////////////////////////////////////////////
        // Thread
        //////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// 解放、制御を戻す
        /// </summary>
        /// <returns></returns>
        private void RunWorkAndClose()
        {
            // Runs on the worker thread started by StartWork. If the dialog field is still null,
            // it waits up to ten 100 ms sleeps, about one second, for ShowProgress to store it. A
            // ThreadAbortException from Stop is caught here, though the runtime rethrows it at the
            // end of the catch block.
            try
            {
                // MyProgressDlg が格納されるのを待機する
                if (ProgressWindow == null)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        System.Threading.Thread.Sleep(100);	// 100msec
                        if (ProgressWindow != null)
                        {
                            break;
                        }
                    }
                }

                // If the dialog never appears, neither the work nor the close runs.
                if (ProgressWindow != null)
                {
                    // delegate
                    OnWorkStarted();
                    // Invoke blocks this thread until CloseProgressWindow has run on the thread
                    // that owns the dialog's window.
                    ProgressWindow.Invoke(new CloseCallback(CloseProgressWindow));
                }
                return;
            }
            catch (System.Threading.ThreadAbortException Tex)
            {
            }
        }

        /// <summary>
        /// Override to do the work. It runs on the background thread, so UI text goes through
        /// SetDetailText, which marshals to the dialog's thread. Long work can end early by
        /// checking IsCancelRequested.
        /// </summary>
        protected virtual void OnWorkStarted()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public void StartWork()
        {
            // Called from the dialog's Load handler. WorkerThread.Start starts nothing and returns
            // false while an earlier worker thread has not stopped.
            worker.Start(new System.Threading.ThreadStart(RunWorkAndClose));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public void StopWork()
        {
            worker.Stop();
        }

        public void PauseWork()
        {
            worker.Pause();
        }
        public void ResumeWork()
        {
            worker.Resume();
        }

        /// <summary>
        /// Returns false when no dialog is showing, so work run without a dialog is never told to
        /// cancel.
        /// </summary>
        public bool IsCancelRequested()
        {
            if (ProgressWindow != null)
            {
                return ProgressWindow.IsCancelRequested();
            }
            return false;
        }


        /// <summary>
        /// Does nothing when no dialog is open; otherwise the dialog marshals the text to its own
        /// thread.
        /// </summary>
        public void SetDetailText(string s)
        {
            if (ProgressWindow != null)
            {
                ProgressWindow.SetDetailText(s);
            }
        }

        // ダイアログを表示したスレッドから制御を返す、
        // ダイアログを閉じるメソッド
        private delegate void CloseCallback();
    }

    public partial class SimpleProgressDialog : Form
    {
        public bool KeepOpen;
        /// <summary>
        /// Created in Load with Cancelled false. CloseOnTimeout reads it to choose the dialog
        /// result.
        /// </summary>
        private CompletedEventArgs completedArgs;         // 外部へ連絡するための情報
        private System.Threading.Timer timeoutTimer; // 発火まで参照を保持する
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        ////////////////////////////////////////////////////////////////////
        // パブリック フィールド
        ////////////////////////////////////////////////////////////////////
        public event CompletedEventHandler Completed;


        public SimpleProgressDialog()
        {
            //
            InitializeComponent();

            // ProgressDlgクラスの フィールド プロパティ メソッド
            ControlBox = false;
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // 表示位置
            StartPosition = FormStartPosition.CenterScreen;
            //
        }


        // ロード時に発生するイベント
        private void outerDialog_Load(object sender, EventArgs e)
        {
            completedArgs = new CompletedEventArgs();

            // 1秒後にタイムアウト処理
            timeoutTimer = new System.Threading.Timer(OnTimeout, null, 1000, -1);
        }


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容を、コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(87, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "処理しています...";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(90, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(179, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "がんばってます... ....〆(･ω･。)";
            // 
            // MyProgressSimpleDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 106);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MyProgressSimpleDialog";
            this.Text = "処理中";
            this.Load += new System.EventHandler(this.outerDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        // タイマーのスレッドから UI スレッドへ渡す
        private void OnTimeout(object state)
        {
            // System.Threading.Timer calls back on a thread-pool thread, so the close is marshaled
            // to the form's thread with Invoke, which waits until it has run.
            Invoke(new MethodInvoker(CloseOnTimeout));
        }

        /// <summary>
        /// ダイアログ: 一定時間経過後の返答
        /// キャンセル済みなら Cancel, それ以外は OK で閉じる
        /// </summary>
        private void CloseOnTimeout()
        {
            // Setting DialogResult on a modal form also ends ShowDialog with that value. For
            // example, with Cancelled false, the caller of ShowDialog gets DialogResult.OK after
            // about one second.
            if (completedArgs.Cancelled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
            Close();
        }

        // EventArgsが必要
        /// <summary>
        /// MyProgressSimpleDialog に固有なデータクラス
        /// </summary>
        public class CompletedEventArgs : EventArgs
        {
            private bool succeeded;		// 成功したかどうか
            private bool cancelled;         // 操作結果

            /// <summary>
            /// 結果を初期化する
            /// </summary>
            public CompletedEventArgs()
            {
                succeeded = false;
            }

            public bool Cancelled
            {
                get
                {
                    return cancelled;
                }
                set
                {
                    cancelled = value;
                }
            }

            public bool Succeeded
            {
                get
                {
                    return succeeded;
                }
                set
                {
                    succeeded = value;
                }
            }
        } // ProgressDialogEventArgs


        /// <summary>
        /// 終了を外部へ連絡する
        /// </summary>
        public delegate void CompletedEventHandler(object sender, CompletedEventArgs args);
	}
}
