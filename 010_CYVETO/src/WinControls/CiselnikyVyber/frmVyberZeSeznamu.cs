using System.Collections;
using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// Dialog with a read-only list of a server object's rows; OK is enabled once a row is picked, VybraneId
	/// is its "id" (null when none is picked).
	/// </summary>
	public class frmVyberZeSeznamu : frmOkZrus
	{
		protected readonly AvROGrid grid = new AvROGrid();
		protected string VybraneId;

		public frmVyberZeSeznamu(string nadpis)
		{
			NadpisNadForm = nadpis;
			grid.Dock = DockStyle.Fill;
			grid.RowChange += new AvROGrid.EventHandlerUID(grid_RowChange);
			HorniPanel.Controls.Add(grid);
			btnOK.Enabled = false;
		}

		/// <summary>Loads the rows of the server object with the parameters and shows the columns under their captions.</summary>
		protected void Nacti(string sqlObject, Hashtable parms, string[] sloupce, string[] popisky)
		{
			DataProSeznam data = new DataProSeznam(sqlObject, CYVETOFramework.Session.Current.ID);
			data.AdditionalParms = parms;
			grid.SetDataTable(data.LoadTable());
			grid.ColumnMapping(sloupce, popisky);
		}

		private void grid_RowChange(string uid, DataRow dr)
		{
			VybraneId = dr == null ? null : dr["id"].ToString();
			btnOK.Enabled = VybraneId != null;
		}
	}
}
