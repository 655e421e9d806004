using System;
using System.Collections;
using System.Windows.Forms;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Výběr tiskárny, která tiskne ve formátu A3 (Utility.SetA3Printers): vybraná se po OK nastaví jako výchozí.
	/// </summary>
	public class frmA3printers : frmOkZrus
	{
		private readonly ListBox lstTiskarny = new ListBox();

		public frmA3printers()
		{
			this.Text = "Tiskárny pro formát A3";
			this.Size = new System.Drawing.Size(360, 240);
			lstTiskarny.Dock = DockStyle.Fill;
			lstTiskarny.Sorted = true;
			lstTiskarny.DoubleClick += delegate { btnOK.PerformClick(); };
			this.Controls.Add(lstTiskarny);
			lstTiskarny.BringToFront();
		}

		/// <summary>Naplní seznam tiskárnami podporujícími A3 (klíče tabulky jsou názvy tiskáren).</summary>
		public void SetPrinters(Hashtable tiskarny)
		{
			lstTiskarny.Items.Clear();
			foreach (object nazev in tiskarny.Keys)
				lstTiskarny.Items.Add(nazev);
			if (lstTiskarny.Items.Count > 0) lstTiskarny.SelectedIndex = 0;
		}

		protected override void btnOK_Click(object sender, EventArgs e)
		{
			base.btnOK_Click(sender, e);
			if (Thisform.DialogResult == DialogResult.None) return;
			if (lstTiskarny.SelectedItem == null)
			{
				Thisform.DialogResult = DialogResult.None;
				return;
			}
			Utility.SetDefaultPrinter(lstTiskarny.SelectedItem.ToString());
		}
	}
}
