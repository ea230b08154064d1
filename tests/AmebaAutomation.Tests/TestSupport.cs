using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program keeps its files in its own folder, which all tests share.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AmebaAutomation.Tests
{
    internal static class TestSupport
    {
        // The program's own folder (Application.StartupPath), where it keeps its data files.
        public static string AppFile(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        public static void Delete(params string[] names)
        {
            foreach (string name in names)
            {
                File.Delete(AppFile(name));
            }
        }

        // Runs the body on an STA thread, as WinForms controls and the clipboard need.
        public static void Sta(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the UI work did not finish");
            if (error != null)
            {
                throw new Exception("UI thread failed", error);
            }
        }

        // Closes every message box or dialog that a path shows, from a timer of the same thread.
        // Returns the timer; the count of closed boxes is kept in its Tag.
        public static System.Windows.Forms.Timer CloseBoxes(params Form[] keep)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200, Tag = 0 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !keep.Contains(f)).ToList())
                {
                    form.Close();
                    timer.Tag = (int)timer.Tag + 1;
                }
            };
            timer.Start();
            return timer;
        }
    }
}
