/*
 * Subclass of CiselnikZamestnanec that turns on multi-selection and a temp table, keeping the base
 * constructor defaults unchanged.
 */
namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikZamestnanecMulti.
	/// </summary>
	public class CiselnikZamestnanecMulti: CiselnikZamestnanec
	{
		public CiselnikZamestnanecMulti()
		{

		}

		public override bool Multiselect
		{
			get{return true;}
		}

		public override bool UseTempTable
		{
			get{return true;}
		}
	}
}
