/*
 * Static helpers used across the tools: the executable's folder (which CsvListView and RecordStore
 * join to file names), text tests and Shift_JIS byte measures, waits, file and folder operations,
 * clipboard and color dialogs, and launching targets through Process.Start. The methods share only
 * one Random instance; otherwise each one stands alone. Many catch exceptions and return false,
 * empty text, zero or their input instead of throwing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;			// ディレクトリ

namespace DataTools
{
	// 汎用 クラス
	public static class Helpers
	{
		#region アプリケーションのパス関係

		// アプリケーションの実行パスを取得する
		public static string GetAppPath()
		{
			// Folder of the running executable; callers add a backslash and a file name to build
			// absolute paths.
			return Application.StartupPath ;
		}

		#endregion

		#region システム関係

		// 主ディスプレイのスクリーン領域を取得する
		public static System.Drawing.Rectangle GetPrimaryScreenBounds()
		{
			// Bounds covers the whole primary screen, including areas such as the taskbar that
			// WorkingArea leaves out.
			return Screen.PrimaryScreen.Bounds;
		}

		#endregion

		#region 演算関係

		// 乱数のインスタンス: 呼び出しごとに作ると同じ時刻の種から同じ値が続く
		private static System.Random random = new System.Random();

		// 整数値の乱数を取得する
		public static int RandomInt( int min, int max )
		{
			// Next excludes its upper bound, so max + 1 makes max reachable: RandomInt(1, 6) gives
			// 1 to 6. When min is greater than max, the result is min.
			try
			{
				// 乱数を生成する ( min〜max の範囲 )
				return random.Next( min, max + 1 );
			}
			catch( Exception eo )
			{
				return min;
			}
		}


		// Charの値を返す
		public static string IndexToLetter( int index )
		{
			if ( index < 0 )	return "";

			// 97 is the character code of 'a', and the modulo wraps every 26, so 27 gives b and 52
			// gives a.
			char letter = (char)( index % 26 + 97 );	// ０→ａ／２５→ｚ

			return letter.ToString();
		}

		#endregion
		#region 文字関係

		// 文字が入っているか調べる
		public static bool IsNotBlank( string text )
		{
			// Null, empty and whitespace-only text all count as blank.
			try 
			{
				// 文字列かどうかを調べる
				if ( string.IsNullOrEmpty( text ) == true || text.Trim().Length == 0 ) return false;

				return true;		// 何らかの値が格納されている。
			} 
			catch (Exception em)
			{
				return false;
			}
		}


		// 数字かどうか調べる
		public static bool IsNumeric( string text )
		{
			// NumberStyles.Any with a null provider uses the current culture and accepts signs,
			// group separators, a currency symbol, parentheses and exponents, so text like (1,000)
			// counts as numeric. Null text makes TryParse return false.
			try
			{
				double number;

				// 数値変換できるか調べる
				if ( Double.TryParse( text , System.Globalization.NumberStyles.Any , null , out number ) == true ) return true;
				else return false;
			}
			catch( Exception em )
			{
				return false;
			}
		}


		// 数字かどうか調べる
		public static bool IsNumeric( object value )
		{
			// Judged on the object's ToString text by the string overload.
			return Helpers.IsNumeric( value.ToString() );
		}


		//半角英数かどうか調べる
		public static bool IsAlphanumeric( string text )
		{
			if( string.IsNullOrEmpty( text ) == true ) return false;

			foreach( char c in text )
			{
				// The 0x7F limit keeps only ASCII; char.IsLetterOrDigit alone would also accept
				// full-width and other non-ASCII letters and digits.
				if( c > 0x7F || !char.IsLetterOrDigit( c ) )	return false;
			}

			return true;
		}


		//半角英数-_かどうか調べる
		public static bool IsAlphanumericWithDashes( string text )
		{
			string work = text;

			if ( string.IsNullOrEmpty( work ) == true ) return false;

			// Underscore and hyphen are swapped for a letter so the same ASCII letter-or-digit
			// test lets them through: ab-1_c passes, ab.c does not.
			work = work.Replace( "_", "a" );
			work = work.Replace( "-", "a" );

			foreach ( char c in work )
			{
				if( c > 0x7F || !char.IsLetterOrDigit( c ) )	return false;
			}

			return true;
		}


		//半角英字かどうか調べる
		public static bool IsAlphabetic( string text )
		{
			if ( string.IsNullOrEmpty( text ) == true ) return false;

			foreach ( char c in text )
			{
				// Same ASCII limit as above, but digits fail as well.
				if( c > 0x7F || !char.IsLetter( c ) )		return false;
			}

			return true;
		}


		//半角かどうか調べる
		public static bool IsSingleByteText( string text )
		{
			// Code page 932 encodes ASCII and half-width katakana in one byte and full-width
			// characters in two, so equal byte and character counts mean no character took two
			// bytes.
			if ( System.Text.Encoding.GetEncoding( 932 ).GetBytes( text ).Length == text.Length )
			{
				return true;
			}

			return false;
		}


		// 文字比較 ( 戻値： 真 は 等しい、 偽 は 異なる )
		public static bool IsEqual( string left , string right , bool ignoreCase )
		{
			int result = 1;

			try 
			{
				// string.Compare is culture-sensitive. Two nulls compare equal and give true; a
				// single null gives false.
				if ( ignoreCase == true )	result = string.Compare( left , right , true );		// 大文字小文字をとわない
				else						result = string.Compare( left , right );			// 大文字小文字を区別する

				if( result == 0 )	return true;		// 等しい
				else				return false;		// 異なる
			} 
			catch (Exception em)
			{
				return false;
			}
		}

		// 文字列を含むかを確認する
		public static bool ContainsText( string text , string search )
		{
			try 
			{
				// A null text or search throws and is caught as false; an empty search is found in
				// any non-null text.
				if ( text.Contains( search ) == true ) return true;

				return false;
			} 
			catch (Exception em)
			{
				return false;
			}
		}


		// 四捨五入した値を取得する
		public static int RoundHalfAway( double value )
		{
			double  v ;

			// 四捨五入する
			if( value > 0 )	v = value + 0.5;
			else			v = value - 0.5;

			// The cast truncates toward zero, so adding or subtracting 0.5 first rounds halves
			// away from zero: 2.5 gives 3, 2.4 gives 2, -2.5 gives -3 and -2.4 gives -2.
			return ( int ) v;
		}


		// バイト数で文字数を取得する
		public static int GetShiftJisByteCount( string text )
		{
			try
			{
				// Full-width characters count as two bytes and ASCII as one, so three kanji plus
				// two ASCII letters give 8. Null text, or an encoding that cannot be obtained,
				// gives 0.
				return System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( text );
			}
			catch( Exception em )
			{
				return 0;
			}
		}

		// バイト数で文字列を作成する
		public static string PadToByteLength( int byteLength , string text , string padding )
		{
			try
			{
				//--------------------------

				int count;
				string result = text;

				// Empty padding returns the text as it is, since appending it would never raise
				// the byte count.
				if ( padding.Length < 1 ) return text;

				count = System.Text.Encoding.GetEncoding( "Shift_JIS" ).GetByteCount( result );
				// Padding is appended whole until the Shift_JIS byte count reaches byteLength, so
				// the result can go past it: text ab with padding xx and byteLength 5 grows to 4,
				// then 6 bytes, and returns abxxxx. Text already at or over the length comes back
				// unchanged, never cut.
				while ( count < byteLength )
				{
					// 文字列をくっつける
					result += padding;
					// 文字列のバイト数取得
					count = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(result);

					// 指定バイト数を超えた際に抜けます
					if ( count >= byteLength) break;
				}

				return result;
				//--------------------------
			}
			catch(Exception em)
			{
				return text;
			}
		}

		#endregion

		#region ウェイト関係

		// ウェイト （画面処理を含む）
		public static void WaitSeconds( int seconds )
		{
			// 時間計算
			System.TimeSpan span = new System.TimeSpan( 0 , 0 , seconds );	// 時:分:秒				
			System.DateTime start = System.DateTime.Now;

			// Polls the clock and calls Application.DoEvents on each pass, so the UI keeps
			// handling input and painting while the caller waits. Event handlers can run inside
			// this loop, including ones that start another wait. The loop ends once the elapsed
			// time exceeds the span.
			for( bool waiting = true ; waiting ; )
			{
				if( ( System.DateTime.Now - start ) > span ) {	waiting = false;	break; }

				// ウインドウメッセージ (マウス操作・再描画) を処理する
				Application.DoEvents();
			}
		}

		// ウェイト (画面処理を含む)
		public static void WaitRandomSeconds( int min , int max )
		{
			// The number of seconds is drawn inclusively between min and max, then waited out as
			// in WaitSeconds.
			int seconds = RandomInt( min , max );

			// 時間計算
			System.TimeSpan span = new System.TimeSpan( 0 , 0 , seconds );	// 時:分:秒				
			System.DateTime start = System.DateTime.Now;

			for( bool waiting = true ; waiting == true ; )
			{
				if( ( System.DateTime.Now - start ) > span ) {	waiting = false;	break; }

				// ウインドウメッセージ (マウス操作・再描画) を処理する
				Application.DoEvents();
			}
		}

		// ウェイト （画面処理なし）
		public static void Sleep( int milliseconds )
		{
			System.Threading.Thread.Sleep( milliseconds );
		}


		// ウェイト2 （画面処理なし）
		public static void BusyWaitMilliseconds( int milliseconds )
		{
			long start;
			System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();

			try
			{
				watch.Start();

				start = watch.ElapsedMilliseconds;

				// Spins on the Stopwatch without yielding or pumping messages, so the UI does not
				// respond during the wait. Zero or negative milliseconds return at once.
				do
				{
				} while( ( watch.ElapsedMilliseconds - start ) < milliseconds );

				watch.Stop();
			}
			catch( Exception em )
			{
			}
		}

		// ウェイト2 （画面処理なし）… 指定時間の1秒前までスリープし、残りをストップウォッチで計測する
		public static void WaitMilliseconds( int milliseconds )
		{
			long start;
			System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();

			try
			{
				// Sleeps all but the last second, then spins until the Stopwatch, which was
				// started before the sleep, reaches the full time. For 3000 it sleeps 2000 and
				// spins about 1000 more, and any extra time the sleep takes comes out of the spin.
				// Below 1000 the sleep is 0 and the wait is a pure spin.
				int sleepTime = milliseconds - 1000 ;

				if ( sleepTime < 0 )		sleepTime = 0;

				watch.Start();

				start = watch.ElapsedMilliseconds;

				// 1秒前まで待機する
				System.Threading.Thread.Sleep( sleepTime );

				do
				{
				} while ( ( watch.ElapsedMilliseconds - start ) < milliseconds );

				watch.Stop();
			}
			catch(Exception em)
			{
			}
		}


		// ウェイト３ （画面処理なし）
		public static void Wait( int milliseconds )
		{
			// ここで、1.9秒以上かどうかでストップウォッチ / スリープを使い分けます
			if ( milliseconds > 1900 )
			{
				// 1.9秒〜 の場合は、スリープ処理を取り込んで計測する
				WaitMilliseconds( milliseconds );
			}
			else 
			{
				// それ以外は、ストップウォッチだけで処理する
				BusyWaitMilliseconds( milliseconds );
			}
		}
		#endregion

		#region 座標関係

		// フォーム上の位置からスクリーン上の座標を取得する
		public static System.Drawing.Point GetControlScreenLocation( Control control )
		{
			// Bounds.Location is relative to the parent's client area, so the parent converts it;
			// the control must have a parent.
			return control.Parent.PointToScreen( control.Bounds.Location );
		}

		#endregion

		#region ファイル / ディレクトリ関係

		// ファイルが存在するかを調べる
		public static bool FileExists( string path )
		{
			// ファイルが存在するかどうかを調べる
			if ( File.Exists( path ) == true ) return true;

			return false;
		}


		// ディレクトリが存在するかを調べる
		public static bool DirectoryExists( string path )
		{
			// ディレクトリが存在するかどうかを調べる
			if ( Directory.Exists( path ) == true ) return true;

			return false;
		}


		// フォルダを作成する
		public static bool EnsureDirectory( string path )
		{
			try
			{
				// 作成前に存在するか確認
				if ( Directory.Exists( path ) == true ) return true;

				// CreateDirectory also creates missing parent folders. The check after it confirms
				// the folder exists before true is returned.
				Directory.CreateDirectory( path );

				// 作成後に存在するか確認
				if ( Directory.Exists( path ) == true ) return true;

				return false;
			}
			catch( Exception em )
			{
				return false;
			}
		}


		// ファイルを削除する
		public static bool DeleteFile( string path )
		{
			try
			{
				// ファイルが存在するかどうかを調べる
				FileInfo info = new FileInfo( path );

				if ( info.Exists == true )
				{
					// 読み取り属性の解除
					if ( ( info.Attributes & FileAttributes.ReadOnly ) == FileAttributes.ReadOnly )
					{
						// FileInfo.Delete throws on a read-only file, so the flag is cleared
						// first. Assigning Normal also removes any other attributes the file had.
						info.Attributes = FileAttributes.Normal ;
					}
					// ファイルの削除メソッドの呼び出し
					info.Delete();

					return true;
				}		

				// False means the file did not exist or could not be deleted.
				return false;
			}
			catch( Exception em )
			{
				return false;
			}
		}


		// ファイル名に使用できない文字があるか調べる
		public static bool HasInvalidFileNameChars( string fileName )
		{
			char[] invalidChars = Path.GetInvalidFileNameChars();

			// GetInvalidFileNameChars includes the path separators, so a full path with folders
			// reports true.
			if ( fileName.IndexOfAny( invalidChars ) < 0 ) return false;

			return true;
		}


		// ファイル名に使用できない文字を置換する
		public static void ReplaceInvalidFileNameChars( ref string fileName )
		{
			string result = fileName;

			// Path.GetInvalidFileNameChars で使用できない文字の配列を取得
			foreach( char invalidChar in Path.GetInvalidFileNameChars() )
			{
				// 使用できない文字を '_' に置き換える
				result = result.Replace( invalidChar, '_' );
			}

			// Each invalid character becomes an underscore, path separators included, so the
			// result is a bare file name; on Windows, a:b becomes a_b.
			fileName = result;
		}


		// 保存名を取得する (path : 指定パス保存名 , overwrite true : そのままの名前   false : 番号付きの空き名)
		public static bool MakeUniqueFilePath( ref string path , bool overwrite )
		{
			string result = path;

			// ファイルの存在チェック
			if ( FileExists( result ) == false ) return true;

			// path stays as given when the file does not exist or overwrite is true. Otherwise
			// numbers are tried from 2 upward in the same folder: if data.csv and data(2).csv both
			// exist, path becomes data(3).csv. The method returns true in every case.
			if ( overwrite == false )
			{
				// "空き名・空き番号" を取得する
				//  ファイル名 / ディレクトリ名を取得する
				string directory = Path.GetDirectoryName( result );				// ディレクトリ名を取得
				string baseName = Path.GetFileNameWithoutExtension( result );	// ファイル名を取得
				string extension = Path.GetExtension( result );					// 拡張子を取得

				// 番号は常に(2)から処理する
				int number = 2;
				bool exists = true;

				while ( exists == true )
				{
					// 新規ファイル名を作成する
					result = directory + "\\" + baseName + "(" + number.ToString() + ")" + extension;

					// ファイルが存在しない場合は処理を抜ける
					exists = FileExists( result );
					if ( exists == false )	break;

					number++;
				}
			}

			path = result;

			return true;
		}


		// ファイルの拡張子から画像かどうかを調べる
		public static bool IsImageFile( string path )
		{
			try
			{
				string extension = Path.GetExtension( path );

				if ( string.IsNullOrEmpty( extension ) == true ) return false;

				// Comparisons ignore case, so .JPG also counts; only these five extensions are
				// recognised.
				if ( string.Compare( extension, ".jpg", true ) == 0 ) return true;

				if ( string.Compare( extension, ".jpeg", true ) == 0 ) return true;

				if ( string.Compare( extension, ".gif", true ) == 0 ) return true;

				if ( string.Compare( extension, ".png", true ) == 0 ) return true;

				if ( string.Compare( extension, ".bmp", true ) == 0 ) return true;
			}
			catch( Exception em )
			{
			}

			return false;
		}
		#endregion

		#region Web専用

		// URL かどうかを調査する
		public static bool IsHttpUrl( string text )
		{
			bool isUrl = false;

			// URLチェック
			if ( text.StartsWith( "https://" ) == true ) isUrl = true;

			if ( text.StartsWith( "http://" ) == true ) isUrl = true;

			if ( isUrl == false ) return false;

			return true;	// URLです。
		}


		// httpを含むリンクのみを取得する
		public static string ExtractHttpLink( string text )
		{
			try
			{
				//--------------------------
				// 事前条件チェック
				if ( text.Length < 1 ) return "";
				//--------------------------
				// httpを含む行を調べる
				int found = text.IndexOf( "href=\"http" );

				if ( found == -1 )		return "";

				// href= plus its opening quote is 6 characters, so start lands on the h of http.
				// end is the next quote, and the text between them is returned. Only the first
				// such link in the text is taken.
				int start = found + 5 + 1;

				int end = text.IndexOf( "\"", start );

				if ( end == -1 )		return "";
				//--------------------------
				// 比較文字の切り出し
				return text.Substring( start, ( end - start ) );
				//--------------------------
			}
			catch( Exception em )
			{
				return "";
			}
		}
		#endregion

		#region システム関係

		// 年月日の判定をとる
		public static int CompareDateToToday( string date )
		{
			try
			{
				//--------------------------
				// 現在日を取得
				DateTime today = DateTime.Parse( DateTime.Now.ToString( "yyyy/MM/dd" ) );
				// Formatting Now as a date and parsing it back gives today at midnight, so the
				// comparison works by day for date-only input; a target with a time later today
				// still counts as 1. Unparsable text gives 0, the same as today.
				DateTime target = DateTime.Parse( date );

				if ( target < today ) 	return -1;
				if ( target == today ) 	return 0;
				if ( target > today )	return 1;

				return 0;
				//--------------------------
			}
			catch( Exception em )
			{
				return 0;
			}
		}


		// 32bitアプリケーション実行か調べる
		public static bool Is32Bit()
		{
			// IntPtr.Size reflects the running process, so a 32-bit process on a 64-bit system
			// reports true here.
			if ( IntPtr.Size == 4 )		{	return true;	}
			else						{	return false;	}
		}


		// 64bitアプリケーション実行か調べる
		public static bool Is64Bit()
		{
			if ( IntPtr.Size == 8 )		{	return true;	}
			else						{	return false;	}
		}
		#endregion

		#region クリップボード関係

		// データをクリップボードに記録する
		public static void CopyToClipboard( string text )
		{
			// アプリケーション終了後もデータを残す
			Clipboard.SetDataObject( text , true );
		}


		// クリップボードからデータを取得する
		public static string GetClipboardText()
		{
			// Returns an empty string when the clipboard holds no text.
			string text = string.Empty;

			if ( Clipboard.ContainsText() == true )
			{
				text = Clipboard.GetText();
			}

			return text;
		}
		#endregion

		#region アプリケーション関係

		// アプリケーションの起動
		public static bool OpenTarget( string target )
		{
			// Passes the target to Process.Start; any exception, including one caused by a null
			// target, gives false.
			try
			{
				//--------------------------
				// 異常データは除外する
				if ( target.Length < 0 ) return false;
				//--------------------------
				// 'HP / WEB アドレス' を起動
				System.Diagnostics.Process.Start( target );				// Webページを表示させる

				return true;
				//--------------------------
			}
			catch( Exception em )
			{
				return false;
			}
		}


		// アプリケーションの起動
		public static void OpenTargetQuietly( string target )
		{
			// Like OpenTarget, but empty text is skipped and failures are dropped without a
			// result.
			try
			{
				//--------------------------
				// 異常データは除外する
				if ( target.Length <= 0 ) return ;
				//--------------------------
				// 'HP / WEB アドレス' を起動
				System.Diagnostics.Process.Start( target );				// Webページを表示させる
				//--------------------------
			}
			catch( Exception em )
			{
			}
		}


		// 色の値を文字列に変更する
		public static string ColorToHex( System.Drawing.Color color )
		{
			// 色から16進数へ変換する
			try
			{
				//--------------------------
				return "#" + color.R.ToString( "X2" ) + color.G.ToString( "X2" ) + color.B.ToString( "X2" );
				//--------------------------
			}
			catch( Exception em )
			{
				return "";
			}
		}


		// 色を取得する / 設定する
		public static bool ShowColorPicker( ref System.Drawing.Color color )
		{
			// 色の設定／取得
			try
			{
				//--------------------------
				using ColorDialog dialog = new ColorDialog();

				// 色の作成（ユーザー）も可能とする
				dialog.FullOpen = true;

				// すべての色から選べるようにする
				dialog.AnyColor = true;

				// 単色のみ選択可能とする
				dialog.SolidColorOnly = true;

				// ヘルプボタンを表示しない
				dialog.ShowHelp = false;

				// ダイアログを表示する
				if ( dialog.ShowDialog() == DialogResult.OK ) 
				{
					// 選択された色を返す。
					color = dialog.Color;

					// color changes only on OK; cancel returns false and leaves it as passed. The
					// using declaration disposes the dialog on every exit.
					return true;
				}
				//--------------------------

				return false;
			}
			catch( Exception em )
			{
				return false;
			}
		}
		#endregion
	}
}
