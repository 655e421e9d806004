/*
 * A lookup control for accounting accounts that shows the account number with the account name as
 * detail. The parameterless and bool constructors both end in the (keyFieldColumn, aktual)
 * constructor, with "id" as the default key and aktual false. Each filter property stores its
 * value and passes it on through PridejAdditionalParms. CiselnikUTUcetMulti is the same control
 * with multi-select and a temp table forced on.
 */
namespace CYVETO.WinControls.Ciselniky
{
	using System;
	using System.ComponentModel;
	using CYVETO.WinControls;
	using CYVETO.WinControls.Basic;
	using CYVETO.WinControls.Custom;
	using CYVETO.WinControls.Interfaces;
	using CYVETO.Sys;

	/// <summary>
	/// Číselník účtu pro účtování
	/// </summary>
	public class CiselnikUTUcet : AvCiselnik, AvICiselnik
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Konstruktor bez parametrů
		/// </summary>
		public CiselnikUTUcet()	: this(false)
		{
		}

		/// <summary>
		/// Uses "id" as the key column. Use the two-argument constructor to key on another column.
		/// </summary>
		public CiselnikUTUcet(bool aktual) : this("id", aktual)
		{
		}

		/// <summary>
		/// These fields are written only by the setters below. Those setters are write-only and
		/// pass each value on as an additional parameter under the same name.
		/// </summary>
		private string modul;
		private bool viditelnostStrediskoPrirazeni = false;
		private bool jenAnalyticke = false;

		public CiselnikUTUcet (string keyFieldColumn, bool aktual)
		{
			try
			{
				InitializeComponent();
				this.KeyField = keyFieldColumn;
				this.DisplayField = "cisloUctu";
				this.DetailField = "nazevUctu";
				this.IDProCache = "cUTUcet";
				this.Init("cUTCiselnikUcet");
				// Aktual is set after Init has been called with the source "cUTCiselnikUcet".
				this.Aktual = aktual;
				this.AddPopupColumn("cisloUctu","Číslo účtu", 120);
				this.AddPopupColumn("stredisko","Středisko", 80);
				this.AddPopupColumn("nazevUctu","Název účtu", 150);
				// Entry goes through a regular-expression mask: three digits, a space, then
				// fourteen digits, with "_" in unfilled positions. Example: "123 00000000000001".
				UseMaskBox = true;
				MaskType = MaskTypes.Regular;
				this.EditMask = @"\d{3} \d{14}";
				this.Blank = "_";
				this.SaveLiteral = true;
			}
			catch(Exception ex)
			{
				CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		public string Modul 
		{
			set 
			{
				modul = value;
				// The parameter is named "modul" and holds the string as given.
				PridejAdditionalParms("modul", modul);
			}
		}

		public bool ViditelnostStrediskoPrirazeni 
		{
			set 
			{
				viditelnostStrediskoPrirazeni = value;
				PridejAdditionalParms("viditelnostStrediskoPrirazeni", viditelnostStrediskoPrirazeni);
			}
		}

		public bool JenAnalyticke 
		{
			set 
			{
				jenAnalyticke = value;
				PridejAdditionalParms("jenAnalyticke", jenAnalyticke);
			}
		}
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
	}

	public class CiselnikUTUcetMulti : CiselnikUTUcet
	{
		public CiselnikUTUcetMulti() : base ()
		{
		}

		/// <summary>
		/// Always true, so the setting cannot be turned off in this subclass.
		/// </summary>
		public override bool Multiselect
		{
			get
			{
				return true;
			}
		}
		public override bool UseTempTable
		{
			get
			{
				// Always true, as with Multiselect.
				return true;
			}
		}
	}
}
