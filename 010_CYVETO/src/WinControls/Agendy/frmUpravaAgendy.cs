/*
 * Lets the user choose, for each menu item of an agenda, which of four locations show it. The grid
 * has one row per entry in menu.Items, a read-only label column, and one check column per location
 * flag. OK runs uloz, which writes the checks back into each item's Group flags before closing.
 * Cancel closes without touching the items. Rows and items are matched by index only.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Úprava menu agendy: u každé položky menu agendy lze zvolit, kde se zobrazí (hlavní menu, kontextové menu,
	/// tlačítka, panel nástrojů). OK změny zapíše do položek; rámec agendy pak menu sestaví znovu.
	/// </summary>
	public class frmUpravaAgendy : AvForm
	{
		private readonly AvSeznamMenu menu;
		private readonly DataGridView grid = new DataGridView();
		/// <summary>
		/// Order matters: check column i + 1 stands for umisteni[i], so this array and the four
		/// captions below must list the locations in the same order.
		/// </summary>
		private static readonly AvSeznamMenu.Item.ItemLocation[] umisteni = new AvSeznamMenu.Item.ItemLocation[]
		{
			AvSeznamMenu.Item.ItemLocation.Menu, AvSeznamMenu.Item.ItemLocation.Context,
			AvSeznamMenu.Item.ItemLocation.Buttons, AvSeznamMenu.Item.ItemLocation.StandardToolBar
		};

		public frmUpravaAgendy(AvSeznamMenu menu)
		{
			this.menu = menu;
			Text = "Úprava menu";
			StartPosition = FormStartPosition.CenterParent;
			Size = new Size(560, 360);
			ShowInTaskbar = false;

			grid.Dock = DockStyle.Fill;
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.RowHeadersVisible = false;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			DataGridViewTextBoxColumn colNazev = new DataGridViewTextBoxColumn();
			colNazev.HeaderText = "Položka";
			colNazev.ReadOnly = true;
			grid.Columns.Add(colNazev);
			foreach (string popis in new string[] { "Menu", "Kontextové menu", "Tlačítka", "Panel nástrojů" })
			{
				DataGridViewCheckBoxColumn c = new DataGridViewCheckBoxColumn();
				c.HeaderText = popis;
				grid.Columns.Add(c);
			}
			foreach (AvSeznamMenu.Item it in menu.Items)
			{
				object[] radek = new object[1 + umisteni.Length];
				// A null label shows as empty, and "&" characters are removed so access-key
				// markers do not appear in the grid.
				radek[0] = (it.Label ?? "").Replace("&", "");
				// A cell is checked only when every bit of that location is set in Group. For
				// Group = Menu | Buttons the row reads true, false, true, false.
				for (int i = 0; i < umisteni.Length; i++) radek[i + 1] = (it.Group & umisteni[i]) == umisteni[i];
				grid.Rows.Add(radek);
			}

			Panel dole = new Panel();
			dole.Dock = DockStyle.Bottom;
			dole.Height = 34;
			AvButton btnOK = new AvButton();
			btnOK.Text = "OK";
			btnOK.SetBounds(360, 5, 85, 24);
			btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			// uloz runs before the result is set, so the items are already updated when the caller
			// sees OK.
			btnOK.Click += delegate { uloz(); DialogResult = DialogResult.OK; Close(); };
			AvButton btnZrus = new AvButton();
			btnZrus.Text = "Zrušit";
			btnZrus.DialogResult = DialogResult.Cancel;
			btnZrus.SetBounds(455, 5, 85, 24);
			btnZrus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			dole.Controls.Add(btnOK);
			dole.Controls.Add(btnZrus);
			Controls.Add(grid);
			Controls.Add(dole);
			CancelButton = btnZrus;
		}

		/// <summary>Nadpis okna.</summary>
		public string NadpisNadForm
		{
			get { return Text; }
			set { Text = value; }
		}

		private void uloz()
		{
			// Commits a check cell still in edit, so the user's last click is counted.
			grid.EndEdit();
			// Bounded by both counts, in case the grid and the item list ever differ in length.
			for (int r = 0; r < grid.Rows.Count && r < menu.Items.Length; r++)
			{
				AvSeznamMenu.Item it = menu.Items[r];
				// Starts from the current flags so bits outside the four listed locations are
				// kept.
				AvSeznamMenu.Item.ItemLocation g = it.Group;
				for (int i = 0; i < umisteni.Length; i++)
				{
					// An empty cell value converts to false, which clears that location.
					if (Convert.ToBoolean(grid.Rows[r].Cells[i + 1].Value))
						g |= umisteni[i];
					else
						g &= ~umisteni[i];
				}
				it.Group = g;
			}
		}

		public DialogResult ShowAsDialog()
		{
			return ShowDialog();
		}
	}
}
