namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A control that carries an identifier (a column name, a setting key ...).
	/// </summary>
	public interface IUID
	{
		string UID { get; set; }
	}
}
