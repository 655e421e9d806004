using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// Browser of the storage locations of a warehouse (server object cUsCiselnikUmisteni, the same
	/// parameters as CiselnikUsUmisteni); OK gives CUsUmisteni_id.
	/// </summary>
	public class frmUsUmisteniBrowse : frmOkZrus
	{
		private readonly AvROGrid grid = new AvROGrid();
		private string cUsUmisteni_id;

		public frmUsUmisteniBrowse(string cUsSklad_id)
		{
			NadpisNadForm = "Umístění";
			grid.Dock = DockStyle.Fill;
			grid.RowChange += new AvROGrid.EventHandlerUID(grid_RowChange);
			HorniPanel.Controls.Add(grid);
			btnOK.Enabled = false;
			DataProSeznam data = new DataProSeznam("cUsCiselnikUmisteni", CYVETOFramework.Session.Current.ID);
			Hashtable parms = new Hashtable();
			if (!String.IsNullOrEmpty(cUsSklad_id))
				parms.Add("cUsSklad_id", cUsSklad_id);
			parms.Add("strom", false);
			data.AdditionalParms = parms;
			grid.SetDataTable(data.LoadTable());
			grid.ColumnMapping(new string[] { "nazev", "nazevNadraz", "sklad" }, new string[] { "Název umístění", "Název nadříz. umístění", "Sklad" });
		}

		/// <summary>Id of the picked location (null when none is picked).</summary>
		public string CUsUmisteni_id { get { return cUsUmisteni_id; } }

		private void grid_RowChange(string uid, DataRow dr)
		{
			cUsUmisteni_id = dr == null ? null : dr["id"].ToString();
			btnOK.Enabled = cUsUmisteni_id != null;
		}
	}
}
