/*
 * A CiselnikUtvar built by its parameterless constructor, with Multiselect and UseTempTable
 * overridden to return true.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
  public class CiselnikUtvarMulti : CiselnikUtvar
  {
    public CiselnikUtvarMulti()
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
