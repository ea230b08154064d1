using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Forms
{
	/// <summary>
	/// バージョンダイアログ
	/// </summary>
	public class VersionDialog : DialogBase
	{
		/// <summary>
		/// アイコン
		/// </summary>
		public System.Drawing.Image IconImage;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnSet;
		private System.Windows.Forms.PictureBox picIcon;
		private System.Windows.Forms.Label lblVer1;
		private System.Windows.Forms.Label lblVer2;
		private System.Windows.Forms.LinkLabel lblVer3;
		/// <summary>
		/// ソフト名 バージョン
		/// </summary>
		string softName;
		/// <summary>
		/// Copyright
		/// </summary>
		string copyright;
		/// <summary>
		/// URL
		/// </summary>
		string url;
		/// <summary>
		/// 作者
		/// </summary>
		string author;
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public VersionDialog(string softName, string copyright, string url, string author)
		{
			InitializeComponent();
			// IconImage can be assigned after construction, since the Paint handler reads it on
			// every repaint and Load invalidates the box.
			IconImage = null;
			this.softName = softName;
			this.copyright = copyright;
			this.url = url;
			this.author = author;
			picIcon.Paint += new PaintEventHandler(PicIcon_Paint);
		}
		/// <summary>
		/// アイコンの表示更新
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void PicIcon_Paint(object sender, PaintEventArgs e)
		{
			// アイコンがあれば
			if (IconImage != null)
			{
				// アイコン画像の表示
				picIcon.Width = IconImage.Width;
				// The box takes the image's size so the icon is drawn whole, at its natural size,
				// from the top-left corner.
				picIcon.Height = IconImage.Height;
				e.Graphics.DrawImage(IconImage, 0, 0, IconImage.Width, IconImage.Height);
			}
		}
		/// <summary>
		/// ロード
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void VersionDialog_Load(object sender, EventArgs e)
		{
			// Any exception is swallowed, and a label not yet set keeps the placeholder text from
			// InitializeComponent.
			try
			{
				// ソフト名とバージョン
				this.lblVer1.Text = softName;

				// Copyright
				this.lblVer2.Text = copyright;

				// URL
				this.lblVer3.Text = url;

				// 画像の更新
				picIcon.Invalidate();
			}
			catch (System.Exception)
			{
			}
		}
		/// <summary>
		/// ×ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnSet_Click(object sender, EventArgs e)
		{
			Close();
		}
		/// <summary>
		/// URL
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void LblVer3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// ブラウザを開く
			DataTools.Helpers.OpenTargetQuietly(lblVer3.Text);
		}
		/// <summary>
		/// 解放
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// 各コントロールの初期化
		/// </summary>
		void InitializeComponent()
		{
			this.btnSet = new System.Windows.Forms.Button();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblVer1 = new System.Windows.Forms.Label();
			this.lblVer2 = new System.Windows.Forms.Label();
			this.lblVer3 = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// btnSet
			// 
			this.btnSet.Location = new System.Drawing.Point(312, 17);
			this.btnSet.Name = "btnSet";
			this.btnSet.Size = new System.Drawing.Size(75, 23);
			this.btnSet.TabIndex = 0;
			this.btnSet.Text = "OK";
			this.btnSet.UseVisualStyleBackColor = true;
			this.btnSet.Click += new System.EventHandler(this.BtnSet_Click);
			// 
			// picIcon
			// 
			this.picIcon.InitialImage = null;
			this.picIcon.Location = new System.Drawing.Point(20, 21);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(32, 27);
			this.picIcon.TabIndex = 1;
			this.picIcon.TabStop = false;
			// 
			// lblVer1
			// 
			this.lblVer1.AutoSize = true;
			this.lblVer1.Location = new System.Drawing.Point(77, 18);
			this.lblVer1.Name = "lblVer1";
			this.lblVer1.Size = new System.Drawing.Size(93, 12);
			this.lblVer1.TabIndex = 2;
			this.lblVer1.Text = "ソフト, Version 1.0";
			// 
			// lblVer2
			// 
			this.lblVer2.AutoSize = true;
			this.lblVer2.Location = new System.Drawing.Point(77, 46);
			this.lblVer2.Name = "lblVer2";
			this.lblVer2.Size = new System.Drawing.Size(106, 12);
			this.lblVer2.TabIndex = 3;
			this.lblVer2.Text = "Copyright (C) 2012 ";
			// 
			// lblVer3
			// 
			this.lblVer3.AutoSize = true;
			this.lblVer3.Location = new System.Drawing.Point(77, 71);
			this.lblVer3.Name = "lblVer3";
			this.lblVer3.Size = new System.Drawing.Size(39, 12);
			this.lblVer3.TabIndex = 4;
			this.lblVer3.TabStop = true;
			this.lblVer3.Text = "http://";
			this.lblVer3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LblVer3_LinkClicked);
			// 
			// MyVersionDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(399, 105);
			this.Controls.Add(this.lblVer3);
			this.Controls.Add(this.lblVer2);
			this.Controls.Add(this.lblVer1);
			this.Controls.Add(this.picIcon);
			this.Controls.Add(this.btnSet);
			this.Name = "MyVersionDlg";
			this.Text = "バージョン情報";
			this.Load += new System.EventHandler(this.VersionDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
