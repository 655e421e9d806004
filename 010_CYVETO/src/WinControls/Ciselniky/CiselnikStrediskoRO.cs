/*
 * Subclass of CiselnikStredisko that switches the module to "RT" and picks the RO or PU centre
 * type from the PouzitSpravceRozpoctu parameter for the current session.
 */
using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
  /// <summary>
  /// Summary description for CiselnikStrediskoRO.
  /// </summary>
  public class CiselnikStrediskoRO : CiselnikStredisko
  {
    public CiselnikStrediskoRO()
    {
      Modul = "RT";
      // Runs after the base constructor, so these values replace its "EM" module and centre type.
      if (System.Convert.ToBoolean(CYVETO.CYVETOFramework.cParametr.DejHodnotu("OO", "GC", "PouzitSpravceRozpoctu", CYVETO.CYVETOFramework.Session.Current.ID)))
        TypStrediska = TypStrediskaEnum.RO;
      else
        TypStrediska = TypStrediskaEnum.PU;
    }
  }
}
