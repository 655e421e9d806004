namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Předek číselníků EDS (CYVETO.EDS.Ciselniky): číselník kódů s předponou "_" a příponou "DD" zdrojů dat.
	/// </summary>
	public class ciselnikPredek : CYVETO.EDS.Base.ciselnikKody
	{
		public ciselnikPredek() : base()
		{
		}

		public ciselnikPredek(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) :
			base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
		{
		}
	}
}
