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
	}
}
