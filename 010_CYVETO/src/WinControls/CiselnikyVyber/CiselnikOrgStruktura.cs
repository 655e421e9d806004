/*
 * Adds a text box with a button that opens an organisational-structure browser; when the dialog
 * ends with OK the chosen unit's ID is stored and its name becomes the text. The first click loads
 * the structure through DataProSeznam for the current session and keeps the resulting DataTable,
 * and later clicks feed that cached table back in instead of loading again.
 */
using CYVETO.WinControls.Agendy;
using System;
using System.Windows.Forms;
using CYVETO.WinControls.Filter;
using System.Data;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace CYVETO.WinControls.CiselnikyVyber
{
	/// <summary>
	/// Summary description for CiselnikOrgStruktura.
	/// </summary>
	public class CiselnikOrgStruktura : CYVETO.WinControls.Basic.AvTextBoxButton
	{
		/// <summary>
		/// Holds the last unit confirmed in the browser; it changes only on an OK result or through
		/// the ID setter.
		/// </summary>
		private CYVETO.CYVETOFramework.DBGuid id;




		public CYVETO.CYVETOFramework.DBGuid ID
		{
			get{	return id;	}
			set{id = value;}
		}

		private System.ComponentModel.Container components = null;

		private bool utvarOnly = false;
		[DefaultValue(false)]
		public bool UtvarOnly
		{
			get { return utvarOnly; }
			set { utvarOnly = value; }
		}

		private bool checkPlatnost = false;
		[DefaultValue(false)]
		public bool CheckPlatnost		 
		{
			get { return checkPlatnost;}
			set { checkPlatnost = value; }
		}

		private DataTable cache = null;

		public CiselnikOrgStruktura()
		{
			this.ButtonClick += new EventHandler(CiselnikOrgStruktura_ButtonClick);
		}

		/// <summary>
		/// Při stiknutí se ukáze OrgStruktura s nastaveným Utvarem na začátek rozbalený.
		/// </summary>
		/// <param name="idUtv">Id Utvaru na začátku</param>
		public CiselnikOrgStruktura(string idUtv)
		{
			IdUtvarRozbal = idUtv;
			this.ButtonClick += new EventHandler(CiselnikOrgStruktura_ButtonClick);
			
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

		private void InitializeComponent()
		{
			EnableEdit = false;
		}
		#region SetUp
		/// <summary>
		/// When set, the browser is asked to expand this unit on opening; null skips the
		/// RozbalUtvar call.
		/// </summary>
		protected	string IdUtvarRozbal = null;
		#endregion


		private void CiselnikOrgStruktura_ButtonClick(object sender, EventArgs e)
		{
			frmOrgStrukturaBrowse myOsp = new frmOrgStrukturaBrowse();
			myOsp.UtvarOnly = utvarOnly;
			myOsp.CheckPlatnost = checkPlatnost;

			if(cache == null)
			{
				// The cache is filled only here, so the structure is read once per control
				// instance and not reloaded afterwards.
				myOsp.NactiUtvar(new DataProSeznam("cOrganizacniStrukturaBrowse",CYVETOFramework.Session.Current.ID));
				cache = myOsp.Data; 
			}
			else
			{
				DataProSeznamFromDataTable myDataTable = new DataProSeznamFromDataTable();
				myDataTable.SetDataTable(cache);
				myOsp.NactiUtvar(myDataTable);
			}

			if(this.IdUtvarRozbal != null)
				myOsp.RozbalUtvar(IdUtvarRozbal);

			// On cancel the previous ID and text stay unchanged.
			if(myOsp.ShowAsDialog() == DialogResult.OK)
			{
				id = myOsp.ID;
				this.Text = myOsp.Nazev.ToString();
			}
			myOsp.Dispose();
		}
	}
}
