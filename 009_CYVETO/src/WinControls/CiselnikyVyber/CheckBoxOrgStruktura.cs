/*
 * A check box that can build an organisational-structure browser into any parent control and
 * re-raise the browser's selection as its own SelectionChange event. InitTree creates a new
 * frmOrgStrukturaBrowse each time, passing on the unit-only and validity options. The first call
 * loads "cOrganizacniStrukturaBrowse" and keeps the browser's data table in a per-instance cache.
 * Later calls feed that cached table back in. The tree is opened at the session user's unit, and
 * the browser replaces every control the parent held. The CheckedChanged handler is empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.CiselnikyVyber
{
	public class CheckBoxOrgStruktura : CYVETO.WinControls.Basic.AvCheckBox
	{
		public CYVETO.CYVETOFramework.DBGuid ID 
		{
			get { return id; }
			set { id = value; }
		}

        private bool checkPlatnost = false;
        [System.ComponentModel.DefaultValue(false)]
        public bool CheckPlatnost
        {
            get { return checkPlatnost; }
            set { checkPlatnost = value; }
        }

        private System.ComponentModel.Container components = null;
		public CheckBoxOrgStruktura()
		{
			// Hooks CheckedChanged to an empty handler.
			this.CheckedChanged +=new EventHandler(CheckBoxOrgStruktura_CheckedChanged);
		}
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
		}
		#endregion


        private CYVETO.CYVETOFramework.DBGuid id;

		public delegate void EventHandlerSelectionChange(System.Data.DataRow datRow);
        /// <summary>
        /// Událost vyskytující se při výběru položky struktury
        /// </summary>
		public event EventHandlerSelectionChange SelectionChange;


        /// <summary>
        /// Filled on the first InitTree call and reused by later ones; it is never reloaded, so
        /// later trees show the first snapshot.
        /// </summary>
        private System.Data.DataTable cache = null;
        public void InitTree(bool UtvarOnly, System.Windows.Forms.Control ParentObject, bool CheckPlatnost)
		{
			// The parameter has the same name as the property; this line copies it into the
			// property, which the browser then reads.
			this.CheckPlatnost = CheckPlatnost;

            CYVETO.WinControls.CiselnikyVyber.frmOrgStrukturaBrowse frmOrg = new CYVETO.WinControls.CiselnikyVyber.frmOrgStrukturaBrowse();
			// Each call subscribes to a new browser, so only the most recently built tree feeds
			// SelectionChange through this check box.
			frmOrg.SelectionChange += new frmOrgStrukturaBrowse.EventHandlerSelectionChange(Tree_SelectionChange);
			frmOrg.UtvarOnly = UtvarOnly;
            frmOrg.CheckPlatnost = this.CheckPlatnost;
            if (cache == null)
            {
                frmOrg.NactiUtvar(new DataProSeznam("cOrganizacniStrukturaBrowse",Session.Current.ID));
                this.cache = frmOrg.Data; // Data se kešují zde
            }
            else
            {
                // Wraps the cached DataTable so the browser gets a list source without another
                // query.
                DataProSeznamFromDataTable datZacheckBoxuOrgStruktury = new DataProSeznamFromDataTable();
                datZacheckBoxuOrgStruktury.SetDataTable(cache);
                frmOrg.NactiUtvar(datZacheckBoxuOrgStruktury);
            }
			// Opens the tree at the current session user's unit.
			frmOrg.RozbalUtvar(Session.Current.CUtvar_id.ToString());
			// Removing from the last index down keeps the remaining indexes valid; Controls.Remove
			// does not dispose the removed controls.
			for (int i = ParentObject.Controls.Count - 1; i >= 0; i--)
				ParentObject.Controls.Remove(ParentObject.Controls[i]);
			ParentObject.Controls.Add(frmOrg);
			frmOrg.Dock = DockStyle.Fill;
		}
		private void Tree_SelectionChange(System.Data.DataRow dr )
		{
			// When no handler is attached, the selection is ignored.
			if (SelectionChange != null) SelectionChange(dr);
		}

		private void CheckBoxOrgStruktura_CheckedChanged(object sender, EventArgs e)
		{}

	}
}
