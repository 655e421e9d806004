/*
 * Hosts a report as a tabbed form with a filter page, a sort page and a preview page, and builds
 * the report when the preview page is selected. PrepareTabsAndForms must run first: it loads the
 * report definition, adds only the pages that definition asks for, fills the shared formula fields
 * and creates either a Crystal Reports preview or a browser preview. Selecting the preview page
 * copies the filter and sort settings into the definition and runs loadAndFinishReportThread,
 * either inline or on nacitaniThread. That method builds the report object and hands the display
 * step back to the UI thread. The loading state (cursor, caption suffix, preview enabled, the
 * outside loading indicator) always goes through nastavProbihaNacitaniDat. Cancelling or closing
 * aborts the worker, replaces guidForThread so a late result is ignored, and asks the server to
 * stop the SQL process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using CYVETO.Sys;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Utils;
using CYVETO.CYVETOFramework;
using static CYVETO.CYVETOFramework.Utils;
using CYVETO.Sestavy;
using CrystalDecisions.CrystalReports.Engine;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Agendy;
using System.ComponentModel;
using System.Data;
using System.Threading;
using AxSHDocVw;

namespace CYVETO.WinControls.Report
{
	/// <summary>
	/// Summary description for frmReports.
	/// </summary>
	public class frmReports : CYVETO.WinControls.Custom.AvFormBasedOnUserControl, CYVETO.WinControls.Interfaces.IDetailForm, IOptionToXML
	{
		#region private vars

		/// <summary>
		/// Tab host whose pages are added in PrepareTabsAndForms only when the definition has a
		/// filter, a sort or a report; its SelectedIndexChanged handler drives report building.
		/// </summary>
		private CYVETO.WinControls.Basic.AvTabControl avReportTab;
		private System.Windows.Forms.TabPage tabFilter;
		private System.Windows.Forms.TabPage tabSort;
		public System.Windows.Forms.TabPage tabReport;
		/// <summary>
		/// Created anew by each PrepareTabsAndForms; after a build, prepateReport reads the data
		/// source, paper size and filter flag back from it.
		/// </summary>
		private CYVETO.Sestavy.ReturnReport returnReport = null;
		private CYVETO.Sestavy.DefiniceSestavy definiceSestavy = null;
		/// <summary>
		/// Optional caller-supplied data. A filter's DataSourceProSestavu may replace it, and after
		/// each build it is overwritten with the data the report actually used.
		/// </summary>
		private System.Data.DataSet dataSource = null;
		/// <summary>
		/// Accumulated with += on every PrepareTabsAndForms call, while afterPrint is overwritten;
		/// both are attached to each newly created preview.
		/// </summary>
		private System.ComponentModel.CancelEventHandler beforePrint;
		private string paperSize = "A4";
		private bool isFilterOnReport = false;
		/// <summary>
		/// Report object produced by prepateReport; it is handed to the preview and released
		/// through Utility.DisposeReportDocument.
		/// </summary>
		private object reportObject = null;
		/// <summary>
		/// Holds either a frmReportPreviewRpt or a frmReportPreviewBrowser; members common to both
		/// are reached by casting to frmReportPreview.
		/// </summary>
		public object FrmReportPreviewWindow = null;
		private frmSort frmSort = null;
		/// <summary>
		/// Filter control placed on the filter page; it is reset to null when the definition has no
		/// report.
		/// </summary>
		private CYVETO.WinControls.Prizpusobeni.IfrmReportsSeVsemaVlastnostma frmFilter = null;
		/// <summary>
		/// Only when this is true and the definition's format is Rpt is the Crystal preview used;
		/// every other combination gets the browser preview.
		/// </summary>
		private bool isCrystalReports = true;
		private CYVETO.CYVETOFramework.PraAgenda agenda = null;
		private System.EventHandler afterPrint = null;
		/// <summary>
		/// File name reported by the preview after ShowReport; it is deleted before the next build
		/// and when objects are disposed.
		/// </summary>
		private string reportFileName = null;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Created only for the Crystal preview; it polls every 500 ms until a page is shown, then
		/// ends the loading state.
		/// </summary>
		private System.Windows.Forms.Timer timerProUkonceniNac;
		/// <summary>
		/// Identifies the build currently allowed to report back; a build only resets the loading
		/// state or shows errors while this still equals its own GUID.
		/// </summary>
		string guidForThread = null;

		/// <summary>
		/// Loading state last applied to the UI; it is changed only in
		/// nastavProbihaNacitaniDatVInvoke.
		/// </summary>
		private bool probihaNacitani = false;
		/// <summary>
		/// Optional outside indicator; it is notified only when the applied loading state actually
		/// changes.
		/// </summary>
		public CYVETO.WinControls.Agendy.AvTreeViewSCudly ObjectProZapinaniNacitani;
		private System.Threading.Thread nacitaniThread;
		/// <summary>
		/// Caption without the loading suffix, so the suffix can be removed again when loading
		/// ends.
		/// </summary>
		private string myNadpisNadForm = "";
		/// <summary>
		/// Together with tmpText, carries the arguments of nastavProbihaNacitaniDat into the
		/// parameterless method that is invoked on the UI thread.
		/// </summary>
		private bool tmpProbiha = false;
		private string tmpText = null;
		/// <summary>
		/// True while this code switches tabs itself, so the SelectedIndexChanged handler does not
		/// start another build.
		/// </summary>
		private bool nastavujuZevnitr = false;
		#endregion


		#region constructor and  destructor
		/// <summary>
		/// The agenda may be null; it feeds the caption and the XML option lookups.
		/// </summary>
		public frmReports(CYVETO.CYVETOFramework.PraAgenda agenda)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.agenda = agenda;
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
		#endregion

		#region control zazalozkovani

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.avReportTab = new CYVETO.WinControls.Basic.AvTabControl();
			this.tabFilter = new System.Windows.Forms.TabPage();
			this.tabSort = new System.Windows.Forms.TabPage();
			this.tabReport = new System.Windows.Forms.TabPage();
			this.HorniPanel.SuspendLayout();
			// 
			// DolniPanel
			// 
			this.DolniPanel.BackColor = System.Drawing.SystemColors.Highlight;
			this.DolniPanel.Location = new System.Drawing.Point(0, 464);
			this.DolniPanel.Name = "DolniPanel";
			this.DolniPanel.Size = new System.Drawing.Size(808, 8);
			// 
			// HorniPanel
			// 
			this.HorniPanel.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.HorniPanel.Controls.Add(this.avReportTab);
			this.HorniPanel.Name = "HorniPanel";
			this.HorniPanel.Size = new System.Drawing.Size(808, 464);
			// 
			// AvReportTab
			// 
			this.avReportTab.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.avReportTab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.avReportTab.Location = new System.Drawing.Point(0, 0);
			this.avReportTab.Name = "avReportTab";
			this.avReportTab.SelectedIndex = 0;
			this.avReportTab.Size = new System.Drawing.Size(808, 464);
			this.avReportTab.TabIndex = 0;
			this.avReportTab.SelectedIndexChanged += new System.EventHandler(this.AvReportTab_SelectedIndexChanged);
			// 
			// TabFilter
			// 
			this.tabFilter.Location = new System.Drawing.Point(4, 4);
			this.tabFilter.Name = "tabFilter";
			this.tabFilter.Size = new System.Drawing.Size(800, 406);
			this.tabFilter.TabIndex = 0;
			this.tabFilter.Text = "Výběrová kritéria";
			// 
			// TabSort
			// 
			this.tabSort.Location = new System.Drawing.Point(4, 4);
			this.tabSort.Name = "tabSort";
			this.tabSort.Size = new System.Drawing.Size(800, 406);
			this.tabSort.TabIndex = 1;
			this.tabSort.Text = "Třídící kritéria";
			// 
			// TabReport
			// 
			this.tabReport.Location = new System.Drawing.Point(4, 4);
			this.tabReport.Name = "tabReport";
			this.tabReport.Size = new System.Drawing.Size(800, 406);
			this.tabReport.TabIndex = 2;
			this.tabReport.Text = "Náhled";
			// 
			// frmReports
			// 
			this.Name = "frmReports";
			this.Size = new System.Drawing.Size(900, 700);
			this.ClosingForm += new System.ComponentModel.CancelEventHandler(this.frmReports_ClosingForm);
			this.HorniPanel.ResumeLayout(false);

		}
		#endregion

		#endregion


		#region metody xml ctenia a zapisovania
		/// <summary>
		/// Persists the settings of every option-aware control inside the current filter; does
		/// nothing when there is no filter.
		/// </summary>
		public void SaveOptionToXML() 
		{						
			if (frmFilter != null)				
				recSaveOptionToXML(frmFilter as Control, 0);									
		}


		/// <summary>
		/// Restores filter control settings from XML in the same way SaveOptionToXML stores them;
		/// does nothing without a filter.
		/// </summary>
		public void ReadOptionFromXML()
		{			
			if (frmFilter != null) 
				recReadOptionFromXML(frmFilter as Control, 0);			
		}


		/// <summary>
		/// A control that implements IOptionToXML saves itself, and its children are not visited.
		/// Any other control is descended into while uroven &lt; 4. Starting at 0 from the filter,
		/// the call at uroven 4 still checks its children, so controls up to five levels below the
		/// filter are reached. The first exception stops the walk and is reported.
		/// </summary>
		private void recSaveOptionToXML(Control ctrl, int uroven)
		{
			
			try 
			{
			foreach (Control c in ctrl.Controls) 
			{
			if (c is IOptionToXML) 
			((IOptionToXML)c).SaveOptionToXML();					
			else				
			{			
					if (uroven < 4)
					recSaveOptionToXML(c, uroven + 1);
			}
			}

			}
			catch (Exception ex) 
			{			
				
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}

		}


		/// <summary>
		/// Mirror of recSaveOptionToXML with the same depth limit and stopping rule, calling
		/// ReadOptionFromXML instead.
		/// </summary>
		private void recReadOptionFromXML(Control ctrl, int uroven)
		{
			
			try 
			{

			foreach (Control c in ctrl.Controls) 
			{	
			if (c is IOptionToXML)			
			((IOptionToXML)c).ReadOptionFromXML();

			else				
			{				
					if (uroven < 4)
					recReadOptionFromXML(c, uroven + 1);
			}
			}

			}
			catch (Exception ex) 
			{
				
				CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}
		#endregion


		#region public metody


		public void Nacti(string uid, DataRow dr) 
		{}


		/// <summary>
		/// Loads the definition by procedure id for the current session, user and machine, then
		/// runs the full preparation with no data source and no print handlers.
		/// </summary>
		public void PrepareTabsAndForms(string IDProc)
		{
			DefiniceSestavy ds =new DefiniceSestavy(Session.Current.ID, 
				Session.Current.CUzivatel_id, 
				Environment.MachineName); 

			ds = CYVETOFramework.cDefiniceSestavySingl_Proxy.LoadDefiniciSestavyZIDProc(ds, IDProc);

			PrepareTabsAndForms(ref ds);
		
		}


		/// <summary>
		/// The overload chain fills the missing arguments with null, down to the four-argument
		/// version that does the work.
		/// </summary>
		public void PrepareTabsAndForms(ref DefiniceSestavy definiceSestavy)
		{
			PrepareTabsAndForms(ref definiceSestavy, null);
		}


		public void PrepareTabsAndForms(ref DefiniceSestavy definiceSestavy, System.Data.DataSet dataSource)
		{
			PrepareTabsAndForms(ref definiceSestavy, dataSource, null);
		}


		public void PrepareTabsAndForms(ref DefiniceSestavy definiceSestavy, System.Data.DataSet dataSource, EventHandler poTisku)
		{
			PrepareTabsAndForms(ref definiceSestavy, dataSource, poTisku, null);
		}


		/// <summary>
		/// Rebuilds the whole form for a definition. The order matters: the old filter's options
		/// are saved before it is replaced, the pages are cleared, the filter and sort pages are
		/// rebuilt, formula fields are added, the preview is created, and only then are options
		/// read back into the new filter.
		/// </summary>
		public void PrepareTabsAndForms(ref DefiniceSestavy definiceSestavy, System.Data.DataSet dataSource, EventHandler poTisku, System.ComponentModel.CancelEventHandler predTiskem)
		{
			// Runs while frmFilter still refers to the previous filter, so that filter's settings
			// are written before it is replaced.
			SaveOptionToXML();

			// Adding a null handler leaves beforePrint unchanged.
			this.beforePrint += predTiskem;
			this.afterPrint = poTisku;

			this.dataSource = dataSource;
			
			this.definiceSestavy = definiceSestavy;
			this.isCrystalReports = ReportUtility.IsCrystalReports();

			this.UkazSpodniCudly(false);
			this.HorniPanel.Dock = DockStyle.Fill;
			// Passed by ref, so the definition's processing side and format may be changed before
			// the format is tested when the preview is chosen.
			ReportUtility.SetSideProcessingAndFormat(ref this.definiceSestavy);
			// Removes all pages, so a repeated preparation starts from an empty tab control.
			ClearAllControls();

            Control tmpFilter;
			Hashtable hFormulaFields;
			string organizace;
			DataTable tbOrgToPrint;
			string nadpis;

			#region Novy filtr na sestavy
			// For the cEM21 and cEM21a filters, the current filter values are stored here, before
			// the filter is replaced, and are restored further below through GetSavedFilterValues.
			if (frmFilter != null)
			{
				if (frmFilter.ProceduraSestavy != null)
				{
					if ((frmFilter.ProceduraSestavy == "cEM21") && (frmFilter.ToString().IndexOf("frmEM21") > -1)) 
					{
						frmFilter.SetSaveFilterValues();
					}
				}


				if (frmFilter.ProceduraSestavy != null)
				{
					if ((frmFilter.ProceduraSestavy == "cEM21a") && (frmFilter.ToString().IndexOf("frmEM21a") > -1)) 
					{
						frmFilter.SetSaveFilterValues();
					}
				}
			}

			// A general report gets the shared filter filled from the definition; any other report
			// asks ObjektProStareSestavy, which receives the definition by ref. When neither
			// applies, frmFilter keeps its previous value.
			if (this.definiceSestavy.HaveFilter)
			{
				if (this.definiceSestavy.ObecnaSestava)
				{
					frmFilter = HlavniTrida.Instance.VratFrmReports();
					frmFilter.NactiSeZDefiniceSestavy(this.definiceSestavy);
				}
				else if(HlavniTrida.Instance.ObjektProStareSestavy != null)
				{
					frmFilter = HlavniTrida.Instance.ObjektProStareSestavy.ReturnFilter(ref this.definiceSestavy);
				}
			

				// Tested again because ReturnFilter can change the definition through the ref
				// argument.
				if (this.definiceSestavy.HaveFilter)
				{
					tmpFilter = frmFilter as Control;
					tmpFilter.Top = 0;
					tmpFilter.Left= 0;
					tmpFilter.Dock = DockStyle.Fill;
					this.tabFilter.Controls.Add(tmpFilter);
					this.avReportTab.Controls.Add(this.tabFilter);
				}
			}

			if (this.definiceSestavy.HaveSort)
			{
				this.frmSort = new frmSort(null, null, this.definiceSestavy);

				this.frmSort.Top = 0;
				this.frmSort.Left= 0;
				this.frmSort.Dock = DockStyle.Fill;
				this.tabSort.Controls.Add(this.frmSort);
				this.avReportTab.Controls.Add(this.tabSort);
			}

			// Without a report page, the filter is dropped and the method returns before formula
			// fields, the preview and the caption are set up.
			if (this.definiceSestavy.HaveReport)
			{
				this.avReportTab.Controls.Add(this.tabReport);
			}
			else
			{
				this.frmFilter = null;
				return;
			}
			#endregion


			// When the definition already has formula fields, that same Hashtable is extended, so
			// the additions below land directly in the definition's table.
			hFormulaFields = new Hashtable();

			if (this.definiceSestavy.FormulaFields != null)
			{
				hFormulaFields = this.definiceSestavy.FormulaFields;
			}

			if (hFormulaFields != null)
			{
				organizace = ""; 
				DBGuid stred = Session.Current.CStredisko_id;
				// Bez databáze (místní režim) není odkud organizaci zjistit: zůstane prázdná.
				tbOrgToPrint = Enviroment.BezimBezDatabaze ? new DataTable() : cBaseDataCommunication.VratTabulkuZSQL(stred.ToString(), "cOrganizaceToPrint", Session.Current.ID);

				if (tbOrgToPrint.Rows.Count > 0)
				{
					organizace =  tbOrgToPrint.Rows[0]["uplnyNazevUtvaru"] != DBNull.Value ? tbOrgToPrint.Rows[0]["uplnyNazevUtvaru"].ToString() : "";
				}
				Utility.AddFormulaField(ref hFormulaFields, "organizace", organizace);

				DBString ico = Session.Current.ICO;
				Utility.AddFormulaField(ref hFormulaFields, "ico", ico.ToString());

				Utility.AddFormulaField(ref hFormulaFields, "t1",  this.definiceSestavy.TitulekPopis);
				DBString jmenoUzivatele = Session.Current.JmenoZamestnance;
				Utility.AddFormulaField(ref hFormulaFields, "autor", jmenoUzivatele.ToString());
				// Example: login "novak" and name "Jan Novák" give "Vytiskl: novak, Jan Novák".
				Utility.AddFormulaField(ref hFormulaFields, "vytiskl", "Vytiskl: " + Session.Current.LoginName.ToString() + ", " + Session.Current.JmenoZamestnance.ToString());

				
				DBString adresa = Session.Current.UliceUtvaru;
				Utility.AddFormulaField(ref hFormulaFields, "ulice", adresa.ToString());

                // Joined as "name, street, postcode town", for example "Úřad, Hlavní 1, 11000
                // Praha".
                Utility.AddFormulaField(ref hFormulaFields, "celaAdresa", Session.Current.NazevUtvaru.ToString()+", "+
                                                                           Session.Current.UliceUtvaru.ToString()+", "+
                                                                           Session.Current.PSCUtvaru.ToString()+" "+
                                                                           Session.Current.NazevObceUtvaru.ToString() );

				DBString nazevObce = Session.Current.NazevObceUtvaru;
				Utility.AddFormulaField(ref hFormulaFields, "obec", nazevObce.ToString());

				DBString psc = Session.Current.PSCUtvaru;
				Utility.AddFormulaField(ref hFormulaFields, "psc", psc.ToString());

				DBString stat = Session.Current.StatUtvaru;
				Utility.AddFormulaField(ref hFormulaFields, "stat", stat.ToString());

				Utility.AddFormulaField(ref hFormulaFields, "AppID", CYVETOAplication.Instance.ApplicationIdentifier.ToString());

				DBString idproc = this.definiceSestavy.IDProc;
				Utility.AddFormulaField(ref hFormulaFields,"StoredProcedure",   idproc.ToString());
				this.definiceSestavy.FormulaFields = hFormulaFields;

			}


			if (this.avReportTab.TabPages.Count > 0)
			{
				this.avReportTab.SelectedIndex = 0;
			}


			// A previous preview is disposed and its file deleted only when it is of the same kind
			// as the new one; a new preview is created in either case and the caller's print
			// handlers are attached to it.
			if(this.isCrystalReports && this.definiceSestavy.ReportFormat.Equals(ReportUtility.ReportFormats.Rpt))
			{
				if(this.FrmReportPreviewWindow != null && this.FrmReportPreviewWindow is frmReportPreviewRpt)
				{
					Utility.DisposeReportDocument(this.reportObject);
					Utility.DeleteReportFile(this.reportFileName);
					this.FrmReportPreviewWindow = null;
				}

				this.FrmReportPreviewWindow = new frmReportPreviewRpt();
				((frmReportPreviewRpt)this.FrmReportPreviewWindow).AfterPrint +=  this.afterPrint;
				((frmReportPreviewRpt)this.FrmReportPreviewWindow).BeforePrint +=  this.beforePrint;
			}
			else
			{
				if(this.FrmReportPreviewWindow != null && this.FrmReportPreviewWindow is frmReportPreviewBrowser)
				{
					((frmReportPreviewBrowser)this.FrmReportPreviewWindow).WebBrowser.DisposeWebDocument();
					Utility.DeleteReportFile(this.reportFileName);
					this.FrmReportPreviewWindow = null;
				}

				this.FrmReportPreviewWindow = new frmReportPreviewBrowser();

				((frmReportPreviewBrowser)this.FrmReportPreviewWindow).AfterPrint +=  this.afterPrint;
				((frmReportPreviewBrowser)this.FrmReportPreviewWindow).BeforePrint +=  this.beforePrint;

			}

			((frmReportPreview)this.FrmReportPreviewWindow).Top = 0;
			((frmReportPreview)this.FrmReportPreviewWindow).Left= 0;
			((frmReportPreview)this.FrmReportPreviewWindow).Dock = DockStyle.Fill;

			// A fresh builder is created for each preparation, so prepateReport never reuses state
			// from an earlier definition.
			this.returnReport = new ReturnReport();
	

			// A null string plus a label gives just the label. Example: label "Sklad" and number 5
			// give "Sklad 5"; without an agenda the caption is " 5". Setting NadpisNadForm also
			// stores the plain caption for later suffixing.
			nadpis = null;
			if (this.agenda != null) 
			{
				nadpis += agenda.Label;
			}
			if (!this.definiceSestavy.CisloSestavy.IsNull) 
			{
				nadpis += " " + this.definiceSestavy.CisloSestavy.ToString();
			}
			NadpisNadForm = nadpis;

			Int32 height;
			Int32 width;
			//---------------- Pokud je novy filter na sestavu tak  nacte z xml souboru  sestavu, vysku a sirku 
			ReadOptionFromXML();		
	
			// The cEM21/cEM21a filters get their stored values back here. Without a filter the
			// form is sized from the primary screen: 1920×1080 gives height 1080 − 108 = 972 and
			// width 1920 − 640 = 1280.
			if (frmFilter != null)
			{
				if (frmFilter.ProceduraSestavy != null)
				{
					if ((frmFilter.ProceduraSestavy == "cEM21") && (frmFilter.ToString().IndexOf("frmEM21") > -1))
					{
						frmFilter.GetSavedFilterValues(null);
					}
				}


				if (frmFilter.ProceduraSestavy != null)
				{
					if ((frmFilter.ProceduraSestavy == "cEM21a") && (frmFilter.ToString().IndexOf("frmEM21a") > -1)) 
					{
						frmFilter.GetSavedFilterValues(null);
					}
				}


			}

			else
			{			
			height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height / 10);
			width = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width / 3);
			this.Height = height;
			this.Width = width;
			}


		}




		/// <summary>
		/// Clears the page contents first and then removes the pages themselves from the tab
		/// control.
		/// </summary>
		public void ClearAllControls()
		{
			this.tabFilter.Controls.Clear();
			this.tabSort.Controls.Clear();
			this.tabReport.Controls.Clear();
			this.avReportTab.Controls.Clear();
		}


		/// <summary>
		/// Builds the report either on nacitaniThread or inline. Each run takes a new GUID as
		/// guidForThread, and its error and abort paths act only while that GUID is still current.
		/// This keeps an aborted or superseded build from clearing the state of a newer one. The
		/// display step is always passed to placniToTamVInvoke through AvInvoke.
		/// </summary>
		private void loadAndFinishReportThread()
		{
			try
			{
				string myGuid = System.Guid.NewGuid().ToString().ToLower(); 
				this.guidForThread = myGuid;

				try
				{

					// nastavProbihaNacitaniDat marshals to the UI thread itself, so it may be
					// called here from the worker.
					nastavProbihaNacitaniDat(true, null);

					// The slow part: the report object and its data are produced here, off the UI
					// thread when a worker is used.
					this.reportObject = prepateReport(this.definiceSestavy);

					if (FrmReportPreviewWindow != null && this.FrmReportPreviewWindow is frmReportPreviewRpt)
					{
						((frmReportPreviewRpt)this.FrmReportPreviewWindow).DataSource = this.dataSource;
						((frmReportPreviewRpt)this.FrmReportPreviewWindow).PaperSize = this.paperSize;
						((frmReportPreviewRpt)this.FrmReportPreviewWindow).IsFilterOnReport = this.isFilterOnReport;
					}

					if (FrmReportPreviewWindow != null && this.FrmReportPreviewWindow is frmReportPreviewBrowser)
					{
						((frmReportPreviewBrowser)this.FrmReportPreviewWindow).DataSource = this.dataSource;
						((frmReportPreviewBrowser)this.FrmReportPreviewWindow).PaperSize = this.paperSize;
						((frmReportPreviewBrowser)this.FrmReportPreviewWindow).IsFilterOnReport = this.isFilterOnReport;
					}

					// The preview is a control, so showing the report is handed to the UI thread.
					this.AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(placniToTamVInvoke));
				}
				catch (System.Threading.ThreadAbortException)
				{
					// Resetting the abort lets the thread finish normally instead of the exception
					// propagating further.
					CYVETO.Sys.SharedFramework.ResetAbort();

					// pokud bylo stornováno načítání, viz metoda zlikvidujThread(), tak nevolej
					// nastavProbihaNacitaniDat, protože stojí v řadě k prováděni a provede se 
					// proto až se tam doustane a víme, že opravdu nic neprobíhá a tak si může
					// převzít mutex
					if (guidForThread == myGuid)
						nastavProbihaNacitaniDat(false, null);
				}
				catch (Exception ex)
				{
					// Errors of a superseded build are ignored. For the current build, an empty
					// report and a Crystal "Invalid pointer" COM error get their own message,
					// other COM errors show nothing, and everything else is reported as a user
					// error.
					if (guidForThread == myGuid)
					{
						nastavProbihaNacitaniDat(false, null);

						if (ex is CYVETO.CYVETOFramework.Exceptions.EmptyReport)
							AvMessageBox.Show("Sestava neobsahuje žádná data.", "Tisk", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						else if (ex is System.Runtime.InteropServices.COMException)
						{
							// vyjimka se tyka jen CrystalReports
							if (ex.Message.IndexOf("Invalid pointer") > -1)
								AvMessageBox.Show("Sestavu nelze zobrazit.Příliš velké množství dat.", "Tisk", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
							CYVETOFramework.CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, this.Agenda);

						// Back on the UI thread the first page is selected; without a window
						// handle this step is skipped.
						if (this.IsHandleCreated)
						{
							if (this.InvokeRequired)
								this.AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(this.nastavTabIndexNaNulaVlakno));
							else
								nastavTabIndexNaNulaVlakno();
						}
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				CYVETO.Sys.SharedFramework.ResetAbort();
			}
		}


		/// <summary>
		/// Selects the first page, or clears the tab control when no page is left.
		/// </summary>
		private void nastavTabIndexNaNulaVlakno()
		{
			try
			{
				if (avReportTab.TabPages.Count > 0)
					avReportTab.SelectedIndex = 0;
				else
					avReportTab.Controls.Clear();
			}
			catch (Exception ex)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName);
			}
		}

	
		/// <summary>
		/// Fires every 500 ms for the Crystal preview. Once the preview reports a page number of 0
		/// or more, loading ends, which also stops this timer. For the testing user the host form
		/// is then refreshed, held for one second and closed.
		/// </summary>
		private void timerProUkonceniNac_Tick(object sender, EventArgs e)
		{
			if (((frmReportPreview)this.FrmReportPreviewWindow).GetCurrentPageNumber() > -1)
			{

				nastavProbihaNacitaniDat(false, null);
				if (AvTrace.UserType == AvTrace.UserTypeEnum.CYVETOTestingUser)
				{
					if (this.Thisform != null)
					{
						this.Thisform.Refresh();
						Utils.Utils.AvApplicationDoEvents();

						System.Threading.Thread.Sleep(1000);
						Utils.Utils.AvApplicationDoEvents();

						this.Thisform.Close();	 
					}
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread. It marks the creating step, attaches the report to the preview
		/// and shows it, then keeps the generated file name for later deletion. The Crystal preview
		/// leaves loading active until the timer sees a page; the browser preview ends loading in
		/// the finally block.
		/// </summary>
		private void placniToTamVInvoke()
		{
			try
			{
				nastavProbihaNacitaniDat(true, "probíhá vytváření sestavy"); 
				if (this.FrmReportPreviewWindow is frmReportPreviewRpt)
				{
					this.timerProUkonceniNac = new System.Windows.Forms.Timer();	
					this.timerProUkonceniNac.Interval = 500;
					this.timerProUkonceniNac.Tick += new EventHandler(timerProUkonceniNac_Tick);  
					this.timerProUkonceniNac.Start();  
				}
				else
					this.timerProUkonceniNac = null;
		
				((frmReportPreview)this.FrmReportPreviewWindow).ReportObject = this.reportObject;
				((frmReportPreview)this.FrmReportPreviewWindow).DefiniceSestavy = this.definiceSestavy;
				((frmReportPreview)this.FrmReportPreviewWindow).Agenda = this.agenda;
				((frmReportPreview)this.FrmReportPreviewWindow).ShowReport();
				this.reportFileName = ((frmReportPreview)this.FrmReportPreviewWindow).ReportFileName;
			}
			catch (Exception ex)
			{

				nastavProbihaNacitaniDat(false, null);
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
			}
			finally
			{
				if (this.FrmReportPreviewWindow is frmReportPreviewBrowser)
					nastavProbihaNacitaniDat(false, null);
			}
		}


		/// <summary>
		/// The setter also keeps the plain caption, which nastavProbihaNacitaniDatVInvoke restores
		/// before adding any loading suffix.
		/// </summary>
		public override string NadpisNadForm
		{
			get
			{
				return base.NadpisNadForm;
			}

			set
			{
				base.NadpisNadForm = value; 
				myNadpisNadForm = value;
			}
		}

		/// <summary>
		/// Stores the arguments in tmpProbiha and tmpText and applies them on the UI thread,
		/// invoking when called from another thread. Before the window handle exists the fields are
		/// set but nothing is applied.
		/// </summary>
		private void nastavProbihaNacitaniDat(Boolean probiha, String text)
		{
			try
			{
				this.tmpProbiha = probiha;
				this.tmpText = text;
				if (this.IsHandleCreated)
				{
					if (this.InvokeRequired)
						this.AvInvoke(new CYVETO.WinControls.Utils.InvokeDelegates.EmptyDelegate(nastavProbihaNacitaniDatVInvoke));
					else
						nastavProbihaNacitaniDatVInvoke();
				}
			}
			catch (Exception ex)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
			}

		}



		/// <summary>
		/// Applies the stored loading state. Ending it stops the timer and aborts the worker
		/// without the closing flag, so the SQL process is left alone. Starting it shows the wait
		/// cursor. The preview is disabled while loading, and an empty text defaults to "probíhá
		/// načítání sestavy". The caption is rebuilt, for example "Sklad 5 [probíhá načítání
		/// sestavy]" while loading and "Sklad 5" afterwards.
		/// </summary>
		private void nastavProbihaNacitaniDatVInvoke()
		{
			try
			{

				if (!this.tmpProbiha && this.timerProUkonceniNac != null)
				{
						this.timerProUkonceniNac.Stop();
						this.timerProUkonceniNac = null;
				}

				if (!this.tmpProbiha && this.nacitaniThread != null)
					zlikvidujThread(false);

				if (this.tmpProbiha)
				{
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				}
				else
				{
					this.Cursor = Cursors.Default;
				}

					((frmReportPreview)this.FrmReportPreviewWindow).SetEnabled(!this.tmpProbiha);


				if (this.tmpText == null || this.tmpText == "")
					this.tmpText = "probíhá načítání sestavy";

				// Compared before probihaNacitani is updated, so the outside indicator hears only
				// real changes.
				if (this.probihaNacitani != this.tmpProbiha)
					if (this.ObjectProZapinaniNacitani != null)
						this.ObjectProZapinaniNacitani.NastavRucneProbihaNacitaniDat(this.tmpProbiha, this.tmpText);


				this.probihaNacitani = this.tmpProbiha;



				base.NadpisNadForm = myNadpisNadForm;

				if (this.tmpProbiha)
					base.NadpisNadForm += " [" + this.tmpText + "]"; 

			}
			catch (Exception ex)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
			}

		}


		/// <summary>
		/// With zaviraniFormu set during loading, guidForThread is replaced by a value that is not
		/// in GUID form, so no running build matches it any more, and the server-side SQL process
		/// is asked to stop. The worker is then aborted and forgotten. Aborting the current thread
		/// raises ThreadAbortException, which is reset here.
		/// </summary>
		private void zlikvidujThread(Boolean zaviraniFormu)
        {
			try
			{
				if (this.probihaNacitani && zaviraniFormu)
				{
					// změnim guid aby se nedotazoval na výsledek aby šel mutex ostatním vláknům
					this.guidForThread = "kukNaVejfuk"; 

					// ještě ubít sql proces na serveru
					killSQLProcess();
				}
				if (this.nacitaniThread != null)
					this.nacitaniThread.Abort();

				this.nacitaniThread = null;
			}
			catch(System.Threading.ThreadAbortException)
			{
				CYVETO.Sys.SharedFramework.ResetAbort();
			}
            catch (Exception ex)
            {
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
            }
		}


		/// <summary>
		/// Public cancel: ends loading, optionally after informing the user, and asks the server to
		/// stop the SQL process. Does nothing when no loading is under way.
		/// </summary>
		public void UkonciNacitani(Boolean zobrazHlasku)
		{
			try
			{
				if (this.probihaNacitani)
				{
					if (zobrazHlasku)
						AvMessageBox.Show("Právě probíhající načítání sestavy bude ukončeno.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					// pokud se označí ukončení načítání tak se uživaji i ostatní body, které v době, kdy
					// dotaz sql běží dělat nemůžou
					if (this.probihaNacitani)
					{
						nastavProbihaNacitaniDat(false, null);
						killSQLProcess();
					}
				}
			}
			catch (Exception ex)
			{
				CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
			}
		}


		/// <summary>
		/// Stops the server-side process for the report's stored procedure within the current
		/// session. The name gets the "dsp_" prefix and "_select" suffix only when missing, checked
		/// case-insensitively: "cEM21" becomes "dsp_cEM21_select", while "DSP_x_SELECT" stays as
		/// is. The user label has the form "[login] name". Without a definition or procedure id
		/// nothing is sent.
		/// </summary>
		private void killSQLProcess()
		{
			try
			{
				string nazevProcesu, user;

				if (this.definiceSestavy != null
					&& !definiceSestavy.IDProc.IsNull)
				{
					nazevProcesu = definiceSestavy.IDProc.ToString();

					// přidáme kdyby prefixy chyběly
					if (!nazevProcesu.ToLower().StartsWith("dsp_"))
						nazevProcesu = "dsp_" + nazevProcesu;
					if (!nazevProcesu.ToLower().EndsWith("_select"))
						nazevProcesu = nazevProcesu + "_select";

					user = "";
					// loginName + jmeno zamestnance, ale to jen pro náhled v SQL
					if (!Session.Current.LoginName.IsNull)
						user = user + "[" + Session.Current.LoginName.ToString() + "] "; 
					if (!Session.Current.JmenoZamestnance.IsNull) 
						user += Session.Current.JmenoZamestnance.ToString();

					CYVETOFramework.cBaseDataCommunication.UkonciSQLProcesZaSessionID(nazevProcesu, Session.Current.ID, user);

					Utils.Utils.AvApplicationDoEvents();
				}
			}
			catch (Exception ex)
			{
				CYVETOFramework.CYVETOErrors.UserErrors(ex);
			}
		}


		/// <summary>
		/// Returns true when leaving the preview page may proceed. When not loading, the answer is
		/// always true. When loading and the user agrees, loading ends and the SQL process is
		/// stopped. When the user declines, the preview page is reselected with nastavujuZevnitr
		/// set, so the handler does not react, and false is returned.
		/// </summary>
		private Boolean zeptatAUkoncitNacitani()
		{
			Boolean vyskakovatNaTab0;
			vyskakovatNaTab0 = true;

			if ( (this.probihaNacitani))
			{
			 vyskakovatNaTab0 = (AvMessageBox.Show("Právě probíhá načítání sestavy, přejete si načítání ukončit?", "Info", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);

			// Loading may have ended while the question was on screen; in that case the answer
			// does not matter and true is returned.
			if (this.probihaNacitani)
			{
				if (vyskakovatNaTab0)
				{
					nastavProbihaNacitaniDat(false, null);
					killSQLProcess();
				}
				else
				{
					try
					{
					this.nastavujuZevnitr = true;
					avReportTab.SelectedTab = tabReport;
					}
					catch
					{
					}
					finally
					{
					this.nastavujuZevnitr = false;
					}
				}
			}
			else
				vyskakovatNaTab0  = true;
			}

			return vyskakovatNaTab0;
		}

		/// <summary>
		/// Selecting the preview page prepares the definition from the filter and sort and starts a
		/// build. Selecting any other page empties the preview and releases its objects and files.
		/// Nothing happens while the code switches tabs itself or when there are no pages.
		/// </summary>
		public void AvReportTab_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!this.nastavujuZevnitr && this.avReportTab.TabPages.Count != 0)
			{

				if (!zeptatAUkoncitNacitani())
					return;


				switch(this.avReportTab.TabPages[this.avReportTab.SelectedIndex].Name)
				{
					case "tabReport": 
						// The wait window is identified by the returned GUID and is closed in the
						// finally block on every path, including the early returns.
						string guidUkonceniDialogu = Custom.CekaciOkno.NahodOkno("Probíhá příprava sestavy."); 
						try
						{
							Hashtable hParams;
							
							//print preview

							nastavProbihaNacitaniDat(true, "probíhá příprava sestavy"); 

							hParams = new Hashtable();
							// Filter settings are gathered when a filter exists or when the report
							// is not general; with a null frmFilter nothing is gathered and
							// hParams stays empty.
							if (this.definiceSestavy.HaveFilter || !this.definiceSestavy.ObecnaSestava.ToBoolean())
							{

									if (frmFilter != null)
									{
										// When CheckControl or CriteriaValidated fails, loading
										// ends and the first page is selected. That selection runs
										// this handler again, which clears the preview.
										if(frmFilter.CheckControl())
										{

											frmFilter.SetProcedureParams();

											if (this.frmFilter != null)
											{
												if (frmFilter.FormulaFields != null)
												{
													Hashtable frmReportsFormulas;


													frmReportsFormulas = new Hashtable();
													if (this.definiceSestavy.FormulaFields != null)
													{
														frmReportsFormulas = this.definiceSestavy.FormulaFields;
													}

													// aktualizace a doplneni formulaFields z filtru
													foreach (System.Collections.DictionaryEntry it in frmFilter.FormulaFields)
													{

														if (!frmReportsFormulas.ContainsKey(it.Key))
															Utility.AddFormulaField(ref frmReportsFormulas, it.Key.ToString(), it.Value.ToString());
														else
															frmReportsFormulas[it.Key] = it.Value.ToString();
													}

													definiceSestavy.FormulaFields = frmReportsFormulas;

												}
											}


											if (frmFilter.CriteriaValidated())
											{
												frmFilter.SaveFilter();
												definiceSestavy.WhereProNacteniDatSestavy = frmFilter.Where;
												hParams = frmFilter.AdditionalParms;
												// A non-general report takes its file, title,
												// procedure and orientation from the filter. The
												// filter's print handlers are removed and then added
												// again, so repeated previews leave each handler
												// attached once.
												if(!definiceSestavy.ObecnaSestava)
												{
													definiceSestavy.PathRpt = frmFilter.JmenoRPTFajlu;
													definiceSestavy.Titulek = frmFilter.Titulek;
													definiceSestavy.IDProc = frmFilter.ProceduraSestavy;
													// Orientace stranky
													definiceSestavy.ReportPaperOrientation = frmFilter.PaperOrientation;

													if(this.isCrystalReports && this.definiceSestavy.ReportFormat.Equals(ReportUtility.ReportFormats.Rpt))
													{
														if(this.FrmReportPreviewWindow != null && this.FrmReportPreviewWindow is frmReportPreviewRpt)
														{
															if (frmFilter.AfterPrint != null)
															{
																((frmReportPreviewRpt)this.FrmReportPreviewWindow).AfterPrint -=  frmFilter.AfterPrint;
																((frmReportPreviewRpt)this.FrmReportPreviewWindow).AfterPrint +=  frmFilter.AfterPrint;
															}

															if (frmFilter.BeforePrint != null)
															{
																((frmReportPreviewRpt)this.FrmReportPreviewWindow).BeforePrint -=  frmFilter.BeforePrint;
																((frmReportPreviewRpt)this.FrmReportPreviewWindow).BeforePrint +=  frmFilter.BeforePrint;
															}
														}
													}

													if(this.FrmReportPreviewWindow != null && this.FrmReportPreviewWindow is frmReportPreviewBrowser)
													{
														if (frmFilter.AfterPrint != null)
														{
															((frmReportPreviewBrowser)this.FrmReportPreviewWindow).AfterPrint -=  frmFilter.AfterPrint;
															((frmReportPreviewBrowser)this.FrmReportPreviewWindow).AfterPrint +=  frmFilter.AfterPrint;
														}

														if (frmFilter.BeforePrint != null)
														{
															((frmReportPreviewBrowser)this.FrmReportPreviewWindow).BeforePrint -=  frmFilter.BeforePrint;
															((frmReportPreviewBrowser)this.FrmReportPreviewWindow).BeforePrint +=  frmFilter.BeforePrint;
														}
													}

													// A table supplied by the filter is wrapped in a new
													// DataSet that replaces the data source for this
													// build.
													if (frmFilter.DataSourceProSestavu != null)
													{
														System.Data.DataSet tmpDS = new DataSet();
														tmpDS.Tables.Add(frmFilter.DataSourceProSestavu);
														this.dataSource = tmpDS;
													}
													

													if (this.definiceSestavy.HaveSort)
													{
														Utility.PrepareFormulaFields(frmFilter, ref this.definiceSestavy, this.frmSort.SortKriteriaCzech);
													}
													else
													{
														Utility.PrepareFormulaFields(frmFilter, ref this.definiceSestavy);
													}
												}
												else
												{
						

													Hashtable frmReportsFormulas;
													frmReportsFormulas = new Hashtable(); 

													if (this.definiceSestavy.FormulaFields != null)
													{
														frmReportsFormulas = this.definiceSestavy.FormulaFields;
													}

													if (frmFilter.FiltrKriteriaCzech != null && frmFilter.FiltrKriteriaCzech.Trim().Length > 0)
													{
														Utility.AddFormulaField(ref frmReportsFormulas, "filter_k","Filtr sestavy: "+frmFilter.FiltrKriteriaCzech.Trim());
													}
													else
													{
														Utility.AddFormulaField(ref frmReportsFormulas, "filter_k","Filtr sestavy: žádný");
													}

													if (definiceSestavy.HaveSort)
													{
														if (this.frmSort.SortKriteriaCzech != null)
														{
															Utility.AddFormulaField(ref frmReportsFormulas, "sort_k","Třídění sestavy: "+this.frmSort.SortKriteriaCzech);
														}
														else
														{
															Utility.AddFormulaField(ref frmReportsFormulas, "sort_k","Třídění sestavy: žádné");
														}
													}

													definiceSestavy.FormulaFields = frmReportsFormulas;

													definiceSestavy.Titulek =  frmFilter.Titulek;

													definiceSestavy.CisloSestavy = frmFilter.JmenoSestavy;
													definiceSestavy.PathRpt = frmFilter.JmenoRPTFajlu;
													// Orientace stranky
													definiceSestavy.ReportPaperOrientation = frmFilter.PaperOrientation;
													
												}
											}
											else
											{
												CekaciOkno.ShodOkno(guidUkonceniDialogu);
												nastavProbihaNacitaniDat(false, null);

												this.avReportTab.SelectedIndex = 0;
												return;
											}
										}
										else
										{
											CekaciOkno.ShodOkno(guidUkonceniDialogu);
											nastavProbihaNacitaniDat(false, null);

											this.avReportTab.SelectedIndex = 0;
											return;
										}

									}
								} 
								else
								{
									if (definiceSestavy.ObecnaSestava)
									{
										// A general report without a filter takes its title from
										// the definition's Text.
										@definiceSestavy.Titulek = @definiceSestavy.Text.ToString();
									}

								}


							// Doplnění titulku a jména sestavy do formulaFields
							Hashtable hFormulaFields;
							hFormulaFields = new Hashtable();
							if (@definiceSestavy.FormulaFields != null)
							{
								hFormulaFields = @definiceSestavy.FormulaFields;
							}
							// "t0" carries the title. "jmenoSestavy" gets the configured prefix
							// only when the number does not already contain it: prefix "P" with
							// number "12" gives "P12", while "P12" stays "P12".
							Utility.AddFormulaField(ref hFormulaFields, "t0", @definiceSestavy.Titulek);

							string jmenoSestavy;
							jmenoSestavy = @definiceSestavy.CisloSestavy.ToString();
							if(!@definiceSestavy.CisloSestavy.IsNull)
							{
								if(HlavniTrida.Instance.PrefixProCisloSestavy != null
									&& HlavniTrida.Instance.PrefixProCisloSestavy != ""
									&& @definiceSestavy.CisloSestavy.ToString().IndexOf(HlavniTrida.Instance.PrefixProCisloSestavy) == -1)
								{
									jmenoSestavy = HlavniTrida.Instance.PrefixProCisloSestavy + @definiceSestavy.CisloSestavy.ToString();

								}
							}
							Utility.AddFormulaField(ref hFormulaFields, "jmenoSestavy", jmenoSestavy);

							@definiceSestavy.FormulaFields = hFormulaFields;


							// With sorting, the "order" key is always present, holding " order by
							// <criteria>" or null, and any value the filter put there is
							// overwritten.
							if (@definiceSestavy.HaveSort)
							{
								this.frmSort.SetProcedureParams();

								//Razeni
								if (this.frmSort.SortKriteria!=null)
								{
									if (hParams.ContainsKey("order"))
									{
										hParams["order"] =" order by " + this.frmSort.SortKriteria;
									}
									else
									{
										hParams.Add("order", " order by " + this.frmSort.SortKriteria);
									}
								}
								else
								{
									if (hParams.ContainsKey("order"))
									{
										hParams["order"] =null;
									}
									else
									{
										hParams.Add("order", null);
									}
								}
							}

							// musim to naplnit, nemusí tam být
							this.definiceSestavy.AddpProNacteniDatSestavy = hParams;

							//artificial xml properties 
							if (definiceSestavy.GeneralTemplate)
							{
								string orientace = Utility.ReadOptionFromXML(agenda, "General", "orientace");
								if (orientace != null)
								{
									if (orientace.Equals("0"))
									{
										definiceSestavy.ReportPaperOrientation = ReportUtility.ReportPaperOrientations.Portrait;
									}
									else
									{
										definiceSestavy.ReportPaperOrientation = ReportUtility.ReportPaperOrientations.Landscape;
									}
								}

								GeneralReport greport = new GeneralReport();
								greport = definiceSestavy.GeneralReport;
	
								string link = Utility.ReadOptionFromXML(agenda, "General", "link");
							 	if(link != null)
								{
									if (link.Equals("0"))
									{
										greport.ShowReportGrid = false;
									}
									else
									{
										greport.ShowReportGrid = true;
									}
								}
								else
								{
									greport.ShowReportGrid = false;
								}

								string border = Utility.ReadOptionFromXML(agenda, "General", "border");
								if(border != null)
								{
									if (border.Equals("0"))
									{
										greport.ShowReportFrames = false;
									}
									else
									{
										greport.ShowReportFrames = true;
									}
								}
								else
								{
									greport.ShowReportFrames = false;
								}
								definiceSestavy.GeneralReport = greport;
							}


							// FilterInsane load
							string filterInsaneString = Utility.ReadOptionFromXML(this.agenda, System.IO.Path.GetFileNameWithoutExtension(definiceSestavy.PathRpt.ToString()), "showFilter");
							if(filterInsaneString != null)
							{
								if (filterInsaneString.Equals("0"))
								{
									definiceSestavy.ShowFilter = false;
								}
								else
								{
									definiceSestavy.ShowFilter = true;
								}
							}
							else
							{
								definiceSestavy.ShowFilter = true;
							}

							// A browser preview without a filter or sort page is hidden while it
							// is added, then shown and given a large size.
							if(!this.definiceSestavy.ReportFormat.Equals(ReportUtility.ReportFormats.Rpt) && this.definiceSestavy.HaveFilter == false && this.definiceSestavy.HaveSort == false)
							{
								((frmReportPreviewBrowser)this.FrmReportPreviewWindow).WebBrowser.Visible = false;
							}

							this.tabReport.Controls.Add((frmReportPreview)this.FrmReportPreviewWindow);

							if(!this.definiceSestavy.ReportFormat.Equals(ReportUtility.ReportFormats.Rpt) && this.definiceSestavy.HaveFilter == false && this.definiceSestavy.HaveSort == false)
							{
								((frmReportPreviewBrowser)this.FrmReportPreviewWindow).WebBrowser.Visible = true;
								((frmReportPreview)this.FrmReportPreviewWindow).Size = new System.Drawing.Size(10000,10000);
							}
	
							// The previous output is released before the new build: the Crystal
							// viewer source is cleared, the web document is disposed and the old
							// file is deleted.
							if(this.isCrystalReports && this.definiceSestavy.ReportFormat.Equals(ReportUtility.ReportFormats.Rpt))
							{
								((frmReportPreviewRpt)this.FrmReportPreviewWindow).crViewer.ReportSource = null;
							}

							if(!this.definiceSestavy.ReportFormat.Equals(ReportUtility.ReportFormats.Rpt))
							{
								((frmReportPreviewBrowser)this.FrmReportPreviewWindow).WebBrowser.DisposeWebDocument();
							}

							Utility.DeleteReportFile(this.reportFileName);

							// The build runs synchronously when threaded requery is off, for the
							// testing user, for Design output, or while the form has no window yet
							// (the preview step could not be passed to the UI thread). Otherwise it
							// runs on nacitaniThread, which zlikvidujThread can abort.
							if (!Sys.AvTrace.PovolitRequeryVeVlakne || AvTrace.UserType == AvTrace.UserTypeEnum.CYVETOTestingUser || !this.IsHandleCreated)
							{
								this.loadAndFinishReportThread();
							}
							else if(this.definiceSestavy.ReportOutput.Equals(ReportUtility.ReportOutputs.Design))
							{
								this.loadAndFinishReportThread();
							}
							else
							{
								// The worker is kept in nacitaniThread so zlikvidujThread can
								// abort it on cancel or close.
								nacitaniThread = new System.Threading.Thread(loadAndFinishReportThread);
								nacitaniThread.Start();
							}

						}
						catch (Exception ex)
						{
							nastavProbihaNacitaniDat(false, null);
							CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex);
						}
						finally
						{
							CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(guidUkonceniDialogu);
						}
				

						break;
					case "tabFilter":
					case "tabSort":
					default:
						// Leaving the preview page passes the closing flag, so a running build is
						// ignored and its SQL process is stopped.
						this.tabReport.Controls.Clear();
						DisposeObjectsAndFiles(true);
						break;
				}
			}
		}

		/// <summary>
		/// Drops the data reference and aborts any build with the closing flag. It releases the
		/// Crystal report object when Crystal is in use, disposes the web document only when
		/// browser is true and the format is not Rpt, and deletes the preview's current file.
		/// </summary>
		public void DisposeObjectsAndFiles(Boolean browser)
		{
			if (this.dataSource != null)
				this.dataSource = null;

			// ořízli vlákno
			zlikvidujThread(true);

			if(this.isCrystalReports)
				Utility.DisposeReportDocument(this.reportObject);
			if (this.definiceSestavy != null)
			{
				if (this.FrmReportPreviewWindow != null)
				{
					if (browser)
					{
						if(!this.definiceSestavy.ReportFormat.Equals(ReportUtility.ReportFormats.Rpt))
							((frmReportPreviewBrowser)this.FrmReportPreviewWindow).WebBrowser.DisposeWebDocument();
					}
					Utility.DeleteReportFile(((frmReportPreview)this.FrmReportPreviewWindow).ReportFileName);
				}
			}
		}

		/// <summary>
		/// Passes dataSource to the builder only when one is set, then copies the data actually
		/// used, the paper size and the filter flag back into fields that loadAndFinishReportThread
		/// hands to the preview.
		/// </summary>
		private object prepateReport(DefiniceSestavy definiceSestavy)
		{
			Sys.AvTrace.WriteToTrace("Begin Hlavni smycka sestavy", this, Session.Current.ID.ToString());
			object returnObject;
			if (this.dataSource == null)
				returnObject = this.returnReport.ReturnReportObject(definiceSestavy);
			else
				returnObject = this.returnReport.ReturnReportObject(definiceSestavy, dataSource);

			this.dataSource = this.returnReport.ReportDataSource;
			this.paperSize = this.returnReport.PaperSize;
			this.isFilterOnReport = this.returnReport.IsFilterOnReport;
			Sys.AvTrace.WriteToTrace("End Hlavni smycka sestavy", this, Session.Current.ID.ToString());

			return returnObject;
		}
		#endregion


		#region private metody

		/// <summary>
		/// Fills every frmFilter on the filter page with automatic values for unattended runs.
		/// </summary>
		public void AutomatVyplnObecnouSestavu()
		{
			foreach( Control ctrl in this.tabFilter.Controls)
			if (ctrl is WinControls.BasicForms.frmFilter)
			{
				WinControls.BasicForms.frmFilter frmFilter = (WinControls.BasicForms.frmFilter)ctrl;
				vyplnHodnoty(frmFilter.HorniPanel);
			}
		}

		/// <summary>
		/// Selects the preview page, which starts a build, then pumps messages in 500 ms steps
		/// until loading has ended.
		/// </summary>
		public void AutomatOznacZalozkuSestavy()
		{
			avReportTab.SelectedTab = tabReport;
			System.Threading.Thread.Sleep(100);
			while(this.probihaNacitani)
			{
				Utils.Utils.AvApplicationDoEvents();
				System.Threading.Thread.Sleep(500);
			}

			System.Threading.Thread.Sleep(500);

		}

		/// <summary>
		/// For each direct child, a report group box is replaced by its first control, and only
		/// IWhereAbleControl controls are filled. A centre picker selects all and ends the whole
		/// loop. Otherwise the first recognised inner control is handled and the inner loop stops,
		/// even when that control is not mandatory.
		/// </summary>
		private string vyplnHodnoty(Control tpg)
		{
			string tmpStr = null;
            for (int i = 0; i < tpg.Controls.Count; i++)
			{
				Control nextControl = tpg.Controls[i];

				if(tpg.Controls[i] is WinControls.Basic.AvGroupBoxProReport)
				{
					WinControls.Basic.AvGroupBox groupBox = (WinControls.Basic.AvGroupBox)tpg.Controls[i];
					if(groupBox.Controls.Count > 0)
						nextControl = groupBox.Controls[0];
				}

				if(nextControl is IWhereAbleControl)
				{
					if(nextControl is CiselnikyVyber.CiselnikStredisekVyber) 
					{
						CiselnikyVyber.CiselnikStredisekVyber ciselnik = (CiselnikyVyber.CiselnikStredisekVyber)nextControl;
						ciselnik.SelectAll();
						break;
					}

					foreach(Control cl in nextControl.Controls)
					{
						// Checked in this order, first match wins: mandatory dates get today,
						// integers 1, text "Automat", code lists a random value; grids and lists
						// select all regardless.
						if (cl is WinControls.Basic.AvTextBoxDatum)
						{
							WinControls.Basic.AvTextBoxDatum txt = (WinControls.Basic.AvTextBoxDatum)cl;
							if (txt.Povinne)
								txt.Datum = DateTime.Now;
							break;
						}
						else if (cl is WinControls.Basic.AvTextBoxInt)
						{
							WinControls.Basic.AvTextBoxInt txt = (WinControls.Basic.AvTextBoxInt)cl;
							if (txt.Povinne)
								txt.Hodnota = 1;
							break;
						}
						else if (cl is WinControls.Basic.AvTextBox)
						{
							WinControls.Basic.AvTextBox txt = (WinControls.Basic.AvTextBox)cl;
							if (txt.Povinne )
								txt.Text = "Automat";
							break;
						}
						else if(cl is WinControls.Custom.AvCiselnik)
						{
							WinControls.Custom.AvCiselnik ciselnik = (WinControls.Custom.AvCiselnik)cl;
							if (ciselnik.Povinne)
								ciselnik.NastavSiNahodnouHodnotu();
							break;
						}
						else if(cl is WinControls.Custom.AvROGrid)
						{
							WinControls.Custom.AvROGrid grid = (WinControls.Custom.AvROGrid)cl;
							grid.SelectAll();
							break;
						}
						else if(cl is WinControls.Agendy.AvSeznamSCudly)
						{
							WinControls.Agendy.AvSeznamSCudly list = (WinControls.Agendy.AvSeznamSCudly)cl;
							list.SelectAll();
							break;
						}
					}//END-FOR inner
				}
			}//END-FOR	

			return tmpStr;
		}

        /// <summary>
        /// Cleanup on close: the build is aborted with its SQL process, the data, sort and filter
        /// controls are released, report objects and files are disposed, and the print handlers are
        /// detached from the preview.
        /// </summary>
        private void frmReports_ClosingForm(object sender, CancelEventArgs e)
        {
			zlikvidujThread(true);

			// Dispose data sources
			if (dataSource != null)
			{
				// Uvolnění reportu
				dataSource.Clear();
				dataSource = null;
			}

			// Dispose frmSort
			if (this.frmSort != null)
			{
				this.frmSort.Dispose();
				this.frmSort = null;
			}
			//	problem se zaverem sestavy, popr. parametru sestavy (jinak probiha dvojí Dispose frmFiltr.)
			if (frmFilter != null)
			{
				if (frmFilter is System.IDisposable)
					((System.IDisposable)frmFilter).Dispose();
				frmFilter = null;
			}

			// Runs after dataSource is cleared and frmFilter is released, so only the report
			// object, the web document and the file remain to be handled.
			DisposeObjectsAndFiles(true);


            // Each handler is removed only from the preview kind that currently exists.
            if (this.afterPrint != null && this.FrmReportPreviewWindow is frmReportPreviewRpt )
            {
                ((frmReportPreviewRpt)this.FrmReportPreviewWindow).AfterPrint -= this.afterPrint;
            }

            if (this.afterPrint != null && this.FrmReportPreviewWindow is frmReportPreviewBrowser)
            {
                ((frmReportPreviewBrowser)this.FrmReportPreviewWindow).AfterPrint -= this.afterPrint;
            }

            if (this.beforePrint != null && this.FrmReportPreviewWindow is frmReportPreviewRpt)
            {
                ((frmReportPreviewRpt)this.FrmReportPreviewWindow).BeforePrint -= this.beforePrint;
            }

            if (this.beforePrint != null && this.FrmReportPreviewWindow is frmReportPreviewBrowser)
            {
                ((frmReportPreviewBrowser)this.FrmReportPreviewWindow).BeforePrint -= this.beforePrint;
            }
        }
        #endregion
    }
}
