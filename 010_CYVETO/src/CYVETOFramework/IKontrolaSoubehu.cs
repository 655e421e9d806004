namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// A form that watches whether another user edits the same record (souběh).
	/// </summary>
	public interface IKontrolaSoubehu
	{
		string IDFormulareProSoubeh { get; }
		string IDZaznamuProSoubeh { get; }
		string PosledniKontrolniSoucetSoubeh { get; set; }
		string UidProKontroluSoubehu { get; set; }
	}
}
