/*
 * Sets up a lookup list of request type codes. It is keyed by "id", shows "kod", has "popis" as
 * its detail field and offers two popup columns. Init is called last with the same identifier as
 * the cache id.
 */
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Agendy;
using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Report;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace CYVETO.WinControls.Ciselniky {
	/// <summary>
	/// Generovaný docsny v DevExpress
	/// </summary>
	public class CiselnikRSPKodyTypPozadavekNadGen : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik {
		
		public CiselnikRSPKodyTypPozadavekNadGen() {
			KeyField = "id";			
			IDProCache = "cRSPKodyTypPozadavekNad";			
			DisplayField = "kod";
			 
			AddPopupColumn("kod", "Kód typu požadavku nad", 80);			
			DetailField = "popis";
			 
			AddPopupColumn("popis", "Popis typu požadavku nad", 80);

			Init("cRSPKodyTypPozadavekNad");
		}


	}
}
