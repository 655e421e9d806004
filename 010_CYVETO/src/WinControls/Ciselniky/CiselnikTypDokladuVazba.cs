namespace CYVETO.WinControls.Ciselniky
{
	using System;
	using System.ComponentModel;
	using System.CodeDom;

	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Interfaces;
	using CYVETO.CYVETOFramework;
	using CYVETO.Sys;

	/// <summary>
	/// Summary description for CiselnikTypDokladu.
	/// </summary>
	public class CiselnikTypDokladuVazba : AvCiselnik, AvICiselnik
	{
		#region Vlastnoti
		/// <summary>
		/// The setters store the value and forward it as a parameter.
		/// </summary>
		public bool Vse 
		{
			get 
			{
				return  vse;
			}
			set 
			{
				vse = value;
				PridejAdditionalParms("vse", value);
			}
		}

		public bool KurzovyRozdil
		{
			get 
			{
				return kurzovyRozdil;
			}
			set
			{
				kurzovyRozdil = value;
				PridejAdditionalParms("kurzovyRozdil", value);
			}
		}


		#endregion
		#region Čelnské proměnné

		private System.ComponentModel.Container components = null;
		private bool vse = false;
		private bool kurzovyRozdil = false;
		#endregion
		#region Konstruktory
		/// <summary>
		/// Konstruktor bez parametrů
		/// </summary>
		public CiselnikTypDokladuVazba() : this(false)
		{
		}

		public CiselnikTypDokladuVazba(bool aktual)
		{
			//
			// Required for Windows Form Designer support
			//
			try
			{
				// Writes the trace entry before any setup, so a failed constructor still leaves a
				// start record.
				AvTrace.WriteToTrace("Begin CiselnikTypDokladuVazba", this, Session.Current.ID.ToString());
				InitializeComponent();
				this.KeyField = "typDokladu_id";
				this.DisplayField = "typDokladu";
				this.DetailField = "popis";

				this.IDProCache = "cPU3Vazba";

				//Defaultní nastavky
				Aktual = aktual;
				//přidávám sloupce do popup okna
				this.AddPopupColumn ("typDokladu", "Typ dokladu", 30);
				this.AddPopupColumn ("popis", "Popis", 80);
				this.Init ("cCiselnikPUVazba");
			}
			catch(Exception ex)
			{
				CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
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
