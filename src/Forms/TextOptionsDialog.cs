/*
 * Lets the user pick a text color, background color, font family, style (0 regular, 1 bold, 2
 * italic) and size, and previews them by drawing sample text into a bitmap shown in a picture box.
 * Callers set TextColor, BackColor, FontName, FontStyleIndex and FontSize, then call
 * InitializeAndRender. Its first call builds the bitmap, wires the alpha track bars and fills the
 * three list boxes from those values, and every call redraws. Each list click, color button and
 * track bar change updates the matching field and redraws through UpdateDisplay, and the chosen
 * values are read back through the same properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Forms
{
	/// <summary>
	/// テキスト設定ダイアログ
	/// </summary>
	public class TextOptionsDialog : DialogBase
	{
		/// <summary>
		/// 初期化済み？
		/// </summary>
		bool initialized;
		/// <summary>
		/// 表示テキスト
		/// </summary>
		string displayText;
		/// <summary>
		/// 描画範囲
		/// </summary>
		System.Drawing.Rectangle drawRect;
		/// <summary>
		/// 書き込み対象ビットマップ
		/// </summary>
		System.Drawing.Bitmap bitmap;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnSetStrColor;
		private System.Windows.Forms.Button btnSetBgColor;
		private System.Windows.Forms.Button btnSetBgColorTrans;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox picText;
		private System.Windows.Forms.ListBox listFontType;
		private System.Windows.Forms.ListBox listFontStyle;
		private System.Windows.Forms.ListBox listFontSize;
		private System.Windows.Forms.TrackBar trackBarString;
		private System.Windows.Forms.TrackBar trackBarBg;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// 文字色
		/// </summary>
		System.Drawing.Color textColor;
		/// <summary>
		/// 文字色
		/// </summary>
		public System.Drawing.Color TextColor
		{
			get { return textColor; }
			set { textColor = value; }
		}
		/// <summary>
		/// 背景色
		/// </summary>
		System.Drawing.Color backColor;
		/// <summary>
		/// 背景色
		/// </summary>
		public System.Drawing.Color BackColor
		{
			get { return backColor; }
			set { backColor = value; }
		}
		/// <summary>
		/// フォント
		/// </summary>
		string fontName;
		/// <summary>
		/// フォント
		/// </summary>
		public string FontName
		{
			get { return fontName; }
			set { fontName = value; }
		}
		/// <summary>
		/// フォントのスタイル
		/// 標準：0
		/// 太字：1
		/// 斜体：2
		/// </summary>
		int fontStyle;
		/// <summary>
		/// フォントのスタイル
		/// 標準：0
		/// 太字：1
		/// 斜体：2
		/// </summary>
		public int FontStyleIndex
		{
			get { return fontStyle; }
			set { fontStyle = value; }
		}
		/// <summary>
		/// サイズ
		/// </summary>
		int fontSize;
		/// <summary>
		/// サイズ
		/// </summary>
		public int FontSize
		{
			get { return fontSize; }
			set { fontSize = value; }
		}
		/// <summary>
		/// 文字列の大きさ
		/// </summary>
		System.Drawing.SizeF textSize;
		/// <summary>
		/// 高さ
		/// </summary>
		public int SampleHeight
		{
			// Reports the height measured by the last successful UpdateDisplay, or 40 after
			// InitializeVariables if none has succeeded yet.
			get { return (int)textSize.Height; }
		}


		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TextOptionsDialog()
		{
			InitializeComponent();

			// InitializeComponent has already sized picText, which InitializeVariables later uses
			// for the bitmap and drawing rectangle.
			initialized = false;
		}
		/// <summary>
		/// 初期化して表示を更新
		/// </summary>
		public void InitializeAndRender()
		{
			// 一度だけ実行
			if (!initialized)
			{
				// 変数の初期化
				InitializeVariables();

				// ダイアログデータのセットアップ
				SetupDialogData();

				// Without this flag a second call would append the font, style and size lists
				// again and attach each track bar handler twice.
				initialized = true;
			}

			// 表示を更新
			UpdateDisplay();
		}
		/// <summary>
		/// 変数の初期化
		/// </summary>
		void InitializeVariables()
		{
			// 表示テキスト
			displayText = "あいうえお";

			// 書き込み対象ビットマップ
			bitmap = new System.Drawing.Bitmap(picText.Width, picText.Height);

			// 描画範囲
			drawRect = new System.Drawing.Rectangle(0, 0, picText.Width, picText.Height);

			// サイズ
			textSize.Width = 0;
			textSize.Height = 40;

			// 文字色トラックバー初期化
			trackBarString.Minimum = 0;
			trackBarString.Maximum = 255;
			// Value is set before ValueChanged is attached, so this start-up assignment triggers
			// no redraw; the 0–255 range maps directly onto the alpha channel.
			trackBarString.Value = textColor.A;
			trackBarString.SmallChange = 1;
			trackBarString.LargeChange = 10;
			// The handlers rebuild the color from the slider value and the current RGB, so only
			// the alpha changes, and then they redraw.
			trackBarString.ValueChanged += new EventHandler(TrackBarString_ValueChanged);


			// 背景色トラックバー初期化
			trackBarBg.Minimum = 0;
			trackBarBg.Maximum = 255;
			trackBarBg.Value = backColor.A;
			trackBarBg.SmallChange = 1;
			trackBarBg.LargeChange = 10;
			trackBarBg.ValueChanged += new EventHandler(TrackBarBg_ValueChanged);
		}
		/// <summary>
		/// 文字色トラックバースクロール時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void TrackBarString_ValueChanged(object sender, EventArgs e)
		{
			// 文字色
			this.textColor = Color.FromArgb(
					   trackBarString.Value,
					   textColor.R,
					   textColor.G,
					   textColor.B);

			// 表示更新
			UpdateDisplay();
		}
		/// <summary>
		/// 背景色トラックバースクロール時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void TrackBarBg_ValueChanged(object sender, EventArgs e)
		{
			// 背景色
			this.backColor = Color.FromArgb(
					   trackBarBg.Value,
					   backColor.R,
					   backColor.G,
					   backColor.B);

			// 表示更新
			UpdateDisplay();
		}
		/// <summary>
		/// 色の選択ダイアログ
		/// </summary>
		/// <param name="color"></param>
		/// <returns></returns>
		Color SelectColor(Color color)
		{
			// Returns the color confirmed with OK, or the passed color on Cancel or on any
			// exception.
			try
			{
				// 戻り値
				Color ret = color;

				using (ColorDialog d = new ColorDialog())
				{
					// 初期値
					d.Color = color;

					// ユーザー定義色を表示する
					d.FullOpen = true;

					// アクセス可能な色
					d.AnyColor = true;

					// 256色までに制限
					d.SolidColorOnly = true;

					// カスタムカラー
					d.CustomColors = new int[]{
						0x8040FF,
						0xFF8040,
						0x80FF40,
						0x4080FF
					};

					// ヘルプボタンを使用する
					d.ShowHelp = true;

					// ダイアログを表示
					if (d.ShowDialog() == DialogResult.OK)
					{
						ret = d.Color;
					}

					d.Dispose();
				}

				return ret;
			}
			catch (System.Exception)
			{
				return color;
			}
		}
		/// <summary>
		/// ダイアログデータのセットアップ
		/// </summary>
		void SetupDialogData()
		{
			try
			{
				// フォントタイプの選択肢
				System.Drawing.Text.InstalledFontCollection installedFontCollection =
									new System.Drawing.Text.InstalledFontCollection();
				foreach (FontFamily family in installedFontCollection.Families)
				{
					// Only families offering regular, bold and italic are listed, so all three
					// style entries apply to every listed family.
					if (family.IsStyleAvailable(FontStyle.Regular) &&
						family.IsStyleAvailable(FontStyle.Bold) &&
						family.IsStyleAvailable(FontStyle.Italic))
					{
						listFontType.Items.Add(family.Name);
					}
				}
				// Setting Text selects the entry equal to fontName, if there is one.
				listFontType.Text = fontName;

				// フォントスタイル
				listFontStyle.Items.Add("標準");
				listFontStyle.Items.Add("太字");
				listFontStyle.Items.Add("斜体");
				// An index outside 0–2 throws here, and the empty catch then skips filling the
				// size list.
				listFontStyle.SelectedIndex = fontStyle;

				// フォントサイズ
				for (int i = 1; i <= 80; i++)
				{
					listFontSize.Items.Add(i.ToString());
				}
				// Entry i holds size i + 1, so size 12 selects index 11, and fontSize must lie in
				// 1–80.
				listFontSize.SelectedIndex = fontSize - 1;
			}
			catch (System.Exception)
			{
			}
		}
		/// <summary>
		/// フォント選択時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ListFontType_Click(object sender, EventArgs e)
		{
			// Stores the clicked family name and redraws; the style and size handlers follow the
			// same pattern.
			fontName = listFontType.SelectedItem.ToString();

			// 表示更新
			UpdateDisplay();
		}
		/// <summary>
		/// フォントスタイル選択時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ListFontStyle_Click(object sender, EventArgs e)
		{
			// The index order matches the switch in UpdateDisplay: 0 regular, 1 bold, 2 italic.
			fontStyle = listFontStyle.SelectedIndex;

			// 表示更新
			UpdateDisplay();
		}
		/// <summary>
		/// フォントサイズ選択時
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ListFontSize_Click(object sender, EventArgs e)
		{
			// Reverses the mapping in SetupDialogData: index 11 gives size 12.
			fontSize = listFontSize.SelectedIndex + 1;

			// 表示更新
			UpdateDisplay();
		}
		/// <summary>
		/// 表示更新
		/// </summary>
		/// <returns></returns>
		bool UpdateDisplay()
		{
			bool ret;

			// 描画領域
			Graphics gra = Graphics.FromImage(bitmap);

			// ブラシ
			Brush bra = null;
			Brush braBg = null;

			// フォント
			Font fnt = null;

			// テキストのフォーマット
			StringFormat fmt = new StringFormat();

			try
			{
				// 背景色
				braBg = new SolidBrush(backColor);

				// The same bitmap is reused on every call, so filling it with the background first
				// erases the previous preview.
				gra.FillRectangle(braBg, drawRect);

				// フォント
				switch (fontStyle)
				{
					case 0:
						fnt = new Font(fontName, fontSize, FontStyle.Regular);
						break;
					case 1:
						fnt = new Font(fontName, fontSize, FontStyle.Bold);
						break;
					case 2:
						fnt = new Font(fontName, fontSize, FontStyle.Italic);
						break;
					// Any other index falls back to regular.
					default:
						fnt = new Font(fontName, fontSize, FontStyle.Regular);
						break;
				}

				// 文字幅を取得
				textSize = gra.MeasureString(displayText, fnt, 1000, fmt);

				// 描画位置
				float xx = (drawRect.Width - textSize.Width) / 2;
				// Centres the text in the preview: a 150 x 40 text in the 400 x 100 box starts at
				// xx = 125, yy = 30. textSize is kept for SampleHeight.
				float yy = (drawRect.Height - textSize.Height) / 2;

				// 文字色ブラシ
				bra = new SolidBrush(textColor);

				// 文字を書き込む
				gra.DrawString("あいうえお", fnt, bra, xx, yy);

				// 表示を更新
				this.picText.Image = bitmap;

				ret = true;
			}
			catch (System.Exception)
			{
				// Any exception returns false, and the finally block still releases every brush,
				// font, format and graphics object created.
				ret = false;
			}
			finally
			{
				// ブラシを解放
				if (braBg != null)
				{
					braBg.Dispose();
				}
				if (bra != null)
				{
					bra.Dispose();
				}
				if (fnt != null)
				{
					fnt.Dispose();
				}
				fmt.Dispose();

				// グラフィックスを解放
				gra.Dispose();
			}

			// Callers in this class ignore the result.
			return ret;
		}
		/// <summary>
		/// 文字色
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnSetStrColor_Click(object sender, EventArgs e)
		{
			// SelectColor hands back the old color on Cancel, so the redraw then shows no change.
			textColor = SelectColor(textColor);
			UpdateDisplay();
		}
		/// <summary>
		/// 背景色
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnSetBgColor_Click(object sender, EventArgs e)
		{
			backColor = SelectColor(backColor);
			UpdateDisplay();
		}
		/// <summary>
		/// 背景色(透明)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void BtnSetBgColorTrans_Click(object sender, EventArgs e)
		{
			// Uses SystemColors.Control, replacing any alpha set by the background track bar.
			backColor = System.Drawing.SystemColors.Control;
			UpdateDisplay();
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
			// プレビュー画像を解放
			if (disposing && (this.picText != null) && (this.picText.Image != null))
			{
				// picText.Image is the preview bitmap assigned by UpdateDisplay, so it is released
				// with the dialog.
				this.picText.Image.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// 各コントロールの初期化
		/// </summary>
		void InitializeComponent()
		{
			this.btnSetStrColor = new System.Windows.Forms.Button();
			this.btnSetBgColor = new System.Windows.Forms.Button();
			this.btnSetBgColorTrans = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.picText = new System.Windows.Forms.PictureBox();
			this.listFontType = new System.Windows.Forms.ListBox();
			this.listFontStyle = new System.Windows.Forms.ListBox();
			this.listFontSize = new System.Windows.Forms.ListBox();
			this.trackBarString = new System.Windows.Forms.TrackBar();
			this.trackBarBg = new System.Windows.Forms.TrackBar();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.picText)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarString)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBg)).BeginInit();
			this.SuspendLayout();
			// 
			// btnSetStrColor
			// 
			this.btnSetStrColor.Location = new System.Drawing.Point(12, 118);
			this.btnSetStrColor.Name = "btnSetStrColor";
			this.btnSetStrColor.Size = new System.Drawing.Size(120, 32);
			this.btnSetStrColor.TabIndex = 4;
			this.btnSetStrColor.Text = "文字の色選択...";
			this.btnSetStrColor.UseVisualStyleBackColor = true;
			this.btnSetStrColor.Click += new System.EventHandler(this.BtnSetStrColor_Click);
			// 
			// btnSetBgColor
			// 
			this.btnSetBgColor.Location = new System.Drawing.Point(12, 170);
			this.btnSetBgColor.Name = "btnSetBgColor";
			this.btnSetBgColor.Size = new System.Drawing.Size(120, 31);
			this.btnSetBgColor.TabIndex = 5;
			this.btnSetBgColor.Text = "背景カラー選択...";
			this.btnSetBgColor.UseVisualStyleBackColor = true;
			this.btnSetBgColor.Click += new System.EventHandler(this.BtnSetBgColor_Click);
			// 
			// btnSetBgColorTrans
			// 
			this.btnSetBgColorTrans.Location = new System.Drawing.Point(12, 207);
			this.btnSetBgColorTrans.Name = "btnSetBgColorTrans";
			this.btnSetBgColorTrans.Size = new System.Drawing.Size(120, 31);
			this.btnSetBgColorTrans.TabIndex = 6;
			this.btnSetBgColorTrans.Text = "背景を透明にする";
			this.btnSetBgColorTrans.UseVisualStyleBackColor = true;
			this.btnSetBgColorTrans.Click += new System.EventHandler(this.BtnSetBgColorTrans_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(418, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(44, 13);
			this.label1.TabIndex = 7;
			this.label1.Text = "フォント";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(585, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(46, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "スタイル";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(666, 12);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(75, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "フォントサイズ";
			// 
			// picText
			// 
			this.picText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picText.Location = new System.Drawing.Point(12, 12);
			this.picText.Name = "picText";
			this.picText.Size = new System.Drawing.Size(400, 100);
			this.picText.TabIndex = 10;
			this.picText.TabStop = false;
			// 
			// listFontType
			// 
			this.listFontType.FormattingEnabled = true;
			this.listFontType.Location = new System.Drawing.Point(421, 28);
			this.listFontType.Name = "listFontType";
			this.listFontType.Size = new System.Drawing.Size(161, 173);
			this.listFontType.TabIndex = 11;
			this.listFontType.Click += new System.EventHandler(this.ListFontType_Click);
			// 
			// listFontStyle
			// 
			this.listFontStyle.FormattingEnabled = true;
			this.listFontStyle.Location = new System.Drawing.Point(588, 28);
			this.listFontStyle.Name = "listFontStyle";
			this.listFontStyle.Size = new System.Drawing.Size(78, 56);
			this.listFontStyle.TabIndex = 12;
			this.listFontStyle.Click += new System.EventHandler(this.ListFontStyle_Click);
			// 
			// listFontSize
			// 
			this.listFontSize.FormattingEnabled = true;
			this.listFontSize.Location = new System.Drawing.Point(674, 28);
			this.listFontSize.Name = "listFontSize";
			this.listFontSize.Size = new System.Drawing.Size(45, 173);
			this.listFontSize.TabIndex = 13;
			this.listFontSize.Click += new System.EventHandler(this.ListFontSize_Click);
			// 
			// trackBarString
			// 
			this.trackBarString.Location = new System.Drawing.Point(202, 125);
			this.trackBarString.Name = "trackBarString";
			this.trackBarString.Size = new System.Drawing.Size(210, 45);
			this.trackBarString.TabIndex = 14;
			this.trackBarString.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarString.Visible = false;
			// 
			// trackBarBg
			// 
			this.trackBarBg.Location = new System.Drawing.Point(202, 176);
			this.trackBarBg.Name = "trackBarBg";
			this.trackBarBg.Size = new System.Drawing.Size(210, 45);
			this.trackBarBg.TabIndex = 15;
			this.trackBarBg.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBarBg.Visible = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(151, 128);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(57, 13);
			this.label4.TabIndex = 16;
			this.label4.Text = "透過度 ：";
			this.label4.Visible = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(151, 179);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(57, 13);
			this.label5.TabIndex = 17;
			this.label5.Text = "透過度 ：";
			this.label5.Visible = false;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(424, 228);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(87, 33);
			this.btnOK.TabIndex = 18;
			this.btnOK.Text = "設定";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(556, 228);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(87, 33);
			this.btnCancel.TabIndex = 19;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// MyTextOptDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(786, 273);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.trackBarBg);
			this.Controls.Add(this.trackBarString);
			this.Controls.Add(this.listFontSize);
			this.Controls.Add(this.listFontStyle);
			this.Controls.Add(this.listFontType);
			this.Controls.Add(this.picText);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnSetBgColorTrans);
			this.Controls.Add(this.btnSetBgColor);
			this.Controls.Add(this.btnSetStrColor);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Name = "MyTextOptDlg";
			this.Text = "表示文字と背景の設定";
			((System.ComponentModel.ISupportInitialize)(this.picText)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarString)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBg)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
