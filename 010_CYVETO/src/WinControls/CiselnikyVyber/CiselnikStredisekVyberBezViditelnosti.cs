/*
 * Loads list 2 with vsechny in its constructor, so the shared loader is fixed to those parameters
 * before Modul or RozpoctovaStrediska can be changed.
 */
#define VRAT_Z_DETAILU

using System.Windows.Forms;

using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.BasicForms;


namespace CYVETO.WinControls.CiselnikyVyber {
  public class CiselnikStredisekVyberBezViditelnosti : CiselnikStredisekVyber {
    
    public CiselnikStredisekVyberBezViditelnosti()
      : base() {
      PripojData(null, 2, true, true);
    }

  }
}
