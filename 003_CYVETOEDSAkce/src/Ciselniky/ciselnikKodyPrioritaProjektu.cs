using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Kódy priority projektu.
    /// </summary>
    public class ciselnikKodyPrioritaProjektu : ciselnikPredek
    {
        public ciselnikKodyPrioritaProjektu()
        {
            Name = "ciselnikKodyPrioritaProjektu";
            KeyField = "ID";
            DisplayField = "kodPrioritaProjektu";
            DetailField = "popis";
            IDProCache = is_SQLSpPrefix + "eKodyPrioritaProjektu";
            AddPopupColumn("kodPrioritaProjektu", "Kód", 60);
            AddPopupColumn("popis", "Popis", 250);

            Init(IDProCache + is_SQLPostfix);
        }
    }
}
