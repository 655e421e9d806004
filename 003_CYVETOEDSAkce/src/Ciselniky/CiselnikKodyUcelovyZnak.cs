using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Účelové znaky.
    /// </summary>
    public class CiselnikKodyUcelovyZnak : ciselnikPredek
    {
        public CiselnikKodyUcelovyZnak()
        {
            Name = "CiselnikKodyUcelovyZnak";
            KeyField = "id";
            DisplayField = "kodUcelovyZnak";
            DetailField = "popisUcelovehoZnaku";
            IDProCache = is_SQLSpPrefix + "eKodyUcelovyZnak";
            AddPopupColumn("kodUcelovyZnak", "Kód", 60);
            AddPopupColumn("popisUcelovehoZnaku", "Popis", 250);

            Init(IDProCache + is_SQLPostfix);
        }
    }
}
