namespace CYVETO.WinControls.Ciselniky
{
	using System.ComponentModel;

	using CYVETO.WinControls;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Interfaces;

	/// <summary>
	/// Summary description for CiselnikZadankaStav.
	/// </summary>
	public class CiselnikZadankaStav : AvCiselnik, AvICiselnik
	{
		#region Čelnské proměnné
		private System.ComponentModel.Container components = null;
		#endregion
  
		#region Konstruktory
		/// <summary>
		/// Konstruktor bez parametrů
		/// </summary>
		public CiselnikZadankaStav() : this(false)
		{
		}

		/// <summary>
		/// The aktual argument is accepted but never applied to Aktual.
		/// </summary>
		public CiselnikZadankaStav(bool aktual)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.KeyField = "id";
			this.DisplayField = "kod";
			this.DetailField = "popis";

			// IDProCache and columns are set before Init, unlike the account list.
			this.IDProCache = "cZadankaStav";

			this.AddPopupColumn("kod","Kód", 30);
			this.AddPopupColumn("popis","Název", 120);

			this.Init("cZadankaStav");
		}
		#endregion 

		#region Interní správa objektu

		/// <summary>
		/// Použité prostředky se uvolní.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion
	}
}
