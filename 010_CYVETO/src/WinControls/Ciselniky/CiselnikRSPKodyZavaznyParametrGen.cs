using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Ciselník kódů závazných parametrů MMR - číselník je ve vlastním referenčním prostředí aplikace rozpočtové soustavy!
    /// </summary>
    public class CiselnikRSPKodyZavaznyParametrGen : AvCiselnik, AvICiselnik
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikRSPKodyZavaznyParametrGen()
        {
            KeyField = "id";
            IDProCache = "cRSPKodyZavaznyParametr";
            DisplayField = "kod";
            AddPopupColumn("kod", "Kód závazného parametru", 80);
            DetailField = "nazev";
            AddPopupColumn("nazev", "Název závazného parametru", 80);
            // Init gets "cRSPKodyZavaznyParametrAgenda", while IDProCache stays
            // "cRSPKodyZavaznyParametr". Keep both names as they are, because they are not the
            // same string.
            Init("cRSPKodyZavaznyParametrAgenda");
        }
    }
}
