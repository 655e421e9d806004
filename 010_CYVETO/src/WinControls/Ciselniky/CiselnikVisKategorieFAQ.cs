/*
 * Same set-up as CiselnikRSPKodyPozadavekNadGen: key "id", display "kod", detail "nazev", two
 * popup columns 80 wide, then Init. The derived class only adds an MDANameAttribute.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikVisKategorieFAQGen : Custom.AvCiselnik, Interfaces.AvICiselnik
	{
		public CiselnikVisKategorieFAQGen()
			: base()
		{
			this.KeyField = "id";
			this.IDProCache = "cVisKategorieFAQ";
			this.DisplayField = "kod";
			this.AddPopupColumn("kod", "Kód",80);
			this.DetailField = "nazev";
			this.AddPopupColumn("nazev", "Název",80);
			
			// Here the Init argument equals IDProCache, "cVisKategorieFAQ", and it is passed after
			// all fields and columns are set.
			this.Init("cVisKategorieFAQ");
		}
	}

	/// <summary>
	/// Summary description for CiselnikVisKategorieFAQ.
	/// </summary>
	[Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCiselniky:CiselnikVisKategorieFAQ")]
	public class CiselnikVisKategorieFAQ : CiselnikVisKategorieFAQGen
	{
		public CiselnikVisKategorieFAQ() : base()
		{
			
		}
	}
}
