/*
 * Builds a fixed-size modal-style window whose labels and radio buttons describe automatic
 * account-switching likes; the constructor lays out every control once through
 * InitializeComponent, and Dispose releases the component container.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AutoLikeDialogs
{
  /// <summary>
  /// Explains account-switching likes. For example, with 50 IDs listed and 10 likes per account,
  /// the first account likes entries 1–10 and the second 11–20.
  /// </summary>
  public class AutoChangeIdDialog : Form
  {
    private System.ComponentModel.IContainer components;
    private Button btnSet;
    private Button btnCancel;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    private RadioButton radioButton2;
    private RadioButton radioButton1;
    private Label label1;
    private Label label2;
    private Label label3;
    private Label label4;
    private Label label5;
    private Label label6;
    private Label label7;

    public AutoChangeIdDialog()
    {
      this.InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      // Contained components are released only on an explicit Dispose, not during finalization.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Layout stays suspended while controls are positioned, then groupBox2 and the form each
    /// resume and lay out once.
    /// </summary>
    private void InitializeComponent()
    {
      this.btnSet = new Button();
      this.btnCancel = new Button();
      this.groupBox1 = new GroupBox();
      this.groupBox2 = new GroupBox();
      this.label7 = new Label();
      this.label6 = new Label();
      this.label4 = new Label();
      this.label3 = new Label();
      this.label2 = new Label();
      this.label1 = new Label();
      this.radioButton2 = new RadioButton();
      this.radioButton1 = new RadioButton();
      this.label5 = new Label();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      this.btnSet.Location = new Point(197, 417);
      this.btnSet.Name = "btnSet";
      this.btnSet.Size = new Size(167, 45);
      this.btnSet.TabIndex = 0;
      this.btnSet.Text = "自動AmebaID切替いいね 開始";
      this.btnSet.UseVisualStyleBackColor = true;
      this.btnCancel.Location = new Point(408, 416);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(133, 45);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "キャンセル";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.groupBox1.Location = new Point(13, 30);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new Size(727, 176);
      this.groupBox1.TabIndex = 2;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "自動切り替えするAmebaID";
      this.groupBox2.Controls.Add(this.label7);
      this.groupBox2.Controls.Add(this.label6);
      this.groupBox2.Controls.Add(this.label4);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Controls.Add(this.label2);
      this.groupBox2.Controls.Add(this.label1);
      this.groupBox2.Controls.Add(this.radioButton2);
      this.groupBox2.Controls.Add(this.radioButton1);
      this.groupBox2.Location = new Point(13, 213);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new Size(727, 197);
      this.groupBox2.TabIndex = 3;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "自動いいね のタイプ";
      this.radioButton1.AutoSize = true;
      this.radioButton1.Location = new Point(39, 35);
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.Size = new Size(205, 16);
      this.radioButton1.TabIndex = 0;
      this.radioButton1.TabStop = true;
      this.radioButton1.Text = "いいねするAmebaIDも自動で取得する";
      this.radioButton1.UseVisualStyleBackColor = true;
      this.radioButton2.AutoSize = true;
      this.radioButton2.Location = new Point(39, 104);
      this.radioButton2.Name = "radioButton2";
      this.radioButton2.Size = new Size(162, 16);
      this.radioButton2.TabIndex = 1;
      this.radioButton2.TabStop = true;
      this.radioButton2.Text = "IDリストにあるIDで自動いいね";
      this.radioButton2.UseVisualStyleBackColor = true;
      this.label1.AutoSize = true;
      this.label1.Location = new Point(250, 37);
      this.label1.Name = "label1";
      this.label1.Size = new Size(318, 12);
      this.label1.TabIndex = 2;
      this.label1.Text = "(ログイン → 自動ID取得 → 自動いいね → ログアウト のサイクル)";
      this.label2.AutoSize = true;
      this.label2.Location = new Point(284, 108);
      this.label2.Name = "label2";
      this.label2.Size = new Size(284, 12);
      this.label2.TabIndex = 3;
      this.label2.Text = "例：IDリストに50件あり 自動いいね件数10件の設定の場合";
      this.label3.AutoSize = true;
      this.label3.Location = new Point(312, 132);
      this.label3.Name = "label3";
      this.label3.Size = new Size(385, 12);
      this.label3.TabIndex = 4;
      this.label3.Text = "1つ目のAmebaID : ログイン → IDリスト1～10件目まで 自動いいね → ログアウト";
      this.label4.AutoSize = true;
      this.label4.Location = new Point(312, 155);
      this.label4.Name = "label4";
      this.label4.Size = new Size(391, 12);
      this.label4.TabIndex = 5;
      this.label4.Text = "2つ目のAmebaID : ログイン → IDリスト11～20件目まで 自動いいね → ログアウト";
      this.label5.AutoSize = true;
      this.label5.Location = new Point(36, 9);
      this.label5.Name = "label5";
      this.label5.Size = new Size(383, 12);
      this.label5.TabIndex = 4;
      this.label5.Text = "複数のAmebaIDを自動で切り替えて(ログイン・ログアウトして)、自動いいねします.";
      this.label6.AutoSize = true;
      this.label6.Location = new Point(94, 68);
      this.label6.Name = "label6";
      this.label6.Size = new Size(108, 12);
      this.label6.TabIndex = 6;
      this.label6.Text = "自動ID取得の種類 ：";
      this.label7.AutoSize = true;
      this.label7.Location = new Point(94, 132);
      this.label7.Name = "label7";
      this.label7.Size = new Size(161, 12);
      this.label7.TabIndex = 7;
      this.label7.Text = "１つのIDで自動いいねする件数 ：";
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(767, 490);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnSet);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SetAutoChangeIDDlg";
      this.Text = "自動AmebaID切替いいねの設定";
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
