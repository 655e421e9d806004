/*
 * Hosts the Internet Explorer ActiveX browser as a child that fills this control and exposes a
 * small surface over it: navigation, printing, stopping, busy state, the loaded document, and a
 * NavigateComplete event relayed from the browser's NavigateComplete2. Navigation calls go through
 * Navigate2 with Missing.Value for every optional COM argument. DisposeWebDocument frees the page
 * by loading about:blank, but only when the browser is idle.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using CYVETO.WinControls.Utils;

namespace CYVETO.WinControls.Basic
{
	public class AvWebBrowser: Control
	{
        public event EventHandler NavigateComplete;

        private AxSHDocVw.AxWebBrowser mainBrowser;

        public AvWebBrowser()
        {
            mainBrowser = new AxSHDocVw.AxWebBrowser();
            // Location, size and dock are set between BeginInit and EndInit, so the ActiveX
            // control receives them during its initialization; Dock Fill then keeps it matching
            // this control after resizes.
            mainBrowser.BeginInit();
            mainBrowser.Location = new Point(0, 0);
            mainBrowser.Size = this.Size;
            mainBrowser.Dock = DockStyle.Fill;
            Controls.Add(mainBrowser);
            mainBrowser.EndInit();
            mainBrowser.NavigateComplete2 +=new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(mainBrowser_NavigateComplete2);
        }
        public object Document
        {
            get
            {
                return mainBrowser.Document;
            }
        }
    

		public void Navigate(string url)
		{
			object o = System.Reflection.Missing.Value;
			object u = url;
			mainBrowser.Navigate2(ref u, ref o, ref o, ref o, ref o);
		}

		public void PrintToPrinter()
		{
			object o = System.Reflection.Missing.Value;
			// PROMPTUSER shows the print dialog instead of printing straight away.
			mainBrowser.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINT,SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER,ref o,ref o);
		}

        private void mainBrowser_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
        {
            if (NavigateComplete != null)
                NavigateComplete(this, new EventArgs());
        }
        /// <summary>
        /// Pomocí Navigate nahraje "about:blank" a snaží se IE co nejvíc uvolnit paměť.
        /// </summary>
        public void DisposeWebDocument()
        {
            // A busy browser is left alone, so the call does nothing and the current page stays
            // loaded.
            if (mainBrowser.Busy)
            {
                return;
            }
            object o = System.Reflection.Missing.Value;
            object u = "about:blank";
            mainBrowser.Navigate2(ref u, ref o, ref o, ref o, ref o);
            CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
        }
        public bool Busy
        {
            get
            {
                return mainBrowser.Busy;
            }
        }
        public void Stop()
        {
            mainBrowser.Stop();
        }
    }
}
