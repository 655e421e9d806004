using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;


namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikTypyOperace.
	/// </summary>
	public class CiselnikTypyOperace : CYVETO.WinControls.Custom.AvCiselnik
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Keyed by the operation type code and loaded through LoadSeznam rather than Init. There
		/// is no detail field, and errors are shown rather than thrown.
		/// </summary>
		public CiselnikTypyOperace()
		{
			try
			{
            InitializeComponent();

            KeyField = "typOperace";
            DisplayField = "typOperaceLong";
            DetailField = "";

			LoadSeznam("cTypUcOperaceCis");

            AddPopupColumn("typOperaceLong", "Typ operace", 30);
			}
			catch (Exception e)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+e.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		#region Component Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
