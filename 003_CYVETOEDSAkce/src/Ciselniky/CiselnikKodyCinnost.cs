using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Kódy činnosti (výkonová struktura).
    /// </summary>
    public class CiselnikKodyCinnost : ciselnikPredek
    {
        public CiselnikKodyCinnost()
        {
            Name = "CiselnikKodyCinnost";
            KeyField = "ID";
            DisplayField = "kodCinnost";
            DetailField = "popis";
            IDProCache = is_SQLSpPrefix + "eKodyCinnost";
            AddPopupColumn("kodCinnost", "Kód", 60);
            AddPopupColumn("popis", "Popis", 250);

            Init(IDProCache + is_SQLPostfix);
        }
    }
}
