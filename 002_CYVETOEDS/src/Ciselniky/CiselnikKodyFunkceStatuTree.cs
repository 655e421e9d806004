/*
 * Sets up a lookup of state-function codes keyed by id, showing the code, its description and the
 * circle code, then adds a tree view over the same rows.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: kódy funkcí státu jako strom (okruh: kodOkruh, popisOkruh, okruh_ID).
	/// </summary>
	public class CiselnikKodyFunkceStatuTree : ciselnikPredek
	{
		public CiselnikKodyFunkceStatuTree()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kodFunkceStatu";
			DetailField = "popis";
			IDProCache = is_SQLSpPrefix + "eKodyFunkceStatu";
			AddPopupColumn("kodFunkceStatu", "Kód", 60);
			AddPopupColumn("popis", "Popis", 400);
			AddPopupColumn("kodOkruh", "Okruh", 50);
			Init(IDProCache + is_SQLPostfix);

			AvCiselnik.AddTreeViewButtonParams atvbp = new AvCiselnik.AddTreeViewButtonParams();
			atvbp.Column_id = KeyField;
			// Rows are nested by linking eKodyFunkceStatu_ID to the parent row's id, with proStrom
			// as node text in a tree 600 wide.
			atvbp.Column_parent_id = "eKodyFunkceStatu_ID";
			atvbp.UseRowFilter = true;
			atvbp.Column_text = "proStrom";
			atvbp.Width = 600;
			AddTreeViewButton(atvbp);
		}
	}
}
