/*
 * A lookup control over the "cOrganizace" list, keyed by "id" and showing "nazev" as both display
 * and detail text. The constructor sets the fields, loads the list, adds one popup column and
 * hides the label. The only resource it owns is the designer container, which Dispose releases.
 */
using System.Windows.Forms;
using CYVETO.WinControls;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikOrganizace : CYVETO.WinControls.Custom.AvCiselnik
	{
		private System.ComponentModel.Container components = null;
		
		public CiselnikOrganizace()
		{			
			InitializeComponent();
			KeyField		= "id";
			DisplayField	= "nazev" ;
			DetailField		= "nazev";
			
			LoadSeznam("cOrganizace");
			
			AddPopupColumn("nazev","Název",150);
			
			PopisekVisible = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
