/*
 * Holds records of a name, a date text and an integer count as three parallel columns, where row i
 * of each column belongs to the same record. Reads and writes them as plain comma-separated
 * Shift_JIS lines in the executable's folder. StringColumn and IntColumn wrap lists with
 * range-checked access that returns empty text, 0 or false instead of throwing. RecordStore keeps
 * the columns aligned by adding to all three together and removing from dates and counts only when
 * the names column succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataTools
{
	// データ 管理クラス
	public class RecordStore
	{
		private StringColumn names = null;				// 名前
		private StringColumn dates = null;				// 年月日
		private IntColumn counts = null;				// 本数

		// コンストラクタ
		public RecordStore()
		{
			names = new StringColumn();			// 名前
			dates = new StringColumn();			// 年月日
			counts = new IntColumn();			// 本数
		}


		// データを全削除
		public void ClearAll()
		{
			names.Clear();								// 名前
			dates.Clear();								// 年月日
			counts.Clear();								// 本数
		}


		// データ数を取得
		public int RowCount()
		{
			// The names column stands for all three, which stay the same length while rows change
			// only through AddRow, RemoveRow and ReadRecords.
			return names.Count();
		}


		// データを追加
		public int AddRow( string name, string date, int count )
		{
			int index = names.Add( name );			// 名前
			dates.Add( date );						// 年月日
			counts.Add( count );					// 本数

			// The index comes from the names column; the other columns grow in step, so it is
			// valid for all three.
			return index;							// 添字を返す
		}


		// データを削除
		public bool RemoveRow( int index )
		{
			bool removed = names.RemoveAt( index );	// 名前
			// dates and counts are touched only after names removes the row, so an out-of-range
			// index leaves all three unchanged.
			if ( removed == true ) 
			{
				dates.RemoveAt( index );			// 年月日
				counts.RemoveAt( index );			// 本数
			}

			return removed;
		}


		// 名前の取得
		public string GetName( int index )
		{
			// An out-of-range index gives an empty string here, and 0 from GetCount, rather than
			// an exception.
			return names.GetValue( index );
		}


		// 年月日の取得
		public string GetDate( int index )
		{
			return dates.GetValue( index );
		}


		// 本数の取得
		public int GetCount( int index )
		{
			return counts.GetValue( index );
		}


		// ファイルを開く
		public bool LoadFile( string fileName, bool append )
		{
			try
			{
				// The file name is joined to the executable's folder with a backslash.
				string path = Helpers.GetAppPath() + "\\" + fileName;
				return ReadRecords( path, append );
			}
			catch(Exception em)
			{
				return false;
			}
		}

		// ファイルから読込
		public virtual bool ReadRecords( string path, bool append )
		{
			// A missing file returns false with the data untouched; otherwise append false clears
			// all rows first.
			try
			{
				//--------------------------
				//# ファイルの存在確認 -> なかったら戻る
				if ( Helpers.FileExists( path ) == false ) return false;
				//--------------------------
				//# 追加しない場合...
				if ( append == false )
				{
					//# データを全削除
					ClearAll();
				}
				//--------------------------
				// ファイルからの読込

				System.IO.StreamReader reader = new System.IO.StreamReader( path, System.Text.Encoding.GetEncoding( 932 ) );

				string line;
				string[] fields;
				string name;
				string date;
				int count;

				try
				{
					while ( reader.Peek() != -1 )
					{
						if ( reader.Peek() == -1 ) break;

						line = reader.ReadLine();

						if ( string.IsNullOrEmpty( line ) == true || line.Trim().Length == 0 ) continue;		// 空データは省く

						// A plain comma split with no quote handling. Each line needs at least
						// three fields, and any fields after the third are ignored.
						fields = line.Split( ',' );											// カンマで区切って文字列配列にします

						if ( fields.Length == 0 ) continue;

						name = fields[ 0 ].Trim();											// 名前

						date = fields[ 1 ].Trim();											// 年月日
						// A line with fewer than three fields, or a count that is not an integer,
						// throws. Reading stops, rows added before it stay, and false is returned;
						// when append is false, the old data has already been cleared.
						count = int.Parse( fields[ 2 ].Trim() );							// 本数 - int型

						names.Add( name );													// 名前
						dates.Add( date );													// 年月日
						counts.Add( count );												// 本数
					}
				}
				finally
				{
					reader.Close();
				}
				//--------------------------

				return true;
			}
			catch(Exception em)
			{
				return false;
			}
		}


		// ファイルに保存
		public bool SaveFile( string fileName )
		{
			try
			{
				string path  = Helpers.GetAppPath() + "\\" + fileName;
				return WriteRecords( path );
			}
			catch(Exception em)
			{
				return false;
			}
		}

		public virtual bool WriteRecords( string path )
		{
			try
			{
				// Replaces any existing file and writes in code page 932, which ReadRecords
				// expects.
				System.IO.StreamWriter writer = new System.IO.StreamWriter( path, false, System.Text.Encoding.GetEncoding( 932 ) );

				string line;
				int rowCount, i;

				try
				{
					rowCount = RowCount();

					for ( i = 0 ; i < rowCount ; i++ )
					{
						// Values go out unquoted and joined by commas, so names and dates must not
						// contain commas if ReadRecords is to split them back into the same three
						// fields.
						line = names.GetValue(i) ;

						line += "," + dates.GetValue(i) ;

						line += "," + counts.GetValue(i).ToString() ;

						writer.WriteLine( line );
					}
				}
				finally
				{
					writer.Close();
				}

				return true;
			}
			catch(Exception em)
			{
				return false;
			}
		}

		
		// 全データを走査する
		public void Enumerate()
		{
			int rowCount;
			int i = 0; 

			rowCount = RowCount();

			for ( i = 0 ; i < rowCount ; i++ )
			{
			}
		}
	}


	// ---------------------------------


	// 複数データ 管理クラス
	public class StringColumn
	{
		// データのリスト
		private List<string> items = null;


		// コンストラクタ
		public StringColumn()
		{
			items = new List<string>();
		}


		// 項目の取得
		public string GetValue( int index )
		{
			try
			{
				//--------------------------
				// データ数を取得
				if ( index < 0 ) return "";

				int count = Count();

				if ( index >= count ) return "";
				//--------------------------
				// データ返す

				return items[ index ];

				//--------------------------
			}
			catch(Exception em)
			{
				return "";
			}
		}


		// 項目の更新
		public bool SetValue( int index, string value )
		{
			try
			{
				//--------------------------
				// データ数を取得
				if ( index < 0 ) return false;

				int count = Count();

				// A set never adds an entry; the index must already exist.
				if ( index >= count ) return false;
				//--------------------------
				// データを更新

				items[ index ] = value;

				//--------------------------

				return true;
			}
			catch(Exception em)
			{
				return false;
			}
		}


		// データを全削除
		public void Clear()
		{
			items.Clear();
		}


		// データ数を取得
		public int Count()
		{
			try
			{
				return items.Count;
			}
			catch(Exception em)
			{
				return 0;
			}
		}


		// データを追加（末尾）
		public int Add( string value )
		{
			items.Add( value );

			// Returns the index of the value just added, which is the new count minus one.
			return Count() - 1;
		}


		// データを削除
		public bool RemoveAt( int index )
		{
			try
			{
				//--------------------------
				// データ数を取得

				if ( index < 0 ) return false;

				int count = Count();

				// Later entries shift down by one, so any index a caller holds past this point now
				// refers to the next value.
				if ( index >= count ) return false;
				//--------------------------
				// データを削除

				items.RemoveAt( index );				// C# 2.0 から使える

				//--------------------------

				return true;
			}
			catch(Exception em)
			{
				return false;
			}
		}
		
		
		// 全データを走査する
		public void Enumerate()
		{
			try
			{
				//--------------------------
				int count;
				int i = 0;

				count = Count();

				for ( i = 0 ; i < count ; i++ )
				{
				}
				//--------------------------
			}
			catch(Exception em)
			{
			}
		}
	}


	// ---------------------------------


	// 複数データ 管理クラス  ( int 型 )
	public class IntColumn
	{
		// データのリスト
		private List<int> items = null;


		// コンストラクタ
		public IntColumn()
		{
			items = new List<int>();
		}


		// 項目の取得
		public int GetValue( int index )
		{
			try
			{
				//--------------------------
				// 範囲チェック

				if ( index < 0 ) return 0;

				int count = Count();

				// Out of range returns 0, which looks the same as a stored 0.
				if ( index >= count ) return 0;
				//--------------------------
				// データ返す

				return items[ index ];

				//--------------------------
			}
			catch(Exception em)
			{
				return 0;
			}
		}


		// 項目の更新
		public bool SetValue( int index, int value )
		{
			try
			{
				//--------------------------
				// 範囲チェック
				if (index < 0) return false;

				int count = Count();

				if (index >= count) return false;
				//--------------------------
				// データを更新

				items[index] = value;

				//--------------------------

				return true;
			}
			catch(Exception em)
			{
				return false;
			}
		}


		// データを全削除
		public void Clear()
		{
			items.Clear();
		}


		// データ数を取得
		public int Count()
		{
			try
			{
				return items.Count;
			}
			catch(Exception em)
			{
				return 0;
			}
		}


		// データを追加（末尾）
		public int Add( int value )
		{
			items.Add( value );

			return Count() - 1;
		}


		// データを削除
		public bool RemoveAt( int index )
		{
			try
			{
				//--------------------------
				// 範囲チェック

				if ( index < 0 ) return false;

				int count = Count();

				if ( index >= count ) return false;
				//--------------------------
				// データを削除

				items.RemoveAt( index );				// C# 2.0 から使える

				//--------------------------

				return true;
			}
			catch(Exception em)
			{
				return false;
			}
		}


		// 全データを走査する
		public void Enumerate()
		{
			try
			{
				//--------------------------
				int count;
				int i = 0;

				count = Count();

				for ( i = 0 ; i < count ; i++ )
				{
				}
				//--------------------------
			}
			catch(Exception em)
			{
			}
		}
	}
}
