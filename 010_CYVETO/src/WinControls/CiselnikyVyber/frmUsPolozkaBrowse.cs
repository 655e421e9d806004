using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// Browser of the stock items (server object cUsPolozkaTree, as CiselnikUsPolozkaTree loads
	/// it); OK gives Key, the id of the picked item.
	/// </summary>
	public class frmUsPolozkaBrowse : frmOkZrus
	{
		private readonly AvROGrid grid = new AvROGrid();
		private string key;

		public frmUsPolozkaBrowse()
		{
			NadpisNadForm = "Položky";
			grid.Dock = DockStyle.Fill;
			grid.RowChange += new AvROGrid.EventHandlerUID(grid_RowChange);
			HorniPanel.Controls.Add(grid);
			btnOK.Enabled = false;
			DataProSeznam data = new DataProSeznam("cUsPolozkaTree", CYVETOFramework.Session.Current.ID);
			Hashtable parms = new Hashtable();
			parms.Add("tree", false);
			data.AdditionalParms = parms;
			grid.SetDataTable(data.LoadTable());
			grid.ColumnMapping(new string[] { "nazev", "nazevNadraz", "kodMJ" }, new string[] { "Položka", "Název nadříz. členění", "Měrná jednotka" });
		}

		/// <summary>Id of the picked item (null when none is picked).</summary>
		public string Key { get { return key; } }

		private void grid_RowChange(string uid, DataRow dr)
		{
			key = dr == null ? null : dr["id"].ToString();
			btnOK.Enabled = key != null;
		}
	}
}
