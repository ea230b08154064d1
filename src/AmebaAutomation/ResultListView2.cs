using System;
using System.Windows.Forms;
using System.Linq;

namespace AmebaAutomation
{
	public class ResultListView2 : DataTools.CsvListView
	{
		public const int ColumnNumber = 0;
		public const int ColumnAmebaId = 1;
		public const int ColumnName = 2;
		public const int ColumnStatus = 3;
		public const int ColumnTime = 4;
		public const int ColumnBlogUrl = 5;
		public ResultListView2()
		{
			AddColumn("", 30);
			AddColumn("", 90);
			AddColumn("", 90);
			AddColumn("", 150);
			AddColumn("", 90);
			AddColumn("", 0);
		}
		public bool AddRow(string amebaId, string name, string blogUrl)
		{
			try
			{
				int count = GetRowCount();
				ListViewItem item = new ListViewItem();
				item.Text = (count + 1).ToString();
				item.SubItems.Add(amebaId);
				item.SubItems.Add(name);
				item.SubItems.Add("");
				item.SubItems.Add("");
				item.SubItems.Add(blogUrl);
				Items.Add(item);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		public void SetStatus(int row, string status)
		{
			SetCellText(row, ColumnStatus, status);
		}
		public void SetTime(int row)
		{
			try
			{
				string time = DateTime.Now.ToString("HH時mm分ss秒");
				SetCellText(row, ColumnTime, time);
			}
			catch (Exception)
			{
			}
		}
		public bool SetIdAndName(int row, string amebaId, string name)
		{
			try
			{
				int count = GetRowCount();
				if (row < 0)
				{
					return false;
				}
				if (row >= count)
				{
					return false;
				}
				SetCellText(row, ColumnAmebaId, amebaId);
				SetCellText(row, ColumnName, name);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		public string GetAmebaId(int row)
		{
			try
			{
				int count = GetRowCount();
				if (row < 0)
				{
					return "";
				}
				if (row >= count)
				{
					return "";
				}
				return GetCellText(row, ColumnAmebaId);
			}
			catch (Exception)
			{
				return "";
			}
		}
		public string GetName(int row)
		{
			try
			{
				int count = GetRowCount();
				if (row < 0)
				{
					return "";
				}
				if (row >= count)
				{
					return "";
				}
				return GetCellText(row, ColumnName);
			}
			catch (Exception)
			{
				return "";
			}
		}
		public string GetBlogUrl(int row)
		{
			try
			{
				string url;
				int count = GetRowCount();
				if (row < 0)
				{
					return "";
				}
				if (row >= count)
				{
					return "";
				}
				bool isBlogUrl = false;
				url = GetCellText(row, ColumnBlogUrl);
				if (DataTools.Helpers.ContainsText(url, "http://ameblo.jp/"))
				{
					isBlogUrl = true;
				}
				if (DataTools.Helpers.ContainsText(url, "https://ameblo.jp/"))
				{
					isBlogUrl = true;
				}
				if (isBlogUrl == false)
				{
					url = "https://ameblo.jp/" + GetCellText(row, ColumnAmebaId) + "/";
				}
				return url;
			}
			catch (Exception)
			{
				return "";
			}
		}
		public bool LoadFromText()
		{
			int lineIndex;
			string text;
			string[] separators = new string[]
			{
				System.Environment.NewLine,
				"\n"
			};
			char[] delimiters = new char[]
			{
				',',
				'\t'
			};
			try
			{
				text = DataTools.Helpers.GetClipboardText();
				if (string.IsNullOrEmpty(text) == false && text.Trim().Length != 0)
				{
					ClearRows();
					string amebaId;
					string name;
					int fieldCount;
					string[] lines = text.Split(separators, StringSplitOptions.RemoveEmptyEntries);
					if (lines.Count() > 0)
					{
						for (lineIndex = 0; lineIndex < lines.Count(); lineIndex++)
						{
							string[] fields = SplitCsvLine(lines[lineIndex].Trim(), delimiters);
							fieldCount = fields.Count();
							if (fieldCount > 0)
							{
								if (fieldCount > 1)
								{
									amebaId = fields[0];
									amebaId = amebaId.Trim();
									name = fields[1];
									name = name.Trim();
									if (amebaId.Length > 0)
									{
										ListViewItem item = new ListViewItem();
										item.Text = (lineIndex + 1).ToString();
										item.SubItems.Add(amebaId);
										item.SubItems.Add(name);
										item.SubItems.Add("");
										item.SubItems.Add("");
										item.SubItems.Add("");
										Items.Add(item);
									}
								}
								else
								{
									amebaId = fields[0];
									amebaId = amebaId.Trim();
									if (amebaId.Length > 0)
									{
										ListViewItem item = new ListViewItem();
										item.Text = (lineIndex + 1).ToString();
										item.SubItems.Add(amebaId);
										item.SubItems.Add("");
										item.SubItems.Add("");
										item.SubItems.Add("");
										item.SubItems.Add("");
										Items.Add(item);
									}
								}
							}
						}
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		public bool SaveAsCsv(bool useTab)
		{
			try
			{
				int row, count;
				string separator;
				if (useTab == true)
				{
					separator = "\t";
				}
				else
				{
					separator = ",";
				}
				count = GetRowCount();
				string text = "";
				for (row = 0; row < count; row++)
				{
					text = text + GetAmebaId(row) + separator + CsvField(GetName(row)) + "\n";
				}
				DataTools.Helpers.CopyToClipboard(text);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		public void SetStatusRange(int first, int last, string status)
		{
			try
			{
				for (int row = first; row <= last; row++)
				{
					SetStatus(row, status);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
