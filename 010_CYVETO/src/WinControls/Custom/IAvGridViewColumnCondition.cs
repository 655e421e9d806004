namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Podmínka nad sloupcem gridu: sloupec, hodnoty podmínky, podmínka, sloupec, jehož buňka je jen pro čtení,
	/// a barva nebo styl řádku, který podmínku splní.
	/// </summary>
	public interface IAvGridViewColumnCondition
	{
		string ISloupec { get; }
		string IROSloupec { get; }
		object IHodnotaProAvGridView1 { get; set; }
		object IHodnotaProAvGridView2 { get; set; }
		AvGridViewColumnCondition AbstractColumnCondition { get; }
		System.Guid ISortStyleId { get; }
		System.Drawing.Color IColor { get; }
	}
}
