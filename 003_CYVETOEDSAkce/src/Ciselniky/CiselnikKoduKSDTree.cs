using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Kódy KSD (klasifikace stavebních děl), stromově.
    /// </summary>
    public class CiselnikKoduKSDTree : ciselnikPredek
    {
        public CiselnikKoduKSDTree()
        {
            Name = "CiselnikKoduKSDTree";
            KeyField = "ID";
            DisplayField = "kodKSD";
            DetailField = "popis";
            IDProCache = is_SQLSpPrefix + "eKodyKSD";
            AddPopupColumn("kodKSD", "Kód", 60);
            AddPopupColumn("popis", "Popis", 250);

            AvCiselnik.AddTreeViewButtonParams atvbp = new AvCiselnik.AddTreeViewButtonParams();
            atvbp.Column_id = KeyField;
            atvbp.Column_parent_id = "eKodyKSD_ID";
            atvbp.Column_text = DisplayField;
            atvbp.UseRowFilter = true;
            atvbp.Width = 600;
            AddTreeViewButton(atvbp);

            Init(IDProCache + is_SQLPostfix);
        }
    }
}
