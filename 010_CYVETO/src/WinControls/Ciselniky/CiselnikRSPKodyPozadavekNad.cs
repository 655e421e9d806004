/*
 * Configures a popup code list keyed by "id", displayed by "kod" and detailed by "nazev", with two
 * 80-wide columns, then initialises it. The second class only adds an MDANameAttribute to the
 * configured base.
 */
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikRSPKodyPozadavekNadGen : Custom.AvCiselnik, Interfaces.AvICiselnik
	{
        public CiselnikRSPKodyPozadavekNadGen()
			: base()
		{
			this.KeyField = "id";
            this.IDProCache = "cRSPKodyPozadavekNad";
			this.DisplayField = "kod";

			this.AddPopupColumn("kod", "Kód požadavku nad", 80);
			this.DetailField = "nazev";

			this.AddPopupColumn("nazev", "Název požadavku nad", 80);
			
			// Init runs last, after the key, cache id, display field, detail field and both
			// columns are set. Its argument ends in "Agenda", while IDProCache does not.
			this.Init("cRSPKodyPozadavekNadAgenda");
		}
	}

	[Sys.XamlPrizpusobeni.MDANameAttribute("CYVETOCiselniky:CiselnikRSPKodyPozadavekNad")]
	public class CiselnikRSPKodyPozadavekNad : CiselnikRSPKodyPozadavekNadGen
    {
        public CiselnikRSPKodyPozadavekNad()
			: base()
		{
			
		}
	}
}
