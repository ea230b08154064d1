/*
 * Shows the registration number and licence key held in the account info it is given. On the set
 * button it trims both, stamps the current date in yyyy/MM/dd form and saves the account. Because
 * DialogBase defers the set button's DialogResult, the save finishes before the dialog closes with
 * OK.
 */
using Forms;
using RaltaLor;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Licensing
{
    /// <summary>
    /// ライセンス登録 (登録番号とライセンスキーをアカウント情報に書き込んで保存する).
    /// 有効かどうかは使う度に IsRegistered で確認される.
    /// </summary>
    public class LicenseRegistrationDlg : DialogBase
    {
        private MyAccountInfo account;
        private TextBox txtRegNo;
        private TextBox txtLicenseKey;
        private Button btnSet;
        private Button btnCancel;

        public LicenseRegistrationDlg(ref MyAccountInfo accountInfo)
        {
            this.account = accountInfo;
            this.InitializeComponent();
            this.txtRegNo.Text = accountInfo.strRegNo;
            this.txtLicenseKey.Text = accountInfo.strRegLicenseKey;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            this.account.strRegNo = this.txtRegNo.Text.Trim();
            this.account.strRegLicenseKey = this.txtLicenseKey.Text.Trim();
            this.account.strRegDate = DateTime.Now.ToString("yyyy/MM/dd");
            this.account.Save();
        }

        private void InitializeComponent()
        {
            Label label1 = new Label();
            Label label2 = new Label();
            this.txtRegNo = new TextBox();
            this.txtLicenseKey = new TextBox();
            this.btnSet = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            label1.AutoSize = true;
            label1.Location = new Point(12, 15);
            label1.Text = "登録番号";
            this.txtRegNo.Location = new Point(110, 12);
            this.txtRegNo.Size = new Size(250, 19);
            this.txtRegNo.TabIndex = 0;
            label2.AutoSize = true;
            label2.Location = new Point(12, 45);
            label2.Text = "ライセンスキー";
            this.txtLicenseKey.Location = new Point(110, 42);
            this.txtLicenseKey.Size = new Size(250, 19);
            this.txtLicenseKey.TabIndex = 1;
            this.btnSet.Location = new Point(100, 80);
            this.btnSet.Size = new Size(80, 30);
            this.btnSet.TabIndex = 2;
            this.btnSet.Text = "登録";
            this.btnSet.DialogResult = DialogResult.OK;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            this.btnCancel.Location = new Point(210, 80);
            this.btnCancel.Size = new Size(80, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnSet;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(374, 125);
            this.Controls.Add((Control) label1);
            this.Controls.Add((Control) this.txtRegNo);
            this.Controls.Add((Control) label2);
            this.Controls.Add((Control) this.txtLicenseKey);
            this.Controls.Add((Control) this.btnSet);
            this.Controls.Add((Control) this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ライセンス登録";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
