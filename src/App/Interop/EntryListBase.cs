using System;
using System.Collections.Generic;
using System.Linq;


namespace App.Interop
{
  /// <summary>
  /// Four parallel lists whose lengths may differ. Missing cells are padded when rows are built.
  /// </summary>
  public class EntryListBase
  {
    protected List<string> Titles; // タイトル
    protected List<string> Names; // 名前
    protected List<string> Links;               // URL
    protected List<int> Counts;               // 件数
    public EntryListBase()
    {
      Titles = new List<string>();
      Names = new List<string>();
      Links = new List<string>();            // URL
      Counts = new List<int>();            // 件数
    }

    /// <summary>
    /// パーサ処理 初期化
    /// </summary>
    /// <returns></returns>
    protected void ClearEntries()
    {
      Titles.Clear();
      Names.Clear();
      Links.Clear();
      Counts.Clear();
    }

    /// <summary>
    /// パーサデータクラスの行数を取得する
    /// </summary>
    /// <returns></returns>
    protected int GetRowCount()
    {
      // The row count is the longer of Names and Titles. Links and Counts may be shorter.
      int rowCount = Names.Count;
      if (rowCount < Titles.Count)
      {
        rowCount = Titles.Count;
      }
      return rowCount;
    }

    /// <summary>
    /// 行数表示
    /// 名前 \t URL \t 件数 の形式で一行ずつ組み立てる
    /// </summary>
    /// <returns></returns>
    protected void FormatRows()
    {
      {
        int n = GetRowCount();
        string s;
                
        // row is 1-based, hence the row - 1 indexing. A list shorter than row contributes a single
        // space. For example, Names ["a","b"], Links ["u"] and Counts [] give "a\tu\t " and "b\t
        // \t ".
        for (int row = 1; row <= n; row++)
        {
          s = "";
          if ((row > (Names.Count)) == false)
          {
            s = s + Names[row - 1];
          }
          else
          {
            s = s + " ";
          }
          if ((row > (Links.Count)) == false)
          {
            s = s + "\t" + Links[row - 1];
          }
          else
          {
            s = s + "\t" + " ";
          }
          if ((row > (Counts.Count)) == false)
          {
            s = s + "\t" + Counts[row - 1];
          }
          else
          {
            s = s + "\t" + " ";
          }

          // 一行ずつ表示
          System.Diagnostics.Trace.WriteLine(s);
        }
      }
    }
  }
}
