/*
 * Shows the NG-ID list as a three-column list of ID, name and note, filled from ngIdList.csv in
 * the application folder when it is constructed and written back only when SaveNgList is called.
 * Rows come from AddEntry, from clipboard text through ImportCsv, or from the CSV file; none of
 * these checks for an ID that is already listed. The By-index getters return an empty string for a
 * row out of range, which lets callers pass a failed selection straight through. ExportCsv copies
 * the ID and name columns to the clipboard as comma- or tab-separated text.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DataTools;

namespace AmebaAutomation
{
    public class NgIdListView : CsvListView
    {
        public NgIdListView() : base()
        {
            // Column order is fixed: 0 is the ID, 1 the name, 2 the note, and every getter and
            // setter below uses these indices.
            AddColumn("", 90);
            AddColumn("", 90);
            AddColumn("", 150);


            LoadNgList();

        }

        /// <summary>
        /// Every new row gets an empty note, so all rows have three cells.
        /// </summary>
        public bool AddEntry(string id,string name)
        {
            try
            {
                ListViewItem item = new ListViewItem();
                item.Text = id;
                item.SubItems.Add(name);
                item.SubItems.Add("");

                this.Items.Add(item);

                return true;


            }
            catch (Exception)
            {
                return false;
            }
        }

        public void SetIdColumn(int index,string value)
        {
            SetCellText(index, 0, value);
        }
        public void SetNameColumn(int index, string value)
        {
            SetCellText(index, 1, value);
        }

        public void SetNoteColumn(int index, string value)
        {
            SetCellText(index, 2, value);
        }

        /// <summary>
        /// Rows out of range or any error give an empty string rather than an exception.
        /// </summary>
        public string GetIdAt(int index)
        {
            try
            {
                int j = GetRowCount();
                if (index < 0) { return ""; }
                if (index >= j) { return ""; }
                return GetCellText(index,0);
            }
            catch (Exception)
            {
                return "";
            }

        }
        public string GetNameAt(int index)
        {
            try
            {
                int j = GetRowCount();
                if (index < 0) { return ""; }
                if (index >= j) { return ""; }
                return GetCellText(index,1);

            }
            catch (Exception)
            {
                return "";
            }
        }


        public string GetNoteAt(int index)
        {
            try
            {
                int j = GetRowCount();
                if (index < 0) { return ""; }
                if (index >= j) { return ""; }
                return GetCellText(index,2);

            }
            catch (Exception)
            {
                return "";
            }

        }
        /// <summary>
        /// Builds the page address from the ID column; an out-of-range row gives an empty string.
        /// </summary>
        public string GetProfileUrlAt(int index)
        {
            try
            {
                int j = GetRowCount();
                if (index < 0) { return ""; }
                if (index >= j) { return ""; }
                string id = GetCellText(index,0);
                return ("https://ameblo.jp/" + id + "/");
            }
            catch (Exception)
            {
                return "";
            }

        }


        public bool SelectItem(int index)
        {
            return RemoveRowsFrom(index);
        }

        /// <summary>
        /// The same file name is used by SaveNgList, so a save and the next start see the same
        /// list.
        /// </summary>
        private void LoadNgList()
        {
            string path = Helpers.GetAppPath() + "\\ngIdList.csv";
            ReadCsv(path, false);
        }
        public void SaveNgList()
        {
            string path = Helpers.GetAppPath() + "\\ngIdList.csv";
            WriteCsv(path, false);
        }

        /// <summary>
        /// Clipboard text is split on line breaks with empty lines dropped, and each line is split
        /// on comma or tab. Two or more fields give an ID and a name, one field gives an ID only,
        /// and a line whose ID trims to empty is skipped. For example, "abc,Taro" then "xyz" adds
        /// rows (abc, Taro) and (xyz, empty). Empty clipboard text returns true, and an error
        /// returns false after keeping the rows already added.
        /// </summary>
        public bool ImportCsv()
        {
            string text;
            string[] separator = new string[] { System.Environment.NewLine, "\n" };
            char[] delimiters = new char[] {',','\t'};
            try
            {
                text = Helpers.GetClipboardText();
                if (String.IsNullOrEmpty(text)) { return true; }
                if (text.Trim().Length == 0) { return true; }

                string[] lines = text.Split(separator, StringSplitOptions.RemoveEmptyEntries);
                int limit = lines.Count();
                if (limit <= 0) { return true; }
                for (int i = 0; i < limit; i++)
                {
                    string[] fields = SplitCsvLine(lines[i].Trim(), delimiters);
                    if (fields.Count() <= 0) { continue; }
                    if (fields.Count() > 1)
                    {
                        string id = fields[0];
                        id = id.Trim();
                        string name = fields[1];
                        name = name.Trim();
                        
                        if (id.Length > 0)
                        {
                            ListViewItem item = new ListViewItem();
                            item.Text = id;
                            item.SubItems.Add(name);
                            item.SubItems.Add("");

                            this.Items.Add(item);
                        }
                    }
                    else if (fields.Count() > 0)
                    {
                        string value = fields[0];
                        value = value.Trim();
                        if (value.Length > 0)
                        {
                            ListViewItem item = new ListViewItem();
                            item.Text = value;
                            item.SubItems.Add("");
                            item.SubItems.Add("");

                            this.Items.Add(item);
                        }
                    }


                }

                return true;

            }
            catch(Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Only ID and name are written, each row ending in "\n"; only the name passes through
        /// CsvField, while the ID is written as it is. The note column is not exported.
        /// </summary>
        public bool ExportCsv(bool tab)
        {
            try
            {
                int limit;
                string separator;
                if (tab == true)
                {
                    separator = "\t";
                }
                else
                {
                    separator = ",";
                }
                limit = GetRowCount();
                string csv = "";
                for(int i = 0; i< limit; i++)
                {
                    csv = csv + GetIdAt(i) + separator + CsvField(GetNameAt(i)) + "\n";
                }
                Helpers.CopyToClipboard(csv);

                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }



    }






}
