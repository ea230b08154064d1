/*
 * Edits the minimum and maximum wait in seconds for two jobs, using a two-by-two grid of number
 * boxes. The constructor loads the boxes from the held BrowserSettings, and only the set button
 * writes them back.
 */
using Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// 巡回の待機時間 (秒) の乱数幅の設定. 自動ペタは 1,2番目, 自動いいね(ペタといいね)は 3,4番目.
    /// 設定ボタンで BrowserSettings に書き込む. 保存は呼び出し側.
    /// </summary>
    public class WaitTimeDialog : DialogBase
    {
        private BrowserSettings settings;
        /// <summary>
        /// Box i sits in row i/2 and column i%2. Boxes 0 and 1 are the first job's minimum and
        /// maximum, and boxes 2 and 3 are the second job's.
        /// </summary>
        private NumericUpDown[] boxes;
        private Button btnSet;
        private Button btnCancel;

        public WaitTimeDialog(ref BrowserSettings settings)
        {
            this.InitializeComponent();
            this.settings = settings;
            // No range is set on these boxes, so NumericUpDown's default of 0 to 100 applies. A
            // stored value outside it throws here.
            this.boxes[0].Value = settings.PetaMinWaitSeconds;
            this.boxes[1].Value = settings.PetaMaxWaitSeconds;
            this.boxes[2].Value = settings.IineMinWaitSeconds;
            this.boxes[3].Value = settings.IineMaxWaitSeconds;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            this.settings.PetaMinWaitSeconds = (int)this.boxes[0].Value;
            this.settings.PetaMaxWaitSeconds = (int)this.boxes[1].Value;
            this.settings.IineMinWaitSeconds = (int)this.boxes[2].Value;
            this.settings.IineMaxWaitSeconds = (int)this.boxes[3].Value;
        }

        private void InitializeComponent()
        {
            this.boxes = new NumericUpDown[4];
            this.btnSet = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            string[] labels = { "自動ペタ", "自動いいね" };
            for (int i = 0; i < 4; i++)
            {
                this.boxes[i] = new NumericUpDown();
                this.boxes[i].Location = new Point(100 + (i % 2) * 100, 15 + (i / 2) * 30);
                this.boxes[i].Size = new Size(50, 19);
                this.boxes[i].TabIndex = i;
                Label unit = new Label();
                unit.AutoSize = true;
                unit.Location = new Point(154 + (i % 2) * 100, 18 + (i / 2) * 30);
                unit.Text = (i % 2 == 0) ? "秒 〜" : "秒";
                this.Controls.Add(this.boxes[i]);
                this.Controls.Add(unit);
            }
            for (int i = 0; i < 2; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(12, 18 + i * 30);
                label.Text = labels[i];
                this.Controls.Add(label);
            }
            this.btnSet.Location = new Point(60, 80);
            this.btnSet.Size = new Size(80, 30);
            this.btnSet.TabIndex = 4;
            this.btnSet.Text = "設定";
            this.btnSet.DialogResult = DialogResult.OK;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            this.btnCancel.Location = new Point(170, 80);
            this.btnCancel.Size = new Size(80, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnSet;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(310, 125);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSet);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "待機時間の設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
