/*
 * Registers the Workflow module parameter agenda: it hands the agenda definition to the base
 * class, sets its caption and heading, and attaches the frmParametryWF window that edits them.
 */
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Popis: 	Definice Parametru wf
    /// </summary>	

    public class AgendaParametryWF : AgParametryModulu
    {
        public AgendaParametryWF(IDefiniceAgendy agenda) : base(agenda)
        {
            Label = "Parametry modulu Workflow";
            NadpisNadAgendou = "Parametry modulu Workflow";
            OknoSParametry = new frmParametryWF();
        }
    }
}
