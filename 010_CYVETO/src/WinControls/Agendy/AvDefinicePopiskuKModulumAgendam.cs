using System.Collections;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Popisky k modulům agend (např. přihlášený sklad u agend skladu), podle kódu modulu.
	/// </summary>
	public class AvDefinicePopiskuKModulumAgendam
	{
		private static readonly Hashtable popisky = Hashtable.Synchronized(new Hashtable());

		public static void NastavPopisek(string modul, string popisek)
		{
			popisky[modul] = popisek;
		}

		/// <summary>Popisek modulu (null: modul žádný nemá).</summary>
		public static string VratPopisek(string modul)
		{
			return modul == null ? null : (string)popisky[modul];
		}

		public static void OdeberVsechnyPopisky()
		{
			popisky.Clear();
		}
	}
}
