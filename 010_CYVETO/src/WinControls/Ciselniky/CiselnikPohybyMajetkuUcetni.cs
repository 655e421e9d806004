/*
 * Limits the base lookup to rows with ucetni = 1 and loads them at construction;
 * refreshByDruhCiselniku narrows further by druhCiselniku, where "O" matches a null value and "Z",
 * "V" or "C" an equal one.
 */
using System.Windows.Forms;

namespace CYVETO.WinControls.Ciselniky
{
  /// <summary>
  /// Summary description for CiselnikPohybyMajetkuUcetni.
  /// </summary>
  public class CiselnikPohybyMajetkuUcetni : CiselnikPohybyMajetku
  {
    string sWhereUcetni1 = " ucetni = 1 ";
    public CiselnikPohybyMajetkuUcetni()
    {
      this.Where = sWhereUcetni1;
      RefreshDataSet();
    }
    public void refreshByDruhCiselniku(string druh)
    {
      // A druh that matches no case leaves the previous Where in force, and the data is still
      // refreshed.
      switch (druh)
      {
        case "":
          Where = sWhereUcetni1;
          break;
        case "O":
          Where = sWhereUcetni1+" and druhCiselniku is null ";
          break;
        case "Z":
        case "V":
        case "C":
          Where = sWhereUcetni1 + " and druhCiselniku = '" + druh + "' ";
          break;
      }
      RefreshDataSet();
    }
  }
}
