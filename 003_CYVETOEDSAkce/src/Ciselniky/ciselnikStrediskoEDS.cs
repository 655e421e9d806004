using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Střediska pro formulář EDS, omezená modulem aplikace a typem střediska.
    /// </summary>
    public class ciselnikStrediskoEDS : ciselnikPredek
    {
        private string modul;
        private CiselnikStredisko.TypStrediskaEnum typStrediska = CiselnikStredisko.TypStrediskaEnum.PU;

        public ciselnikStrediskoEDS()
        {
            Name = "ciselnikStrediskoEDS";
            KeyField = "ID";
            DisplayField = "kodStrediska";
            DetailField = "nazev";
            IDProCache = is_SQLSpPrefix + "cStredisko";
            AddPopupColumn("kodStrediska", "Kód", 60);
            AddPopupColumn("nazev", "Název", 250);
            Init(IDProCache + is_SQLPostfix);
        }

        public string Modul
        {
            get { return modul; }
            set
            {
                modul = value;
                if (value == null) SmazAdditionalParms("modul");
                else PridejAdditionalParms("modul", value);
            }
        }

        public CiselnikStredisko.TypStrediskaEnum TypStrediska
        {
            get { return typStrediska; }
            set
            {
                typStrediska = value;
                PridejAdditionalParms("typStrediska", value.ToString());
            }
        }
    }
}
