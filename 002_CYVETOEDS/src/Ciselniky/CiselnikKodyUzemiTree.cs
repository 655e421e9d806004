/*
 * Sets up a lookup of territory codes keyed by id, showing kodUzemi with nazevUzemi as detail,
 * then adds a tree view over the same rows.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: kódy území (kraj, okres, obec) jako strom.
	/// </summary>
	public class CiselnikKodyUzemiTree : ciselnikPredek
	{
		public CiselnikKodyUzemiTree()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kodUzemi";
			DetailField = "nazevUzemi";
			IDProCache = is_SQLSpPrefix + "eKodyUzemi";
			AddPopupColumn("kodUzemi", "Kód", 60);
			AddPopupColumn("nazevUzemi", "Název", 300);
			Init(IDProCache + is_SQLPostfix);

			AvCiselnik.AddTreeViewButtonParams atvbp = new AvCiselnik.AddTreeViewButtonParams();
			atvbp.Column_id = KeyField;
			// Nesting follows eKodyUzemi_ID to the parent row's id, and proStrom gives each node
			// its text.
			atvbp.Column_parent_id = "eKodyUzemi_ID";
			atvbp.UseRowFilter = true;
			atvbp.Column_text = "proStrom";
			atvbp.Width = 600;
			AddTreeViewButton(atvbp);
		}
	}
}
