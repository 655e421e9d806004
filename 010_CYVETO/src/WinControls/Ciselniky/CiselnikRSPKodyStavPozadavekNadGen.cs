/*
 * Code list of request status codes read through cRSPKodyStavPozadavekNad. Rows are keyed by id,
 * display kod and use popis as detail, and both kod and popis appear as 80-wide popup columns.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using DevExpress.XtraGrid;

namespace CYVETO.WinControls.Ciselniky
{
	///<summary>
	/// Summary description for CiselnikRSPKodyStavPozadavekNadGen.
	///</summary>
public class CiselnikRSPKodyStavPozadavekNadGen : AvCiselnik, AvICiselnik
	{
		public CiselnikRSPKodyStavPozadavekNadGen()
			:base()
		{
            this.KeyField = "id";
			IDProCache = "cRSPKodyStavPozadavekNad";
			this.DisplayField = "kod";
			this.AddPopupColumn("kod","Kód stavu požadavku nad",80);
			this.DetailField = "popis";
			this.AddPopupColumn("popis","Popis stavu požadavku nad",80);

			this.Init("cRSPKodyStavPozadavekNad");
		}

	}
}
