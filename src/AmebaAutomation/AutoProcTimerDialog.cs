/*
 * Lets the user pick the hour, minute and second at which the automatic run starts. The
 * constructor loads the three boxes from the held ScheduleSettings. Only the set button writes
 * Hour, Minute, Second and StartTime back, so cancel leaves the held settings as they were.
 */
using Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// タイマーで自動開始する時刻 (時, 分, 秒) の設定. 設定ボタンで ScheduleSettings に書き込む
    /// (Hour=時 Minute=分 Second=秒 StartTime=その時刻). 保存は呼び出し側.
    /// </summary>
    public class AutoProcTimerDialog : DialogBase
    {
        private ScheduleSettings settings;
        private NumericUpDown numHour;
        private NumericUpDown numMinute;
        private NumericUpDown numSecond;
        private Button btnSet;
        private Button btnCancel;

        public AutoProcTimerDialog(ref ScheduleSettings settings)
        {
            this.InitializeComponent();
            this.settings = settings;
            // The box ranges are set in InitializeComponent: 0 to 23 for the hour and 0 to 59
            // otherwise. Assigning a value outside them throws ArgumentOutOfRangeException, so
            // InitializeComponent must run before these lines.
            this.numHour.Value = settings.Hour;
            this.numMinute.Value = settings.Minute;
            this.numSecond.Value = settings.Second;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            this.settings.Hour = (int)this.numHour.Value;
            this.settings.Minute = (int)this.numMinute.Value;
            this.settings.Second = (int)this.numSecond.Value;
            // StartTime is rebuilt from the three fields just written; for example 7, 5 and 0 give
            // 07:05:00. The box limits keep it within one day.
            this.settings.StartTime = new TimeSpan(this.settings.Hour, this.settings.Minute, this.settings.Second);
        }

        private void InitializeComponent()
        {
            this.numHour = new NumericUpDown();
            this.numMinute = new NumericUpDown();
            this.numSecond = new NumericUpDown();
            this.btnSet = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, 15);
            label.Text = "自動いいねを開始する時刻を設定します.";
            this.Controls.Add(label);
            string[] units = { "時", "分", "秒" };
            NumericUpDown[] boxes = { this.numHour, this.numMinute, this.numSecond };
            for (int i = 0; i < 3; i++)
            {
                boxes[i].Location = new Point(12 + i * 90, 45);
                boxes[i].Size = new Size(50, 19);
                boxes[i].Maximum = (i == 0) ? 23 : 59;
                boxes[i].TabIndex = i;
                Label unit = new Label();
                unit.AutoSize = true;
                unit.Location = new Point(66 + i * 90, 48);
                unit.Text = units[i];
                this.Controls.Add(boxes[i]);
                this.Controls.Add(unit);
            }
            this.btnSet.Location = new Point(50, 85);
            this.btnSet.Size = new Size(80, 30);
            this.btnSet.TabIndex = 3;
            this.btnSet.Text = "設定";
            this.btnSet.DialogResult = DialogResult.OK;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            this.btnCancel.Location = new Point(160, 85);
            this.btnCancel.Size = new Size(80, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnSet;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(290, 130);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSet);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "タイマー設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
