/*
 * Subclass of CiselnikStredisko that turns on multi-selection and uses a temp table, keeping every
 * base parameter.
 */
namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikStrediskoMulti.
	/// </summary>
	public class CiselnikStrediskoMulti: CiselnikStredisko
	{
		public CiselnikStrediskoMulti()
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
