/*
 * Sets up a lookup list of classification codes. The list is keyed by "id", shows "kodPolozky",
 * has "nazev" as its detail field and offers two popup columns. An empty subclass carries the MDA
 * name, so changes can go there without touching the generated base.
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
	public class CiselnikRSPKodyDruhoveTrideniGen : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik {
		
		/// <summary>
		/// Every field and column is configured before Init is called with the identifier that is
		/// also used as IDProCache. Both calls share the string "cRSPKodyDruhoveTrideni".
		/// </summary>
		public CiselnikRSPKodyDruhoveTrideniGen() {
			KeyField = "id";			
			IDProCache = "cRSPKodyDruhoveTrideni";			
			DisplayField = "kodPolozky";
			 
			AddPopupColumn("kodPolozky", "Kód druhového třídění", 80);			
			DetailField = "nazev";
			 
			AddPopupColumn("nazev", "Název druhového třídění", 80);

			Init("cRSPKodyDruhoveTrideni");
		}


	}

	
	/// <summary>
	/// Vlastni definice tridy CiselnikRSPKodyDruhoveTrideni, prazdna udelame, aby sli pripadne udelat zmeny
	/// </summary>
	
	[MDANameAttribute("CYVETOCiselniky:CiselnikRSPKodyDruhoveTrideni")]
	public class CiselnikRSPKodyDruhoveTrideni : CYVETO.WinControls.Ciselniky.CiselnikRSPKodyDruhoveTrideniGen {
		
		/// <summary>
		/// The body is intentionally empty. Behavior comes entirely from
		/// CiselnikRSPKodyDruhoveTrideniGen's constructor.
		/// </summary>
		public CiselnikRSPKodyDruhoveTrideni () {
		}
	}
}
