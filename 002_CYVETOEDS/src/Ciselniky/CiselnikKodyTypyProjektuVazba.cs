/*
 * Sets up a lookup of project types: rows keyed by id show kodTypProjektu with popisTypProjektu as
 * detail, cached under the prefixed eKodyTypyProjektuVazba id.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Číselník: typy projektu s vazbou na předchozí typ.
	/// </summary>
	public class CiselnikKodyTypyProjektuVazba : ciselnikPredek
	{
		public CiselnikKodyTypyProjektuVazba()
		{
			AutoWidth = false;
			KeyField = "id";
			DisplayField = "kodTypProjektu";
			DetailField = "popisTypProjektu";
			IDProCache = is_SQLSpPrefix + "eKodyTypyProjektuVazba";
			AddPopupColumn("kodTypProjektu", "Kód", 50);
			AddPopupColumn("popisTypProjektu", "Popis", 300);
			Init(IDProCache + is_SQLPostfix);
		}
	}
}
