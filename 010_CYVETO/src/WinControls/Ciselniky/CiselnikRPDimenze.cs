/*
 * Sets up a lookup over cRPDimenzeRozpoctu, keyed by cisloDim and displaying zobrazKod. A static
 * helper runs the same query and adds one popup column per returned row to another AvCiselnik.
 */
namespace CYVETO.WinControls.Ciselniky
{
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Interfaces;

	/// <summary>
	/// Komponenta:    CiselnikRPDimenze
	/// </summary>
	public class CiselnikRPDimenze: AvCiselnik, AvICiselnik
	{
		public CiselnikRPDimenze() : base()
		{
			System.Collections.Hashtable hash = new System.Collections.Hashtable();
			// The static helper below sends the same "pouzePouzite" parameter.
			hash.Add("pouzePouzite", "true");
			this.AdditionalParms = hash;

			this.PopisekVisible = false;

			this.Width = 200;

			this.AddPopupColumn("zobrazKod", "Dimenze", 230);

			this.KeyField = "cisloDim";
			this.DisplayField = "zobrazKod";
			this.IDProCache = "cRPTypRozUctu";
			base.Init("cRPDimenzeRozpoctu");
		}

		public static void PridejPopupColumnsDynDimenzi(CYVETO.WinControls.Custom.AvCiselnik cis)
		{
			CYVETOFramework.DBGuid rozpoctovaOrgUid = CYVETOFramework.Session.Current.ID;
			System.Collections.Hashtable hash = new System.Collections.Hashtable();
			hash.Add("pouzePouzite", "true");

			// Queried with the current session ID and the same parameter the constructor sets.
			System.Data.DataTable dts = CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("cRPDimenzeRozpoctu", rozpoctovaOrgUid, null, hash);
			System.Data.DataView dv = new System.Data.DataView(dts);
			dv.Sort = "cisloDim";

			foreach(System.Data.DataRowView dr in dv)
			{
				// Rows arrive sorted by cisloDim. A row with cisloDim 2 adds a column named
				// "dim2_kod", captioned with that row's zobrazKod and 60 wide.
				cis.AddPopupColumn("dim" + dr["cisloDim"].ToString() + "_kod", dr["zobrazKod"].ToString(), 60); 
			}
		}
	}
}
