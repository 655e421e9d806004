namespace CYVETO.WinControls.Interfaces
{
	/// <summary>
	/// A look-up that reloads itself when a look-up it depends on changes its key.
	/// </summary>
	public interface IZavisleCiselniky
	{
		IZavisleCiselniky[] CiselnikyKPrenacteni { get; set; }
		void PrenactiSe(IZavisleCiselniky zavislak);
	}
}
