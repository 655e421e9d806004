using System;
using System.Collections;

namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// Browser of the storage locations of a warehouse (server object cUsCiselnikUmisteni, the same
	/// parameters as CiselnikUsUmisteni); OK gives CUsUmisteni_id.
	/// </summary>
	public class frmUsUmisteniBrowse : frmVyberZeSeznamu
	{
		public frmUsUmisteniBrowse(string cUsSklad_id) : base("Umístění")
		{
			Hashtable parms = new Hashtable();
			if (!String.IsNullOrEmpty(cUsSklad_id))
				parms.Add("cUsSklad_id", cUsSklad_id);
			parms.Add("strom", false);
			Nacti("cUsCiselnikUmisteni", parms, new string[] { "nazev", "nazevNadraz", "sklad" }, new string[] { "Název umístění", "Název nadříz. umístění", "Sklad" });
		}

		/// <summary>Id of the picked location (null when none is picked).</summary>
		public string CUsUmisteni_id { get { return VybraneId; } }
	}
}
