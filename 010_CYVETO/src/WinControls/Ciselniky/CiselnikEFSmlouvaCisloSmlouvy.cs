/*
 * Adds two optional filters, supplier and project code, to the contract-number code list. Each
 * setter stores its value, clears the selected key and rebuilds the current view's RowFilter
 * through VratRowFilter. That method appends the filters to whatever the base class already
 * filters by.
 */
using System;
using System.Windows.Forms;

using CYVETO.Sys.XamlPrizpusobeni;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Report;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky {
	/// <summary>
	/// Summary description for CiselnikEFSmlouvaCisloSmlouvy.
	/// </summary>
	[MDANameAttribute("CYVETOCiselniky:CiselnikEFSmlouvaCisloSmlouvy")]
	public class CiselnikEFSmlouvaCisloSmlouvy : CiselnikEFSmlouvaCisloSmlouvyGen {

		#region Variables
		/// <summary>
		/// An empty string means no filter. VratRowFilter skips null or empty values.
		/// </summary>
		private string dodavatel = "";
		private string kodProjektu = "";
		#endregion

		[System.ComponentModel.DefaultValue("")]
		public string FiltrDodavatel {
			// The property is write-only. A changed value always clears Key. If the new value is
			// null, the value is stored but the RowFilter is left as it was.
			set {
				if (value!=this.dodavatel) {
					this.dodavatel = value; 
					this.Key = "";
					if(this.dodavatel != null){
						// Before a data view exists only the value is stored. Any later call to
						// VratRowFilter picks it up.
						if(this.CurrentDataView != null)
							CurrentDataView.RowFilter = VratRowFilter();
					} 
				}
			}
		}

		[System.ComponentModel.DefaultValue("")]
		public string FiltrKodProjektu {
			set {
				if (value!=this.kodProjektu) {
					this.kodProjektu = value; 
					this.Key = "";
					if(this.kodProjektu != null){
						if(this.CurrentDataView != null)
							CurrentDataView.RowFilter = VratRowFilter();
					} 
				}
			}
		}
		
		/// <summary>
		/// Conditions are joined with " and " only when the filter is already non-empty.
		/// Apostrophes are doubled so a value stays one literal. For example, base "" with
		/// kodProjektu "A'B" gives " kodProjektu='A''B' ".
		/// </summary>
		public override string VratRowFilter(){
			string filter =  base.VratRowFilter();
			if(!string.IsNullOrEmpty(this.kodProjektu)){
				if(filter != null && filter.Length > 0) filter += " and ";
				filter += string.Format(" kodProjektu='{0}' ", this.kodProjektu.Replace("'", "''")); 
			}
			if(!string.IsNullOrEmpty(this.dodavatel)){
				if(filter != null && filter.Length > 0) filter += " and ";
				filter += string.Format(" dodavatel='{0}' ", this.dodavatel.Replace("'", "''")); 
			}
			return filter;
		}
	}
}
