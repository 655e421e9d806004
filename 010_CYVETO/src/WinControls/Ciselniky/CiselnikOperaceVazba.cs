using System;
using System.ComponentModel;
using System.Windows.Forms;

using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Zobrazuje vazby operací pokladních dokladů vazbami podřízených operací.
	/// <param name="aktual"> jestli se má zobrazovat pouze operace aktuálního roku
	/// </summary>
	public class CiselnikOperaceVazba : AvCiselnik, AvICiselnik
	{
		// kopírování i operací mimo aktuální rok
		private bool vse = false;
		public bool Vse
		{
			get{return vse;}
			set
			{
				vse = value;
				// The parameter is set on every assignment, even when the value is the same. No
				// reload happens here.
				PridejAdditionalParms("vse",value);
			}
		}
		// curzovní rozdíl - při návrhu platby si uživatel může vybírat z operací, které mají nastavený minimální kurzový rozdíl != 0
		private bool kurzovyRozdil = false;
		public bool KurzovyRozdil
		{
			get{return kurzovyRozdil;}
			set
			{
				kurzovyRozdil = value;
				PridejAdditionalParms("kurzovyRozdil",value);
			}
		}
		/// <summary>
		/// The parameterless constructor passes false as the Aktual value.
		/// </summary>
		public CiselnikOperaceVazba() : this(false)
		{
		}

		private System.ComponentModel.Container components = null;

		public CiselnikOperaceVazba(bool aktual)
		{
			try
			{
				InitializeComponent();
				// The key is operace_id, not id like the other lookups, and the stored value is
				// that column.
				KeyField = "operace_id"; 
				DisplayField = "kodOperace";
				DetailField = "nazevOperace";
				IDProCache = "cPU3Vazba";
				Aktual = aktual;
				AddPopupColumn("kodOperace","Kód operace",30);
				AddPopupColumn("nazevOperace","Název operace",80);
				Init("cCiselnikPUVazba");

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
			// CiselnikOperaceVazba
			//
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
