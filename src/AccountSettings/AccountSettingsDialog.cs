/*
 * Edits ten ID and password pairs held in a MyAccountInfo object, and lets the user mark one of
 * them as the selected account with a radio button. The constructor keeps the caller's store and a
 * caption for the ID column. OnDialogLoad is hooked to the form's Load event at the end of
 * InitializeComponent, and it copies slots 0–9 into the text boxes and checks the radio button
 * that matches nCurSelectedIndex. A click on the set button runs SaveAccounts, which writes every
 * box and the selection back into the same store before it checks that the chosen slot has both an
 * ID and a password. When that check fails, the click handler sets the inherited CancelNextClose
 * flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Forms;
using RaltaLor;

//*****************************************
//"Ameba アカウント 設定 Dialog" class
//

namespace AccountSettings
{
    // アメーバアカウント設定ダイアログ
    public class AccountSettingsDialog : DialogBase
    {
        //=========================== ローカル変数宣言 ============================

        private MyAccountInfo accounts;
        /// <summary>
        /// Caption for the left ID column. OnDialogLoad puts it on lblID, which replaces the
        /// designer text. lblID2 over the right column keeps its designer text.
        /// </summary>
        private string idLabelText;

        /// <summary>
        /// Dispose releases this container only when it is non-null. InitializeComponent does not
        /// assign it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Text boxes numbered 1–10 hold account slots 0–9. Boxes 1–5 form the left column (ID at
        /// x=53, password at x=159). Boxes 6–10 form the right column (ID at x=320, password at
        /// x=426). Each row is 33 pixels below the one above.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxID1;
        private System.Windows.Forms.TextBox textBoxPW1;
        private System.Windows.Forms.TextBox textBoxID2;
        private System.Windows.Forms.TextBox textBoxPW2;
        private System.Windows.Forms.TextBox textBoxID3;
        private System.Windows.Forms.TextBox textBoxPW3;
        private System.Windows.Forms.TextBox textBoxID4;
        private System.Windows.Forms.TextBox textBoxPW4;
        /// <summary>
        /// Radio buttons 1–10 select slots 0–9. They all sit directly on the form, so WinForms
        /// treats them as one group, and checking one clears the others.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.TextBox textBoxID5;
        private System.Windows.Forms.TextBox textBoxPW5;
        private System.Windows.Forms.RadioButton radioButton5;
        /// <summary>
        /// Column headings for the left half. lblID2 and lblPW2 repeat them over the right half.
        /// </summary>
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.Label lblPW;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton8;
        private System.Windows.Forms.RadioButton radioButton9;
        private System.Windows.Forms.RadioButton radioButton10;
        private System.Windows.Forms.TextBox textBoxID6;
        private System.Windows.Forms.TextBox textBoxID7;
        private System.Windows.Forms.TextBox textBoxID8;
        private System.Windows.Forms.TextBox textBoxID9;
        private System.Windows.Forms.TextBox textBoxID10;
        private System.Windows.Forms.TextBox textBoxPW6;
        private System.Windows.Forms.TextBox textBoxPW7;
        private System.Windows.Forms.TextBox textBoxPW8;
        private System.Windows.Forms.TextBox textBoxPW9;
        private System.Windows.Forms.TextBox textBoxPW10;
        private System.Windows.Forms.Label lblID2;
        private System.Windows.Forms.Label lblPW2;

        //================================= 定義 =================================

        public AccountSettingsDialog(
            ref MyAccountInfo accountStore,
            string idLabel)
        {
            // Must run first, because the lines below dereference button fields that it creates.
            InitializeComponent();

            // With these results set, a click on either button sets the form's DialogResult.
            // OnSetButtonClick runs on the same click and can still refuse through SaveAccounts.
            this.btnSet.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

            // Keeps the store the caller passed in. OnDialogLoad reads from it, and SaveAccounts
            // writes the edited values back into it with SetID, SetPW and nCurSelectedIndex.
            this.accounts = accountStore;
            this.idLabelText = idLabel;
        }

        //=======================================================================
        //"ダイアログ Load 時のイベント" function
        //

        private void OnDialogLoad(
            object sender,
            EventArgs e)
        {
            // Set before the null check, so the heading shows even when there is no store.
            this.lblID.Text = this.idLabelText;

            // With no store, every box stays empty and no radio button is checked. SaveAccounts
            // also returns false in this case.
            if (this.accounts == null) return;

            //アカウント1
            this.textBoxID1.Text = this.accounts.GetID(0);
            // Slot n of the store goes to box n+1; here slot 0 fills box 1. The nine blocks below
            // follow the same offset.
            this.textBoxPW1.Text = this.accounts.GetPW(0);

            //アカウント2
            this.textBoxID2.Text = this.accounts.GetID(1);
            this.textBoxPW2.Text = this.accounts.GetPW(1);

            //アカウント3
            this.textBoxID3.Text = this.accounts.GetID(2);
            this.textBoxPW3.Text = this.accounts.GetPW(2);

            //アカウント4
            this.textBoxID4.Text = this.accounts.GetID(3);
            this.textBoxPW4.Text = this.accounts.GetPW(3);

            //アカウント5
            this.textBoxID5.Text = this.accounts.GetID(4);
            this.textBoxPW5.Text = this.accounts.GetPW(4);

            //アカウント6
            this.textBoxID6.Text = this.accounts.GetID(5);
            this.textBoxPW6.Text = this.accounts.GetPW(5);

            //アカウント7
            this.textBoxID7.Text = this.accounts.GetID(6);
            this.textBoxPW7.Text = this.accounts.GetPW(6);

            //アカウント8
            this.textBoxID8.Text = this.accounts.GetID(7);
            this.textBoxPW8.Text = this.accounts.GetPW(7);

            //アカウント9
            this.textBoxID9.Text = this.accounts.GetID(8);
            this.textBoxPW9.Text = this.accounts.GetPW(8);

            //アカウント10
            this.textBoxID10.Text = this.accounts.GetID(9);
            this.textBoxPW10.Text = this.accounts.GetPW(9);

            // An index outside 0–9 matches no case, which leaves every radio button unchecked.
            // SaveAccounts then falls back to slot 0 when the user confirms.
            switch (this.accounts.nCurSelectedIndex)
            {
                case 0: this.radioButton1.Checked = true; break;
                case 1: this.radioButton2.Checked = true; break;
                case 2: this.radioButton3.Checked = true; break;
                case 3: this.radioButton4.Checked = true; break;
                case 4: this.radioButton5.Checked = true; break;

                case 5: this.radioButton6.Checked = true; break;
                case 6: this.radioButton7.Checked = true; break;
                case 7: this.radioButton8.Checked = true; break;
                case 8: this.radioButton9.Checked = true; break;
                case 9: this.radioButton10.Checked = true; break;
            }
        }
        //=======================================================================
        //"アカウント設定処理" function
        //

        private bool SaveAccounts()
        {
            // Stays 0 when no radio button is checked, so slot 0 is validated in that case.
            int selected = 0;

            // Any exception thrown by the store's setters or getters turns into a false return,
            // the same result as a validation failure.
            try
            {
                // A missing store cannot be saved. This return happens before any box is read.
                if (this.accounts == null)
                    return (false);

                //アカウント1

                this.accounts.SetID(0, this.textBoxID1.Text);
                // All ten slots are written before any validation. A failed check below therefore
                // still leaves the new texts in the store.
                this.accounts.SetPW(0, this.textBoxPW1.Text);

                //アカウント2

                this.accounts.SetID(1, this.textBoxID2.Text);
                this.accounts.SetPW(1, this.textBoxPW2.Text);

                //アカウント3

                this.accounts.SetID(2, this.textBoxID3.Text);
                this.accounts.SetPW(2, this.textBoxPW3.Text);

                //アカウント4

                this.accounts.SetID(3, this.textBoxID4.Text);
                this.accounts.SetPW(3, this.textBoxPW4.Text);

                //アカウント5

                this.accounts.SetID(4, this.textBoxID5.Text);
                this.accounts.SetPW(4, this.textBoxPW5.Text);

                //アカウント6

                this.accounts.SetID(5, this.textBoxID6.Text);
                this.accounts.SetPW(5, this.textBoxPW6.Text);

                //アカウント7

                this.accounts.SetID(6, this.textBoxID7.Text);
                this.accounts.SetPW(6, this.textBoxPW7.Text);

                //アカウント8

                this.accounts.SetID(7, this.textBoxID8.Text);
                this.accounts.SetPW(7, this.textBoxPW8.Text);

                //アカウント9

                this.accounts.SetID(8, this.textBoxID9.Text);
                this.accounts.SetPW(8, this.textBoxPW9.Text);

                //アカウント10

                this.accounts.SetID(9, this.textBoxID10.Text);
                this.accounts.SetPW(9, this.textBoxPW10.Text);

                // These are separate ifs, not an else-if chain. Only one button in the group can
                // be checked, so exactly one assignment takes effect, or none.
                if (this.radioButton1.Checked)
                    selected = 0;

                if (this.radioButton2.Checked)
                    selected = 1;

                if (this.radioButton3.Checked)
                    selected = 2;

                if (this.radioButton4.Checked)
                    selected = 3;

                if (this.radioButton5.Checked)
                    selected = 4;

                if (this.radioButton6.Checked)
                    selected = 5;

                if (this.radioButton7.Checked)
                    selected = 6;

                if (this.radioButton8.Checked)
                    selected = 7;

                if (this.radioButton9.Checked)
                    selected = 8;

                if (this.radioButton10.Checked)
                    selected = 9;

                // The selection is stored before validation too, so it persists even if the checks
                // below reject it.
                this.accounts.nCurSelectedIndex = selected;

                string accountId, accountPassword;
                // The checks use the values read back from the store for the selected slot, not
                // the text boxes directly.
                accountId = this.accounts.GetID(selected);
                accountPassword = this.accounts.GetPW(selected);

                // Only the selected slot must be complete; other slots may stay blank. Example:
                // radio button 3 checked (slot 2) with an ID but an empty password skips this
                // message, shows the password warning, and returns false.
                if (accountId.Length < 1)
                {
                    MessageBox.Show("選択したアカウントのIDが未入力です.",
                                       "未入力",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                    return (false);
                }

                if (accountPassword.Length < 1)
                {
                    MessageBox.Show("選択したアカウントのパスワードが未入力です.",
                                       "未入力",
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                    return (false);
                }

                // Reached only when the selected slot has a non-empty ID and password.
                return (true);
            }
            catch (Exception)
            {
                // Exceptions are swallowed with no message, so the user sees the dialog refuse to
                // close without being told why.
                return (false);
            }
        }

        //"Ameba アカウント設定" function
        //
        private void OnSetButtonClick(
            object sender,
            EventArgs e)
        {
            // When saving or validation fails, the handler sets CancelNextClose on DialogBase. The
            // store has already taken the edited values at this point.
            if (!this.SaveAccounts())
            {
                this.CancelNextClose = true;
                return;
            }
        }

        //=======================================================================
        //"ダイアログが Disposing"  時のイベント
        //

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when disposal comes from
            // Dispose(true) rather than a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base class gets its own disposal on every path, whether or not components
            // existed.
            base.Dispose(disposing);
        }

        //=========================== アカウント表示コントロール定義 ===========================

        private void InitializeComponent()
        {
            this.textBoxID1 = new System.Windows.Forms.TextBox();
            this.textBoxPW1 = new System.Windows.Forms.TextBox();
            this.textBoxID2 = new System.Windows.Forms.TextBox();
            this.textBoxPW2 = new System.Windows.Forms.TextBox();
            this.textBoxID3 = new System.Windows.Forms.TextBox();
            this.textBoxPW3 = new System.Windows.Forms.TextBox();
            this.textBoxID4 = new System.Windows.Forms.TextBox();
            this.textBoxPW4 = new System.Windows.Forms.TextBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.textBoxID5 = new System.Windows.Forms.TextBox();
            this.textBoxPW5 = new System.Windows.Forms.TextBox();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.lblID = new System.Windows.Forms.Label();
            this.lblPW = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.textBoxID6 = new System.Windows.Forms.TextBox();
            this.textBoxID7 = new System.Windows.Forms.TextBox();
            this.textBoxID8 = new System.Windows.Forms.TextBox();
            this.textBoxID9 = new System.Windows.Forms.TextBox();
            this.textBoxID10 = new System.Windows.Forms.TextBox();
            this.textBoxPW6 = new System.Windows.Forms.TextBox();
            this.textBoxPW7 = new System.Windows.Forms.TextBox();
            this.textBoxPW8 = new System.Windows.Forms.TextBox();
            this.textBoxPW9 = new System.Windows.Forms.TextBox();
            this.textBoxPW10 = new System.Windows.Forms.TextBox();
            this.lblID2 = new System.Windows.Forms.Label();
            this.lblPW2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxID1
            // 
            this.textBoxID1.Location = new System.Drawing.Point(53, 64);
            this.textBoxID1.Name = "textBoxID1";
            this.textBoxID1.Size = new System.Drawing.Size(100, 19);
            this.textBoxID1.TabIndex = 10;
            // 
            // textBoxPW1
            // 
            this.textBoxPW1.Location = new System.Drawing.Point(159, 64);
            this.textBoxPW1.Name = "textBoxPW1";
            this.textBoxPW1.Size = new System.Drawing.Size(100, 19);
            this.textBoxPW1.TabIndex = 11;
            // 
            // textBoxID2
            // 
            this.textBoxID2.Location = new System.Drawing.Point(53, 97);
            this.textBoxID2.Name = "textBoxID2";
            this.textBoxID2.Size = new System.Drawing.Size(100, 19);
            this.textBoxID2.TabIndex = 12;
            // 
            // textBoxPW2
            // 
            this.textBoxPW2.Location = new System.Drawing.Point(159, 97);
            this.textBoxPW2.Name = "textBoxPW2";
            this.textBoxPW2.Size = new System.Drawing.Size(100, 19);
            this.textBoxPW2.TabIndex = 13;
            // 
            // textBoxID3
            // 
            this.textBoxID3.Location = new System.Drawing.Point(53, 130);
            this.textBoxID3.Name = "textBoxID3";
            this.textBoxID3.Size = new System.Drawing.Size(100, 19);
            this.textBoxID3.TabIndex = 14;
            // 
            // textBoxPW3
            // 
            this.textBoxPW3.Location = new System.Drawing.Point(159, 130);
            this.textBoxPW3.Name = "textBoxPW3";
            this.textBoxPW3.Size = new System.Drawing.Size(100, 19);
            this.textBoxPW3.TabIndex = 15;
            // 
            // textBoxID4
            // 
            this.textBoxID4.Location = new System.Drawing.Point(53, 163);
            this.textBoxID4.Name = "textBoxID4";
            this.textBoxID4.Size = new System.Drawing.Size(100, 19);
            this.textBoxID4.TabIndex = 16;
            // 
            // textBoxPW4
            // 
            this.textBoxPW4.Location = new System.Drawing.Point(159, 163);
            this.textBoxPW4.Name = "textBoxPW4";
            this.textBoxPW4.Size = new System.Drawing.Size(100, 19);
            this.textBoxPW4.TabIndex = 17;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(33, 67);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(14, 13);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(33, 100);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(14, 13);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(33, 133);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(14, 13);
            this.radioButton3.TabIndex = 2;
            this.radioButton3.TabStop = true;
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(33, 166);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(14, 13);
            this.radioButton4.TabIndex = 3;
            this.radioButton4.TabStop = true;
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // textBoxID5
            // 
            this.textBoxID5.Location = new System.Drawing.Point(53, 196);
            this.textBoxID5.Name = "textBoxID5";
            this.textBoxID5.Size = new System.Drawing.Size(100, 19);
            this.textBoxID5.TabIndex = 18;
            // 
            // textBoxPW5
            // 
            this.textBoxPW5.Location = new System.Drawing.Point(159, 196);
            this.textBoxPW5.Name = "textBoxPW5";
            this.textBoxPW5.Size = new System.Drawing.Size(100, 19);
            this.textBoxPW5.TabIndex = 19;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(33, 199);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(14, 13);
            this.radioButton5.TabIndex = 4;
            this.radioButton5.TabStop = true;
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // lblID
            // 
            this.lblID.AutoSize = true;
            this.lblID.Location = new System.Drawing.Point(53, 46);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(88, 12);
            this.lblID.TabIndex = 32;
            this.lblID.Text = "ID(メールアドレス)";
            // 
            // lblPW
            // 
            this.lblPW.AutoSize = true;
            this.lblPW.Location = new System.Drawing.Point(159, 46);
            this.lblPW.Name = "lblPW";
            this.lblPW.Size = new System.Drawing.Size(52, 12);
            this.lblPW.TabIndex = 33;
            this.lblPW.Text = "パスワード";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 13);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(197, 12);
            this.label3.TabIndex = 36;
            this.label3.Text = "ログインするアカウントを設定・選択します.";
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(87, 242);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(182, 41);
            this.btnSet.TabIndex = 31;
            this.btnSet.Text = "設定";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.OnSetButtonClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(289, 242);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(182, 41);
            this.btnCancel.TabIndex = 30;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(300, 67);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(14, 13);
            this.radioButton6.TabIndex = 5;
            this.radioButton6.TabStop = true;
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(300, 100);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(14, 13);
            this.radioButton7.TabIndex = 6;
            this.radioButton7.TabStop = true;
            this.radioButton7.UseVisualStyleBackColor = true;
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(300, 133);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(14, 13);
            this.radioButton8.TabIndex = 7;
            this.radioButton8.TabStop = true;
            this.radioButton8.UseVisualStyleBackColor = true;
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.Location = new System.Drawing.Point(300, 166);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(14, 13);
            this.radioButton9.TabIndex = 8;
            this.radioButton9.TabStop = true;
            this.radioButton9.UseVisualStyleBackColor = true;
            // 
            // radioButton10
            // 
            this.radioButton10.AutoSize = true;
            this.radioButton10.Location = new System.Drawing.Point(300, 199);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new System.Drawing.Size(14, 13);
            this.radioButton10.TabIndex = 9;
            this.radioButton10.TabStop = true;
            this.radioButton10.UseVisualStyleBackColor = true;
            // 
            // textBoxID6
            // 
            this.textBoxID6.Location = new System.Drawing.Point(320, 64);
            this.textBoxID6.Name = "textBoxID6";
            this.textBoxID6.Size = new System.Drawing.Size(100, 19);
            this.textBoxID6.TabIndex = 20;
            // 
            // textBoxID7
            // 
            this.textBoxID7.Location = new System.Drawing.Point(320, 97);
            this.textBoxID7.Name = "textBoxID7";
            this.textBoxID7.Size = new System.Drawing.Size(100, 19);
            this.textBoxID7.TabIndex = 22;
            // 
            // textBoxID8
            // 
            this.textBoxID8.Location = new System.Drawing.Point(320, 130);
            this.textBoxID8.Name = "textBoxID8";
            this.textBoxID8.Size = new System.Drawing.Size(100, 19);
            this.textBoxID8.TabIndex = 24;
            // 
            // textBoxID9
            // 
            this.textBoxID9.Location = new System.Drawing.Point(320, 163);
            this.textBoxID9.Name = "textBoxID9";
            this.textBoxID9.Size = new System.Drawing.Size(100, 19);
            this.textBoxID9.TabIndex = 26;
            // 
            // textBoxID10
            // 
            this.textBoxID10.Location = new System.Drawing.Point(320, 196);
            this.textBoxID10.Name = "textBoxID10";
            this.textBoxID10.Size = new System.Drawing.Size(100, 19);
            this.textBoxID10.TabIndex = 28;
            // 
            // textBoxPW6
            // 
            this.textBoxPW6.Location = new System.Drawing.Point(426, 64);
            this.textBoxPW6.Name = "textBoxPW6";
            this.textBoxPW6.Size = new System.Drawing.Size(100, 19);
            this.textBoxPW6.TabIndex = 21;
            // 
            // textBoxPW7
            // 
            this.textBoxPW7.Location = new System.Drawing.Point(426, 97);
            this.textBoxPW7.Name = "textBoxPW7";
            this.textBoxPW7.Size = new System.Drawing.Size(100, 19);
            this.textBoxPW7.TabIndex = 23;
            // 
            // textBoxPW8
            // 
            this.textBoxPW8.Location = new System.Drawing.Point(426, 130);
            this.textBoxPW8.Name = "textBoxPW8";
            this.textBoxPW8.Size = new System.Drawing.Size(100, 19);
            this.textBoxPW8.TabIndex = 25;
            // 
            // textBoxPW9
            // 
            this.textBoxPW9.Location = new System.Drawing.Point(426, 163);
            this.textBoxPW9.Name = "textBoxPW9";
            this.textBoxPW9.Size = new System.Drawing.Size(100, 19);
            this.textBoxPW9.TabIndex = 27;
            // 
            // textBoxPW10
            // 
            this.textBoxPW10.Location = new System.Drawing.Point(426, 196);
            this.textBoxPW10.Name = "textBoxPW10";
            this.textBoxPW10.Size = new System.Drawing.Size(100, 19);
            this.textBoxPW10.TabIndex = 29;
            // 
            // lblID2
            // 
            this.lblID2.AutoSize = true;
            this.lblID2.Location = new System.Drawing.Point(320, 39);
            this.lblID2.Name = "lblID2";
            this.lblID2.Size = new System.Drawing.Size(88, 12);
            this.lblID2.TabIndex = 34;
            this.lblID2.Text = "ID(メールアドレス)";
            // 
            // lblPW2
            // 
            this.lblPW2.AutoSize = true;
            this.lblPW2.Location = new System.Drawing.Point(424, 39);
            this.lblPW2.Name = "lblPW2";
            this.lblPW2.Size = new System.Drawing.Size(52, 12);
            this.lblPW2.TabIndex = 35;
            this.lblPW2.Text = "パスワード";
            //
            // form
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559, 306);
            this.Controls.Add(this.lblPW2);
            this.Controls.Add(this.lblID2);
            this.Controls.Add(this.textBoxPW10);
            this.Controls.Add(this.textBoxPW9);
            this.Controls.Add(this.textBoxPW8);
            this.Controls.Add(this.textBoxPW7);
            this.Controls.Add(this.textBoxPW6);
            this.Controls.Add(this.textBoxID10);
            this.Controls.Add(this.textBoxID9);
            this.Controls.Add(this.textBoxID8);
            this.Controls.Add(this.textBoxID7);
            this.Controls.Add(this.textBoxID6);
            this.Controls.Add(this.radioButton10);
            this.Controls.Add(this.radioButton9);
            this.Controls.Add(this.radioButton8);
            this.Controls.Add(this.radioButton7);
            this.Controls.Add(this.radioButton6);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblPW);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.radioButton5);
            this.Controls.Add(this.textBoxPW5);
            this.Controls.Add(this.textBoxID5);
            this.Controls.Add(this.radioButton4);
            this.Controls.Add(this.radioButton3);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Controls.Add(this.textBoxPW4);
            this.Controls.Add(this.textBoxID4);
            this.Controls.Add(this.textBoxPW3);
            this.Controls.Add(this.textBoxID3);
            this.Controls.Add(this.textBoxPW2);
            this.Controls.Add(this.textBoxID2);
            this.Controls.Add(this.textBoxPW1);
            this.Controls.Add(this.textBoxID1);
            this.Name = "SetAccountDlg";
            this.Text = "アカウントの設定";
            this.Load += new System.EventHandler(OnDialogLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }    
    }
}
