using System;
using System.Windows.Forms;

namespace DataTools
{
	/// <summary>
	/// EditTextBox の概要の説明です。
	/// </summary>
	public class HtmlTextBox : TextBox
	{
		/// <summary>コンストラクタ</summary>
		public HtmlTextBox()
		{
      // Multiline with a vertical scroll bar, so the box can hold a page of HTML source.
      Multiline = true;
      ScrollBars = ScrollBars.Vertical;
		}

    /// <summary>
    /// Ctrl + Aのみ反応しないので、もう一段キーイベントを処理する
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    protected override bool ProcessDialogKey(Keys e)
    {
      // テキストボックスにフォーカスがあって Ctrl+A が押されたか?
      if ((e == (Keys.A | Keys.Control)))
      {
        // テキストボックスの全てを選択する . . .

        this.SelectionStart = 0;
        this.SelectionLength = this.Text.Length;

        // Returning true marks Ctrl+A as handled, so the key goes no further.
        return true;
      }
      return base.ProcessDialogKey(e);
    }


    /// <summary>
    /// 選択文字列に効果
    /// </summary>
    /// <param name="Format"></param>
    /// <returns></returns>
    public bool WrapSelection(int Format)
    {
      string  rs; // replacement string

      try
      {
        // 選択文字列が存在するか
        if (this.SelectionLength > 0)
        {
          // With nothing selected the text is left unchanged and true is still returned. False
          // means the formatting or the replacement threw.
          rs = FormatText(Format, this.SelectedText);
          ReplaceSelection(rs);
        }
        return true;
      }
      catch (Exception ex)
      {
        // 変換に失敗: 例えば、選択文字列の始めで SHIFT + ctrl + RIGHT でかなり後まで
        // 選択し、処理する。
        return false;
      }
    }

    /// <summary>
    /// 選択文字列を特定色に変換する
    /// </summary>
    /// <param name="color"></param>
    /// <returns></returns>
    public bool ColorSelection(string color)
    {
      string rs; // replacement string

      try
      {
        // 選択文字列が存在するか
        if (this.SelectionLength > 0)
        {
          rs = ColorText(this.SelectedText, color);
          ReplaceSelection(rs);
        }
        return true;
      }
      catch (Exception ex)
      {
        // 変換に失敗: 例えば、選択文字列の始めで SHIFT + ctrl + RIGHT でかなり後まで
        // 選択し、処理する。
        return false;
      }
    }

    /// <summary>
    /// 指定の文字列装飾
    /// </summary>
    /// <returns></returns>
    private string FormatText(int Format, string selStr)
    {
      // 入力文字列の編集に失敗した場合、入力文字列(selStr)を返す。
      try
      {
        string s;

        switch (Format)
        {
          // Format codes: 0 strong, 1 em, 2 ins, 3 del, 4 large span, 5 x-small span. Any other
          // value returns the selection as it is. For example, Format 1 on "cat" gives
          // "<em>cat</em>".
          case 0:
          {
            // strong
            s = @"<strong>" + selStr + @"</strong>";
            break;
          }
          case 1:
          {
            // em
            s = @"<em>" + selStr + @"</em>";
            break;
          }
          case 2:
          {
            // ins
            s = @"<ins>" + selStr + @"</ins>";
            break;
          }
          case 3:
          {
            // del
            s = @"<del>" + selStr + @"</del>";
            break;
          }
          case 4:
          {
            // 大
            s = @"<span style=""font-size:large;"">" + selStr + @"</span>";
            break;
          }
          case 5:
          {
            // 小
            s = @"<span style=""font-size:x-small;"">" + selStr + @"</span>";
            break;
          }
          default:
          {
            // そのまま
            s = selStr;
            break;
          }
        } // switch (Format) { . . .

        return s;
      }
      catch (Exception ex)
      {
        return selStr;
      }
    }

    /// <summary>
    /// 指定の文字列色変更
    /// </summary>
    /// <returns></returns>
    private string ColorText(string selStr, string color)
    {
      // 入力文字列の編集に失敗した場合、入力文字列(selStr)を返す。
      try
      {
        // The color string is inserted into the style attribute as given. For example, "red" on
        // "cat" gives <span style="color:red;">cat</span>.
        return @"<span style=""color:" + color + @";"">" + selStr + @"</span>";
      }
      catch (Exception ex)
      {
        return selStr;
      }
    }

    /// <summary>
    /// ウィンドウ移動
    /// </summary>
    /// <returns></returns>
    public void SetPosition(int x, int y)
    {
      Left = x;
      Top = y;
    }

    /// <summary>
    /// ウィンドウサイズ
    /// </summary>
    /// <returns></returns>
    public void SetSize(int x, int y)
    {
      Width = x;
      Height = y;
    }


    /// <summary>
    /// Selection文字列の長さを取得
    /// </summary>
    /// <returns></returns>
    public int GetSelectionLength()
    {
      return SelectionLength;
    }

    /// <summary>
    /// Selection文字列を取得
    /// </summary>
    /// <returns></returns>
    public string GetSelectedText()
    {
      return SelectedText;
    }

    /// <summary>
    /// Selection文字列を書き換える
    /// </summary>
    /// <returns></returns>
    public void ReplaceSelection(string s)
    {
      // 選択文字列が存在するか
      if (SelectionLength > 0)
      {
        // The guard means a call with no selection never inserts text at the caret.
        SelectedText = s;
      }

    }
	}
}
