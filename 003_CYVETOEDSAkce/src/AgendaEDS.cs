/*
 * Sets up an agenda that chooses a help file by the running application, builds its menu and list
 * form, and hooks the agenda's close event to that form's closing handler. HideMenuItemsExcept
 * then lets a caller leave only chosen menu items enabled.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// Summary description for AgendaEDS.
	/// </summary>
	public class AgendaEDS : AgendaIsprofinBase
	{
        public AgendaEDS(IDefiniceAgendy agenda) : base(agenda)
        {
            // Only EDSForm and SVMSForm set a help file. Any other identifier leaves
            // CYVETOHelpFile as the base class set it.
            switch (Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier)
            {
                case Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.EDSForm:
                    base.CYVETOHelpFile = "EDSForm.chm";
                    break;
                case Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.SVMSForm:
                    base.CYVETOHelpFile = "SVMSForm.chm";
                    break;
            }
            
            MenuEDS mMenu = new MenuEDS(this);
            frmEDS mSeznam = new frmEDS(this);
            AvMenu = mMenu;
            NadpisNadAgendou = agenda.Label;
            Seznam = mSeznam;
            this.AfterLoadEvent += new EventHandler(AgendaEDS_AfterLoadEvent);
            // Because this is a CancelEventHandler, the list form's closing handler can cancel the
            // agenda's close.
            this.BeforeCloseEvent+=new CancelEventHandler(mSeznam.frmEDS_ClosingForm);
        }

        private void AgendaEDS_AfterLoadEvent(object sender, EventArgs e)
        {
        }

        public void HideMenuItemsExcept(params string[] uids)
        {
            foreach (AvSeznamMenu.Item item in AvMenu.Items)
            {
                // An item stays enabled only if its ID is in uids. For example, uids {"A"} leaves
                // item "A" enabled and disables every other item, and a call with no arguments
                // disables all items.
                AvMenu.SetEnableOnMenuItem(ID, item.ID, Array.IndexOf(uids, item.ID) > -1);
            }
        }

		protected override void InitAgenda()
		{
        }

        public override cIsprofinCommunication of_getBusinessObject()
        {
            return null;
        }
	}
}
