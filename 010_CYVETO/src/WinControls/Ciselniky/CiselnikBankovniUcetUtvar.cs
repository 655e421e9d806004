/*
 * A lookup control derived from CiselnikBankovniUcet. It builds its base with fixed arguments and
 * mirrors Modul and CStredisko_id into the additional parameters through their setters, then calls
 * Init with "cCiselnikBankovniUcetUtvar". The Multi subclass turns on multiselect with a temp
 * table and displays "ucetCely". The BU subclass formats each row as the display field, a slash
 * and the detail field.
 */
using System.ComponentModel;

namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Ciselnik dle bankovních účtů útvaru.
	/// </summary>
	public class CiselnikBankovniUcetUtvar : CiselnikBankovniUcet
	{
		private string modul = "SB";
		private string cStredisko_id;
		private System.ComponentModel.Container components = null;

		[DefaultValue("SB")]
		public string Modul
		{
			get
			{
				return modul;
			}
			set
			{
				modul = value;
				// A null Modul removes the "modul" entry through SmazAdditionalParms instead of
				// adding it.
				if(value == null)
					SmazAdditionalParms("modul");
				else
					this.PridejAdditionalParms("modul",value);
			}
		}
				
		public CiselnikBankovniUcetUtvar () : base(true, null, false)
		{
			// The default "SB" only reaches the additional parameters because the field is
			// assigned again through the property setter; the field initializer alone does not add
			// it.
			this.Modul = modul;
			// If the session cannot be used, SpatnePouzitiSessionException is swallowed.
			// CStredisko_id then stays null and no "cStredisko_id" parameter is added.
			try
			{			
				this.CStredisko_id = CYVETO.CYVETOFramework.Session.Current.CStredisko_id.ToString();
			}
			catch (CYVETO.CYVETOFramework.Exceptions.SpatnePouzitiSessionException)
			{
			}
			
			this.Init("cCiselnikBankovniUcetUtvar");
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string CStredisko_id
		{
			get
			{
				return cStredisko_id;
			}
			set
			{
				cStredisko_id = value;
				// Unlike Modul, a null value here leaves any earlier "cStredisko_id" parameter in
				// place.
				if (value != null)
					PridejAdditionalParms("cStredisko_id",value);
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}

	public class CiselnikBankovniUcetUtvarMulti : CiselnikBankovniUcetUtvar
	{
		public CiselnikBankovniUcetUtvarMulti()
		{
			DisplayField = "ucetCely";
		}

		public override bool Multiselect 
		{ 
			get{ return true; }
		}
		
		public override bool UseTempTable 
		{ 
			get{ return true;} 
		}
	}

	public class CiselnikBankovniUcetUtvarBU : CiselnikBankovniUcetUtvar
	{
		public CiselnikBankovniUcetUtvarBU () 
		{			
			// Modul goes through the setter again, after the base constructor has already set the
			// same "SB" value.
			Modul = "SB";
		}

		public override string GetValueToDisplay(System.Data.DataRow r)
		{
			// For example, a DisplayField value "123" and a DetailField value "0100" give
			// "123/0100".
			return r[DisplayField].ToString()+"/"+ r[DetailField].ToString();
		}
    }
}
