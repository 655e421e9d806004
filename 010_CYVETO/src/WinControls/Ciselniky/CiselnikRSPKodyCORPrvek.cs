/*
 * Sets up a lookup list (code list) of COR element codes. The list is keyed by "id", shows "kod",
 * has "nazev" as its detail field and offers a two-column popup. The empty subclass gives the list
 * its MDA name and is a place for later changes.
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
	public class CiselnikRSPKodyCORPrvekGen : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik {
		
		/// <summary>
		/// The key, cache id, display and detail fields and popup columns are all set before Init.
		/// Init receives the same identifier that was given to IDProCache.
		/// </summary>
		public CiselnikRSPKodyCORPrvekGen() {
			KeyField = "id";			
			IDProCache = "cRSPKodyCORPrvek";			
			DisplayField = "kod";
			 
			AddPopupColumn("kod", "Kód COR prvku", 80);			
			DetailField = "nazev";
			 
			AddPopupColumn("nazev", "Název COR prvku", 80);

			Init("cRSPKodyCORPrvek");
		}


	}

	
	/// <summary>
	/// Vlastni definice tridy CiselnikRSPKodyCORPrvek, prazdna udelame, aby sli pripadne udelat zmeny
	/// </summary>
	
	[MDANameAttribute("CYVETOCiselniky:CiselnikRSPKodyCORPrvek")]
	public class CiselnikRSPKodyCORPrvek : CYVETO.WinControls.Ciselniky.CiselnikRSPKodyCORPrvekGen {
		
		/// <summary>
		/// The body is empty, so all configuration comes from the base constructor, which runs
		/// first.
		/// </summary>
		public CiselnikRSPKodyCORPrvek () {
		}
	}
}
