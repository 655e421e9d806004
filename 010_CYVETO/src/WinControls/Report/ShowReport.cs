/*
 * Builds and launches reports for agendas. The overloads fill in defaults and chain down to two
 * workers. The first takes a ready DefiniceSestavy and shows it, either in a frmReports form or,
 * when the customization runs with a web interface, by handing the definition and data to the
 * agenda's web extension. The second builds a definition from a grid list: formula fields, titles,
 * orientation and optionally the grid's columns, filter, sort and summaries. History printing
 * loads a table through a stored procedure, and tree printing flattens a TreeView into rows. Both
 * feed these workers. An empty report gives an informational message; any other error goes to
 * CYVETOErrors.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using CYVETO.CYVETOFramework;
using static CYVETO.CYVETOFramework.ReportUtility;
using CYVETO.Sestavy;
using CYVETO.WinControls.Prizpusobeni;
using Exceptions = CYVETO.CYVETOFramework.Exceptions;

namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Summary description for ShowReport.
	/// </summary>
	public class ShowReport
	{
		/// <summary>
		/// Scratch values for PrepareDataTree, shared by all calls; they keep the last path and row
		/// after it returns.
		/// </summary>
		private static string[] col = null;
		private static DataRow dr = null;

		/// <summary>
		/// Private so the class is used only through its static methods.
		/// </summary>
		private ShowReport()
		{
		}

		/// <summary>
		/// The table is added to a new DataSet; DataSet.Tables.Add throws ArgumentException if the
		/// table already belongs to another DataSet.
		/// </summary>
		public static void ReportGrid( PraAgenda agenda, DefiniceSestavy definiceSestavy, DataTable dataSourceTable )
		{
			DataSet dataSource = new DataSet();
			dataSource.Tables.Add( dataSourceTable );

			ReportGrid( agenda, definiceSestavy, dataSource  );
		}

		public static void ReportGrid( PraAgenda agenda, DefiniceSestavy definiceSestavy, DataSet dataSourceDataset )
		{
			ReportGrid( agenda, definiceSestavy, dataSourceDataset, null  );
		}

		/// <summary>
		/// Worker for prepared definitions. It forces ShowEmptyReport off, and then either opens
		/// frmReports or stores parameters for the web action.
		/// </summary>
		public static void ReportGrid( PraAgenda agenda, DefiniceSestavy definiceSestavy, DataSet dataSourceDataset, CancelEventHandler predTiskem  )
		{
            try
            {
                definiceSestavy.ShowEmptyReport = false;

                if (!Prizpusobeni.HlavniTrida.Instance.BezimSWebovymRozhranim)
                {
                    frmReports formReport = new frmReports( agenda );
                    formReport.PrepareTabsAndForms(ref definiceSestavy, dataSourceDataset, null, predTiskem);
                    // When the definition has neither sort nor filter, the report tab handler is
                    // run directly with null sender and args.
                    if (!definiceSestavy.HaveSort && !definiceSestavy.HaveFilter)
                        formReport.AvReportTab_SelectedIndexChanged(null, null);

                    // Only preview output opens the form; other outputs end after preparation.
                    if (Equals(definiceSestavy.ReportOutput, ReportUtility.ReportOutputs.PreviewForm))
                        formReport.ShowAsForm(agenda);
                }
                else
                {
                    parametryProWebAkci(agenda, definiceSestavy, dataSourceDataset);
                }
            }
            catch (Exceptions.EmptyReport e)
            {
                WinControls.Basic.AvMessageBox.Show(e.Message, "Tisk", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception e)
            {
                CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName, agenda);
            }
		} 

		/// <summary>
		/// Defaults: general template, not all columns, portrait, options shown, grid settings
		/// used. Copy() gives a table that belongs to no DataSet, so it can be added to the new one
		/// without touching the grid's data.
		/// </summary>
		public static void ReportGrid( WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly, PraAgenda agenda, String sReportFileName )
		{
			ReportGrid( avSeznamSCudly, agenda, sReportFileName, 
				true, false, true, true, 
				avSeznamSCudly.GetDataTable().Copy(), true, null, null, null, null);
		}

		/// <summary>
		/// Passes no after-print handler.
		/// </summary>
		public static void ReportGrid( WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly, PraAgenda agenda, String sReportFileName,  Boolean bGeneralTemplate, Boolean bZobrazitVsechnySloupce, Boolean bOrientationPortrail, Boolean bZobrazitMoznosti, DataTable dt, Boolean bgrid, String ceskyVyraz, String jmenoSestavy, String titulek, String titulekPopis)
		{
		    ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce,
		               bOrientationPortrail, bZobrazitMoznosti, dt, bgrid, ceskyVyraz, jmenoSestavy, titulek, titulekPopis,
		               null);
		}

		/// <summary>
		/// Passes no explicit summary fields, so the grid's own summaries are used when bgrid is
		/// true.
		/// </summary>
		public static void ReportGrid( WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly, PraAgenda agenda, String sReportFileName, Boolean bGeneralTemplate, Boolean bZobrazitVsechnySloupce, Boolean bOrientationPortrail, Boolean bZobrazitMoznosti, DataTable dt, Boolean bgrid, String ceskyVyraz, String jmenoSestavy, String titulek, String titulekPopis, EventHandler poTisku)
		{
            ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce,
                       bOrientationPortrail, bZobrazitMoznosti, dt, bgrid, ceskyVyraz, jmenoSestavy, titulek,
                       titulekPopis, poTisku, null);
		}

		/// <summary>
		/// dt is wrapped in a new DataSet, so it must not already belong to another one.
		/// </summary>
		public static void ReportGrid( WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly, PraAgenda agenda, String sReportFileName, Boolean bGeneralTemplate, Boolean bZobrazitVsechnySloupce, Boolean bOrientationPortrail, Boolean bZobrazitMoznosti, DataTable dt, Boolean bgrid, String ceskyVyraz, String jmenoSestavy, String titulek, String titulekPopis, EventHandler poTisku, String[] summaryFields)
		{
			DataSet dataSource = new DataSet();
			dataSource.Tables.Add( dt );

			ReportGrid( avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce, bOrientationPortrail, bZobrazitMoznosti, dataSource, bgrid, ceskyVyraz, jmenoSestavy, titulek, titulekPopis, poTisku, summaryFields);
		}

		/// <summary>
		/// Same as the DataTable form but with a ready DataSet; adds no after-print handler.
		/// </summary>
		public static void ReportGrid( WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly, PraAgenda agenda, String sReportFileName, Boolean bGeneralTemplate, Boolean bZobrazitVsechnySloupce, Boolean bOrientationPortrail, Boolean bZobrazitMoznosti, DataSet dataSource, Boolean bgrid, String ceskyVyraz, String jmenoSestavy, String titulek, String titulekPopis)
		{
		    ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce,
		               bOrientationPortrail, bZobrazitMoznosti, dataSource, bgrid, ceskyVyraz, jmenoSestavy, titulek,
		               titulekPopis, null);
		}

		/// <summary>
		/// Adds no explicit summary fields.
		/// </summary>
		public static void ReportGrid( WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly, PraAgenda agenda, String sReportFileName, Boolean bGeneralTemplate, Boolean bZobrazitVsechnySloupce, Boolean bOrientationPortrail, Boolean bZobrazitMoznosti, DataSet dataSource, Boolean bgrid, String ceskyVyraz, String jmenoSestavy, String titulek, String titulekPopis, EventHandler poTisku)
		{
            ReportGrid(avSeznamSCudly, agenda, sReportFileName, bGeneralTemplate, bZobrazitVsechnySloupce,
                       bOrientationPortrail, bZobrazitMoznosti, dataSource, bgrid, ceskyVyraz, jmenoSestavy, titulek,
                       titulekPopis, poTisku, null);
		}

		/// <summary>
		/// Main worker for grid-based reports. It builds a fresh definition for the current
		/// session, user and machine, fills it from the arguments and the list, then shows or
		/// forwards it like the prepared-definition worker.
		/// </summary>
		public static void ReportGrid( WinControls.Prizpusobeni.ISeznamSCudlySeVsemaVlastnostma avSeznamSCudly, PraAgenda agenda, String sReportFileName, Boolean bGeneralTemplate, Boolean bZobrazitVsechnySloupce, Boolean bOrientationPortrail, Boolean bZobrazitMoznosti, DataSet dataSource, Boolean bgrid, String ceskyVyraz, String jmenoSestavy, String titulek, String titulekPopis, EventHandler poTisku, String[] summaryFields)
		{
            try
            {
                Hashtable formulaFields = new Hashtable();
                DefiniceSestavy definiceSestavy = new DefiniceSestavy(Session.Current.ID, Session.Current.CUzivatel_id, Environment.MachineName);

                definiceSestavy.GeneralTemplate = bGeneralTemplate;
                definiceSestavy.PathRpt = sReportFileName;
                // Only landscape is set explicitly; portrait leaves the definition's default
                // orientation.
                if (!bOrientationPortrail)
                    definiceSestavy.ReportPaperOrientation = ReportUtility.ReportPaperOrientations.Landscape;
                definiceSestavy.ObecnaSestava = false;
                definiceSestavy.CisloSestavy = jmenoSestavy;

                // A null or blank filter text still yields a filter_k formula, with a fixed "none"
                // wording.
                if (ceskyVyraz != null && ceskyVyraz.Trim().Length > 0)
                {
                    Utility.AddFormulaField(ref formulaFields, "filter_k", "Filtr sestavy: " + ceskyVyraz.Trim());
                }
                else
                {
                    Utility.AddFormulaField(ref formulaFields, "filter_k", "Filtr sestavy: žádný");
                }

                if (avSeznamSCudly != null)
                {
                    if (avSeznamSCudly.PolozkyProGridReport != null)
                    {
                        string[,] polozkyProGridReport = avSeznamSCudly.PolozkyProGridReport;
                        // Row 0 holds field names and row 1 their values, one pair per column. For
                        // example, {{"a","b"},{"1","2"}} adds a=1 and b=2.
                        for (int i = 0; i < polozkyProGridReport.GetLength( 1 ); i++)
                        {
                            Utility.AddFormulaField(ref formulaFields, polozkyProGridReport[0, i].ToString(),
                                                    polozkyProGridReport[1, i].ToString());
                        }
                   }
                }

                definiceSestavy.FormulaFields = formulaFields;
                definiceSestavy.Titulek = titulek;
                // Only a null title falls back to the agenda label; an empty string is kept as
                // given.
                if (titulek == null)
                    if (agenda != null)
                        definiceSestavy.Titulek = agenda.Label;
                definiceSestavy.TitulekPopis = titulekPopis;

                definiceSestavy.HaveFilter = false;
                definiceSestavy.HaveSort = false;
                definiceSestavy.HaveReport = true;

                definiceSestavy.ShowEmptyReport = false;

                // With bgrid, the grid's columns, filter, sort and SQL panel text are copied into
                // the general report. Explicit summaryFields win over the grid's own.
                if (bgrid)
                {
                    GeneralReport generalReport = definiceSestavy.GeneralReport;

                    if (avSeznamSCudly != null)
                    {
                        generalReport.GridDataSetting = avSeznamSCudly.GetGridColumns();
                        generalReport.GridDataFilter = avSeznamSCudly.GetFilter();
                        generalReport.GridDataSort = avSeznamSCudly.GetSort();
                        generalReport.AgendaDataFilter = avSeznamSCudly.SqlPanelText;
                        if (summaryFields == null)
                            summaryFields = avSeznamSCudly.GetSummaryItem();
                        generalReport.SummaryFields = summaryFields;
                    }

                    generalReport.GridShowAllColumns = bZobrazitVsechnySloupce;
                    // The general report is read, changed and written back, so the changes reach
                    // the definition even if the getter returns a copy.
                    definiceSestavy.GeneralReport = generalReport;
                }

                if (!Prizpusobeni.HlavniTrida.Instance.BezimSWebovymRozhranim)
                {
                    frmReports formReport = new frmReports( agenda );
                    formReport.PrepareTabsAndForms(ref definiceSestavy, dataSource, poTisku);
                    if (!definiceSestavy.HaveSort && !definiceSestavy.HaveFilter)
                        formReport.AvReportTab_SelectedIndexChanged(null, null);

                    if (Equals(definiceSestavy.ReportOutput, ReportUtility.ReportOutputs.PreviewForm))
                        formReport.ShowAsForm(agenda);
                }
                else
                {
                    parametryProWebAkci(agenda, definiceSestavy, dataSource);
                }
            }
            catch( Exceptions.EmptyReport e )
            {
                WinControls.Basic.AvMessageBox.Show(e.Message, "Tisk", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch( Exception e )
            {
                CYVETOErrors.UserErrors(e, Session.Current.ID, Session.Current.LoginName, agenda);
            }
		} 

		public static void TiskHistorie( PraAgenda Agenda, string ProcName, string UID)
		{
            TiskHistorie(Agenda, ProcName, null, null, UID);
		}

		/// <summary>
		/// A throwaway list object is passed only for its list interface and then disposed. Object,
		/// label and print-mode parameters are sent only when historicObjectTable is given.
		/// GeneralHist.rpt is printed without grid settings and with all columns.
		/// </summary>
		public static void TiskHistorie( PraAgenda Agenda, string ProcName, string historicObjectTable, string popisObjektu, string UID)
		{
			WinControls.Agendy.AvSeznamSCudly seznamSCudly = new WinControls.Agendy.AvSeznamSCudly();
			Hashtable additionalParams = new Hashtable();
			if (historicObjectTable != null)
			{
				additionalParams.Add("object", historicObjectTable);
				additionalParams.Add("popisek", popisObjektu);
				additionalParams.Add("tisk", 1);
			}
			// The history rows come from the stored procedure for this UID and session, with no
			// extra where condition.
			DataTable dt = cBaseDataCommunication.VratTabulkuZSQL( UID, ProcName, Session.Current.ID, null, additionalParams );
			ReportGrid( seznamSCudly, Agenda, "GeneralHist.rpt",  false,true,true,false, dt, false, null , null, null, null);
			seznamSCudly.Dispose();
			seznamSCudly = null;
		}

        public static void TiskHistorie(PraAgenda Agenda, string ProcName, string historicObjectTable, string popisObjektu,
                                        string UID, string nazevObjektu)
        {
            TiskHistorie(Agenda, ProcName, historicObjectTable, popisObjektu, UID, nazevObjektu, null);
        }

		public static void TiskHistorie( PraAgenda Agenda, string ProcName, string historicObjectTable, string popisObjektu, string UID , string nazevObjektu, string where)
		{
			WinControls.Agendy.AvSeznamSCudly seznamSCudly = new WinControls.Agendy.AvSeznamSCudly();
			Hashtable additionalParams = new Hashtable();
			if (historicObjectTable != null)
			{
				additionalParams.Add("object", historicObjectTable);
				additionalParams.Add("popisek", popisObjektu);
				additionalParams.Add("nazev", nazevObjektu);
			    // Print mode 2 signals a where condition; mode 1 is used when there is none.
			    additionalParams.Add("tisk", string.IsNullOrEmpty(where) ? 1 : 2);
			}
			DataTable dt = cBaseDataCommunication.VratTabulkuZSQL( UID, ProcName, Session.Current.ID, where, additionalParams );
			ReportGrid( seznamSCudly, Agenda, "GeneralHist.rpt", false,true,true,false, dt, false, null , null, null, null);
			seznamSCudly.Dispose();
			seznamSCudly = null;
		}

        public static void TiskTree(TreeView tree, PraAgenda agenda)
		{
            TiskTree(tree, agenda, null);
		}

        /// <summary>
        /// Fills a "Tree" table with ten string columns, Node0 to Node9, one row per node. It then
        /// prints Tree.rpt without frames or grid in portrait through the prepared-definition
        /// worker.
        /// </summary>
        public static void TiskTree(TreeView tree, PraAgenda agenda, String jmenoSestavy)
		{
			DataSet dataSource = new DataSet();

			DataTable dataTableTree = new DataTable("Tree");

			// Each path segment takes its own column, so node paths may be at most ten levels
			// deep.
			for (int i = 0; i < 10; i++)
				dataTableTree.Columns.Add( "Node" + i.ToString(), Type.GetType("System.String")  );

			PrepareDataTree( tree.Nodes, dataTableTree );

			dataSource.Tables.Add( dataTableTree );

			DefiniceSestavy definiceSestavy = new DefiniceSestavy(Session.Current.ID, Session.Current.CUzivatel_id, Environment.MachineName);
            definiceSestavy.PathRpt = "Tree.rpt";
		    definiceSestavy.CisloSestavy = jmenoSestavy;
			definiceSestavy.GeneralTemplate = false;
            // Uses the agenda heading as title only when the agenda and its heading are both
            // non-null.
            if (agenda != null)
                if (agenda.NadpisNadAgendou != null)
                    definiceSestavy.Titulek = agenda.NadpisNadAgendou;

			GeneralReport generalReport = definiceSestavy.GeneralReport;
			generalReport.ShowReportFrames = false;
			generalReport.ShowReportGrid = false;
			definiceSestavy.GeneralReport = generalReport;

			definiceSestavy.HaveFilter = false;
			definiceSestavy.HaveSort = false;
			definiceSestavy.HaveReport = true;
			definiceSestavy.ReportPaperOrientation = ReportUtility.ReportPaperOrientations.Portrail;

			ReportGrid( agenda, definiceSestavy, dataSource );
		}


		/// <summary>
		/// Walks the tree depth first, parent before children, adding one row per node. Its
		/// FullPath is split on backslash, for example "Root\Child\Leaf" gives Node0=Root,
		/// Node1=Child, Node2=Leaf. FullPath joins with the TreeView's PathSeparator, whose default
		/// is a backslash.
		/// </summary>
		private static void PrepareDataTree( TreeNodeCollection nodes, DataTable dataTableTree )
		{
			foreach (TreeNode aTreeNode in nodes)
			{
				col = aTreeNode.FullPath.Split(Convert.ToChar(@"\"));
				dr = dataTableTree.NewRow();
				for (int i = 0; i < col.Length; i++)
					dr[i] = col[i];
				dataTableTree.Rows.Add( dr );
				if( aTreeNode.Nodes.Count > 0 )
					PrepareDataTree( aTreeNode.Nodes, dataTableTree );
			}
		}
        
        /// <summary>
        /// Stores the definition and data set on the agenda's web extension along with the control
        /// that renders them; the agenda and its WebovaNadstavba must be non-null here.
        /// </summary>
        private static void parametryProWebAkci(PraAgenda agenda, DefiniceSestavy definiceSestavy, DataSet dsSource)
        {
            agenda.WebovaNadstavba.ParametryProAkci = new Object []{definiceSestavy, dsSource };
            agenda.WebovaNadstavba.WusrControlProAkci = "Sestavy/wusrObecnaSestava.ascx";
        }
	}
}
