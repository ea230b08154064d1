/*
 * Asks for a hashtag and a result count from 1 to 1000, and exposes them through SearchTag and
 * MaxIdCount. The load handler fills the count list and shows the current field values. Only the
 * search button copies the controls back into the fields, so after cancel both properties keep
 * their earlier values.
 */
using Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// ハッシュタグ検索 (タグと取得するID数). 呼び出し側が OK のあとで値を読む.
    /// </summary>
    public class HashTagSearchDialog : DialogBase
    {
        private const int MaxCount = 1000;
        private string searchTag;
        private int maxIdCount;
        private IContainer components;
        private Label label1;
        private TextBox txtTag;
        private Label label2;
        private ComboBox cmbCount;
        private Button btnSet;
        private Button btnCancel;

        public string SearchTag
        {
            get
            {
                return this.searchTag;
            }
        }

        public int MaxIdCount
        {
            get
            {
                return this.maxIdCount;
            }
        }

        public HashTagSearchDialog()
        {
            this.InitializeComponent();
            this.searchTag = "";
            // BlogTagCrawler の既定値と同じ 50 件
            this.maxIdCount = 50;
            // Giving both buttons a DialogResult lets either one close the dialog with that
            // result. The set button's Click handler still copies the values before the form
            // closes.
            this.btnSet.DialogResult = DialogResult.OK;
            this.btnCancel.DialogResult = DialogResult.Cancel;
        }

        private void HashTagSearchDialog_Load(object sender, EventArgs e)
        {
            for (int i = 1; i <= MaxCount; i++)
            {
                this.cmbCount.Items.Add(i.ToString() + " 件");
            }
            this.cmbCount.DropDownStyle = ComboBoxStyle.DropDownList;
            // The list holds "1 件" at index 0 through "1000 件" at index 999, so the index is count
            // minus one. The default of 50 selects index 49.
            this.cmbCount.SelectedIndex = this.maxIdCount - 1;
            this.txtTag.Text = this.searchTag;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            this.searchTag = this.txtTag.Text;
            // This reverses the load mapping, so index 49 gives 50. The DropDownList style lets
            // the user pick only a listed item, and the index set at load keeps one selected.
            this.maxIdCount = this.cmbCount.SelectedIndex + 1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtTag = new TextBox();
            this.label2 = new Label();
            this.cmbCount = new ComboBox();
            this.btnSet = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "ハッシュタグ";
            this.txtTag.Location = new Point(110, 12);
            this.txtTag.Name = "txtTag";
            this.txtTag.Size = new Size(220, 19);
            this.txtTag.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "取得するID数";
            this.cmbCount.Location = new Point(110, 42);
            this.cmbCount.Name = "cmbCount";
            this.cmbCount.Size = new Size(100, 20);
            this.cmbCount.TabIndex = 1;
            this.btnSet.Location = new Point(80, 80);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(80, 30);
            this.btnSet.TabIndex = 2;
            this.btnSet.Text = "検索";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            this.btnCancel.Location = new Point(190, 80);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnSet;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 125);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.cmbCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTag);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HashTagSearchDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ハッシュタグ検索";
            this.Load += new EventHandler(this.HashTagSearchDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
