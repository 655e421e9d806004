/*
 * Configures a lookup list of contract records. The constructor sets the key, display and detail
 * fields, the cache id and six popup columns, each 80 wide. It calls Init last, after every field
 * and column has been set.
 */
namespace CYVETO.WinControls.Ciselniky
{
  using CYVETO.CYVETOFramework;
  using CYVETO.WinControls.Custom;
  using CYVETO.WinControls.Interfaces;

  /// <summary>
  /// Definice ciselniku InsyS.Vyuctovani.EkonomFondu.Smlouva.CisloSmlouvy
  /// </summary>
  public class CiselnikEFSmlouvaCisloSmlouvyGen : AvCiselnik, AvICiselnik
  {
    
    #region Konstruktory

    /// <summary>
    /// Definice parametru ciselniku EFSmlouvaCisloSmlouvy
    /// </summary>
    public CiselnikEFSmlouvaCisloSmlouvyGen()
    {
      this.KeyField = "id";
      // The cache id "cEFSmlouva" differs from the name "cEFSmlouvaCiselnik" passed to Init; each
      // is used exactly as written.
      this.IDProCache = "cEFSmlouva";
      this.DisplayField = "cisloSmlouvy";
      this.AddPopupColumn("cisloSmlouvy", "Číslo smlouvy", 80);
      this.DetailField = "dodavatel";
      this.AddPopupColumn("dodavatel", "Dodavatel", 80);
      this.AddPopupColumn("cisPartnera", "Číslo partnera", 80);
      this.AddPopupColumn("kodProjektu", "Realizační smlouva", 80);
      this.AddPopupColumn("variabilniSymbol", "Variabilní symbol", 80);
      this.AddPopupColumn("specifickySymbol", "Specifický symbol", 80);
      // Init runs after all fields and columns have been assigned.
      this.Init("cEFSmlouvaCiselnik");
    }
    #endregion
  } // konec CiselnikEFSmlouvaCisloSmlouvyGen
} // konec namespace CYVETO.WinControls.Ciselniky
