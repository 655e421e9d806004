using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Účastníci projektů (předvyplnění údajů účastníka).
    /// </summary>
    public class CiselnikUcastnik : ciselnikPredek
    {
        public CiselnikUcastnik()
        {
            Name = "CiselnikUcastnik";
            KeyField = "ID";
            DisplayField = "IC";
            DetailField = "nazev";
            IDProCache = is_SQLSpPrefix + "eUcastnik";
            AddPopupColumn("IC", "IČ", 80);
            AddPopupColumn("nazev", "Název", 250);

            Init(IDProCache + is_SQLPostfix);
        }
    }
}
