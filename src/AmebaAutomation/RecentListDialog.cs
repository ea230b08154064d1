/*
 * Shows the occupied entries of a SlotTable as title and URL rows, and lets the user move or
 * delete the selected row. The caller fills Slots before showing the dialog, because the load
 * handler copies it into the list once. Up, down and delete change only the list. Slots changes
 * only when the set button rewrites it in list order, so cancel leaves it as it was.
 */
using Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// お気に入りの整理 (並べ替え・削除). 呼び出し側が Slots に登録してから表示し、
    /// OK のときは Slots を画面の並び順で詰め直す.
    /// </summary>
    public class RecentListDialog : DialogBase
    {
        /// <summary>
        /// The constructor gives this field a new empty table, which the caller fills or replaces
        /// before the dialog loads.
        /// </summary>
        public SlotTable Slots;
        private IContainer components;
        private ListView lstEntries;
        private ColumnHeader colTitle;
        private ColumnHeader colUrl;
        private Button btnUp;
        private Button btnDown;
        private Button btnDelete;
        private Button btnSet;
        private Button btnCancel;

        public RecentListDialog()
        {
            this.InitializeComponent();
            this.Slots = new SlotTable();
            this.btnSet.DialogResult = DialogResult.OK;
            this.btnCancel.DialogResult = DialogResult.Cancel;
        }

        private void RecentListDialog_Load(object sender, EventArgs e)
        {
            this.lstEntries.Items.Clear();
            // Walks every slot up to capacity and skips empty ones, so gaps in the table disappear
            // from the list. The key becomes the title column and the value the URL column.
            for (int i = 0; i < this.Slots.GetCapacity(); i++)
            {
                if (this.Slots.IsOccupied(i))
                {
                    ListViewItem item = new ListViewItem(this.Slots.GetKey(i));
                    item.SubItems.Add(this.Slots.GetValue(i));
                    this.lstEntries.Items.Add(item);
                }
            }
        }

        // 選択行を一つ移動する
        private void MoveSelected(int step)
        {
            // MultiSelect is off, so at most one row is selected; with none selected, nothing
            // moves.
            if (this.lstEntries.SelectedIndices.Count < 1)
            {
                return;
            }
            int index = this.lstEntries.SelectedIndices[0];
            int newIndex = index + step;
            // Moves past either end are ignored: up on row 0 or down on the last row simply
            // returns.
            if (newIndex < 0 || newIndex >= this.lstEntries.Items.Count)
            {
                return;
            }
            ListViewItem item = this.lstEntries.Items[index];
            this.lstEntries.Items.RemoveAt(index);
            this.lstEntries.Items.Insert(newIndex, item);
            // Re-selecting the moved row lets repeated clicks keep moving the same entry.
            // HideSelection is off, so the row stays highlighted while the button has focus.
            item.Selected = true;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            this.MoveSelected(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            this.MoveSelected(1);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.lstEntries.SelectedIndices.Count < 1)
            {
                return;
            }
            this.lstEntries.Items.RemoveAt(this.lstEntries.SelectedIndices[0]);
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            // 画面の並び順で登録し直す
            this.Slots.Clear();
            foreach (ListViewItem item in this.lstEntries.Items)
            {
                // SubItems[1] is the URL column added at load. For example, rows A, B become B, A
                // after moving A down, and are stored in that order. Deleted rows are never added
                // back.
                this.Slots.Add(item.Text, item.SubItems[1].Text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstEntries = new ListView();
            this.colTitle = new ColumnHeader();
            this.colUrl = new ColumnHeader();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.btnDelete = new Button();
            this.btnSet = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.colTitle.Text = "タイトル";
            this.colTitle.Width = 220;
            this.colUrl.Text = "URL";
            this.colUrl.Width = 220;
            this.lstEntries.Columns.AddRange(new ColumnHeader[] { this.colTitle, this.colUrl });
            this.lstEntries.FullRowSelect = true;
            this.lstEntries.HideSelection = false;
            this.lstEntries.MultiSelect = false;
            this.lstEntries.Location = new Point(12, 12);
            this.lstEntries.Name = "lstEntries";
            this.lstEntries.Size = new Size(460, 240);
            this.lstEntries.TabIndex = 0;
            this.lstEntries.View = View.Details;
            this.btnUp.Location = new Point(485, 12);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(80, 30);
            this.btnUp.TabIndex = 1;
            this.btnUp.Text = "上へ";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            this.btnDown.Location = new Point(485, 50);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(80, 30);
            this.btnDown.TabIndex = 2;
            this.btnDown.Text = "下へ";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            this.btnDelete.Location = new Point(485, 100);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(80, 30);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "削除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnSet.Location = new Point(150, 265);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(80, 30);
            this.btnSet.TabIndex = 4;
            this.btnSet.Text = "設定";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            this.btnCancel.Location = new Point(300, 265);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(580, 310);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.lstEntries);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecentListDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "お気に入りの整理";
            this.Load += new EventHandler(this.RecentListDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
