namespace CYVETO.WinControls.Ciselniky
{
  using CYVETO.CYVETOFramework;
  using CYVETO.WinControls.Custom;
  using CYVETO.WinControls.Interfaces;

  /// <summary>
  /// Definice ciselniku InsyS.VyplatniPasky.RSP.RSPKody.Rozhrani
  /// </summary>
  public class CiselnikRSPKodyRozhraniGen : AvCiselnik, AvICiselnik
  {
    
    #region Konstruktory

    /// <summary>
    /// Definice parametru ciselniku RSPKodyRozhrani
    /// </summary>
    public CiselnikRSPKodyRozhraniGen()
    {
      this.KeyField = "id";
      this.IDProCache = "cRSPKodyRozhrani";
      this.DisplayField = "kod";
      // Column captions are the raw field names.
      this.AddPopupColumn("kod", "kod", 80);
      this.DetailField = "popis";
      this.AddPopupColumn("popis", "popis", 80);
      // Here the Init name is the same as the cache id.
      this.Init("cRSPKodyRozhrani");
    }
    #endregion
  } // konec CiselnikRSPKodyRozhraniGen
} // konec namespace CYVETO.WinControls.Ciselniky
