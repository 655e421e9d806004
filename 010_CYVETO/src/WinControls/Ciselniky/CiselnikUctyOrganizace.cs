/*
 * Provides an account picker whose rows come from "cCiselnikUctyOrganizace" and are narrowed by a
 * cOrganizace_id parameter. The constructor seeds that parameter with a newly generated Guid
 * before the first load. Assigning IDOrganizace later replaces the parameter table with the new id
 * and reloads. Construction errors are shown in a message box rather than rethrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;


namespace CYVETO.WinControls.Ciselniky
{
	/// <summary>
	/// Summary description for CiselnikUctyOrganizace.
	/// </summary>
	public class CiselnikUctyOrganizace :  AvCiselnik
	{
		private System.ComponentModel.Container components = null;
		private CYVETO.CYVETOFramework.DBString idOrganizace ;

		public CiselnikUctyOrganizace()
		{
			try
			{
				InitializeComponent();
				DisplayWidth = 150;
				KeyField = "id"; 
				DisplayField = "longKodBanky";
				DetailField = "poznamka";
				// A new Hashtable replaces any parameters already set, so cOrganizace_id is the
				// only parameter sent with the first load.
				AdditionalParms = new System.Collections.Hashtable();
				AdditionalParms.Add("cOrganizace_id", Guid.NewGuid());
				LoadSeznam("cCiselnikUctyOrganizace");
					
				AddPopupColumn("longKodBanky","Kód",30);
				AddPopupColumn("poznamka","Poznámka",150);
					
			}
			catch (System.Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message,"Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		[DefaultValue((string)null)]
		public CYVETO.CYVETOFramework.DBString IDOrganizace
		{
			get
			{
				return idOrganizace;  
			}
			set
			{
				// Comparing string forms skips the reload when the same id is assigned again.
				// Clear also drops every other parameter, leaving only cOrganizace_id.
				if (idOrganizace.ToString() != value.ToString())   
				{
					idOrganizace = value;
					AdditionalParms.Clear();
					AdditionalParms.Add("cOrganizace_id", idOrganizace.ToString());
					RefreshDataSet();
				}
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
			// CiselnikUctyOrganizace
			//
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
