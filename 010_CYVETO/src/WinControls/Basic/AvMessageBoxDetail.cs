/*
 * Builds a modal dialog in code and returns the DialogResult of the button the user clicks. It
 * holds the message, a link that shows or hides a read-only box with the detail text, and a button
 * row chosen from MessageBoxButtons. The DataTable overload flattens the table into tab-separated
 * text and hands it to the string overload.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Zpráva pro uživatele s rozbalitelným detailem (např. seznam dotčených agend).
	/// </summary>
	public class AvMessageBoxDetail
	{
		/// <summary>
		/// Ukáže zprávu s tlačítky; detail (s popisem) je pod ní, rozbalený podle detailRozbaleny; nahoreVzdy drží okno navrchu.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton,
			bool detailRozbaleny, string detail, string popisDetailu, bool nahoreVzdy)
		{
			// The using block disposes the form once ShowDialog returns; the result is taken
			// before that.
			using (Form f = new Form())
			{
				f.Text = caption;
				f.FormBorderStyle = FormBorderStyle.FixedDialog;
				f.StartPosition = FormStartPosition.CenterScreen;
				f.MinimizeBox = false;
				f.MaximizeBox = false;
				f.ShowInTaskbar = false;
				f.TopMost = nahoreVzdy;
				// 150 is the collapsed height and 260 the expanded one. The detail box spans y 98
				// to 208, above the 34 px button strip.
				f.ClientSize = new Size(440, 150);

				Label lbl = new Label();
				lbl.Text = text;
				lbl.SetBounds(12, 12, 416, 60);
				f.Controls.Add(lbl);

				LinkLabel lnk = new LinkLabel();
				lnk.Text = string.IsNullOrEmpty(popisDetailu) ? "Podrobnosti" : popisDetailu;
				lnk.SetBounds(12, 76, 416, 18);
				TextBox txt = new TextBox();
				txt.Multiline = true;
				txt.ReadOnly = true;
				txt.ScrollBars = ScrollBars.Vertical;
				// Null detail becomes empty text; the link is hidden further below in that case.
				txt.Text = detail ?? "";
				txt.SetBounds(12, 98, 416, 110);
				txt.Visible = false;
				f.Controls.Add(lnk);
				f.Controls.Add(txt);

				FlowLayoutPanel tlacitka = new FlowLayoutPanel();
				tlacitka.FlowDirection = FlowDirection.RightToLeft;
				tlacitka.Dock = DockStyle.Bottom;
				tlacitka.Height = 34;
				f.Controls.Add(tlacitka);
				Button[] btns = vytvorTlacitka(buttons);
				// The panel flows right to left, so adding in reverse leaves the buttons in array
				// order from left to right, e.g. OK then Storno.
				for (int i = btns.Length - 1; i >= 0; i--) tlacitka.Controls.Add(btns[i]);
				// Button2 maps to index 1 and Button3 to index 2; every other value gives 0.
				int vychozi = defaultButton == MessageBoxDefaultButton.Button3 ? 2 : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
				// An index past the last button, such as Button3 with OKCancel, leaves no
				// AcceptButton, so Enter then clicks no button.
				if (vychozi < btns.Length) f.AcceptButton = btns[vychozi];

				System.EventHandler prepni = delegate
				{
					txt.Visible = !txt.Visible;
					// Expanding and collapsing only change the height; the width stays 440.
					f.ClientSize = new Size(440, txt.Visible ? 260 : 150);
				};
				lnk.LinkClicked += delegate { prepni(null, null); };
				// Starts expanded only when asked to and when there is detail text to show.
				if (detailRozbaleny && !string.IsNullOrEmpty(detail)) prepni(null, null);
				lnk.Visible = !string.IsNullOrEmpty(detail);

				return f.ShowDialog();
			}
		}

		/// <summary>Totéž s detailem v tabulce: řádek záhlaví a řádky, sloupce oddělené tabulátorem.</summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton,
			bool detailRozbaleny, System.Data.DataTable detail, string popisDetailu, bool nahoreVzdy)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// The header line ends with a trailing tab after the last column name.
			foreach (System.Data.DataColumn dc in detail.Columns) sb.Append(dc.ColumnName).Append('\t');
			sb.AppendLine();
			// Each row joins its values with tabs using their string form; a row ("A", 5) becomes
			// "A\t5".
			foreach (System.Data.DataRow dr in detail.Rows) sb.AppendLine(string.Join("\t", dr.ItemArray));
			return Show(text, caption, buttons, defaultButton, detailRozbaleny, sb.ToString(), popisDetailu, nahoreVzdy);
		}

		private static Button[] vytvorTlacitka(MessageBoxButtons buttons)
		{
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel: return new Button[] { tlacitko("OK", DialogResult.OK), tlacitko("Storno", DialogResult.Cancel) };
				case MessageBoxButtons.YesNo: return new Button[] { tlacitko("Ano", DialogResult.Yes), tlacitko("Ne", DialogResult.No) };
				case MessageBoxButtons.YesNoCancel: return new Button[] { tlacitko("Ano", DialogResult.Yes), tlacitko("Ne", DialogResult.No), tlacitko("Storno", DialogResult.Cancel) };
				case MessageBoxButtons.RetryCancel: return new Button[] { tlacitko("Opakovat", DialogResult.Retry), tlacitko("Storno", DialogResult.Cancel) };
				case MessageBoxButtons.AbortRetryIgnore: return new Button[] { tlacitko("Přerušit", DialogResult.Abort), tlacitko("Opakovat", DialogResult.Retry), tlacitko("Ignorovat", DialogResult.Ignore) };
				// OK and any value not listed above get a single OK button.
				default: return new Button[] { tlacitko("OK", DialogResult.OK) };
			}
		}

		private static Button tlacitko(string text, DialogResult vysledek)
		{
			Button b = new Button();
			b.Text = text;
			// Clicking a button with a DialogResult closes the modal form with that result, which
			// ShowDialog returns.
			b.DialogResult = vysledek;
			return b;
		}
	}
}
