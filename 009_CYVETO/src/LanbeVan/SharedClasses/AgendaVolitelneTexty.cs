/*
 * Sets up a list agenda of the optional texts (cGcText) for one module, chosen from the agenda ID.
 * It also builds a menu that opens frmVolitelneTexty on a new cGcText. The menu's add and edit
 * actions set Operace before the form opens, so the form can tell adding from editing.
 */
using System;
using System.Collections;
using System.ComponentModel;

using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.XAMLControls.Agendy;

namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Agenda volitelných textů (cGcText) jednoho modulu: seznam a přidat/opravit/smazat ve frmVolitelneTexty.
    /// Modul je předpona ID agendy (např. SO_VOLITELNE_TEXTY), jinak GC (všechny moduly).
    /// </summary>
    public class AgendaVolitelneTexty : PraAgenda
    {
        private ISeznamSCudlySeVsemaVlastnostma m_SeznamSCudly;
        private AgVolitelneTexty.Modul modul = AgVolitelneTexty.Modul.GC;
        /// <summary>
        /// Holds "OLD" until the add action's BeforeAction handler sets "ADD"; the edit handler
        /// sets it back.
        /// </summary>
        private string operace = "OLD";

        public AgendaVolitelneTexty(IDefiniceAgendy agenda) : base(agenda)
        {
            // The module is the text before the first underscore; for example,
            // "SO_VOLITELNE_TEXTY" gives "SO". A null ID gives "", and any prefix that is not
            // exactly (case-sensitively) a Modul name leaves GC.
            string predpona = agenda.ID == null ? "" : agenda.ID.Split('_')[0];
            if (Enum.IsDefined(typeof(AgVolitelneTexty.Modul), predpona))
                modul = (AgVolitelneTexty.Modul)Enum.Parse(typeof(AgVolitelneTexty.Modul), predpona);

            DataProSeznam data = new DataProSeznam("cGcText", Session.Current.ID);
            Hashtable hash = new Hashtable();
            // For GC the modul parameter is null; every other module passes its enum name.
            hash.Add("modul", modul.Equals(AgVolitelneTexty.Modul.GC) ? null : modul.ToString());
            data.AdditionalParms = hash;

            m_SeznamSCudly = HlavniTrida.Instance.VratSeznamSCudly(this);
            m_SeznamSCudly.ObjektProLoad = data;
            m_SeznamSCudly.ColumnMapping(AgVolitelneTexty.DataSetNames(), AgVolitelneTexty.PublicNames(), AgVolitelneTexty.DataSetNames());
            NadpisNadAgendou = Label;
            Seznam = m_SeznamSCudly;
            ((IDataGridProAgendu)m_SeznamSCudly).Requery();

            CYVETOObecneMenu menu = new CYVETOObecneMenu(this, typeof(frmVolitelneTexty), new CYVETO.LanbeVan.GlobalniCiselniky.cGcText(Session.Current.ID));
            menu.AutomatickyVyplnPolozky();
            menu.ItemAdd.BeforeAction += delegate(object sender, CancelEventArgs e) { operace = "ADD"; };
            menu.ItemEdit.BeforeAction += delegate(object sender, CancelEventArgs e) { operace = "OLD"; };
            AvMenu = menu;
        }

        /// <summary>Operace formuláře, který se právě otevírá: "ADD" (přidat) nebo "OLD" (opravit).</summary>
        public string Operace { get { return operace; } }

        /// <summary>Modul, jehož texty agenda spravuje.</summary>
        public AgVolitelneTexty.Modul Modul { get { return modul; } }
    }
}
