/*
 * An account look-up with multiselect and a temp table, whose constructor replaces AdditionalParms
 * with a new table holding only saldokontni = A. That replacement runs after the inherited
 * constructors, Init included.
 */
using System.Collections;

namespace CYVETO.WinControls.Ciselniky
{
   public class CiselnikUcetAnalMultiSaldokontni : CiselnikUcetAnalMulti
   {
    public CiselnikUcetAnalMultiSaldokontni()
    {
      Hashtable parms = new Hashtable();
      parms.Add("saldokontni", "A");
      this.AdditionalParms = parms;
    }
    public override bool Multiselect
    {
      get
      {
        return true;
      }
    }
    public override bool UseTempTable
    {
      get
      {
        return true;
      }
    }
  }
}
