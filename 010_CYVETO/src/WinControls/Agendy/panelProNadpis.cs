/*
 * A caption bar above an agenda, with a bold title on the left, a status text and an "x" button
 * that raises CloseClick. Two flags decide the status text, and loading takes priority over
 * building. While data loads the loading text is shown. When loading ends, "Agenda se
 * sestavuje..." comes back if the agenda is still being built.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Nadpis nad agendou: název agendy, stav (sestavuje se, načítají se data s textem) a tlačítko zavření agendy.
	/// </summary>
	public class panelProNadpis : AvPanel
	{
		private readonly Label lblNadpis = new Label();
		private readonly Label lblStav = new Label();
		private readonly Button btnZavrit = new Button();
		private string nadpisNadAgendou = "";
		private bool probihaSestaveni;
		private bool probihaNacitani;

		public event EventHandler CloseClick;

		public panelProNadpis()
		{
			Height = 24;
			BackColor = SystemColors.ActiveCaption;
			lblNadpis.Dock = DockStyle.Fill;
			lblNadpis.TextAlign = ContentAlignment.MiddleLeft;
			lblNadpis.ForeColor = SystemColors.ActiveCaptionText;
			lblNadpis.Font = new Font(Font, FontStyle.Bold);
			lblStav.Dock = DockStyle.Right;
			lblStav.Width = 260;
			lblStav.TextAlign = ContentAlignment.MiddleRight;
			lblStav.ForeColor = SystemColors.ActiveCaptionText;
			btnZavrit.Dock = DockStyle.Right;
			btnZavrit.Width = 24;
			btnZavrit.Text = "x";
			btnZavrit.FlatStyle = FlatStyle.Flat;
			btnZavrit.TabStop = false;
			// Listeners get the panel as sender, not the inner button.
			btnZavrit.Click += delegate(object s, EventArgs e) { if (CloseClick != null) CloseClick(this, e); };
			// Docking runs from the last-added control back, so the close button sits at the far
			// right, the status label left of it, and the title fills the rest.
			Controls.Add(lblNadpis);
			Controls.Add(lblStav);
			Controls.Add(btnZavrit);
		}

		public string NadpisNadAgendou
		{
			get { return nadpisNadAgendou; }
			// Null is stored as an empty string, so the getter never returns null.
			set { nadpisNadAgendou = value ?? ""; lblNadpis.Text = nadpisNadAgendou; }
		}

		/// <summary>Načítání dat: text ukázaný v nadpisu (zvýraznit: výrazně, i název agendy).</summary>
		public void NastavProbihaNacitani(bool probiha, string text, bool zvyraznit)
		{
			probihaNacitani = probiha;
			// Loading with text null shows the default loading message. Stopping loading while
			// still building shows the building message; otherwise the status is cleared.
			lblStav.Text = probiha ? (text ?? "Probíhá načítání dat...") : (probihaSestaveni ? "Agenda se sestavuje..." : "");
			lblStav.Font = new Font(Font, probiha && zvyraznit ? FontStyle.Bold : FontStyle.Regular);
			// Highlighting (bold status, yellow title) applies only while loading and zvyraznit
			// are both true; every other call restores the normal look.
			lblNadpis.ForeColor = probiha && zvyraznit ? Color.Yellow : SystemColors.ActiveCaptionText;
		}

		public void NastavProbihaSestaveniAgendy(bool probiha)
		{
			probihaSestaveni = probiha;
			// While loading is in progress, the loading text is left in place and only the flag is
			// recorded.
			if (!probihaNacitani) lblStav.Text = probiha ? "Agenda se sestavuje..." : "";
		}
	}
}
