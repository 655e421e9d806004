/*
 * Code-list picker over cRPKodyDruhoveTrideni keyed by id, showing kodPolozky with nazevPolozky as
 * detail, whose row filter can be narrowed to one uroven.
 */
using System;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikRPKodyDruhoveTrideni : AvCiselnik, AvICiselnik
	{
    /// <summary>
    /// Any value of 0 or below, including this -1 default, adds no level condition.
    /// </summary>
    int urovenNaFiltr = -1;

    public CiselnikRPKodyDruhoveTrideni()
		{
			KeyField = "id";
			DisplayField = "kodPolozky";
      DisplayWidth = 100;
			DetailField = "nazevPolozky";
			IDProCache = "cRPKodyDruhoveTrideni";
			AddPopupColumn("kodPolozky", "Kód", 60);
			AddPopupColumn("nazevPolozky", "Název", 300);
			Init("cRPKodyDruhoveTrideni");
		}

    public int UrovenNaFiltr
    {
      set
      {
        urovenNaFiltr = value;
      }
    }
    public void RefreshRowFiltr()
    {
      if (CurrentDataView != null)
        CurrentDataView.RowFilter = VratRowFilter();
    }
    /// <summary>
    /// The level condition is appended to the base filter: base "a=1" with level 2 gives "a=1 and
    /// uroven='2' ". Setting UrovenNaFiltr does not reapply the filter; RefreshRowFiltr must be
    /// called afterwards.
    /// </summary>
    public override string VratRowFilter()
    {
      string filter = base.VratRowFilter();
      if (urovenNaFiltr > 0)
      {
        if (!String.IsNullOrEmpty(filter))
          filter += " and ";
        filter += String.Format(" uroven='{0}' ", urovenNaFiltr);
      }
      return filter;
    }
	}
}
