/*
 * Subclass of CiselnikPohybyMajetku that allows multi-selection, limits rows to druhCiselniku 'Z'
 * or 'V' through WHEre, and loads without a temp table.
 */
namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikPohybyMajetkuMulti.
	/// </summary>
	public class CiselnikPohybyMajetkuMulti: CiselnikPohybyMajetku
	{
	  public CiselnikPohybyMajetkuMulti()
	  {
	   WHEre = "  (druhCiselniku='Z' or druhCiselniku='V') ";
	  }

		public override bool Multiselect
		{
			get{return true;}
		}

	public override bool UseTempTable
	{
	  get{return false;}
	}
	}
}
