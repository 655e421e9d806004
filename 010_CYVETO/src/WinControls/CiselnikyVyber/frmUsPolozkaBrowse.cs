using System.Collections;

namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// Browser of the stock items (server object cUsPolozkaTree, as CiselnikUsPolozkaTree loads
	/// it); OK gives Key, the id of the picked item.
	/// </summary>
	public class frmUsPolozkaBrowse : frmVyberZeSeznamu
	{
		public frmUsPolozkaBrowse() : base("Položky")
		{
			Hashtable parms = new Hashtable();
			parms.Add("tree", false);
			Nacti("cUsPolozkaTree", parms, new string[] { "nazev", "nazevNadraz", "kodMJ" }, new string[] { "Položka", "Název nadříz. členění", "Měrná jednotka" });
		}

		/// <summary>Id of the picked item (null when none is picked).</summary>
		public string Key { get { return VybraneId; } }
	}
}
