using System.Windows.Forms;
using System.ComponentModel;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.BasicForms;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Summary description for DetailFrmDoklad.
	/// </summary>
	public class DetailFrmDoklad : AvDetailTabProAgendu
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The designer method is empty; the detail form is supplied through FrmRadek.
		/// </summary>
		public DetailFrmDoklad()
		{
			// This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Setting this also sets DetailForm, so both always refer to the same control.
        /// </summary>
        public usrDetailRadku2 FrmRadek
        {
            get { return frmRadek; }
            set { frmRadek = value; this.DetailForm = frmRadek;}
        }

        usrDetailRadku2 frmRadek;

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
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
