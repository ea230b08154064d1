/*
 * Extends the WinForms ListView into a details-view grid that keeps its own cursor row in
 * selectedIndex, paints that row with selectedColor, and loads or saves its rows as Shift_JIS CSV.
 * Mouse and key overrides move the cursor and call ResetRowColors, which repaints every row in
 * backColor and clears the native selection; HighlightSelectedRow then colors the first selected
 * item. Cell and column accessors check ranges and return empty text or false instead of throwing.
 * ReadCsv and WriteCsv do the file work, with fields split by SplitCsvLine and quoted by CsvField.
 * The dialog and app-path methods only choose a path and call them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

using DataTools;

namespace DataTools
{
	// リストビュー クラス
	public class CsvListView : ListView
	{
		/// <summary>
		/// Background that ResetRowColors restores to every row; SetBackColor also applies it to
		/// the control itself.
		/// </summary>
		private Color backColor;
		/// <summary>
		/// Background of the cursor row, which HighlightSelectedRow paints with white text.
		/// </summary>
		private Color selectedColor;
		/// <summary>
		/// Cursor row, kept apart from the native selection; -1 means no cursor. ClearRows resets
		/// it, but RemoveRow and RemoveSelectedItems leave it unchanged.
		/// </summary>
		private int selectedIndex;
		/// <summary>
		/// When false, ResetRowColors and HighlightSelectedRow both return at once, so rows keep
		/// whatever colors they already have.
		/// </summary>
		private bool highlightEnabled;

		// 選択カーソルの表示切替 (true/false)
		public bool HighlightEnabled { set { highlightEnabled = value; } }


		// コンストラクタ
		public CsvListView()
		{
			//--------------------------
			selectedIndex = -1;			// 選択アイテム
			highlightEnabled = true;

			backColor = Color.White;                          // 初期背景
			selectedColor = Color.FromArgb( 49, 106, 197 );   // 初期選択背景

			//--------------------------
			View = System.Windows.Forms.View.Details;
			//--------------------------
			FullRowSelect = true;
			GridLines = true;
			//--------------------------
			Items.Clear();
			// Cell accessors check column indexes against Columns, so until AddColumn has been
			// called every GetCellText returns empty text and every SetCellText returns false.
			Columns.Clear();
		}


		// DoubleBufferedのセットのオーバーライド
		protected override bool DoubleBuffered
		{
			// The getter reports true whatever value was set; the setter still passes the value to
			// the base property.
			get {	return true;	}
			set {	base.DoubleBuffered = value;	}
		}
		//---------------------------------------------------------------------------------------------------------
		// クリックイベント
		protected override void OnClick( EventArgs e )
		{
			// Click comes after OnMouseDown, which has already reset all row colors. Here the
			// focused row becomes the cursor, clamped by SelectIndex, and is then highlighted.
			base.OnClick( e );
			//--------------------------
			SelectIndex( FocusedItem.Index );
			//--------------------------
			HighlightSelectedRow();
		}
		// マウス押下イベント
		protected override void OnMouseDown( MouseEventArgs e )
		{
			//--------------------------
			base.OnMouseDown( e );
			//--------------------------
			ResetRowColors( selectedIndex );
		}
		// キー押下イベント
		protected override void OnKeyDown( KeyEventArgs e )
		{
			int current;

			base.OnKeyDown( e );

			// Only Up and Down are handled, and only after the base handler. Neither calls
			// HighlightSelectedRow, so after a key move the cursor row stays uncolored until a
			// click or SelectRow.
			switch ( e.KeyCode ) 
			{
				case Keys.Up :
					// The cursor moves up one row and is clamped at 0. The argument to
					// ResetRowColors only gates it: with current 5 it gets 3, which is in range,
					// so every row is repainted and the selection cleared; with current 1 it gets
					// -1 and nothing is repainted.
					current = GetCurrentIndex();
					SelectIndex( current - 1 );
					ResetRowColors( current - 2 );
					break;				

				case Keys.Down :
					// Down mirrors Up. With 10 rows and current 5 the cursor becomes 6 and
					// ResetRowColors(7) repaints all rows; at current 8 the cursor becomes 9, and
					// 10 is out of range, so colors stay. With no cursor (-1) the cursor moves to
					// row 0.
					current = GetCurrentIndex();
					SelectIndex( current + 1 );
					ResetRowColors( current + 2 );
					break;
			}		
		}
		
		
		// ダイアログキーの処理
		protected override bool ProcessDialogKey( Keys e )
		{
			return base.ProcessDialogKey( e );
		}

		//---------------------------------------------------------------------------------------------------------


		// 非選択時背景色の設定
		public void SetBackColor( int red , int green , int blue )
		{
			//--------------------------
			backColor = System.Drawing.Color.FromArgb( red , green , blue );

			// Only the control's background changes here; rows that already carry their own
			// BackColor keep it until ResetRowColors repaints them. A component outside 0–255
			// makes FromArgb throw.
			this.BackColor = backColor;
			//--------------------------
		}


		// 選択色の設定
		public void SetSelectedColor( int red , int green , int blue )
		{
			// Takes effect at the next HighlightSelectedRow; the current cursor row keeps its old
			// color until then.
			selectedColor = System.Drawing.Color.FromArgb( red , green , blue );
		}

		// 選択インデックスを変数に設定
		protected void SelectIndex( int index )
		{
			//--------------------------
			selectedIndex = index;

			// 0以下は 0 で（必要に応じて取得数チェック or 0行時は-1を取得する)
			if ( selectedIndex < 0 )					selectedIndex = 0;
			// Clamps to the rows that exist. With 10 rows, 12 becomes 9 and -3 becomes 0. With no
			// rows the first test gives 0 and this one turns it into -1, the no-cursor value.
			if ( selectedIndex >= GetRowCount() )		selectedIndex = GetRowCount() - 1;
			//--------------------------
		}


		// 選択行（添字）を取得
		public int GetSelectedIndex()
		{
			//--------------------------
			return selectedIndex;

			//--------------------------
		}
		//---------------------------------------------------------------------------------------------------------
		// 内容をクリア（行の削除）
		public void ClearRows()
		{
			//--------------------------
			Items.Clear();

			// 選択状態を初期化
			selectedIndex = -1;
			//--------------------------
		}
		//---------------------------------------------------------------------------------------------------------

		// 指定行の削除
		public bool RemoveRow( int index )
		{
			try
			{
				//--------------------------
				// 範囲チェック

				// リストアイテム数
				int count = GetRowCount();

				// An out-of-range index, which is any index on an empty list, returns false
				// without touching Items; selectedIndex is not adjusted after a removal.
				if ( index < 0 ) return false;

				if ( index >= count ) return false;
				//--------------------------
				// 指定行の削除
				Items.RemoveAt( index );

				//--------------------------

				return true;
			}
			catch( Exception em )
			{
				return false;
			}
		}


		// 選択した行の削除
		public bool RemoveSelectedRow()
		{
			//--------------------------
			// 削除行の取得
			int index = GetCurrentIndex();
			//--------------------------
			// 削除
			bool removed = RemoveRow( index );
			// index is the tracked cursor from GetCurrentIndex, not the native selection; with no
			// cursor it is -1, and RemoveRow has already returned false.
			if ( removed == true )
			{
				// 削除できた場合
				if ( SelectRow( index ) == false )	{
				// After a removal the next row has moved into index, so it is tried first. If the
				// last row went, the row above is chosen. With no rows left the selection becomes
				// -1. False is returned when nothing was removed.
				if ( SelectRow( index - 1 ) == false ) {

					// 選択位置の初期化
					selectedIndex = -1;
				}}
			}
			//--------------------------
			return removed;
		}


		// 選択した範囲の行の削除
		public bool RemoveSelectedItems()
		{
			//--------------------------
			try
			{
				// 表示更新の抑止 ( BeginUpdate EndUpdate はペアで使用してください )
				BeginUpdate();

				// Removes the rows the native ListView has selected, which need not match
				// selectedIndex; the cursor value is not changed here.
				foreach( ListViewItem item in SelectedItems ) 
				{
					Items.Remove( item );
				}

				// 機能の再開
				EndUpdate();

				return true;
			}
			catch( Exception em )
			{
				return false;
			}
			//--------------------------
		}
		//---------------------------------------------------------------------------------------------------------

		// 列の追加
		public bool AddColumn( string title , int width )
		{
			try
			{
				//--------------------------
				ColumnHeader header = new ColumnHeader();
				//--------------------------
				header.Text = title;
				header.Width = width;
				// Columns map to SubItems by position: the first column shows the item's Text and
				// later columns show its SubItems.
				header.TextAlign = HorizontalAlignment.Left;
				//--------------------------
				// 列にヘッダを追加
				Columns.Add(header);

				//--------------------------

				return true;
			}
			catch( Exception em )
			{
				return false;
			}
		}


		// 行数を取得する
		public int GetRowCount()
		{
			return Items.Count;
		}


		// 列数を取得する
		public int GetColumnCount()
		{
			return Columns.Count;
		}


		// 指定項目を取得する
		public string GetCellText( int row , int column )
		{
			// SubItems[0] is the item's own Text, so column 0 reads the first field. A row with
			// fewer SubItems than there are columns throws on the index, and the catch turns that
			// into an empty string.
			try
			{
				//--------------------------
				// エラーチェック
				if ( row < 0 ) return "";
				if ( column < 0 ) return "";

				if ( GetRowCount() <= row ) return "";
				if ( GetColumnCount() <= column ) return "";
				//--------------------------

				return Items[ row ].SubItems[ column ].Text;

				//--------------------------
			}
			catch( Exception em )
			{
				//--------------------------
				return "";
				//--------------------------
			}
		}


		// 指定項目を設定する
		public bool SetCellText( int row , int column , string text )
		{
			// Same checks as GetCellText. If the row has no SubItem for the column, the assignment
			// throws and false is returned; cells are never added here.
			try
			{
				//--------------------------
				// エラーチェック
				if ( row < 0 ) return false;
				if ( column < 0) return false;

				if ( GetRowCount() <= row ) return false;
				if ( GetColumnCount() <= column ) return false;
				//--------------------------
				Items[ row ].SubItems[ column ].Text = text;

				//--------------------------

				return true;
			}
			catch( Exception em )
			{
				return false;
			}
		}
		//---------------------------------------------------------------------------------------------------------

		// タイトル | 列見出しを取得
		public string GetColumnTitle( int column )
		{
			try
			{
				//--------------------------
				if ( column < 0 ) return "";
				if ( GetColumnCount() <= column ) return "";

				//--------------------------

				return Columns[column].Text;
			}
			catch( Exception em )
			{
				return "";
			}
		}


		// タイトル | 列見出しを設定
		public bool SetColumnTitle( int column , string title )
		{
			// Renames an existing header only; it never adds a column.
			try
			{
				//--------------------------
				if ( column < 0 ) return false;
				if ( GetColumnCount() <= column ) return false;

				//--------------------------
				Columns[column].Text = title;

				//--------------------------

				return true;
			}
			catch( Exception em )
			{
				return false;
			}
		}
		//---------------------------------------------------------------------------------------------------------

		// 選択行（添字）を取得
		//   Count  ==  0 / 0件のリスト > -1
		//   Count  >   0 / カーソルなし > -1
		//   Count  >   0 / カーソルあり > 0以上		
		public int GetCurrentIndex()
		{
			//--------------------------
			if ( GetRowCount() > 0 )
			{
				// The row count is checked first, so an empty list reports -1 whatever
				// selectedIndex holds.
				if ( selectedIndex == -1 ) {	return -1; }
				else {	return selectedIndex; }
			}

			return -1;	// リストがなくて、カーソルが存在しない
			//--------------------------
		}


		// 選択行を移動
		public bool SelectRow( int index )
		{
			try
			{
				//--------------------------
				// 範囲チェック
				if ( index < 0 ) return false;
				if ( GetRowCount() <= index ) return false;
				//--------------------------
				ResetRowColors( selectedIndex );
				//--------------------------

				// 現在の選択行
				selectedIndex = index;

				//--------------------------
				Items[ index ].Selected = true;				// カーソルを指定行に移動させる
				// Order matters. ResetRowColors ran with the old cursor, clearing colors and
				// selection when highlighting is on and the old cursor is in range. The new row
				// was then selected, and only after that do SelectedItems[0] here and
				// HighlightSelectedRow below pick it up.
				SelectedItems[ 0 ].Focused = true;			// 先頭の選択行にフォーカスを設定する

				//--------------------------
				HighlightSelectedRow();

				// 画面上にフォーカスを移動させる
				this.Select();

				// 選択位置までスクロール
				EnsureVisible( index );
				//--------------------------

				return true;
			}
			catch( Exception em )
			{
				return false;
			}
		}


		// 非選択時背景色に戻す
		private void ResetRowColors( int index )
		{
			int i, selectedCount ;
			int rowCount = 0;

			try
			{
				//--------------------------
				// ここは、選択カーソルが表示されていない場合は、処理を省く
				if ( highlightEnabled == false ) return;

				// 添字が正常値より小さい場合は処理しない
				if ( index < 0 ) return;

				// 末端より大きな値は処理しない
				if ( GetRowCount() <= index ) return;					// 大きすぎる値
				//--------------------------
				// 色替え

				// 全行を非選択時の色に戻す
				rowCount = GetRowCount();

				// The index only gates the work: once past the checks above, every row is
				// repainted, not just the one given. ResetRowColors(3) on 10 rows recolors rows 0
				// to 9.
				if ( index < rowCount )
				{
					//--------------------------
					// 選択行を処理する

					selectedCount = SelectedItems.Count;

					// 表示更新の抑止 ( BeginUpdate EndUpdate はペアで使用してください )
					BeginUpdate();

					// Selected rows are recolored and then the native selection is cleared, so no
					// row is selected afterwards. BeginUpdate holds redrawing until EndUpdate.
					for ( i = 0 ; i < selectedCount ; i++ )
					{
						Items[ SelectedItems[ i ].Index ].BackColor = backColor;
						Items[ SelectedItems[ i ].Index ].ForeColor = Color.Black;
					}

					// 選択状態のクリア
					SelectedItems.Clear();

					// 全行を処理する
					for ( i = 0 ; i < rowCount ; i++ ) 
					{
						// Every row gets backColor with black text, overwriting colors that other
						// code gave to individual rows.
						Items[ i ].BackColor = backColor;
						Items[ i ].ForeColor = Color.Black;
					}

					// 機能の再開
					EndUpdate();

					//--------------------------
				}
				//--------------------------
			}
			catch( Exception em )
			{
			}	
		}


		// 選択行を選択色に設定
		private void HighlightSelectedRow()
		{
			int rowCount = 0;
			int index;

			try
			{
				//--------------------------
				// 選択カーソルが表示されていない場合は、処理を省く
				if ( highlightEnabled == false ) return;

				// 添字が正常値より小さい場合は処理しない
				if ( selectedIndex < 0 ) return;

				// 末端より大きな値は処理しない
				rowCount = GetRowCount();
				index = selectedIndex;

				if ( index < rowCount )
				{
					// 選択行
					//--------------------------
					// 色替え
					BeginUpdate();

					// Paints the first natively selected item, not Items[selectedIndex]; the two
					// match when the selection was set from the cursor, as in SelectRow. With
					// nothing selected the index throws and the catch leaves all colors unchanged.
					SelectedItems[ 0 ].BackColor = selectedColor;
					SelectedItems[ 0 ].ForeColor = Color.White;

					EndUpdate();
					//--------------------------
				}
				//--------------------------
			}
			catch( Exception em )
			{
			}
		}
		//---------------------------------------------------------------------------------------------------------

		// データ削除（指定行以降の削除)
		public bool RemoveRowsFrom( int index )
		{
			int i;

			try
			{
				//--------------------------
				int last = GetRowCount();

				// Nothing is removed when index is at or past the end, and that still counts as
				// success.
				if ( last <= index ) return true;

				last--;

				// Rows are removed from the last one down, so lower indexes do not shift during
				// the loop. With 10 rows and index 7, rows 9, 8 and 7 go and 7 rows remain; index
				// 0 empties the list.
				for ( i = last ; i >= index ; i-- )
				{
					Items.RemoveAt( i );			// C# 2.0 から使える
				}
				//--------------------------

				return true;
			}
			catch( Exception em )
			{
				return false;
			}
		}
		//---------------------------------------------------------------------------------------------------------

		// リストビューのCSVデータ保存
		public virtual bool WriteCsv( string path , bool withHeader )
		{
			//--------------------------
			try
			{
				string line;

				// Opens with append false, so an existing file is replaced, and writes in code
				// page 932 (Shift_JIS). If the file cannot be opened, the exception reaches the
				// outer catch and false is returned.
				System.IO.StreamWriter writer = new System.IO.StreamWriter( path, false, System.Text.Encoding.GetEncoding(932) );

				try
				{
					// The header comes from the column titles. ReadCsv treats every line as data,
					// so a saved header reads back as the first data row. Data rows write one
					// field per SubItem, so a row's field count can differ from the number of
					// columns.
					if ( withHeader == true )
					{
						// ヘッダ部
						//--------------------------
						// ヘッダ部 のフィールド名作成
						line = "";

						// Values are joined with commas; one holding a comma, tab or quote is
						// quoted (CsvField), so it reads back as one column.
						for ( int column = 0; column < this.GetColumnCount() ; column++ )
						{
							// 2項目目以降はカンマで区切る
							if ( line.Length > 0 )	line += ",";

							// ヘッダ部 のフィールド名を追加
							line += CsvField( this.Columns[column].Text );
						}

						// ファイルに書き込む
						writer.WriteLine( line );
					}

					// 行数分繰り返す

					foreach( ListViewItem item in this.Items )
					{
						// データ部
						//--------------------------
						// フィールド値の作成

						line = "";

						// 列数分繰り返す
						foreach( ListViewItem.ListViewSubItem subItem in item.SubItems )
						{
							// 2項目目以降はカンマで区切る
							if ( line.Length > 0 )	line += ",";

							// フィールド値を追加
							line += CsvField( subItem.Text );
						}

						//--------------------------
						// ファイルに書き込む

						writer.WriteLine( line );
					}
					//--------------------------
				}
				finally
				{
					// Closing in finally releases the file even when a write throws; the exception
					// still goes on to the outer catch, which returns false.
					writer.Close();
				}

				return true;
			}
			catch( Exception em )
			{
				return false;
			}
			//--------------------------
		}


		// CSVの値: カンマ・タブ・引用符を含む値は引用符で囲む
		protected static string CsvField( string value )
		{
			// A value with no comma, tab or quote goes out unchanged. Otherwise it is wrapped in
			// quotes with inner quotes doubled, so a"b becomes "a""b" and 1,2 becomes "1,2".
			if ( value.IndexOfAny( new char[] { ',', '\t', '"' } ) < 0 ) return value;
			return "\"" + value.Replace( "\"", "\"\"" ) + "\"";
		}

		// CSVの一行を区切る: 引用符で囲まれた値はそのまま一つの値にする
		protected static string[] SplitCsvLine( string line, char[] delimiters )
		{
			// Works as a small state machine. A quote opens a quoted field only when the field so
			// far is blank, and that blank text is dropped; a quote anywhere else is kept as a
			// literal character.
			List<string> fields = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			for ( int i = 0; i < line.Length; i++ )
			{
				char c = line[ i ];
				if ( quoted )
				{
					// Inside quotes, delimiters are ordinary characters, a doubled quote gives one
					// quote and skips the second, and a single quote ends quoting; text after it
					// up to the next delimiter joins the same field. The line "a""b",c splits into
					// a"b and c.
					if ( c != '"' )								field.Append( c );
					else if ( i + 1 < line.Length && line[ i + 1 ] == '"' )	{ field.Append( c ); i++; }
					else										quoted = false;
				}
				else if ( c == '"' && field.ToString().Trim().Length == 0 )	{ field.Clear(); quoted = true; }
				else if ( Array.IndexOf( delimiters, c ) >= 0 )	{ fields.Add( field.ToString() ); field.Clear(); }
				else											field.Append( c );
			}
			// The last field is added even when empty, so the result always has at least one
			// element and n delimiters outside quotes give n+1 fields. An empty line gives one
			// empty field, and a trailing comma gives an empty last field.
			fields.Add( field.ToString() );
			return fields.ToArray();
		}

		// リストビューのCSVデータ読込
		public virtual bool ReadCsv( string path , bool append )
		{
			string line;
			string[] fields;
			int rowNumber;

			// Tab splits fields as well as comma, which is why CsvField also quotes values that
			// contain tabs.
			char[] delimiters = new Char[] { ',', '\t' };			// 取得デリミタ

			// A missing file returns false before anything is cleared. Only after the file is
			// found does append false remove the existing rows, and the columns are kept either
			// way.
			try
			{
				//--------------------------
				// ファイルの存在チェック
				if ( Helpers.FileExists( path ) == false ) return false;

				// 追加しない場合...
				if ( append == false )
				{
					// リストビューの再作成
					ClearRows();
				}

				// 読込行数
				rowNumber = 0;

				//--------------------------
				// ファイルからの読込
				System.IO.StreamReader reader = new System.IO.StreamReader( path , System.Text.Encoding.GetEncoding(932) );

				try
				{
					// Reads line by line in code page 932. Blank or whitespace-only lines are
					// skipped and do not count in rowNumber. If a read throws, rows added so far
					// stay in the list and false is returned.
					while( reader.Peek() != -1 )
					{
						// 終端を調査
						if( reader.Peek() == -1 ) break;

						// CSVデータよみだし
						line = reader.ReadLine();

						// 空データは省く
						if( string.IsNullOrEmpty( line ) == true || line.Trim().Length == 0 ) continue;

						// カンマ・タブで区切って文字列配列にします
						fields = SplitCsvLine( line, delimiters );

						// リストビューの新規行
						ListViewItem item = new ListViewItem();

						if( fields.Length > 0 )
						{
							// A line with one field gets a generated first column: the 1-based
							// count of rows added in this call, not counting rows kept by append.
							// The value goes into the second column, so the third non-blank line x
							// becomes 3 and x.
							if( fields.Length == 1 )
							{
								item.Text = ( rowNumber + 1 ).ToString();
								item.SubItems.Add( fields[ 0 ].Trim() );
							}
							else
							{
								// With two or more fields, the first becomes the item Text and the
								// rest become SubItems. Every field is trimmed, quoted or not, so
								// spaces that quoting kept at either end are lost.
								for( int column = 0; column < fields.Length ; column++ )
								{
									if( column == 0 )	item.Text = fields[ column ].Trim();						// 1列目
									else				item.SubItems.Add( fields[ column ].Trim() );				// 2列目以降
								}
							}

							// リストビューに新規行を挿入する
							Items.Add( item );

							// 行数をアップさせる
							rowNumber++;
						}
					}
				}
				finally
				{
					reader.Close();
				}
				//--------------------------

				return true;
			}
			catch( Exception em )
			{
				return false;
			}
		}
		//---------------------------------------------------------------------------------------------------------


		// リストビューのCSVデータ保存
		public bool ShowSaveDialog( bool withHeader )
		{
			SaveFileDialog dialog = new SaveFileDialog();

			try
			{
				//--------------------------
				//ダイアログを開く
				//名前をつけて保存ダイアログ
				dialog.Title = "名前を付けて保存";
				dialog.FileName = "";											// ファイル名
				dialog.Filter = "CSVファイル|*.csv|すべてのファイル|*.*";		// フィルタ
				dialog.FilterIndex = 1;											// 選択フィルタ初期値
				// With RestoreDirectory false, the process's current directory can be left at the
				// folder the user picked. The app-path methods build full paths and do not depend
				// on it.
				dialog.RestoreDirectory = false;								// 実行時のディレクトリの復帰
				dialog.ShowHelp = false;										// ヘルプボタンの無効化
				dialog.CreatePrompt = false;									// ファイルが無いとき新規作成の確認をしない
				//--------------------------
				//ユーザーがＯＫボタンをクリックするとDialogResult.OKが返される
				bool saved = true;
				if( dialog.ShowDialog() == DialogResult.OK )
				{
					// CSV保存
					saved = WriteCsv( dialog.FileName , withHeader );
				}

				//--------------------------
				//後始末
				dialog.Dispose();

				// False when the file could not be written. A cancelled dialog returns true.
				return saved;
			}
			catch( Exception em )
			{
				//--------------------------
				//後始末
				dialog.Dispose();
				return false;
			}
		}


		// リストビューのCSVデータ取得
		public bool ShowOpenDialog( bool append )
		{
			// Starts false, so a cancelled dialog returns false here, while ShowSaveDialog returns
			// true on cancel.
			bool result = false;

			OpenFileDialog dialog = new OpenFileDialog();

			try
			{
				//--------------------------
				dialog.Title = "CSVファイルを開く";
				dialog.FileName = "";
				dialog.Filter = "CSVファイル|*.csv|すべてのファイル|*.*";
				dialog.FilterIndex = 1;
				dialog.RestoreDirectory = false;
				dialog.Multiselect = false;										// 複数ファイルを選択できるかどうかの選択
				dialog.ShowHelp = false;
				dialog.ShowReadOnly = false;									// 「読み取り専用」チェックボックスを表示するかどうか
				dialog.ReadOnlyChecked = false;

				//ダイアログを開く
				if( dialog.ShowDialog() == DialogResult.OK )					// ユーザーがOKボタンをクリックすると、DialogResult.OKが返されます
				{
					// CSVデータ取得
					// 変数部: ファイル名,追加 / 追加しない
					result = ReadCsv( dialog.FileName , append );
				}

				//--------------------------
				//後始末
				dialog.Dispose();

				return result;
				//--------------------------
			}
			catch( Exception em )
			{
				//--------------------------
				//後始末
				dialog.Dispose();

				return false;
				//--------------------------
			}
		}
		//---------------------------------------------------------------------------------------------------------
		// リストビューのCSVデータ保存（実行パス基準)
		public bool SaveCsvFile( string fileName , bool withHeader )
		{
			try
			{
				//--------------------------
				// CSV 出力
				string path = Helpers.GetAppPath() + "\\" + fileName ;

				// fileName is joined to the executable's folder with a backslash. It may include a
				// subfolder, but that folder must already exist or the writer cannot open the
				// file.
				return WriteCsv( path, withHeader );
				//--------------------------
			}
			catch( Exception em )
			{
				return false;
			}
		}


		// リストビューのCSVデータ取得（実行パス基準)
		public bool LoadCsvFile( string fileName , bool append )
		{
			try
			{
				//--------------------------
				// CSV 取得
				string path = Helpers.GetAppPath() + "\\" + fileName ;

				// Same path rule as SaveCsvFile; a missing file gives false from ReadCsv.
				return ReadCsv( path , append );
				//--------------------------
			}
			catch( Exception em )
			{
				return false;
			}
		}
		//---------------------------------------------------------------------------------------------------------

		// リストビューのCSVデータ保存（実行パス基準と時刻を含んだファイル名)
		public bool SaveCsvWithTimestamp( string prefix )
		{
			//--------------------------
			string fileName;

			DateTime now = DateTime.Now;

			// The name is prefix, then local time as yyyyMMdd_HHmmss, then .csv, saved with a
			// header in the executable's folder. Two saves within the same second get the same
			// name, and the later one replaces the earlier file.
			fileName = prefix + now.ToString( "yyyyMMdd_HHmmss" ) + ".csv";

			//--------------------------
			// CSV保存

			// ヘッダ付き
			if ( SaveCsvFile( fileName , true ) == false ) return false;
			//--------------------------

			return true;
		}
		//---------------------------------------------------------------------------------------------------------
		public void Reserved()
		{
			
		}
		//---------------------------------------------------------------------------------------------------------

		public void BuildCsvText()
		{
			try
			{
				string line;

				//--------------------------
				// ヘッダ部
				line = "";

				for ( int column = 0; column < this.GetColumnCount() ; column++ )
				{
					if ( line.Length > 0 )	line += ",";

					line += this.Columns[column].Text;
				}

				//--------------------------
				// 行数分繰り返す
				foreach( ListViewItem item in this.Items )
				{
					line = "";

					// 列数分繰り返す
					foreach( ListViewItem.ListViewSubItem subItem in item.SubItems )
					{
						if ( line.Length > 0 )	line += ",";

						line += subItem.Text;
					}
				}
				//--------------------------
			}
			catch( Exception em )
			{
			}
		}
	}
}
