using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Paragrafy odvětvového třídění, stromově.
    /// </summary>
    public class ciselnikKodyOdvetvoveTrideniTree : ciselnikPredek
    {
        public ciselnikKodyOdvetvoveTrideniTree()
        {
            Name = "ciselnikKodyOdvetvoveTrideniTree";
            KeyField = "ID";
            DisplayField = "kodOdvetvi";
            DetailField = "nazev";
            IDProCache = is_SQLSpPrefix + "eKodyOdvetvoveTrideni";
            AddPopupColumn("kodOdvetvi", "Kód", 60);
            AddPopupColumn("nazev", "Název", 250);

            AvCiselnik.AddTreeViewButtonParams atvbp = new AvCiselnik.AddTreeViewButtonParams();
            atvbp.Column_id = KeyField;
            atvbp.Column_parent_id = "eKodyOdvetvoveTrideni_ID";
            atvbp.Column_text = DisplayField;
            atvbp.UseRowFilter = true;
            atvbp.Width = 600;
            AddTreeViewButton(atvbp);

            Init(IDProCache + is_SQLPostfix);
        }
    }
}
