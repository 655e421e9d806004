// Stand-in for the Internet Explorer ActiveX browser (AxSHDocVw.AxWebBrowser, SHDocVw), which can't be had here: a
// control that shows the page's address and text (the WinForms WebBrowser of Mono has no engine here and stays busy for
// ever). Only the members the client calls.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace SHDocVw
{
	/// <summary>Commands of ExecWB.</summary>
	public enum OLECMDID { OLECMDID_OPEN = 1, OLECMDID_SAVEAS = 4, OLECMDID_PRINT = 6, OLECMDID_PRINTPREVIEW = 7 }

	/// <summary>How ExecWB runs a command.</summary>
	public enum OLECMDEXECOPT { OLECMDEXECOPT_DODEFAULT = 0, OLECMDEXECOPT_PROMPTUSER = 1, OLECMDEXECOPT_DONTPROMPTUSER = 2 }
}

namespace AxSHDocVw
{
	public class DWebBrowserEvents2_NavigateComplete2Event
	{
		public object pDisp;
		public object uRL;

		public DWebBrowserEvents2_NavigateComplete2Event(object pDisp, object uRL)
		{
			this.pDisp = pDisp;
			this.uRL = uRL;
		}
	}

	public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object sender, DWebBrowserEvents2_NavigateComplete2Event e);

	/// <summary>The browser control: Navigate2 shows a page, ExecWB prints it, NavigateComplete2 tells it is shown.</summary>
	public class AxWebBrowser : UserControl, ISupportInitialize
	{
		private TextBox nahrada;
		private string adresa;

		public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;

		public AxWebBrowser()
		{
			nahrada = new TextBox();
			nahrada.Multiline = true;
			nahrada.ReadOnly = true;
			nahrada.ScrollBars = ScrollBars.Both;
			nahrada.Dock = DockStyle.Fill;
			Controls.Add(nahrada);
		}

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>The shown document (the page's address).</summary>
		public object Document
		{
			get { return adresa; }
		}

		/// <summary>A page is shown at once: never busy.</summary>
		public bool Busy
		{
			get { return false; }
		}

		public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			adresa = URL == null ? "about:blank" : URL.ToString();
			string text = adresa;
			try
			{
				string soubor = adresa.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(adresa).LocalPath : adresa;
				if (File.Exists(soubor)) text = adresa + Environment.NewLine + Environment.NewLine + File.ReadAllText(soubor);
			}
			catch (Exception) { }
			nahrada.Text = text;
			dokonceno();
		}

		/// <summary>Nothing is ever loading.</summary>
		public void Stop()
		{
		}

		/// <summary>Browser commands (printing the page) need the browser engine: nothing happens.</summary>
		public void ExecWB(SHDocVw.OLECMDID cmdID, SHDocVw.OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut)
		{
		}

		private void dokonceno()
		{
			if (NavigateComplete2 != null)
				NavigateComplete2(this, new DWebBrowserEvents2_NavigateComplete2Event(this, adresa));
		}
	}
}
