/*
 * Edits one NG list entry's AmebaID, name and note in three text boxes filled by the constructor.
 * The three properties read the boxes' text directly, so the caller reads them after an OK result.
 * The dialog keeps no separate copy and checks nothing.
 */
using Forms;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// NGリストの一件を編集する (AmebaID, 名前, メモ). 呼び出し側が OK のあとで値を読む.
    /// </summary>
    public class NgEditDialog : DialogBase
    {
        private TextBox txtId;
        private TextBox txtName;
        private TextBox txtNote;
        private Button btnSet;
        private Button btnCancel;

        /// <summary>
        /// This returns the live box text, so reading it after cancel gives whatever was typed.
        /// </summary>
        public string AmebaId
        {
            get
            {
                return this.txtId.Text;
            }
        }

        public string EntryName
        {
            get
            {
                return this.txtName.Text;
            }
        }

        public string Note
        {
            get
            {
                return this.txtNote.Text;
            }
        }

        public NgEditDialog(string id, string name, string note)
        {
            this.InitializeComponent();
            this.txtId.Text = id;
            this.txtName.Text = name;
            this.txtNote.Text = note;
        }

        private void InitializeComponent()
        {
            this.txtId = new TextBox();
            this.txtName = new TextBox();
            this.txtNote = new TextBox();
            this.btnSet = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            string[] labels = { "AmebaID", "名前", "メモ" };
            TextBox[] boxes = { this.txtId, this.txtName, this.txtNote };
            for (int i = 0; i < 3; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(12, 15 + i * 30);
                label.Text = labels[i];
                boxes[i].Location = new Point(80, 12 + i * 30);
                boxes[i].Size = new Size(250, 19);
                boxes[i].TabIndex = i;
                this.Controls.Add(label);
                this.Controls.Add(boxes[i]);
            }
            this.btnSet.Location = new Point(80, 110);
            this.btnSet.Size = new Size(80, 30);
            this.btnSet.TabIndex = 3;
            this.btnSet.Text = "設定";
            this.btnSet.DialogResult = DialogResult.OK;
            this.btnCancel.Location = new Point(190, 110);
            this.btnCancel.Size = new Size(80, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnSet;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(344, 155);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSet);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "NGリストの編集";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
