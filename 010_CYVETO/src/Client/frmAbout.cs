/*
 * Shows an "about" dialog: a text header, a tab of version rows read from a VersionInfo XML and a
 * tab of database diagnostic rows, all filled on Load. nactiVerze caches the XML in verze, and
 * naplnSe reuses it. ZkontrolujDBDiag fills diagnostika, so the diagnostic tab has rows only if
 * that check ran before the form loaded. Both checks throw OnlyMessageBoxException when they find
 * something, so in KontrolaPoSpusteni a version mismatch stops the call before the diagnostics are
 * loaded.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.Client
{
	/// <summary>
	/// O aplikaci: název a verze programu, přihlášení, verze knihoven klienta, serveru a databáze a výsledek diagnostiky
	/// databáze. Kontroly po přihlášení (ZkontrolujVerze, ZkontrolujDBDiag) hlásí nalezené problémy výjimkou
	/// OnlyMessageBoxException; podrobnosti pak ukáže toto okno.
	/// </summary>
	public class frmAbout : AvForm
	{
		/// <summary>
		/// Module name; it is added to the header only when it is non-empty.
		/// </summary>
		private readonly string jmenoModulu;
		private readonly TextBox txtInfo = new TextBox();
		private readonly ListView lvVerze = new ListView();
		private readonly ListView lvDiag = new ListView();
		/// <summary>
		/// Cache set by nactiVerze. naplnSe reads it before loading anything, while ZkontrolujVerze
		/// always reloads it and overwrites it.
		/// </summary>
		private XmlDocument verze;
		/// <summary>
		/// Stays null until ZkontrolujDBDiag runs with a database and a session; while it is null
		/// the diagnostic tab is left empty.
		/// </summary>
		private DataTable diagnostika;

		public frmAbout(string jmenoModulu)
		{
			this.jmenoModulu = jmenoModulu;
			Text = "O aplikaci";
			StartPosition = FormStartPosition.CenterParent;
			Size = new Size(600, 480);
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;

			txtInfo.Multiline = true;
			txtInfo.ReadOnly = true;
			txtInfo.Dock = DockStyle.Top;
			txtInfo.Height = 110;
			txtInfo.BorderStyle = BorderStyle.None;

			TabControl tab = new TabControl();
			tab.Dock = DockStyle.Fill;
			TabPage tpVerze = new TabPage("Verze");
			TabPage tpDiag = new TabPage("Diagnostika databáze");
			nastavSeznam(lvVerze, new string[] { "Část", "Soubor", "Verze" }, new int[] { 150, 250, 140 });
			nastavSeznam(lvDiag, new string[] { "Zpráva", "Objekt" }, new int[] { 400, 140 });
			tpVerze.Controls.Add(lvVerze);
			tpDiag.Controls.Add(lvDiag);
			tab.TabPages.Add(tpVerze);
			tab.TabPages.Add(tpDiag);

			AvButton btnOK = new AvButton();
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Dock = DockStyle.Bottom;
			// Docking is laid out from the last added control back to the first. The button takes
			// the bottom first, then txtInfo takes the top, and the tab, added first, fills what
			// is left.
			Controls.Add(tab);
			Controls.Add(txtInfo);
			Controls.Add(btnOK);
			// Enter and Esc both close the dialog with OK.
			AcceptButton = btnOK;
			CancelButton = btnOK;
			// Filling waits until Load, so checks run on this instance before it is shown can
			// supply verze and diagnostika first.
			Load += delegate { naplnSe(); };
		}

		private static void nastavSeznam(ListView lv, string[] sloupce, int[] sirky)
		{
			lv.Dock = DockStyle.Fill;
			lv.View = View.Details;
			lv.FullRowSelect = true;
			// sirky is indexed by the position in sloupce, so it needs at least as many entries as
			// sloupce.
			for (int i = 0; i < sloupce.Length; i++) lv.Columns.Add(sloupce[i], sirky[i]);
		}

		private void naplnSe()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine(HlavniTrida.Instance.NazevAplikaceDoSplashScreen);
			sb.AppendLine("Verze programu: " + Assembly.GetExecutingAssembly().GetName().Version);
			if (!string.IsNullOrEmpty(jmenoModulu)) sb.AppendLine("Modul: " + jmenoModulu);
			// Three cases: no database, a logged-in session (the user line), or neither (no user
			// line).
			if (Enviroment.BezimBezDatabaze)
				sb.AppendLine("Program běží bez databáze (lokální režim).");
			else if (!Session.Current.ID.IsNull)
				sb.AppendLine("Přihlášený uživatel: " + Session.Current.LoginName);
			sb.AppendLine("Adresář programu: " + Enviroment.GetAppPath());
			txtInfo.Text = sb.ToString();

			lvVerze.Items.Clear();
			try
			{
				// Each child of the root is a section such as ClientVersionInfo. Each of its File
				// children becomes a row, with the section's element name in the first column.
				XmlDocument doc = verze ?? nactiVerze();
				foreach (XmlNode cast in doc.DocumentElement.ChildNodes)
					foreach (XmlNode f in cast.SelectNodes("File"))
						lvVerze.Items.Add(new ListViewItem(new string[] { cast.Name, atribut(f, "name"), atribut(f, "version") }));
			}
			catch (Exception ex)
			{
				// Any failure to load or read the XML shows a single error row instead of closing
				// the dialog.
				lvVerze.Items.Add(new ListViewItem(new string[] { "Chyba", ex.Message, "" }));
			}

			lvDiag.Items.Clear();
			// The message column is expected, while nurSo is optional and gives an empty second
			// column when it is missing.
			if (diagnostika != null)
				foreach (DataRow r in diagnostika.Rows)
					lvDiag.Items.Add(new ListViewItem(new string[] { r["message"].ToString(), diagnostika.Columns.Contains("nurSo") ? r["nurSo"].ToString() : "" }));
		}

		private static string atribut(XmlNode n, string nazev)
		{
			// A missing attribute yields "" rather than null, so rows and version comparisons
			// never see null.
			return n.Attributes[nazev] == null ? "" : n.Attributes[nazev].Value;
		}

		/// <summary>Verze klienta (a bez databáze jen klienta) jako XML VersionInfo.</summary>
		private XmlDocument nactiVerze()
		{
			// Without a database or a session, only ClientVersionInfo is built from the program
			// folder. With no DllClientVersionInfo section, ZkontrolujVerze then returns without
			// comparing.
			if (Enviroment.BezimBezDatabaze || Session.Current.ID.IsNull)
			{
				XmlDocument doc = new XmlDocument();
				XmlNode root = doc.AppendChild(doc.CreateElement("VersionInfo"));
				XmlNode klient = root.AppendChild(doc.CreateElement("ClientVersionInfo"));
				cVersionInfo.doplnVerzeDoNody(doc, klient, CYVETO.Sys.SharedFramework.GetAppPath(true));
				verze = doc;
			}
			else
				verze = cVersionInfo.GetVersionInfo(Session.Current.ID);
			return verze;
		}

		/// <summary>
		/// Porovná verze knihoven klienta s verzemi, které pro klienta drží server; rozdíl ohlásí výjimkou.
		/// </summary>
		public void ZkontrolujVerze()
		{
			XmlDocument doc = nactiVerze();
			XmlNode klient = doc.DocumentElement.SelectSingleNode("ClientVersionInfo");
			XmlNode server = doc.DocumentElement.SelectSingleNode("DllClientVersionInfo");
			// If either section is missing, nothing is compared and no exception is thrown.
			if (klient == null || server == null) return;
			StringBuilder rozdily = new StringBuilder();
			foreach (XmlNode f in server.SelectNodes("File"))
			{
				// Apostrophes are removed from the name so it can sit inside the single-quoted
				// XPath literal that finds the client File with the same name.
				XmlNode k = klient.SelectSingleNode("File[@name='" + atribut(f, "name").Replace("'", "") + "']");
				if (k != null && atribut(k, "version") != atribut(f, "version"))
					rozdily.AppendLine(atribut(f, "name") + ": klient " + atribut(k, "version") + ", server " + atribut(f, "version"));
			}
			if (rozdily.Length > 0)
				throw new OnlyMessageBoxException("Verze klienta neodpovídá verzi na aplikačním serveru:\n\r" + rozdily);
		}

		/// <summary>
		/// Načte diagnostiku databáze; hlásí-li problémy, ohlásí je výjimkou.
		/// </summary>
		public void ZkontrolujDBDiag()
		{
			// Without a database or a session, diagnostika keeps its previous value.
			if (Enviroment.BezimBezDatabaze || Session.Current.ID.IsNull) return;
			diagnostika = cDBDiagnostikaSingl_Proxy.VratTabulkuDBDiagnostiky(Session.Current.ID, false, true);
			// Any row counts as a problem; for example, 3 rows throw "Diagnostika databáze hlásí 3
			// zpráv."
			if (diagnostika != null && diagnostika.Rows.Count > 0)
				throw new OnlyMessageBoxException("Diagnostika databáze hlásí " + diagnostika.Rows.Count + " zpráv.");
		}

		/// <summary>Kontroly po přihlášení: verze a diagnostika databáze.</summary>
		public void KontrolaPoSpusteni()
		{
			ZkontrolujVerze();
			ZkontrolujDBDiag();
		}
	}
}
