// Stand-in for AxSHDocVw.AxWebBrowser, the ActiveX host of the system web browser that Console.cs
// embeds. A browser is a renderer: this plain control records each navigation (URL, post data,
// headers), raises BeforeNavigate2 and, for a "_blank" target, NewWindow2, and shows the URL.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SHDocVw;

namespace AxSHDocVw
{
    public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object sender, DWebBrowserEvents2_BeforeNavigate2Event e);
    public delegate void DWebBrowserEvents2_NewWindow2EventHandler(object sender, DWebBrowserEvents2_NewWindow2Event e);

    public class DWebBrowserEvents2_BeforeNavigate2Event
    {
        public object pDisp;
        public object uRL;
        public object flags;
        public object targetFrameName;
        public object postData;
        public object headers;
        public bool cancel;
    }

    public class DWebBrowserEvents2_NewWindow2Event
    {
        public object ppDisp;
        public bool cancel;
    }

    public class AxWebBrowser : Control, ISupportInitialize
    {
        public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;
        public event DWebBrowserEvents2_NewWindow2EventHandler NewWindow2;

        public AxHost.State OcxState { get; set; }
        public bool RegisterAsBrowser { get; set; }
        public string LocationURL { get; private set; }
        public tagREADYSTATE ReadyState { get; private set; }
        /// <summary>The post data of the last navigation, null for a plain GET.</summary>
        public byte[] LastPostData { get; private set; }
        public string LastHeaders { get; private set; }

        /// <summary>The automation object handed out to NewWindow2: the browser itself.</summary>
        public object Application
        {
            get { return this; }
        }

        public AxWebBrowser()
        {
            LocationURL = string.Empty;
            ReadyState = tagREADYSTATE.READYSTATE_UNINITIALIZED;
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void Navigate(string url)
        {
            object missing = System.Reflection.Missing.Value;
            object postData = null;
            object headers = null;
            Navigate(url, ref missing, ref missing, ref postData, ref headers);
        }

        public void Navigate(string url, ref object flags, ref object targetFrameName, ref object postData, ref object headers)
        {
            DWebBrowserEvents2_BeforeNavigate2Event before = new DWebBrowserEvents2_BeforeNavigate2Event();
            before.pDisp = this;
            before.uRL = url;
            before.flags = flags;
            before.targetFrameName = targetFrameName;
            before.postData = postData as byte[];
            before.headers = headers as string;
            if (BeforeNavigate2 != null)
                BeforeNavigate2(this, before);
            if (before.cancel)
                return;

            if ("_blank".Equals(targetFrameName as string) && NewWindow2 != null)
            {
                DWebBrowserEvents2_NewWindow2Event newWindow = new DWebBrowserEvents2_NewWindow2Event();
                NewWindow2(this, newWindow);
                AxWebBrowser target = newWindow.ppDisp as AxWebBrowser;
                // A handler that leaves ppDisp null without cancelling drops the navigation here,
                // whereas the real control opens a new browser window.
                if (newWindow.cancel || target == null)
                    return;
                object none = System.Reflection.Missing.Value;
                target.Navigate(url, ref flags, ref none, ref postData, ref headers);
                return;
            }

            // Navigation here is synchronous and loads nothing, and ReadyState is complete before
            // Navigate returns. The real control loads asynchronously and raises further events
            // such as DocumentComplete.
            ReadyState = tagREADYSTATE.READYSTATE_LOADING;
            LocationURL = url;
            LastPostData = postData as byte[];
            LastHeaders = headers as string;
            ReadyState = tagREADYSTATE.READYSTATE_COMPLETE;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(Color.White);
            TextRenderer.DrawText(e.Graphics, LocationURL, Font, new Point(4, 4), Color.Black);
        }
    }
}
