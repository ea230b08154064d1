/*
 * Starts the Windows Forms application with visual styles and runs MainForm2 as its main window.
 */
using System;
using System.Windows.Forms;

namespace AmebaAutomation
{
  internal static class Program
  {
    [STAThread]
    private static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new MainForm2());
    }
  }
}
