/*
 * Edits a KeywordSettings value holding a keyword, a result count from 1 to 1000 and a search
 * mode. The load handler fills the count list and copies the held settings into the controls. Only
 * the set button writes the three values back, so cancel leaves the held settings untouched.
 */
using Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// アメーバ検索の設定 (キーワード、取得するID数、検索モード)
    /// OK のときだけ、渡された設定に書き戻す.
    /// </summary>
    public class SearchSettingsDialog : DialogBase
    {
        private const int MaxIdCount = 1000;
        private KeywordSettings settings;
        private IContainer components;
        private Label label1;
        private TextBox txtKeyword;
        private Label label2;
        private ComboBox cmbCount;
        private GroupBox groupBox1;
        private RadioButton optModeNormal;
        private RadioButton optModeLatest;
        private Button btnSet;
        private Button btnCancel;

        public SearchSettingsDialog(ref KeywordSettings keywordSettings)
        {
            this.InitializeComponent();
            this.settings = keywordSettings;
            this.btnSet.DialogResult = DialogResult.OK;
            this.btnCancel.DialogResult = DialogResult.Cancel;
        }

        private void SearchSettingsDialog_Load(object sender, EventArgs e)
        {
            // 取得件数 1～1000 件
            for (int i = 1; i <= MaxIdCount; i++)
            {
                this.cmbCount.Items.Add(i.ToString() + " 件");
            }
            this.cmbCount.DropDownStyle = ComboBoxStyle.DropDownList;
            // The stored count is clamped before it becomes an index: 0 or less shows 1 件, and
            // 5000 shows 1000 件. This keeps SelectedIndex within the 1000 items.
            int count = this.settings.MaxIdCount;
            if (count > MaxIdCount)
            {
                count = MaxIdCount;
            }
            if (count < 1)
            {
                count = 1;
            }
            this.cmbCount.SelectedIndex = count - 1;
            this.txtKeyword.Text = this.settings.Keyword;
            // 1 以上 : 最新順 (SearchCrawler が最新タブに切り替える)
            this.optModeLatest.Checked = this.settings.SearchMode >= 1;
            // Any mode of 1 or more checks the latest option and anything lower checks normal, so
            // exactly one of the two is checked.
            this.optModeNormal.Checked = this.settings.SearchMode < 1;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            this.settings.Keyword = this.txtKeyword.Text;
            // Index 0 maps to 1 and index 999 to 1000.
            this.settings.MaxIdCount = this.cmbCount.SelectedIndex + 1;
            // The mode is written back as exactly 1 or 0, so a stored 2 becomes 1 after OK.
            this.settings.SearchMode = this.optModeLatest.Checked ? 1 : 0;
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
            this.txtKeyword = new TextBox();
            this.label2 = new Label();
            this.cmbCount = new ComboBox();
            this.groupBox1 = new GroupBox();
            this.optModeNormal = new RadioButton();
            this.optModeLatest = new RadioButton();
            this.btnSet = new Button();
            this.btnCancel = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "検索キーワード";
            this.txtKeyword.Location = new Point(110, 12);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new Size(220, 19);
            this.txtKeyword.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "取得するID数";
            this.cmbCount.Location = new Point(110, 42);
            this.cmbCount.Name = "cmbCount";
            this.cmbCount.Size = new Size(100, 20);
            this.cmbCount.TabIndex = 1;
            this.groupBox1.Controls.Add(this.optModeNormal);
            this.groupBox1.Controls.Add(this.optModeLatest);
            this.groupBox1.Location = new Point(12, 75);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(318, 75);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "アメーバ検索モード";
            this.optModeNormal.AutoSize = true;
            this.optModeNormal.Location = new Point(20, 20);
            this.optModeNormal.Name = "optModeNormal";
            this.optModeNormal.TabIndex = 0;
            this.optModeNormal.Text = "通常の検索結果";
            this.optModeLatest.AutoSize = true;
            this.optModeLatest.Location = new Point(20, 45);
            this.optModeLatest.Name = "optModeLatest";
            this.optModeLatest.TabIndex = 1;
            this.optModeLatest.Text = "最新の検索結果";
            this.btnSet.Location = new Point(80, 165);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(80, 30);
            this.btnSet.TabIndex = 3;
            this.btnSet.Text = "設定";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            this.btnCancel.Location = new Point(190, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.AcceptButton = this.btnSet;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 210);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmbCount);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtKeyword);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchSettingsDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "アメーバ検索の設定";
            this.Load += new EventHandler(this.SearchSettingsDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
