using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Číselník PSČ
	/// </summary>
	public class CiselnikPSC : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;

        public CiselnikPSC()
		{
			InitializeComponent();
			KeyField = "id"; 
			DisplayField = "psc";
			DetailField = "obec";
			AddPopupColumn("psc","PSČ",30);
			AddPopupColumn("obec","Obec",200);
			AddPopupColumn("posta","Doručovací pošta",200);
			PopisekVisible = false;
			Init("cPSC");

		}

        public override string GetIdProAgenduNaCudliku()
        {
            // This returns the fixed agenda ID "GC_ADRESY" for this control.
            return "GC_ADRESY";
        }

		public override string Display
		{
			get
			{
				string ret = base.Display;
				// At most the first five characters are shown. For example, "11000 Praha 1" shows
				// as "11000", while values of five characters or fewer are unchanged. Null stays
				// null.
				if (ret != null && ret.Length > 4 )	ret = ret.Substring(0,5);
				return ret;
			}
			set
			{
				base.Display = value;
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
			// CiselnikPSC
			//
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
