namespace CYVETO.EDS.Akce.NaplnitCiselniky
{
	/// <summary>
	/// Summary description for Naplnit.
	/// </summary>
	internal class Naplnit
	{
		/// <summary>
		/// The constructor does nothing and the class holds no state.
		/// </summary>
		public Naplnit()
		{
		}
	}
}
