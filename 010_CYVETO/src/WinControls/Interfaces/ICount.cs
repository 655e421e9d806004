namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A list that tells how many records it holds.
	/// </summary>
	public interface ICount
	{
		int Count { get; }
	}
}
