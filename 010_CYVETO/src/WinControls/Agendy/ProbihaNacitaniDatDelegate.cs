namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// A list started or finished loading its data (with the text to show meanwhile).
	/// </summary>
	public delegate void ProbihaNacitaniDatDelegate(string uid, bool probihaNacitaniDat, string text);
}
