/*
 * Replaces the report condition with one that always restricts S.id to
 * cEmInventuraStrediskoPrioritni rows for the given id, whatever mimoradna is. DataProCiselnik
 * reloads list 2 on every read instead of loading lazily. ZpracujZmenuPriZadani also reaches this
 * override.
 */
#define VRAT_Z_DETAILU
#define PRIHLEDNOST
using System;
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
  public class CiselnikStredisekVyberProSestavu13a : CiselnikStredisekVyber {
    public CiselnikStredisekVyberProSestavu13a()
      : base() {

    }
    public override string GetWhereProSestavu(string _rid, bool mimoradna)
    {
        return string.Format(" S.id in (select IN_S.cStredisko_id from cEmInventuraStrediskoPrioritni IN_S where IN_S.cInventura_id='{0}') ", _rid);
    }
    public override DataView DataProCiselnik {
      get {
        this.IsMultiSelect = this.Multiselect;
        // A new Guid string is generated as the id on each read.
        string Where = GetWhereProSestavu(System.Guid.NewGuid().ToString(), false);

        PripojData(Where, 2);
        return grid.AvROGrid1.GetDataTable().DefaultView;
      }
    }
  }
}
