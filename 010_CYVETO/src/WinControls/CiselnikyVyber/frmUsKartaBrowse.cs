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
	/// Browser of the store cards of a warehouse (server object cUsSkladoveKartyTreeView, the same
	/// parameters as CiselnikUsKarta). Used as a dialog (OK gives CUsKarta_id) and docked inside
	/// frmUsKartaZruseneChoiceBrowse, which takes its filter text and data from it.
	/// </summary>
	public class frmUsKartaBrowse : frmOkZrus
	{
		/// <summary>Which cards are offered.</summary>
		public enum JakyKartyVracetEnum
		{
			JenNeurcKZANeZrus,
			JenNezrus,
			Vsechny
		}

		private readonly AvROGrid grid = new AvROGrid();
		private readonly string cUsSklad_id;
		private JakyKartyVracetEnum jakyKartyVracet;
		private string cUsKarta_id;

		public frmUsKartaBrowse(string cUsSklad_id) : this(cUsSklad_id, JakyKartyVracetEnum.JenNeurcKZANeZrus) { }

		public frmUsKartaBrowse(string cUsSklad_id, JakyKartyVracetEnum jakyKartyVracet)
		{
			this.cUsSklad_id = cUsSklad_id;
			this.jakyKartyVracet = jakyKartyVracet;
			NadpisNadForm = "Skladové karty";
			grid.Dock = DockStyle.Fill;
			grid.RowChange += new AvROGrid.EventHandlerUID(grid_RowChange);
			HorniPanel.Controls.Add(grid);
			btnOK.Enabled = false;
		}

		public JakyKartyVracetEnum JakyKartyVracet
		{
			get { return jakyKartyVracet; }
			set { jakyKartyVracet = value; }
		}

		/// <summary>Id of the picked card (null when none is picked).</summary>
		public string CUsKarta_id { get { return cUsKarta_id; } }

		/// <summary>Loads the cards of the warehouse as JakyKartyVracet says.</summary>
		public void Requery()
		{
			DataProSeznam data = new DataProSeznam(getDbObjectName(), CYVETOFramework.Session.Current.ID);
			Hashtable parms = new Hashtable();
			if (!String.IsNullOrEmpty(cUsSklad_id))
				parms.Add("cUsSklad_id", cUsSklad_id);
			parms.Add("strom", false);
			parms.Add("jenNeurcKZANeZruseni", jakyKartyVracet == JakyKartyVracetEnum.JenNeurcKZANeZrus);
			parms.Add("jenNezrusene", jakyKartyVracet == JakyKartyVracetEnum.JenNezrus);
			data.AdditionalParms = parms;
			grid.SetDataTable(data.LoadTable());
			grid.ColumnMapping(DataSetNames, PublicNames);
			cUsKarta_id = null;
			btnOK.Enabled = false;
		}

		protected virtual string getDbObjectName()
		{
			return "cUsSkladoveKartyTreeView";
		}

		private void grid_RowChange(string uid, DataRow dr)
		{
			cUsKarta_id = dr == null ? null : dr[KeyField].ToString();
			btnOK.Enabled = cUsKarta_id != null;
		}

		/// <summary>"id = 'picked card'", or null when no card is picked.</summary>
		public string VratVyrazWhere(bool cesky)
		{
			if (cUsKarta_id == null)
				return null;
			DataRow dr = grid.CurrentDataRow;
			if (cesky && dr != null)
				return "Karta = '" + dr[DisplayField].ToString().Replace("'", "''") + "'";
			return KeyField + " = '" + cUsKarta_id.Replace("'", "''") + "'";
		}

		public DataView DataProCiselnik
		{
			get { DataTable dt = grid.GetDataTable(); return dt == null ? null : dt.DefaultView; }
		}

		public bool Multiselect { get { return false; } }
		public bool UseTempTable { get { return false; } }
		public string KeyField { get { return "id"; } }
		public string DisplayField { get { return "nazev"; } }
		public string DetailField { get { return "nazevSkladu"; } }
		public string[] DataSetNames { get { return new string[] { "nazev", "nazevNadriz", "nazevSkladu", "kodMJ" }; } }
		public string[] PublicNames { get { return new string[] { "Název umístění", "Název nadříz. členění", "Sklad", "Měrná jednotka" }; } }
	}
}
