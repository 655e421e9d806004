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
	public class frmUsKartaBrowse : frmVyberZeSeznamu
	{
		/// <summary>Which cards are offered.</summary>
		public enum JakyKartyVracetEnum
		{
			JenNeurcKZANeZrus,
			JenNezrus,
			Vsechny
		}

		private readonly string cUsSklad_id;
		private JakyKartyVracetEnum jakyKartyVracet;

		public frmUsKartaBrowse(string cUsSklad_id) : this(cUsSklad_id, JakyKartyVracetEnum.JenNeurcKZANeZrus) { }

		public frmUsKartaBrowse(string cUsSklad_id, JakyKartyVracetEnum jakyKartyVracet) : base("Skladové karty")
		{
			this.cUsSklad_id = cUsSklad_id;
			this.jakyKartyVracet = jakyKartyVracet;
		}

		public JakyKartyVracetEnum JakyKartyVracet
		{
			get { return jakyKartyVracet; }
			set { jakyKartyVracet = value; }
		}

		/// <summary>Id of the picked card (null when none is picked).</summary>
		public string CUsKarta_id { get { return VybraneId; } }

		/// <summary>Loads the cards of the warehouse as JakyKartyVracet says.</summary>
		public void Requery()
		{
			Hashtable parms = new Hashtable();
			if (!String.IsNullOrEmpty(cUsSklad_id))
				parms.Add("cUsSklad_id", cUsSklad_id);
			parms.Add("strom", false);
			parms.Add("jenNeurcKZANeZruseni", jakyKartyVracet == JakyKartyVracetEnum.JenNeurcKZANeZrus);
			parms.Add("jenNezrusene", jakyKartyVracet == JakyKartyVracetEnum.JenNezrus);
			Nacti(getDbObjectName(), parms, DataSetNames, PublicNames);
			VybraneId = null;
			btnOK.Enabled = false;
		}

		protected virtual string getDbObjectName()
		{
			return "cUsSkladoveKartyTreeView";
		}

		/// <summary>"id = 'picked card'", or null when no card is picked.</summary>
		public string VratVyrazWhere(bool cesky)
		{
			if (VybraneId == null)
				return null;
			DataRow dr = grid.CurrentDataRow;
			if (cesky && dr != null)
				return "Karta = '" + dr[DisplayField].ToString().Replace("'", "''") + "'";
			return KeyField + " = '" + VybraneId.Replace("'", "''") + "'";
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
