namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// The detail of an agenda: loads the record with the given id (and its list row).
	/// </summary>
	public interface IDetailForm
	{
		void Nacti(string uid, System.Data.DataRow dr);
	}
}
