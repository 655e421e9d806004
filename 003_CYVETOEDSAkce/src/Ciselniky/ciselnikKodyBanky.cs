using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Kódy bank.
    /// </summary>
    public class ciselnikKodyBanky : ciselnikPredek
    {
        public ciselnikKodyBanky()
        {
            Name = "ciselnikKodyBanky";
            KeyField = "ID";
            DisplayField = "kodBanky";
            DetailField = "nazev";
            IDProCache = is_SQLSpPrefix + "eKodyBanky";
            AddPopupColumn("kodBanky", "Kód", 50);
            AddPopupColumn("nazev", "Banka", 250);

            Init(IDProCache + is_SQLPostfix);
        }
    }
}
