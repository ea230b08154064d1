using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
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
            Assert.True(thread.Join(TimeSpan.FromMinutes(3)), "the UI work did not finish");
            if (error != null)
            {
                throw new Exception("UI thread failed", error);
            }
        }

        // Answers every message box or dialog that a path shows, from a timer of the same thread:
        // with OK (the accept button), or else by closing it. The answered captions are kept.
        public static System.Windows.Forms.Timer AnswerBoxes(bool ok, params Form[] keep)
        {
            List<string> captions = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200, Tag = captions };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !keep.Contains(f)).ToList())
                {
                    captions.Add(box.Text);
                    if (!ok) { box.Close(); }
                    else if (box.AcceptButton != null) { box.AcceptButton.PerformClick(); }
                    else { box.DialogResult = DialogResult.OK; }
                }
            };
            timer.Start();
            return timer;
        }

        public static List<string> Captions(System.Windows.Forms.Timer answerer)
        {
            answerer.Stop();
            return (List<string>)answerer.Tag;
        }

        // Acts on the dialog once it shows, from a timer of the same thread.
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(d => d.Visible);
                if (dialog == null) return;
                timer.Stop();
                act(dialog);
            };
            timer.Start();
        }

        public static object Field(object o, string name, object value = null)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (f != null)
                {
                    if (value != null) f.SetValue(o, value);
                    return f.GetValue(o);
                }
            }
            throw new MissingFieldException(name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (m != null) return m.Invoke(o, args);
            }
            throw new MissingMethodException(name);
        }

        public static void Click(Form dialog, string button)
        {
            ((Button)Field(dialog, button)).PerformClick();
        }

        public static void Enter(Form dialog, string box, string text)
        {
            ((TextBox)Field(dialog, box)).Text = text;
        }
    }

    // Records the URLs that the program asks a browser for. Mono's browser engine here is an empty
    // one that keeps no trace of a request, so the spy stands between the control and that engine
    // and hands every call on to it unchanged.
    internal class NavigationSpy : RealProxy
    {
        private readonly object target;
        public readonly List<string> Urls;

        private NavigationSpy(Type type, object target, List<string> urls) : base(type)
        {
            this.target = target;
            this.Urls = urls;
        }

        public static NavigationSpy Attach(WebBrowser browser)
        {
            FieldInfo host = typeof(WebBrowserBase).GetField("webHost", BindingFlags.Instance | BindingFlags.NonPublic);
            NavigationSpy spy = new NavigationSpy(host.FieldType, host.GetValue(browser), new List<string>());
            host.SetValue(browser, spy.GetTransparentProxy());
            return spy;
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            MethodInfo method = (MethodInfo)call.MethodBase;
            if (method.Name == "Go" && call.ArgCount == 1 && call.Args[0] is string)
            {
                Urls.Add((string)call.Args[0]);
            }
            object result = method.Invoke(target, call.Args);
            if (method.Name == "get_Navigation")
            {
                result = new NavigationSpy(method.ReturnType, result, Urls).GetTransparentProxy();
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
