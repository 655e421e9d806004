namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// An editor of one filter condition; it builds the WHERE text for its column (UID) and reads one back.
	/// </summary>
	public interface IWhereAbleControl
	{
		string UID { get; set; }
		event System.EventHandler AfterValueChange;
		string VratVyrazWhere(bool cesky);
		void RozeberVyraz(string vyraz);
		void Smaz();
		/// <summary>Podmínka, kterou prvek přidá k WHERE (null: žádná).</summary>
		string DalsiWhere { get; }
		/// <summary>Prvek přidává své hodnoty jako parametry dotazu (PridejAddParams).</summary>
		bool ModAddParams { get; }
		string PridejAddParams(ref System.Collections.Hashtable addp, bool cesky);
	}
}
