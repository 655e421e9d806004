/*
 * A CiselnikUcetAnal with the default setup, whose Multiselect and UseTempTable are read-only and
 * always return true.
 */
namespace CYVETO.WinControls.Ciselniky
{
  public class CiselnikUcetAnalMulti : CiselnikUcetAnal
  {
      public CiselnikUcetAnalMulti()
    {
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
