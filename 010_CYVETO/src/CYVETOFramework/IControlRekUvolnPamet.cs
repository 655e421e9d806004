namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// A control that the recursive memory release has already walked.
	/// </summary>
	public interface IControlRekUvolnPamet
	{
		bool CtrlUzProselRekurzivnimUvolnovanimPameti { get; }
		void NastavCtrlUzProselRekurzivnimUvolnovanimPameti();
	}
}
