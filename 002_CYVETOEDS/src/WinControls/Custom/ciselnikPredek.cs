using System.Data;

namespace CYVETO.WinControls.Custom
{
	/// <summary>
	/// Předek číselníků EDS (CYVETO.EDS.Ciselniky): číselník kódů s předponou "_" a příponou "DD" zdrojů dat.
	/// Bez databáze se plní z číselníků otevřeného datového souboru (tabulka pojmenovaná podle IDProCache).
	/// </summary>
	public class ciselnikPredek : CYVETO.EDS.Base.ciselnikKody
	{
		public ciselnikPredek() : base()
		{
			// Bez databáze jsou číselníky až v otevřeném souboru: dokud žádný otevřený není, načte je formulář
			// (ReadLookups) až po jeho otevření.
			ThreadingRead = CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze
				&& (CYVETO.EDS.Base.caMain.DataFormu == null || CYVETO.EDS.Base.caMain.DataFormu.DsCiselniky == null);
		}

		public ciselnikPredek(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) :
			base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
		{
		}

		/// <summary>
		/// Volající filtry EDS k filtru číselníku vždy připojují " and ...": bez vlastního omezení je filtrem "1 = 1".
		/// </summary>
		public override string VratRowFilter()
		{
			string filtr = base.VratRowFilter();
			return string.IsNullOrEmpty(filtr) ? "1 = 1" : filtr;
		}

		public override DataTable GetCacheNew()
		{
			if (CYVETO.CYVETOFramework.Enviroment.BezimBezDatabaze)
			{
				DataSet ciselniky = CYVETO.EDS.Base.caMain.DataFormu.DsCiselniky;
				if (ciselniky != null && IDProCache != null && ciselniky.Tables.Contains(IDProCache))
					return CYVETO.EDS.Base.caMain.DataFormu.VratTabulkuCiselniku(IDProCache);
			}
			return base.GetCacheNew();
		}
	}
}
