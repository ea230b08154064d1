/*
 * Extends the WinForms WebBrowser so hosting code can see and cancel navigations and new-window
 * requests raised by the underlying ActiveX control. When the base class creates its event sink, a
 * BrowserEventSink is attached through a DWebBrowserEvents2 connection point. COM then calls its
 * BeforeNavigate2 or NewWindow3, which pass the URL to RaiseNavigating or RaiseNewWindow. Those
 * raise this control's own events with a NavigatingEventArgs, and whatever a handler leaves in
 * Cancel goes back to COM as the cancel flag.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Interop
{
    /// <summary>
    /// ナビゲーション開始時の情報
    /// </summary>
    public class NavigatingEventArgs : CancelEventArgs
    {
        private string url;
        private string target;

        public string Url
        {
            get
            {
                return url;
            }
        }

        public string Target
        {
            get
            {
                return target;
            }
        }

        public NavigatingEventArgs(string url, string target)
        {
            this.url = url;
            this.target = target;
        }
    }

    /// <summary>
    /// ブラウザのイベントを受け取る WebBrowser
    /// </summary>
    public partial class BrowserControl : WebBrowser
    {
        private AxHost.ConnectionPointCookie cookie;
        private BrowserEventSink sink;

        protected override void CreateSink()
        {
            base.CreateSink();
            sink = new BrowserEventSink(this);
            // ActiveXInstance exists only after the base class has created the control, so the
            // connection is made after base.CreateSink. The cookie is kept so DetachSink can
            // disconnect it.
            cookie = new AxHost.ConnectionPointCookie(this.ActiveXInstance, sink, typeof(DWebBrowserEvents2));
        }

        protected override void DetachSink()
        {
            if (cookie != null)
            {
                // Disconnecting before base.DetachSink stops COM calling into the sink. Setting
                // the cookie to null makes a second DetachSink a no-op.
                cookie.Disconnect();
                cookie = null;
            }
            base.DetachSink();
        }

        /// <summary>
        /// Declared with new, these hide the base events of the same names, so only subscribers
        /// reached through a BrowserControl reference receive them. Handlers get EventArgs and must
        /// cast it to NavigatingEventArgs to read Url or set Cancel.
        /// </summary>
        public new event EventHandler Navigating;
        public new event EventHandler NewWindow;

        public BrowserControl()
        {
        }

        // Navigating を発生させ、取り消しを返す
        public void RaiseNavigating(string url, string target, out bool cancel)
        {
            NavigatingEventArgs e = new NavigatingEventArgs(url, target);
            if (Navigating != null)
            {
                Navigating(this, e);
            }
            cancel = e.Cancel;
        }

        // NewWindow を発生させ、取り消しを返す
        public void RaiseNewWindow(string url, out bool cancel)
        {
            // A new-window request carries no frame name, so Target is null for NewWindow
            // handlers.
            NavigatingEventArgs e = new NavigatingEventArgs(url, null);
            if (NewWindow != null)
            {
                NewWindow(this, e);
            }
            cancel = e.Cancel;
        }

        // イベントの受け口
        private class BrowserEventSink : StandardOleMarshalObject, DWebBrowserEvents2
        {
            private BrowserControl browser;

            public BrowserEventSink(BrowserControl browser)
            {
                this.browser = browser;
            }

            /// <summary>
            /// The ref object arguments are cast straight to string. The out cancel from
            /// RaiseNavigating fills the ref bool that the control reads back to decide whether to
            /// navigate.
            /// </summary>
            public void BeforeNavigate2(object pDisp, ref object url, ref object flags, ref object targetFrameName, ref object postData, ref object headers, ref bool cancel)
            {
                browser.RaiseNavigating((string)url, (string)targetFrameName, out cancel);
            }

            public void NewWindow3(object pDisp, ref bool cancel, ref object flags, ref object urlContext, ref object url)
            {
                browser.RaiseNewWindow((string)url, out cancel);
            }
        }

        [ComImport]
        [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
        [TypeLibType(TypeLibTypeFlags.FHidden)]
        [Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D")]
        public interface DWebBrowserEvents2
        {
            /// <summary>
            /// The control calls these members by dispatch id, so the DispId values, not the method
            /// names, decide which method receives each event. The Guid is the interface id used to
            /// find the connection point.
            /// </summary>
            [DispId(250)]
            void BeforeNavigate2(
                [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp,
                [In] ref object url,
                [In] ref object flags,
                [In] ref object targetFrameName,
                [In] ref object postData,
                [In] ref object headers,
                [In, Out] ref bool cancel);

            [DispId(273)]
            void NewWindow3(
                [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp,
                [In, Out] ref bool cancel,
                [In] ref object flags,
                [In] ref object urlContext,
                [In] ref object url);
        }
    }
}
