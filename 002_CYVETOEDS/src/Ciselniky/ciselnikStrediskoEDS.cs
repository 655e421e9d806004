using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: střediska (organizační složky) podle modulu.
	/// </summary>
	public class ciselnikStrediskoEDS : ciselnikPredek
	{
		public ciselnikStrediskoEDS()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "cisloStrediska";
			DetailField = "nazev";
			IDProCache = is_SQLSpPrefix + "eStredisko";
			AddPopupColumn("cisloStrediska", "Číslo", 60);
			AddPopupColumn("nazev", "Název", 300);
			Init(IDProCache + is_SQLPostfix);
		}

		private string modul;

		/// <summary>
		/// Modul (identifikátor aplikace), jehož střediska číselník nabízí; předává se jako parametr "modul".
		/// </summary>
		public string Modul
		{
			get { return modul; }
			set
			{
				modul = value;
				PridejAdditionalParms("modul", value);
			}
		}

		private CYVETO.WinControls.Ciselniky.CiselnikStredisko.TypStrediskaEnum typStrediska = CYVETO.WinControls.Ciselniky.CiselnikStredisko.TypStrediskaEnum.Vsechna;

		/// <summary>
		/// Typ nabízených středisek; předává se jako parametr "typStrediska" (Vsechna: bez omezení).
		/// </summary>
		public CYVETO.WinControls.Ciselniky.CiselnikStredisko.TypStrediskaEnum TypStrediska
		{
			get { return typStrediska; }
			set
			{
				typStrediska = value;
				if (value == CYVETO.WinControls.Ciselniky.CiselnikStredisko.TypStrediskaEnum.Vsechna)
					SmazAdditionalParms("typStrediska");
				else
					PridejAdditionalParms("typStrediska", value.ToString());
			}
		}
	}
}
