namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A window opened from an agenda that the agenda brings forward or closes with itself.
	/// </summary>
	public interface IFormBasedOnUserControl
	{
		string NadpisNadForm { get; }
		void HodSeDoPopredi();
		void UkonciSeZAutomat();
	}
}
