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
        public bool AddNumberedRow(string sValue)
        {
            try{
                int i=this.GetRowCount();
                ListViewItem oLsItem=new ListViewItem();
                oLsItem.Text=(i+1).ToString();

                oLsItem.SubItems.Add(sValue);

                Items.Add(oLsItem);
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
