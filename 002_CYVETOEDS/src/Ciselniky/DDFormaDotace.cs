/*
 * Drop-down combo box whose items come from a new cFormaDotace instance assigned in the
 * constructor.
 */
using CYVETO.WinControls.Custom;
using CYVETO.Sys;
using CYVETO.CYVETOFramework.Interfaces;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Interfaces;
namespace CYVETO.EDS.Ciselniky
{
  public class DDFormaDotace : DropDownComboBox
  {
    public DDFormaDotace()
    {
      DDItems=new cFormaDotace();
    }
  }
}
