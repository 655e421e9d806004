/*
 * Sets up a lookup of building-work classification codes keyed by id, showing kodKSD with nazev as
 * detail, then adds a tree view over the same rows.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: kódy klasifikace stavebních děl jako strom.
	/// </summary>
	public class CiselnikKoduKSDTree : ciselnikPredek
	{
		public CiselnikKoduKSDTree()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kodKSD";
			DetailField = "nazev";
			IDProCache = is_SQLSpPrefix + "eKodyKSD";
			AddPopupColumn("kodKSD", "Kód", 60);
			AddPopupColumn("nazev", "Název", 400);
			Init(IDProCache + is_SQLPostfix);

			AvCiselnik.AddTreeViewButtonParams atvbp = new AvCiselnik.AddTreeViewButtonParams();
			atvbp.Column_id = KeyField;
			// Each row points at its parent row's id through eKodyKSD_ID, and proStrom supplies
			// the node text.
			atvbp.Column_parent_id = "eKodyKSD_ID";
			atvbp.UseRowFilter = true;
			atvbp.Column_text = "proStrom";
			atvbp.Width = 600;
			AddTreeViewButton(atvbp);
		}
	}
}
