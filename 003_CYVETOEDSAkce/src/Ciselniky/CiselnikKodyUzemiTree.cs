using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Územní členění (okresy), stromově.
    /// </summary>
    public class CiselnikKodyUzemiTree : ciselnikPredek
    {
        public CiselnikKodyUzemiTree()
        {
            Name = "CiselnikKodyUzemiTree";
            KeyField = "ID";
            DisplayField = "kodUzemi";
            DetailField = "nazev";
            IDProCache = is_SQLSpPrefix + "eKodyUzemi";
            AddPopupColumn("kodUzemi", "Kód", 60);
            AddPopupColumn("nazev", "Název", 250);

            AvCiselnik.AddTreeViewButtonParams atvbp = new AvCiselnik.AddTreeViewButtonParams();
            atvbp.Column_id = KeyField;
            atvbp.Column_parent_id = "eKodyUzemi_ID";
            atvbp.Column_text = DisplayField;
            atvbp.UseRowFilter = true;
            atvbp.Width = 600;
            AddTreeViewButton(atvbp);

            Init(IDProCache + is_SQLPostfix);
        }
    }
}
