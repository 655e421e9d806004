using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Právní formy účastníka.
    /// </summary>
    public class CiselnikKodyPravniForma : ciselnikPredek
    {
        public CiselnikKodyPravniForma()
        {
            Name = "CiselnikKodyPravniForma";
            KeyField = "ID";
            DisplayField = "kodPravniForma";
            DetailField = "popis";
            IDProCache = is_SQLSpPrefix + "eKodyPravniForma";
            AddPopupColumn("kodPravniForma", "Kód", 60);
            AddPopupColumn("popis", "Popis", 250);

            Init(IDProCache + is_SQLPostfix);
        }
    }
}
