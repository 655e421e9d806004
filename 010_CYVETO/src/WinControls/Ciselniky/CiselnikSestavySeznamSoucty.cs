using System;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;


namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikSestavySeznamSoucty.
	/// </summary>
	public class CiselnikSestavySeznamSoucty :  AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

		public CiselnikSestavySeznamSoucty()
		{
			Init();
		}

		public CiselnikSestavySeznamSoucty (string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni) : base(_povoleneOperatory,_prednastavitOperator,_hodnotaKPredvyplneni)
		{	
			Init();
		}

	
		/// <summary>
		/// Both constructors use this. A failure while setting fields, loading or adding columns is
		/// shown in a message box and does not leave the constructor, so the control is still
		/// created.
		/// </summary>
		private void Init ()
		{
			try
			{
					
				InitializeComponent();
				// The key and display fields and the cache ID are set before Init loads
				// "cCiselnikSestavySeznamSoucty", so they are in place for that first load.
				KeyField = "id";
				DisplayField = "text";
				IDProCache = "CiselnikSestavySeznamSoucty";
				Init("cCiselnikSestavySeznamSoucty");
				AddPopupColumn("text", "Název sestavy",100);
			}
			catch (System.Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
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
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			//
			//CiselnikSestavySeznamSoucty
			//
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
