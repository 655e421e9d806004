/*
 * Sets up a lookup of purpose marks: rows keyed by id show ucelovyZnak with popis as detail,
 * cached under the prefixed eKodyUcelovyZnak id.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: účelové znaky.
	/// </summary>
	public class CiselnikKodyUcelovyZnak : ciselnikPredek
	{
		public CiselnikKodyUcelovyZnak()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "ucelovyZnak";
			DetailField = "popis";
			IDProCache = is_SQLSpPrefix + "eKodyUcelovyZnak";
			AddPopupColumn("ucelovyZnak", "Kód", 60);
			AddPopupColumn("popis", "Popis", 300);
			Init(IDProCache + is_SQLPostfix);
		}
	}
}
