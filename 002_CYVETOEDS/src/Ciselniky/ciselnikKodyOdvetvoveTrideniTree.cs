using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: paragrafy odvětvového třídění rozpočtové skladby jako strom.
	/// </summary>
	public class ciselnikKodyOdvetvoveTrideniTree : ciselnikPredek
	{
		public ciselnikKodyOdvetvoveTrideniTree()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "paragraf";
			DetailField = "nazev";
			IDProCache = is_SQLSpPrefix + "eKodyOdvetvoveTrideni";
			AddPopupColumn("paragraf", "Paragraf", 60);
			AddPopupColumn("nazev", "Název", 400);
			Init(IDProCache + is_SQLPostfix);

			AvCiselnik.AddTreeViewButtonParams atvbp = new AvCiselnik.AddTreeViewButtonParams();
			atvbp.Column_id = KeyField;
			atvbp.Column_parent_id = "eKodyOdvetvoveTrideni_ID";
			atvbp.UseRowFilter = true;
			atvbp.Column_text = "proStrom";
			atvbp.Width = 600;
			AddTreeViewButton(atvbp);
		}

		/// <summary>
		/// Omezí číselník na paragrafy platné v daném roce.
		/// </summary>
		public int Rok
		{
			set { Where = " rok = " + value.ToString(); }
		}
	}
}
