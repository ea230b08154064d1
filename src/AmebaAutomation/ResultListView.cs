/*
 * Shows a two-column list with a row number column 30 pixels wide and a 350-pixel value column,
 * both headers blank, and single selection.
 */
using System;
using System.Windows.Forms;
using DataTools;

namespace AmebaAutomation
{
    public class ResultListView : CsvListView
    {
        public ResultListView():base()
        {
            MultiSelect = false;
            this.AddColumn("",30);
            this.AddColumn("",350);

        }
        /// <summary>
        /// The number shown is the row count at the time of adding plus one, for example "4" when
        /// three rows exist. Existing numbers are not rewritten when rows are removed.
        /// </summary>
        public bool AddNumberedRow(string sValue)
        {
            try{
                int i=this.GetRowCount();
                ListViewItem item=new ListViewItem();
                item.Text=(i+1).ToString();

                item.SubItems.Add(sValue);

                Items.Add(item);
                return true;
            }catch(Exception )
            {
                return false;
            }
        }
        public void RemoveRowAt(int i)
        {
            this.RemoveRow(i);
        }
    }
}
