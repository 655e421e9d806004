/*
 * Agenda form that, only when LzeSpustitAgendu returns true, fills Seznam with the edit form,
 * NadpisNadAgendou with the agenda's Label and AvMenu with the result of GetMenu.
 */
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls;

namespace CYVETO.CYVETOFramework
{
    public class AgendaCustomForm : PraAgenda
    {
        public AgendaCustomForm(IDefiniceAgendy agenda):base(agenda)
        {
            if (LzeSpustitAgendu())
            {
                initializeAll(agenda);
            }
        }

        private void initializeAll(IDefiniceAgendy agenda)
        {
            Seznam = GetEditForm();
            NadpisNadAgendou = agenda.Label;
            AvMenu = GetMenu();
        }

        #region Implementace IPravoAgenda

        public override IDetailForm GetEditForm()
        {
            IDetailForm frm = base.GetEditForm();
            // Every form returned here has already had Nacti called with two null arguments.
            frm.Nacti(null, null);            
            return frm;
        }

        #endregion
    }
}
