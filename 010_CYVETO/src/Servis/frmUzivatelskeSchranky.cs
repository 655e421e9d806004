/*
 * Dialog with a grid of a user's info messages and, below it, the body of the selected message.
 * Messages passed to the constructor are shown as given; with null, naplnSe loads all of the
 * logged-in user's messages on Load through IZServe.VratZpravy(false). A change of selection
 * rewrites the text box from that row's telo column.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;

namespace CYVETO.Servis
{
	/// <summary>
	/// Uživatelská schránka: informační zprávy uživatele (od koho, kdy, text). Bez předaných zpráv načte všechny
	/// zprávy přihlášeného uživatele.
	/// </summary>
	public class frmUzivatelskeSchranky : AvForm
	{
		private readonly DataGridView seznam = new DataGridView();
		private readonly TextBox txtTelo = new TextBox();
		private DataTable zpravy;

		public frmUzivatelskeSchranky(DataTable zpravy)
		{
			this.zpravy = zpravy;
			Text = "Uživatelská schránka";
			StartPosition = FormStartPosition.CenterParent;
			Size = new Size(640, 460);
			ShowInTaskbar = false;
			seznam.Dock = DockStyle.Top;
			seznam.Height = 220;
			seznam.ReadOnly = true;
			seznam.AllowUserToAddRows = false;
			seznam.RowHeadersVisible = false;
			seznam.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			seznam.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			seznam.SelectionChanged += delegate { ukazTelo(); };
			txtTelo.Multiline = true;
			txtTelo.ReadOnly = true;
			txtTelo.ScrollBars = ScrollBars.Vertical;
			txtTelo.Dock = DockStyle.Fill;
			AvButton btnZavrit = new AvButton();
			btnZavrit.Text = "Zavřít";
			btnZavrit.DialogResult = DialogResult.OK;
			btnZavrit.Dock = DockStyle.Bottom;
			// The text box is added first so that, in reverse docking order, it fills the space
			// left between the grid at the top and the button at the bottom.
			Controls.Add(txtTelo);
			Controls.Add(seznam);
			Controls.Add(btnZavrit);
			CancelButton = btnZavrit;
			Load += delegate { naplnSe(); };
		}

		private void naplnSe()
		{
			if (zpravy == null)
				zpravy = IZServe.VratZpravy(false);
			seznam.DataSource = zpravy;
			foreach (DataGridViewColumn c in seznam.Columns)
				c.Visible = c.Name == "odjmeno" || c.Name == "odprijmeni" || c.Name == "odeslano" || c.Name == "predmet";
			// If the table has none of those columns, every column except telo is shown, so the
			// grid is not left blank.
			if (seznam.Columns.Count > 0 && seznam.Columns.GetColumnCount(DataGridViewElementStates.Visible) == 0)
				foreach (DataGridViewColumn c in seznam.Columns) c.Visible = c.Name != "telo";
			// Shows the body of the row that is current right after binding.
			ukazTelo();
		}

		private void ukazTelo()
		{
			// CurrentRow is null when there are no rows. That case, or a table without a telo
			// column, leaves the text box empty.
			DataRowView rv = seznam.CurrentRow == null ? null : seznam.CurrentRow.DataBoundItem as DataRowView;
			txtTelo.Text = (rv != null && rv.Row.Table.Columns.Contains("telo")) ? rv["telo"].ToString() : "";
		}

		public DialogResult ShowAsDialog()
		{
			return ShowDialog();
		}
	}
}
