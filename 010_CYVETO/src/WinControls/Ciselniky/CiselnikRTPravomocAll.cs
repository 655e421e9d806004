/*
 * Code-list picker over cRTPravomocCiselnikAll keyed by id and showing kodRozpadu. Its popup grid
 * also gets a code column and a name column for each dimension that cRTDimenzeAgenda returns with
 * pouzePouzite set. The dimension query runs only outside design mode, so the designer shows just
 * the kodRozpadu column.
 */
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikRTPravomocAll : AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;
    public CiselnikRTPravomocAll()
		{
			KeyField = "id";
			DisplayField = "kodRozpadu";
			DetailField = "cRTRozpad_nazevPopis";
      AddPopupColumn("kodRozpadu", "Kód rozpadu", 30);
      if (NotDesignMode)
      {
        System.Collections.Hashtable parmsDim = new System.Collections.Hashtable();
        parmsDim.Add("pouzePouzite", true);
        System.Data.DataTable tableDim = cBaseDataCommunication.VratTabulkuZSQL("cRTDimenzeAgenda", Session.Current.ID, null, parmsDim);
        foreach (System.Data.DataRow rowDim in tableDim.Rows)
        {
          // Column names come from the row's cislo: cislo 3 gives kod_3 and nazev_3. Headers use
          // the row's ciselnikNazevZkratka.
          AddPopupColumn("kod_" + rowDim["cislo"].ToString(), rowDim["ciselnikNazevZkratka"].ToString() + " - kód", 30);
          AddPopupColumn("nazev_" + rowDim["cislo"].ToString(), rowDim["ciselnikNazevZkratka"].ToString() + " - název", 30);
        }
      }
      // The cache id differs from the source name passed to Init.
      IDProCache = "cRTPravomoc";
      Init("cRTPravomocCiselnikAll");
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
