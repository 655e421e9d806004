using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Basic
{
	/// <summary>
	/// Okno seznamu hodnot číselníku: otevře se pod číselníkem, nahoře tlačítka (filtr, zrušit filtr, obnovit, sloupce),
	/// uprostřed obsah (SestavForm), dole OK a Zavřít. Zavře se i ztrátou aktivace, pokud to noClose nezakáže.
	/// Potomek sestaví obsah a vrátí klíč vybrané položky (predZavrenim).
	/// </summary>
	public class BasePopupForm : Form
	{
		protected Panel hlavniPanel = new Panel();
		protected Panel hornipanel = new Panel();
		protected Button btnFilter = new Button();
		protected Button btnUnfilter = new Button();
		protected Button btnRefresh = new Button();
		protected Button btnCustCol = new Button();
		protected Button btnOK = new Button();
		protected Button btnZavrit = new Button();
		/// <summary>Okno se nezavře při ztrátě aktivace (běží dialog otevřený z něj).</summary>
		protected bool noClose = false;
		private string vybranyKey;
		private bool zavira;

		/// <summary>Číselník, jehož hodnoty okno ukazuje.</summary>
		public AvCiselnik ObjektCiselnik;

		public BasePopupForm()
		{
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			KeyPreview = true;
			Size = new Size(420, 300);
			Text = "Výběr hodnoty";

			hornipanel.Dock = DockStyle.Top;
			hornipanel.Height = 28;
			pridejTlacitko(hornipanel, btnFilter, "Filtr", delegate { noClose = true; filter(); });
			pridejTlacitko(hornipanel, btnUnfilter, "Zrušit filtr", delegate { unfilter(); });
			pridejTlacitko(hornipanel, btnRefresh, "Obnovit", delegate { refreshData(); });
			pridejTlacitko(hornipanel, btnCustCol, "Sloupce", delegate { customColumns(); });

			Panel dolniPanel = new Panel();
			dolniPanel.Dock = DockStyle.Bottom;
			dolniPanel.Height = 30;
			btnZavrit.Text = "Zavřít";
			btnZavrit.Dock = DockStyle.Right;
			btnZavrit.Click += delegate { zavriCiselnik(false); };
			btnOK.Text = "OK";
			btnOK.Dock = DockStyle.Right;
			btnOK.Click += delegate { zavriCiselnik(true); };
			dolniPanel.Controls.Add(btnOK);
			dolniPanel.Controls.Add(btnZavrit);

			hlavniPanel.Dock = DockStyle.Fill;
			Controls.Add(hlavniPanel);
			Controls.Add(hornipanel);
			Controls.Add(dolniPanel);
			AcceptButton = btnOK;
			CancelButton = btnZavrit;
			Deactivate += delegate { if (!noClose && !zavira && Visible) zavriCiselnik(false); };
		}

		private static void pridejTlacitko(Panel panel, Button btn, string text, EventHandler click)
		{
			btn.Text = text;
			btn.AutoSize = true;
			btn.Dock = DockStyle.Left;
			btn.Click += click;
			panel.Controls.Add(btn);
			btn.BringToFront();
		}

		/// <summary>
		/// Otevře okno pod daným prvkem s kurzorem na položce key; vrátí klíč vybrané položky, nebo null.
		/// </summary>
		public string ShowPopup(Control vlastnik, string key)
		{
			if (vlastnik != null)
			{
				Point p = vlastnik.PointToScreen(new Point(0, vlastnik.Height));
				Rectangle obrazovka = Screen.FromControl(vlastnik).WorkingArea;
				Location = new Point(Math.Max(obrazovka.Left, Math.Min(p.X, obrazovka.Right - Width)),
					p.Y + Height > obrazovka.Bottom ? Math.Max(obrazovka.Top, p.Y - vlastnik.Height - Height) : p.Y);
			}
			SestavForm();
			SetKey(key);
			ShowDialog(vlastnik == null ? null : vlastnik.FindForm());
			return vybranyKey;
		}

		/// <summary>Zavře okno; s vybrat převezme vybranou položku.</summary>
		protected void zavriCiselnik(bool vybrat)
		{
			if (zavira) return;
			zavira = true;
			string key = predZavrenim();
			vybranyKey = vybrat ? key : null;
			DialogResult = vybrat ? DialogResult.OK : DialogResult.Cancel;
			Close();
		}

		protected string vratSessionId()
		{
			return Session.Current.ID.ToString();
		}

		#region pro potomky
		public virtual void SestavForm() { }
		public virtual void SetKey(string key) { }
		protected virtual void filter() { }
		protected virtual void unfilter() { }
		protected virtual void refreshData() { }
		protected virtual void customColumns() { }
		/// <summary>Klíč vybrané položky (null: nic).</summary>
		protected virtual string predZavrenim() { return null; }
		#endregion
	}
}
