/*
 * DataProCiselnik, on every read, applies the Multiselect mode and reloads list 2 with a fixed
 * condition on the k alias's external document type and number. It then returns the grid table's
 * default view.
 */
#define VRAT_Z_DETAILU
#define PRIHLEDNOST
using System.Data;
using System.Windows.Forms;

using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.BasicForms;


namespace CYVETO.WinControls.CiselnikyVyber {
  public class CiselnikStredisekVyberProSestavu46 : CiselnikStredisekVyber {
    public CiselnikStredisekVyberProSestavu46()
      : base() {

    }
    public override DataView DataProCiselnik {
      get {
        this.IsMultiSelect = this.Multiselect;
        // Only this Where changes between reads; the loader keeps the parameters from its first
        // PripojData call.
        string Where = " k.typExternihoDokladu='E' and k.cisloExternihoDokladu is not null";
        PripojData(Where, 2);//vyber z SEM40G
        return grid.AvROGrid1.GetDataTable().DefaultView;
      }
    }
  }
}
