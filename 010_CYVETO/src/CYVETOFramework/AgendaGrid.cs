/*
 * Agenda grid whose detail builder wraps the agenda's edit form in a detail tab and hands that tab
 * to the list grid as its synchronisation object; both constructors only forward to the base
 * class.
 */
using System;
using CYVETO.WinControls.Interfaces;
using System.Collections;
using System.Windows.Forms;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Utils;
using CYVETO.XAMLControls.Agendy;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.CYVETOFramework
{
	public class AgendaGrid:AgendaGridBase
	{
		public AgendaGrid(IDefiniceAgendy agenda):base( agenda)
		{
		}

		public AgendaGrid(PraAgenda nadAgenda, Hashtable addp, string IDAgendy, string idForXML ,string nadpisNadAgendou):base(nadAgenda, addp,IDAgendy, idForXML, nadpisNadAgendou)
		{}



		public override Object SestavDetailX()
		{
			CYVETODetailTabProAgendu tabdetail= null; 
			// With no edit form type the method returns null and the list gets no synchronisation
			// object.
			if (GetTypeOfEditForm() != null)
			{											
				AvFormBasedOnUserControl f = (AvFormBasedOnUserControl)AvItem.VytvorFormZTypu(this, GetTypeOfEditForm());
				// A non-empty history object name selects the constructor that also receives the
				// cHistoryShow key and that name.
				if (string.IsNullOrEmpty(this.SQLObjectNameProHistorii))
					tabdetail = new CYVETODetailTabProAgendu(f);  
				else tabdetail = new CYVETODetailTabProAgendu(f,"cHistoryShow",this.SQLObjectNameProHistorii);  
				((IDataGridProAgendu)Seznam).ObjektProSynchronizaci = tabdetail; 
			}
			
			return tabdetail;
		}



	}
	
}
