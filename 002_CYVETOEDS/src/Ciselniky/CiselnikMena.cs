/*
 * Sets up a currency lookup; unlike the other lookups here, its cache id cCiselnikMena has no
 * prefix and Init receives it without the postfix.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: měny.
	/// </summary>
	public class CiselnikMena : ciselnikPredek
	{
		public CiselnikMena()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kodMeny";
			DetailField = "mena";
			IDProCache = "cCiselnikMena";
			AddPopupColumn("kodMeny", "Kód", 50);
			AddPopupColumn("mena", "Měna", 150);
			Init(IDProCache);
		}
	}
}
