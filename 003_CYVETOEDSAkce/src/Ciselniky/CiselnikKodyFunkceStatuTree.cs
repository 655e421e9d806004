using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Funkce státu (úroveň výdaje) s okruhem, výběr ve stromu okruhů.
    /// </summary>
    public class CiselnikKodyFunkceStatuTree : CiselnikKodyFunkceStatu
    {
        public CiselnikKodyFunkceStatuTree() : base()
        {
            AvCiselnik.AddTreeViewButtonParams atvbp = new AvCiselnik.AddTreeViewButtonParams();
            atvbp.Column_id = KeyField;
            atvbp.Column_parent_id = "okruh_ID";
            atvbp.Column_text = DisplayField;
            atvbp.UseRowFilter = true;
            atvbp.Width = 600;
            AddTreeViewButton(atvbp);
        }
    }
}
