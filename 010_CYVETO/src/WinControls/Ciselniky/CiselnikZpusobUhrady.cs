namespace CYVETO.WinControls.Ciselniky
{
	using System;
	using System.ComponentModel;
	using System.Data;

	using CYVETO.WinControls;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Interfaces;
	using CYVETO.WinControls.Prizpusobeni;
	using CYVETO.CYVETOFramework;
	using CYVETO.CYVETOFramework.Security;
	using CYVETO.Rights;

	/// <summary>
	/// Číselník způsobu úhrady
	/// </summary>
	public class CiselnikZpusobUhrady : AvCiselnik, AvICiselnik
	{
		#region Členské proměnné
		private System.ComponentModel.Container components = null;
		#endregion

		#region Konstruktory
		/// <summary>
		/// Konstruktor bez parametrů
		/// </summary>
		public CiselnikZpusobUhrady()
		{
			try
			{
				InitializeComponent();
				KeyField = "id";
				DisplayField = "popis";
				DetailField = "";

				this.PopisekVisible = false;

				Init("cPlatbaZpusobUhrady");

				AddPopupColumn("popis","Popis",80);
			}
			catch(Exception ex)
			{
				CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		#region Metody
		/// <summary>Nastavení defaultní hodnoty pro ..</summary>
		public void NastavDefaultHodnotu (char kod)
		{
			// Match on kod is case-insensitive; the first matching row wins and with no match Key
			// is left unchanged.
			foreach (System.Data.DataRow row in Data.Rows)
			{
				if (row["kod"].ToString ().ToLower () == kod.ToString ().ToLower ())
				{
					this.Key = row["id"].ToString ();
					break;
				}
			}
		}
		#endregion
  
		#endregion
		#region Vnitřní správa objektu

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
