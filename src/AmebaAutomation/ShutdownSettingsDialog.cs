/*
 * Lets the user turn an automatic-shutdown flag on or off with two radio buttons. The caller's
 * value sets the flag, and the Load handler checks the matching button. Each button click goes
 * through EnableCtrls, which updates the flag and enables or greys out the five explanatory
 * labels. Callers read the result from ShutdownSelected after the dialog closes.
 */
using Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AmebaAutomation
{
  public class ShutdownSettingsDialog : DialogBase
  {
    /// <summary>
    /// Overwritten on every radio click. It keeps the clicked value even if the dialog then closes
    /// with Cancel.
    /// </summary>
    private bool autoShutdown;
    private IContainer components;
    private GroupBox groupBox1;
    private Label lblAutoShutdonw1;
    private RadioButton optAfterAutoShutdown;
    private RadioButton optAfterNone;
    private Label label1;
    private Label lblAutoShutdonw2;
    private Label lblAutoShutdonw3;
    private Label lblAutoShutdonw4;
    private Button btnSet;
    private Button btnCancel;
    private Label lblAutoShutdonw5;

    public bool ShutdownSelected
    {
      get
      {
        return this.autoShutdown;
      }
    }

    public ShutdownSettingsDialog(bool bAutoShutdown)
    {
      this.InitializeComponent();
      this.autoShutdown = bAutoShutdown;
      // With DialogResult set, either button closes a modally shown dialog with that result, so
      // neither needs a click handler.
      this.btnSet.DialogResult = DialogResult.OK;
      this.btnCancel.DialogResult = DialogResult.Cancel;
    }

    private void SetAutoShutdownDlg_Load(object sender, EventArgs e)
    {
      // EnableCtrls also writes autoShutdown, here to the value it already holds, so only the
      // label states change.
      this.EnableCtrls(this.autoShutdown);
      if (this.autoShutdown)
      {
        this.optAfterAutoShutdown.Checked = true;
        this.optAfterNone.Checked = false;
      }
      else
      {
        this.optAfterAutoShutdown.Checked = false;
        this.optAfterNone.Checked = true;
      }
    }

    private void EnableCtrls(bool enabled)
    {
      if (enabled)
      {
        this.autoShutdown = true;
        this.lblAutoShutdonw1.Enabled = true;
        this.lblAutoShutdonw2.Enabled = true;
        this.lblAutoShutdonw3.Enabled = true;
        this.lblAutoShutdonw4.Enabled = true;
        this.lblAutoShutdonw5.Enabled = true;
      }
      else
      {
        this.autoShutdown = false;
        this.lblAutoShutdonw1.Enabled = false;
        this.lblAutoShutdonw2.Enabled = false;
        this.lblAutoShutdonw3.Enabled = false;
        this.lblAutoShutdonw4.Enabled = false;
        this.lblAutoShutdonw5.Enabled = false;
      }
    }

    private void optAfterNone_Click(object sender, EventArgs e)
    {
      this.EnableCtrls(false);
    }

    private void optAfterAutoShutdown_Click(object sender, EventArgs e)
    {
      this.EnableCtrls(true);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.groupBox1 = new GroupBox();
      this.lblAutoShutdonw5 = new Label();
      this.lblAutoShutdonw4 = new Label();
      this.lblAutoShutdonw3 = new Label();
      this.lblAutoShutdonw2 = new Label();
      this.lblAutoShutdonw1 = new Label();
      this.optAfterAutoShutdown = new RadioButton();
      this.optAfterNone = new RadioButton();
      this.label1 = new Label();
      this.btnSet = new Button();
      this.btnCancel = new Button();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      this.groupBox1.Controls.Add(this.lblAutoShutdonw5);
      this.groupBox1.Controls.Add(this.lblAutoShutdonw4);
      this.groupBox1.Controls.Add(this.lblAutoShutdonw3);
      this.groupBox1.Controls.Add(this.lblAutoShutdonw2);
      this.groupBox1.Controls.Add(this.lblAutoShutdonw1);
      this.groupBox1.Controls.Add(this.optAfterAutoShutdown);
      this.groupBox1.Controls.Add(this.optAfterNone);
      this.groupBox1.Location = new Point(12, 55);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new Size(391, 234);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "自動ペタ終了後の動作";
      this.lblAutoShutdonw5.AutoSize = true;
      this.lblAutoShutdonw5.ForeColor = Color.Blue;
      this.lblAutoShutdonw5.Location = new Point(66, 202);
      this.lblAutoShutdonw5.Name = "lblAutoShutdonw5";
      this.lblAutoShutdonw5.Size = new Size(153, 12);
      this.lblAutoShutdonw5.TabIndex = 6;
      this.lblAutoShutdonw5.Text = "　ソフトを終了しておいてください.";
      this.lblAutoShutdonw4.AutoSize = true;
      this.lblAutoShutdonw4.ForeColor = Color.Blue;
      this.lblAutoShutdonw4.Location = new Point(66, 178);
      this.lblAutoShutdonw4.Name = "lblAutoShutdonw4";
      this.lblAutoShutdonw4.Size = new Size(290, 12);
      this.lblAutoShutdonw4.TabIndex = 5;
      this.lblAutoShutdonw4.Text = "　保存されずに終了してしまいしますので、あらかじめ保存して";
      this.lblAutoShutdonw3.AutoSize = true;
      this.lblAutoShutdonw3.ForeColor = Color.Blue;
      this.lblAutoShutdonw3.Location = new Point(62, 152);
      this.lblAutoShutdonw3.Name = "lblAutoShutdonw3";
      this.lblAutoShutdonw3.Size = new Size(320, 12);
      this.lblAutoShutdonw3.TabIndex = 4;
      this.lblAutoShutdonw3.Text = "※他に起動中のソフトで 編集中や未保存のファイルがある場合は、";
      this.lblAutoShutdonw2.AutoSize = true;
      this.lblAutoShutdonw2.Location = new Point(62, 125);
      this.lblAutoShutdonw2.Name = "lblAutoShutdonw2";
      this.lblAutoShutdonw2.Size = new Size(204, 12);
      this.lblAutoShutdonw2.TabIndex = 3;
      this.lblAutoShutdonw2.Text = "パソコンの電源をOFF(シャットダウン)します.";
      this.lblAutoShutdonw1.AutoSize = true;
      this.lblAutoShutdonw1.Location = new Point(62, 100);
      this.lblAutoShutdonw1.Name = "lblAutoShutdonw1";
      this.lblAutoShutdonw1.Size = new Size(272, 12);
      this.lblAutoShutdonw1.TabIndex = 2;
      this.lblAutoShutdonw1.Text = "自動ペタやいいね終了後に アメーバブログをログアウトして";
      this.optAfterAutoShutdown.AutoSize = true;
      this.optAfterAutoShutdown.Location = new Point(24, 71);
      this.optAfterAutoShutdown.Name = "optAfterAutoShutdown";
      this.optAfterAutoShutdown.Size = new Size(202, 16);
      this.optAfterAutoShutdown.TabIndex = 1;
      this.optAfterAutoShutdown.TabStop = true;
      this.optAfterAutoShutdown.Text = "パソコンの電源OFF(シャットダウン)する";
      this.optAfterAutoShutdown.UseVisualStyleBackColor = true;
      this.optAfterAutoShutdown.Click += new EventHandler(this.optAfterAutoShutdown_Click);
      this.optAfterNone.AutoSize = true;
      this.optAfterNone.Location = new Point(24, 35);
      this.optAfterNone.Name = "optAfterNone";
      this.optAfterNone.Size = new Size(138, 16);
      this.optAfterNone.TabIndex = 0;
      this.optAfterNone.TabStop = true;
      this.optAfterNone.Text = "何もしない(今までとおり)";
      this.optAfterNone.UseVisualStyleBackColor = true;
      this.optAfterNone.Click += new EventHandler(this.optAfterNone_Click);
      this.label1.AutoSize = true;
      this.label1.Location = new Point(12, 19);
      this.label1.Name = "label1";
      this.label1.Size = new Size(204, 12);
      this.label1.TabIndex = 1;
      this.label1.Text = "自動ペタ処理終了後の動作を設定します.";
      this.btnSet.Location = new Point(95, 310);
      this.btnSet.Name = "btnSet";
      this.btnSet.Size = new Size(80, 30);
      this.btnSet.TabIndex = 2;
      this.btnSet.Text = "設定";
      this.btnSet.UseVisualStyleBackColor = true;
      this.btnCancel.Location = new Point(241, 310);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(80, 30);
      this.btnCancel.TabIndex = 3;
      this.btnCancel.Text = "キャンセル";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(416, 362);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnSet);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.groupBox1);
      this.Name = "SetAutoShutdownDlg";
      this.Text = "自動シャットダウンの設定";
      this.Load += new EventHandler(this.SetAutoShutdownDlg_Load);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
