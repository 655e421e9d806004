/*
 * Runs a list screen of documents that are going through workflow approval. The constructor builds
 * the grid's column and SQL mappings, loads the rows and assembles a record menu whose items
 * depend on the agenda type. Whenever the grid's current row changes it raises a synchronize
 * event, and Synchronize caches that row and enables or disables the menu items from two cached
 * parameters and the row's states. Each action handler checks for a current row and an execute
 * right, then calls moznoProvest to re-read the order and parameters before acting, and refreshes
 * the grid afterwards. Only rows whose object name is cObjednavka are ever processed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.Sys;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WFFramework;
using CYVETO.LanbeVan.SmlouvyAObjednavky;
using CYVETO.WinControls.Agendy;

using AvForm = CYVETO.WinControls.Custom.AvFormBasedOnUserControl;
using AvItem = CYVETO.XAMLControls.Agendy.AvItem;
using CYVETO.WinControls.Basic;
using CYVETO.XAMLControls.Agendy;


namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Workflow document agenda whose content depends on TypAgendy: MojeWFDoklady filters by the
    /// user's post and offers approve and reject, while WFDoklady shows two extra columns and
    /// offers ending the workflow.
    /// </summary>
    public class AgendaWFdoklady : PraAgenda
    {
        /// <summary>
        /// Cached SchvalitObjednavku parameter. The constructor loads it, and moznoProvest and the
        /// refresh handler reload it; Synchronize reads its Hodnota to decide whether the workflow
        /// actions are enabled at all.
        /// </summary>
        private cParametr _cParametrOOSOSchvalitObjednavku;
        /// <summary>
        /// Cached PouzivatWF value compared with the string "false" in Synchronize and
        /// moznoProvest. Both moznoProvest and the refresh handler overwrite it, so the menu state
        /// follows the last reload.
        /// </summary>
        private String pouzit_wf;
        /// <summary>
        /// Table holding the freshly loaded order in moznoProvest; only its first row is inspected.
        /// </summary>
        private DataTable dtObject;
        DataRow drObject;

        /// <summary>
        /// Organisation data of the current client. It is loaded once in the constructor and passed
        /// to every approval call.
        /// </summary>
        private WFFramework.SessionOrgData _currentOrgData = null;

        /// <summary>
        /// Set only through the constructor, so the agenda type cannot change after the menu and
        /// columns have been built from it.
        /// </summary>
        public AgWFdoklady.TypAgendy TypAgendy
        {
            get { return m_TypAgendy; }
            private set { m_TypAgendy = value; }
        }

        /// <summary>
        /// Defaults the agenda type to WFDoklady, which gives the all-documents variant with the
        /// end-workflow action.
        /// </summary>
        public AgendaWFdoklady(CYVETO.CYVETOFramework.IDefiniceAgendy agenda)
            : this(agenda, AgWFdoklady.TypAgendy.WFDoklady)
        {
            ((IDataGridProAgendu)m_SeznamSCudly).SynchronizeEvent += new SynchronizeDelegate(Synchronize);
        }


        private IDefiniceAgendy m_agenda = null;
        /// <summary>
        /// Grid with buttons that supplies the current row number and menu enabling. It is the same
        /// object that is later assigned to Seznam.
        /// </summary>
        protected ISeznamSCudlySeVsemaVlastnostma m_SeznamSCudly = null;

        /// <summary>
        /// Row last passed to Synchronize. The action handlers read cObject_id, cObjectName and
        /// cisloDokladu from it rather than asking the grid.
        /// </summary>
        private DataRow m_CurrentDataRow = null;
        /// <summary>
        /// Row number copied from the grid in Synchronize; -1 means no row.
        /// </summary>
        private int m_CurrentRowNumber = -1;

        private AgWFdoklady.TypAgendy m_TypAgendy = AgWFdoklady.TypAgendy.WFDoklady;


        public AgendaWFdoklady(CYVETO.CYVETOFramework.IDefiniceAgendy agenda, AgWFdoklady.TypAgendy typAgendy)
            : base(agenda)
        {
            m_agenda = agenda;
            m_TypAgendy = typAgendy;
            Operace = "OLD";

            AvTrace.WriteToTrace("Begin AgendaWFdoklady " + m_TypAgendy, this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());

            // Built with an empty Guid and then filled by LoadCurrentClient, so the result
            // reflects the logged-in client.
            _currentOrgData = new SessionOrgData(System.Guid.Empty);
            _currentOrgData.LoadCurrentClient();

            _cParametrOOSOSchvalitObjednavku = new cParametr(CYVETO.CYVETOFramework.Session.Current.ID);
            _cParametrOOSOSchvalitObjednavku.Modul = "SO";
            _cParametrOOSOSchvalitObjednavku.Organizace = "OO";
            // ClientLoad returns the loaded parameter object, which replaces the instance that
            // only carried the Modul and Organizace keys.
            _cParametrOOSOSchvalitObjednavku = (cParametr)_cParametrOOSOSchvalitObjednavku.ClientLoad("SchvalitObjednavku");

            pouzit_wf = cParametr.DejHodnotu("OO", "GC", "PouzivatWF", CYVETO.CYVETOFramework.Session.Current.ID);

            DataProSeznam objProLoad = new DataProSeznam("cWFWorkflowAgenda", CYVETO.CYVETOFramework.Session.Current.ID);

            System.Collections.Hashtable parms = new System.Collections.Hashtable();
            // The agenda type is sent to the load object as a text parameter, for example
            // "MojeWFDoklady", so the server side can pick which documents to return.
            parms.Add("typAgendy", m_TypAgendy.ToString());

            // Only the user's-own variant needs the post code, looked up through the current
            // employee id.
            if (m_TypAgendy.Equals(AgWFdoklady.TypAgendy.MojeWFDoklady))
            {
                DataTable dtFunkcniMisto = cBaseDataCommunication.VratTabulkuZSQL(Session.Current.CZamestnanec_id.ToString(), "cFunkcniMistoForWF", CYVETO.CYVETOFramework.Session.Current.ID);

                if (dtFunkcniMisto != null && dtFunkcniMisto.Rows.Count > 0)
                {
                    string kodMista = dtFunkcniMisto.Rows[0]["kodMista"].ToString();
                    // A returned row with an empty post code stops the agenda from opening at all,
                    // because the exception escapes the constructor.
                    if (string.IsNullOrEmpty(kodMista))
                    {
                        throw new OnlyMessageBoxException(
                            string.Format("Nenalezeno funkční místo pro uživatele [{0}].\nAdenda nelze spustit.", CYVETO.CYVETOFramework.Session.Current.LoginName.ToString())
                            );
                    }
                    else
                    {
                        // Keeps only the last four characters, so a value such as "ABC_0042"
                        // becomes "0042". A code shorter than four characters makes Substring
                        // throw.
                        kodMista = kodMista.Substring(kodMista.Length - 4, 4);//orezu kuli podtrzitku
                    }
                    parms.Add("kodFunkcniMisto", kodMista);
                }
                else
                {
                    // When no post row exists for the employee, "0000" is sent instead and the
                    // agenda still opens.
                    parms.Add("kodFunkcniMisto", "0000");
                }
            }
            // When the agenda definition carries an ID, its AdditionalParms replace the whole
            // table, so typAgendy and kodFunkcniMisto built above are discarded.
            if (m_agenda.Parms.ID != null)
                parms = m_agenda.Parms.AdditionalParms;
            objProLoad.AdditionalParms = parms;

            NadpisNadAgendou = Label;
            // The grid is created for this agenda; the load object must be attached before the
            // column mappings and Requery below use it.
            m_SeznamSCudly = CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance.VratSeznamSCudly(this);

            m_SeznamSCudly.ObjektProLoad = objProLoad;


            // The four lists that follow are positional: the entry at index n in each describes
            // the same column. Adding or removing a column needs a matching change in every list,
            // in the same order.
            List<string> columnsColAlias = new List<string>(new string[] { 
          "typDokladu"
             , "cisloDokladu"
             , "stavDokladuKod"
             , "stavDokladuPopis"
             , "typWorkflowLong"
             , "castka"
             , "stavWorkflow"
             , "volitelnyText"
             , "datumAkce"
     });

            List<string> captions = new List<string>(new string[] { 
                    "Typ Dokladu"
                , "Číslo dokladu"
                , "Stav dokladu kód"
                , "Stav dokladu popis"
                , "Typ Workflow"
                , "Částka dokladu"
                , "Stav Workflow"
                , "Komentář uživatele"
                , "Datum provedení akce"
     });

            List<string> columnsDataSetAlias = new List<string>(new string[] { 
     "typDokladu"
 , "cisloDokladu"
    , "stavDokladuKod"
    , "stavDokladuPopis"

    , "typWorkflowLong"
     , "castka"
     , "stavWorkflow"
        , "volitelnyText"
       , "datumAkce"
     });

            // SQL expressions for each grid alias. The first four resolve only order rows; any
            // other object name falls into the else branch and gets the literal text.
            List<string> SQLColumnMapping = new List<string>(new string[] { 
                @"case WF.[cObjectName]   when ''cObjednavka'' then ''Objednávka'' " +
                "   else ''??????''  end"

, @"case WF.[cObjectName] when ''cObjednavka'' then  dbo.fnc_SO_fmtCisloDokladu(OBJ.[cislo],''OBJEDNAVKA'')  else ''??????''  end" 

, "case WF.[cObjectName] when ''cObjednavka'' then  dbo.fnc_SO_StavObjednavky(OBJ.[id],''kod'') else ''??????'' end\t" 
, "case WF.[cObjectName] when ''cObjednavka'' then  dbo.fnc_SO_StavObjednavky(OBJ.[id],''popis'') else ''??????'' end\t" 

, @"WF.typWorkflow" 

, @"WF.castka" 

, @"WFK.stavWorkflow" 

, @"WFK.volitelnyText" 
        ,@"WFK.datumAkce"

         });

            // The all-documents variant appends the technical workflow state and the next
            // approver, keeping all four lists the same length.
            if (m_TypAgendy.Equals(AgWFdoklady.TypAgendy.WFDoklady))
            {
                columnsColAlias.Add("techStavWorkflow");
                captions.Add("Stav instance workflow");

                columnsDataSetAlias.Add("techStavWorkflow");
                SQLColumnMapping.Add("WF.techStavWorkflow");

                columnsColAlias.Add("schvalovatel");
                captions.Add("Následující schvalovatel");

                columnsDataSetAlias.Add("schvalovatel");
                // Shows the specific approver when one is set; otherwise it falls back to the
                // general approver.
                SQLColumnMapping.Add("case when WFK.[schvalovatelKonkretne] is not null then " +
                  "  WFK.[schvalovatelKonkretne] else " +
                "  WFK.[schvalovatelObecne] end");
            }

            m_SeznamSCudly.ColumnMapping(columnsColAlias.ToArray(), captions.ToArray(), columnsDataSetAlias.ToArray());
            m_SeznamSCudly.SetSQLColumnMapping(columnsColAlias.ToArray(), SQLColumnMapping.ToArray());
            m_SeznamSCudly.LongDateTimeColumns = new string[] { "datumAkce" };
            // Filtering on the display column typWorkflowLong is mapped to the raw column
            // typWorkflow, with values offered from a dropdown of cWFWorkflow records.
            m_SeznamSCudly.SetFilterColumnMapping(new string[] { "typWorkflowLong" }, new string[] { "typWorkflow" });
            m_SeznamSCudly.SetFilterTypeMapping("typWorkflowLong", new WinControls.Custom.DropDownSeznam("cWFWorkflow", "typWorkflow"));
            int maxRecCount = WinControls.Filter.FilterSluzby.FormMaxRecordCount();
            // The general record limit is narrowed to a per-form limit for this SQL object, and
            // that limit caps the initial Requery.
            int thisMaxRecCount = WinControls.Filter.FilterSluzby.ThisFormMaxRecordCount(m_SeznamSCudly.ObjektProLoad.SQLObjectName, maxRecCount);

            // Seznam is assigned before the first Requery, so the agenda already owns the grid
            // while rows are being loaded.
            Seznam = m_SeznamSCudly;
            m_SeznamSCudly.Requery(thisMaxRecCount);

            AvMenu avMenu = new AvMenu(this, typeof(frmGridSeznam), new cWFWorkflow(CYVETO.CYVETOFramework.Session.Current.ID), "");

            AvItem itemSchvalit = new AvItem(MenuItemType.ZaznamMenu, this, null);
            itemSchvalit.ID = "SCHALIT_WF";
            itemSchvalit.Label = "&Schválit ve wf";
            itemSchvalit.Description = "Schválit ve wf.";
            itemSchvalit.Action += new System.ComponentModel.CancelEventHandler(itemSchvalit_OnItemClick);

            AvItem itemZamitnout = new AvItem(MenuItemType.ZaznamMenu, this, null);
            itemZamitnout.ID = "ZAMITNOUT_WF";
            itemZamitnout.Label = "&Zamítnout ve wf";
            itemZamitnout.Description = "Zamítnout ve wf.";
            itemZamitnout.Action += new System.ComponentModel.CancelEventHandler(itemZamitnout_OnItemClick);
            // OR-ing in ToolBar puts the item on the toolbar as well as in the record menu. The
            // approve item above does not get this flag.
            itemZamitnout.Group = itemZamitnout.Group | CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.ToolBar;

            AvItem itemUkoncit = new AvItem(MenuItemType.ZaznamMenu, this, null);
            itemUkoncit.ID = "UKONCIT_WF";
            itemUkoncit.Label = "&Ukončit ve wf";
            itemUkoncit.Description = "Ukončit ve wf.";
            itemUkoncit.Action += new System.ComponentModel.CancelEventHandler(itemUkoncit_OnItemClick);
            itemUkoncit.Group = itemUkoncit.Group | CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.ToolBar;

            AvItem itemProhlizet = new AvItem(MenuItemType.ZaznamMenu, this, null);
            itemProhlizet.ID = "PROHLIZET";
            itemProhlizet.Label = "&Prohlížet doklad";
            itemProhlizet.Description = "Prohlížet doklad.";
            itemProhlizet.Action += new System.ComponentModel.CancelEventHandler(itemProhlizet_OnItemClick);
            itemProhlizet.Group = itemProhlizet.Group | CYVETO.CYVETOFramework.AvSeznamMenu.Item.ItemLocation.ToolBar;

            // The menu sets differ by agenda type: the user's-own variant offers approve and
            // reject, while the other variant offers ending the workflow. Both offer view, print,
            // refresh and refresh with criteria.
            if (m_TypAgendy.Equals(AgWFdoklady.TypAgendy.MojeWFDoklady))
            {
                avMenu.SetItems(new AvItem[] { itemSchvalit, itemZamitnout, itemProhlizet, avMenu.ItemPrint, avMenu.ItemRefresh, avMenu.ItemRefreshCriteria });
            }
            else
            {
                avMenu.SetItems(new AvItem[] { itemUkoncit, itemProhlizet, avMenu.ItemPrint, avMenu.ItemRefresh, avMenu.ItemRefreshCriteria });
            }
            AvMenu = avMenu;

            // Before each refresh, both workflow parameters are reloaded so the menu enabling in
            // Synchronize uses current values.
            avMenu.ItemRefresh.BeforeAction += new System.ComponentModel.CancelEventHandler(ItemRefreshCriteria_BeforeAction);


            ((IDataGridProAgendu)m_SeznamSCudly).SynchronizeEvent += new SynchronizeDelegate(Synchronize);


            AvTrace.WriteToTrace("End AgendaWFdoklady ", this, CYVETO.CYVETOFramework.Session.Current.ID.ToString());
        }

        /// <summary>
        /// Builds the detail area under the grid. It has one tab listing the workflow steps and one
        /// listing notifications, each sorted newest first by interniCas.
        /// </summary>
        public override Control SestavDetail()
        {
            frmGridSeznam seznamKroky = new frmGridSeznam("cWFWorkflowSeznam", 
               new string[]{ "poradi", "stavWorkflow", "kodAkce", "stavKroku", "volitelnyText", "schvalovatel", "interniCas" },
                  new string[] { "Pořadí","Stav","Kód akce", "Stav kroku", "Text", "Schvaluje", "Datum" });

            seznamKroky.LongDateTimeColumns = new string[] { "interniCas" };
            seznamKroky.SetLongDateTimeColumns();

            seznamKroky.Grid.SetSortOrder(new string[] { "interniCas" }, new CYVETO.WinControls.Custom.ColumnSortOrder[] { ColumnSortOrder.Descending });

            AvDetailTabProAgendu detail = new AvDetailTabProAgendu(seznamKroky);
            detail.tabPage1.Text = "WorkFlow";

            frmGridSeznam seznamNotifikace = new frmGridSeznam("cWFNotifikaceSeznam", new string[] { "typNotifikace", "adresatiNotifikace", "textNotifikace", "interniCas" },
                                                                                        new string[] { "Typ", "Adresáti", "Text notifikace", "Datum" });

            seznamNotifikace.LongDateTimeColumns = new string[] { "interniCas" };
            seznamNotifikace.SetLongDateTimeColumns();
            seznamNotifikace.Grid.SetSortOrder(new string[] { "interniCas" }, new CYVETO.WinControls.Custom.ColumnSortOrder[] { ColumnSortOrder.Descending });

            detail.AddFormAsTabPage(seznamNotifikace, "Notifikace");


            ((IDataGridProAgendu)(ISeznamSCudlySeVsemaVlastnostma)Seznam).ObjektProSynchronizaci = detail;
            return detail;
        }

        /// <summary>
        /// Approves the selected order in the workflow. It checks, in order, for a current grid
        /// row, the cWFWorkflow_Schvalit right and moznoProvest, then reloads the order and sends
        /// it to the approval proxy.
        /// </summary>
        public void itemSchvalit_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                // A missing right throws instead of showing a message, so the exception leaves the
                // handler before anything is loaded.
                if (!CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessExecute("cWFWorkflow_Schvalit"))
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");

                if (!moznoProvest(m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cObjectName"].ToString(), "schválit")) return;

                cObjednavka Obj;
                // Only cObjednavka is handled; a row with any other object name passes every check
                // and nothing happens.
                switch (m_CurrentDataRow["cObjectName"].ToString())
                {
                    case "cObjednavka":
                        Obj = new LanbeVan.SmlouvyAObjednavky.cObjednavka(CYVETO.CYVETOFramework.Session.Current.ID);
                        try
                        {
                            Obj = (cObjednavka)Obj.ClientLoad(m_CurrentDataRow["cObject_id"].ToString());
                            SmlouvyAObjednavky.cObjednavkaSingl_Proxy.SchvalitObjednavkuVeWF(Obj, _currentOrgData);
                            // Waits one second after the approval call before showing the message
                            // and reloading the grid.
                            System.Threading.Thread.Sleep(1000);
                            AvMessageBox.Show(String.Format("Objednávka [{0}] byla schválena ve WF.", m_CurrentDataRow["cisloDokladu"].ToString()));
                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception er)
                        {
                            // Any failure while loading or approving is handed to the common user
                            // error handling, and the grid is not refreshed.
                            CYVETOErrors.UserErrors(er, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, this);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Rejects the selected order. After the right and state checks it asks for confirmation,
        /// then opens the rejection form as a modal dialog for the order id.
        /// </summary>
        public void itemZamitnout_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                if (!CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessExecute("cWFWorkflow_Zamitnout"))
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");

                if (!moznoProvest(m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cObjectName"].ToString(), "zamítnout")) return;

                // Answering No ends the handler with no change.
                if (AvMessageBox.Show(string.Format("Opravdu chcete zamítnout doklad číslo [{0}] ?", m_CurrentDataRow["cisloDokladu"].ToString()), NadpisNadAgendou, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                switch (m_CurrentDataRow["cObjectName"].ToString())
                {
                    case "cObjednavka":
                        try
                        {
                            // The form type is resolved by its assembly-qualified name at runtime;
                            // Type.GetType returns null when that type or assembly cannot be
                            // found.
                            Type frmType = Type.GetType("CYVETO.LanbeVan.SmlouvyAObjednavky.frmObjednavkaZamitnuti, caSmlouvyAObjednavky");

                            IDetailForm detailForm = CYVETO.XAMLControls.Agendy.AvItem.VytvorFormZTypu(this, frmType);
                            ((IDetailForm)detailForm).Nacti(m_CurrentDataRow["cObject_id"].ToString(), null);
                            ((IDetailForm)detailForm).ShowAsDialog();
                            // Waits one and a half seconds after the dialog closes, then reloads
                            // the grid, whatever the user did in the dialog.
                            System.Threading.Thread.Sleep(1500);
                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception er)
                        {
                            CYVETOErrors.UserErrors(er, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, this);
                        }
                        break;
                }
            }
        }


        /// <summary>
        /// Ends the selected order's workflow. It checks the right and state, asks for
        /// confirmation, reloads the order, looks up the user's post code and calls the
        /// end-workflow proxy with the employee id.
        /// </summary>
        public void itemUkoncit_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                if (!CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessExecute("cWFWorkflow_Ukoncit"))
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");

                if (!moznoProvest(m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cObjectName"].ToString(), "ukončit")) return;

                if (AvMessageBox.Show(string.Format("Opravdu chcete doklad číslo [{0}] ukončit we workflow ?", m_CurrentDataRow["cisloDokladu"].ToString()), NadpisNadAgendou, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;

                cObjednavka Obj;
                switch (m_CurrentDataRow["cObjectName"].ToString())
                {

                    case "cObjednavka":
                        Obj = new LanbeVan.SmlouvyAObjednavky.cObjednavka(CYVETO.CYVETOFramework.Session.Current.ID);
                        try
                        {
                            Obj = (cObjednavka)Obj.ClientLoad(m_CurrentDataRow["cObject_id"].ToString());
                            // Stays null when the employee has no post row, and is passed as null
                            // to the proxy; the constructor uses "0000" in that situation instead.
                            string kodMista = null;

                            DataTable dtFunkcniMisto = cBaseDataCommunication.VratTabulkuZSQL(Session.Current.CZamestnanec_id.ToString(), "cFunkcniMistoForWF", CYVETO.CYVETOFramework.Session.Current.ID);

                            if (dtFunkcniMisto != null && dtFunkcniMisto.Rows.Count > 0)
                            {
                                kodMista = dtFunkcniMisto.Rows[0]["kodMista"].ToString();
                                if (string.IsNullOrEmpty(kodMista))
                                {
                                    // Thrown inside the try block, so it reaches the common error
                                    // handling below, not the caller.
                                    throw new OnlyMessageBoxException(
                                        string.Format("Nenalezeno funkční místo pro uživatele [{0}].\nObjednávku nelze ukončit.", CYVETO.CYVETOFramework.Session.Current.LoginName.ToString())
                                        );
                                }
                                else
                                {
                                    // Same four-character trimming as in the constructor.
                                    kodMista = kodMista.Substring(kodMista.Length - 4, 4);//orezu kuli podtrzitku
                                }
                            }

                            SmlouvyAObjednavky.cObjednavkaSingl_Proxy.UkoncitObjednavkuVeWF(Obj, CYVETO.CYVETOFramework.Session.Current.CZamestnanec_id, kodMista);
                            // The message takes its number from the reloaded order, not from the
                            // grid row.
                            AvMessageBox.Show(String.Format("Objednávka [{0}] byla ukončena ve WF.", Obj.Cislo.ToString()), 
                                NadpisNadAgendou, MessageBoxButtons.OK, MessageBoxIcon.Information);

                            m_SeznamSCudly.RefreshDataset();
                        }
                        catch (Exception er)
                        {
                            CYVETOErrors.UserErrors(er, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, this);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the selected document read-only. Both the grid's row number and the number cached
        /// by Synchronize must be set.
        /// </summary>
        public void itemProhlizet_OnItemClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_SeznamSCudly.CurrentRowNumber > -1)
            {
                if (!CYVETO.CYVETOFramework.Session.Current.Rights.IsAccessExecute("cWFWorkflow_Prohlizet"))
                    throw new AccessDeniedException("Přístup k funkci odmítnut.");
                if (m_CurrentRowNumber > -1)
                {
                    zobrazDoklad(m_CurrentDataRow["cObjectName"].ToString(), m_CurrentDataRow["cObject_id"].ToString(), m_CurrentDataRow["cisloDokladu"].ToString());
                }
            }
        }

        /// <summary>
        /// Handler for the grid's synchronize event. It caches the row and its number, then sets
        /// which menu items are enabled for that row.
        /// </summary>
        public void Synchronize(string UID, DataRow dr)
        {
            if (m_SeznamSCudly != null)
                m_CurrentRowNumber = m_SeznamSCudly.CurrentRowNumber;
            m_CurrentDataRow = dr;

            // With no row, every action item and printing are disabled.
            if (dr == null)
            {
                m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", false);
                m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", false);
                m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", false);
                m_SeznamSCudly.SetEnableOnMenuItem("PROHLIZET", false);
                m_SeznamSCudly.SetEnableOnMenuItem("PRINT", false);

            }
            else
            {
                // Rows in the Added, Deleted or Detached state leave the menu exactly as the
                // previous row left it.
                if (dr.RowState == DataRowState.Unchanged || dr.RowState == DataRowState.Modified)
                {
                    // If either parameter is the text "false", viewing and printing are disabled
                    // along with the workflow actions.
                    if (pouzit_wf.Equals("false") || _cParametrOOSOSchvalitObjednavku.Hodnota.ToString().Equals("false"))
                    {
                        m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", false);
                        m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", false);
                        m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", false);
                        m_SeznamSCudly.SetEnableOnMenuItem("PROHLIZET", false);
                        m_SeznamSCudly.SetEnableOnMenuItem("PRINT", false);
                    }
                    else
                    {
                        // The workflow actions need stavWf equal to "W". An order also needs
                        // stavDokladuKod equal to "V"; a row of any other object name passes on
                        // "W" alone, and a DBNull value never equals the string.
                        if (!m_CurrentDataRow["stavWf"].Equals("W") ||
                            (m_CurrentDataRow["cObjectName"].Equals("cObjednavka") && !m_CurrentDataRow["stavDokladuKod"].Equals("V")))
                        {
                            m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", false);
                            m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", false);
                        }
                        else
                        {
                            m_SeznamSCudly.SetEnableOnMenuItem("SCHALIT_WF", true);
                            m_SeznamSCudly.SetEnableOnMenuItem("ZAMITNOUT_WF", true);
                            m_SeznamSCudly.SetEnableOnMenuItem("UKONCIT_WF", true);
                        }
                        // With the parameters on, view and print stay enabled even when the
                        // workflow actions are off.
                        m_SeznamSCudly.SetEnableOnMenuItem("PROHLIZET", true);
                        m_SeznamSCudly.SetEnableOnMenuItem("PRINT", true);
                    }
                }
            }

        }

        /// <summary>
        /// Metoda provede kontrolu, zda je možné vybrany doklad zpracovat pomoci workflow (schválit, zamítnout, ukončit)
        /// 1) pokud je doklad objednavka, kontroluje se nastavení dokladu (stavDokladu == V )
        /// 2) kontrola nastavení parametru "PouzivatWF" pri schvalování
        /// 3) kontrola nastavení parametru "SchvalitObjednavku"  pri schvalování
        /// </summary>
        /// <param name="cObject_id">guid ID dokladu</param>
        /// <param name="cObjectName">typ dokladu ( objednavka, smlouva)</param>
        /// <param name="akce">schvalit / zamítnout / ukončit   -> pouze pro zobrazeni v hlasce</param>
        private bool moznoProvest(string cObject_id, string cObjectName, string akce)
        {
            // Re-reads the current state instead of trusting the grid row, because another user
            // may have changed the order since the list was loaded. Each refusal shows a message,
            // refreshes the current row by its id and returns false.
            switch (cObjectName)
            {
                case "cObjednavka":
                    dtObject = null;
                    dtObject = cBaseDataCommunication.VratTabulkuZSQL(cObject_id, "cObjednavka", Session.Current.ID);
                    // When the order is no longer found, the state check is skipped and only the
                    // parameter checks run.
                    if (dtObject.Rows.Count > 0)
                    {
                        drObject = dtObject.Rows[0];
                        // "V".IndexOf(code) returns -1 for any code other than "V" or an empty
                        // string. For example, "X" is refused, "V" passes, and "" also passes;
                        // stavWf must be "W" as well.
                        if ("V".IndexOf(drObject["kodStavu"].ToString()) == -1 || !drObject["stavWf"].ToString().Equals("W"))//"V" je mozný stav, je schvalena a nereservovana
                        {
                            AvMessageBox.Show("Vybraný doklad nelze " + akce + " ve workflow,\n" +
                             "neboť její stav byl změnen jiným uživatelem.", NadpisNadAgendou, MessageBoxButtons.OK, MessageBoxIcon.Information);

                            m_SeznamSCudly.RefreshRow(m_CurrentDataRow["id"].ToString());
                            return false;
                        }
                    }
                    break;
            }
            // The parameter is reloaded here, so this check and the later menu enabling both use
            // the fresh value.
            pouzit_wf = cParametr.DejHodnotu("OO", "GC", "PouzivatWF", CYVETO.CYVETOFramework.Session.Current.ID);
            if (pouzit_wf.Equals("false"))
            {
                AvMessageBox.Show("Vybraný doklad nelze schválit ve workflow,\n" +
                            "neboť není zaškrtnut parametr Používat workflow.", NadpisNadAgendou, MessageBoxButtons.OK, MessageBoxIcon.Information);
                m_SeznamSCudly.RefreshRow(m_CurrentDataRow["id"].ToString());
                return false;
            }

            //kontrola paramentu "Schvalovat objednavku", pokud je postaven je mozno schvalovat doklad v workflow
            _cParametrOOSOSchvalitObjednavku.Reset();
            _cParametrOOSOSchvalitObjednavku = (cParametr)_cParametrOOSOSchvalitObjednavku.ClientLoad("SchvalitObjednavku");
            if (_cParametrOOSOSchvalitObjednavku.Hodnota.ToString().Equals("false"))
            {
                AvMessageBox.Show("Vybraný doklad nelze schválit ve workflow,\n" +
                            "neboť není zaškrtnut parametr Schvalovat objednávku.", NadpisNadAgendou, MessageBoxButtons.OK, MessageBoxIcon.Information);
                m_SeznamSCudly.RefreshRow(m_CurrentDataRow["id"].ToString());
                return false;
            }

            // True only when the order state, if one was found, and both parameters all allow the
            // action.
            return true;
        }

        /// <summary>
        /// Attached to the plain refresh item's BeforeAction, so every refresh first reloads both
        /// parameters; the refresh is never cancelled here.
        /// </summary>
        public void ItemRefreshCriteria_BeforeAction(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _cParametrOOSOSchvalitObjednavku.Reset();
            _cParametrOOSOSchvalitObjednavku = (cParametr)_cParametrOOSOSchvalitObjednavku.ClientLoad("SchvalitObjednavku");
            pouzit_wf = cParametr.DejHodnotu("OO", "GC", "PouzivatWF", CYVETO.CYVETOFramework.Session.Current.ID);
        }

        /// <summary>
        /// Opens a document's form by its object name. Only cObjednavka maps to a form type, so
        /// other names open nothing and show no wait window.
        /// </summary>
        private void zobrazDoklad(string cObjectName, string cObject_id, string cisloDokladu)
        {
            Type frmType = null;

            switch (cObjectName)
            {
                case "cObjednavka":
                    frmType = Type.GetType("CYVETO.LanbeVan.SmlouvyAObjednavky.frmObjednavkaDoklad, caSmlouvyAObjednavky");
                    break;
            }
            if (frmType != null)
            {
                // The wait window's id is kept so that the finally block closes the same window,
                // even when loading the form fails.
                string UIDWaitBox = CekaciOkno.NahodOkno("Načítám doklad č. " + cisloDokladu);
                try
                {
                    IDetailForm detailForm = CYVETO.XAMLControls.Agendy.AvItem.VytvorFormZTypu(this, frmType);
                    ((IDetailForm)detailForm).Nacti(cObject_id, null);
                    ((IDetailForm)detailForm).ShowAsForm(this);
                }
                catch (Exception er)
                {
                    CYVETOErrors.UserErrors(er, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, this);
                }
                finally
                {
                    CekaciOkno.ShodOkno(UIDWaitBox);
                }
            }
        }
    }

}
