namespace CYVETO.XAMLControls.Basic
{
	/// <summary>
	/// Umístění prvku v mřížce formuláře (řádek, sloupec a kolik jich zabírá).
	/// </summary>
	public class CYVETOPositoinInGrid
	{
		public int Grid_Row { get; set; }
		public int Grid_Column { get; set; }
		public int Grid_RowSpan { get; set; } = 1;
		public int Grid_ColumnSpan { get; set; } = 1;
	}
}
