/*
 * Edits a single user agent string. The constructor puts the given text in the box, and UserAgent
 * reads the box directly, so the caller reads it after an OK result.
 */
using Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// ユーザーエージェント文字列の編集. 呼び出し側が OK のあとで UserAgent を読む.
    /// </summary>
    public class UserAgentDialog : DialogBase
    {
        private TextBox txtUserAgent;
        private Button btnSet;
        private Button btnCancel;

        public string UserAgent
        {
            get
            {
                return this.txtUserAgent.Text;
            }
        }

        public UserAgentDialog(string userAgent)
        {
            this.InitializeComponent();
            this.txtUserAgent.Text = userAgent;
        }

        private void InitializeComponent()
        {
            this.txtUserAgent = new TextBox();
            this.btnSet = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, 15);
            label.Text = "ユーザーエージェント";
            this.txtUserAgent.Location = new Point(12, 35);
            this.txtUserAgent.Size = new Size(450, 19);
            this.txtUserAgent.TabIndex = 0;
            this.btnSet.Location = new Point(140, 70);
            this.btnSet.Size = new Size(80, 30);
            this.btnSet.TabIndex = 1;
            this.btnSet.Text = "設定";
            this.btnSet.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(250, 70);
            this.btnCancel.Size = new Size(80, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnSet;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(474, 115);
            this.Controls.Add(label);
            this.Controls.Add(this.txtUserAgent);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSet);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ユーザーエージェントの設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
