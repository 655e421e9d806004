/*
 * A report preview form writes the generated report stream to a temp file and shows it in an
 * embedded web browser. A toolbar offers printing, export and filter display, and for
 * general-template reports also orientation, frame and grid options. ShowReport writes the file,
 * waits until the browser is idle, configures the toolbar through setupControls and navigates. The
 * option handlers save the choice to XML, update DefiniceSestavy, delete the old temp file,
 * rebuild ReportObject through ReturnReport and call ShowReport again. The shared moznoZavrit flag
 * refuses closing while it is false, and makes the option handlers ignore CheckedChanged events
 * raised while the code itself sets the controls. Browser printing and Excel export raise the
 * cancellable BeforePrint first and AfterPrint on success.
 */
namespace CYVETO.WinControls.Report
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Drawing.Design;
    using System.ComponentModel;
    using System.Timers;
    using System.Drawing.Printing;


    public class frmReportPreviewBrowser : CYVETO.WinControls.Report.frmReportPreview
    {
        /// <summary>
        /// Set to the browser's Document when navigation completes, and reset to null when the form
        /// closes.
        /// </summary>
        private object oDocument;
        public CYVETO.WinControls.Basic.AvWebBrowser WebBrowser;
        private CYVETO.WinControls.Basic.AvPanel avPanel1;
        private CYVETO.WinControls.Basic.AvCheckBox chkShowGrid;
        private CYVETO.WinControls.Basic.AvCheckBox chkShowFrame;
        protected System.Windows.Forms.Button cmdNewWindow;
        public System.Windows.Forms.CheckBox chkShowFilter;
        private System.Windows.Forms.Button cmdPrint;
        private CYVETO.WinControls.Basic.AvGroupBox grpOrientation;
        private CYVETO.WinControls.Basic.AvRadioButton rbLandscape;
        private CYVETO.WinControls.Basic.AvRadioButton rbPortrait;
        private System.Windows.Forms.ImageList imgList;
        private CYVETO.WinControls.Basic.AvPanel avPanel2;
        private CYVETO.WinControls.Custom.BtnSpecialForReportExport btnExport;
        private CYVETO.WinControls.Basic.AvLabel lblPaperSize;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Back colours for the flat toolbar buttons: mouseEnter is applied on hover; on leave,
        /// check boxes get unCheck and plain buttons get mouseLeave.
        /// </summary>
        private System.Drawing.Color mouseLeave = System.Drawing.SystemColors.Control;
        private System.Drawing.Color mouseEnter = System.Drawing.SystemColors.InactiveCaptionText;
        private System.Drawing.Color mousePress = System.Drawing.SystemColors.Highlight;
        private System.Drawing.Color check = System.Drawing.SystemColors.ActiveCaptionText;
        private System.Drawing.Color unCheck = System.Drawing.SystemColors.Control;
        /// <summary>
        /// Starts false and is set true at the end of ShowReport. While it is false, the Closing
        /// handler cancels the close and the option handlers do nothing.
        /// </summary>
        private bool moznoZavrit = false;

        public frmReportPreviewBrowser()
        {
            this.InitializeComponent();
            CYVETO.WinControls.Basic.AvContextMenu avContextMenu = new CYVETO.WinControls.Basic.AvContextMenu();
            // The context menu is filled from btnExport's own menu items, and the report-export
            // item is then hidden. Only data export and grid export stay wired to handlers here.
            avContextMenu.MenuItems.AddRange(this.btnExport.MenuItems);
            this.btnExport.AvContextMenu = avContextMenu;
            this.btnExport.ItemExportReport.Visible = false;
            this.btnExport.RefreshMenu();
            this.btnExport.ItemExportData.Click += new System.EventHandler(this.cmdExportDataset_Click);
            this.btnExport.ItemExportGrid.Click += new System.EventHandler(this.cmdExportExcel_Click);
            // Closing goes through the base form's ClosingForm event, so frmReportPreview_Closing
            // can veto it through moznoZavrit.
            this.ClosingForm += new CancelEventHandler(this.frmReportPreview_Closing);
            this.cmdPrint.Image = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony("univerzalni.Printer_small.ico", 16);
            this.cmdNewWindow.Image = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony("univerzalni.kniha.ICO", 16);
            this.chkShowFilter.Image = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony("univerzalni.filter.ico", 16);
            // Tooltips appear immediately and also while the form is inactive.
            this.toolTip.Active = true;
            this.toolTip.ShowAlways = true;
            this.toolTip.InitialDelay = 0;
            CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout: avPanel1 is a 28 px toolbar docked at the top, and avPanel2 fills the remaining
        /// 412 px with the browser. The orientation group, frame box and grid box start hidden, and
        /// setupControls reveals them for general templates.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.WebBrowser = new CYVETO.WinControls.Basic.AvWebBrowser();
            this.avPanel1 = new CYVETO.WinControls.Basic.AvPanel();
            this.chkShowGrid = new CYVETO.WinControls.Basic.AvCheckBox();
            this.lblPaperSize = new CYVETO.WinControls.Basic.AvLabel();
            this.grpOrientation = new CYVETO.WinControls.Basic.AvGroupBox();
            this.rbLandscape = new CYVETO.WinControls.Basic.AvRadioButton();
            this.rbPortrait = new CYVETO.WinControls.Basic.AvRadioButton();
            this.cmdNewWindow = new System.Windows.Forms.Button();
            this.chkShowFilter = new System.Windows.Forms.CheckBox();
            this.cmdPrint = new System.Windows.Forms.Button();
            this.btnExport = new CYVETO.WinControls.Custom.BtnSpecialForReportExport();
            this.chkShowFrame = new CYVETO.WinControls.Basic.AvCheckBox();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.avPanel2 = new CYVETO.WinControls.Basic.AvPanel();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.avPanel1.SuspendLayout();
            this.grpOrientation.SuspendLayout();
            this.avPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(266, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(346, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 440);
            this.DolniPanel.Size = new System.Drawing.Size(688, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.avPanel2);
            this.HorniPanel.Controls.Add(this.avPanel1);
            this.HorniPanel.Size = new System.Drawing.Size(688, 440);
            // 
            // WebBrowser
            // 
            this.WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebBrowser.Location = new System.Drawing.Point(0, 0);
            this.WebBrowser.Name = "WebBrowser";
            this.WebBrowser.Size = new System.Drawing.Size(688, 412);
            this.WebBrowser.TabIndex = 0;
            this.WebBrowser.NavigateComplete += new System.EventHandler(this.webBrowser_NavigateComplete);
            // 
            // avPanel1
            // 
            this.avPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.avPanel1.Controls.Add(this.chkShowGrid);
            this.avPanel1.Controls.Add(this.lblPaperSize);
            this.avPanel1.Controls.Add(this.grpOrientation);
            this.avPanel1.Controls.Add(this.cmdNewWindow);
            this.avPanel1.Controls.Add(this.chkShowFilter);
            this.avPanel1.Controls.Add(this.cmdPrint);
            this.avPanel1.Controls.Add(this.btnExport);
            this.avPanel1.Controls.Add(this.chkShowFrame);
            this.avPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.avPanel1.Location = new System.Drawing.Point(0, 0);
            this.avPanel1.Name = "avPanel1";
            this.avPanel1.Size = new System.Drawing.Size(688, 28);
            this.avPanel1.TabIndex = 1;
            // 
            // chkShowGrid
            // 
            this.chkShowGrid.GuidProText = null;
            this.chkShowGrid.Location = new System.Drawing.Point(447, 7);
            this.chkShowGrid.Name = "chkShowGrid";
            this.chkShowGrid.Size = new System.Drawing.Size(83, 15);
            this.chkShowGrid.TabIndex = 6;
            this.chkShowGrid.Text = "Zobrazit síť";
            this.toolTip.SetToolTip(this.chkShowGrid, "Zobrazení mřížky.Zobrazí data v sestavě v mřížce");
            this.chkShowGrid.Visible = false;
            this.chkShowGrid.CheckedChanged += new System.EventHandler(this.chkShowGrid_CheckedChanged);
            // 
            // lblPaperSize
            // 
            this.lblPaperSize.AutoSize = false;
            this.lblPaperSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPaperSize.Location = new System.Drawing.Point(536, 2);
            this.lblPaperSize.Name = "lblPaperSize";
            this.lblPaperSize.Size = new System.Drawing.Size(39, 22);
            this.lblPaperSize.TabIndex = 7;
            this.lblPaperSize.Text = "(A4)";
            this.lblPaperSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lblPaperSize, "Formát  sestavy");
            // 
            // grpOrientation
            // 
            this.grpOrientation.Controls.Add(this.rbLandscape);
            this.grpOrientation.Controls.Add(this.rbPortrait);
            this.grpOrientation.Location = new System.Drawing.Point(224, -4);
            this.grpOrientation.Name = "grpOrientation";
            this.grpOrientation.Size = new System.Drawing.Size(138, 28);
            this.grpOrientation.TabIndex = 4;
            this.grpOrientation.TabStop = false;
            this.grpOrientation.Visible = false;
            // 
            // rbLandscape
            // 
            this.rbLandscape.Location = new System.Drawing.Point(68, 10);
            this.rbLandscape.Name = "rbLandscape";
            this.rbLandscape.Size = new System.Drawing.Size(68, 16);
            this.rbLandscape.TabIndex = 1;
            this.rbLandscape.Text = "na šířku";
            this.toolTip.SetToolTip(this.rbLandscape, "Tisk sestavy na šířku");
            // 
            // rbPortrait
            // 
            this.rbPortrait.Checked = true;
            this.rbPortrait.Location = new System.Drawing.Point(2, 10);
            this.rbPortrait.Margin = new System.Windows.Forms.Padding(0);
            this.rbPortrait.Name = "rbPortrait";
            this.rbPortrait.Size = new System.Drawing.Size(72, 16);
            this.rbPortrait.TabIndex = 0;
            this.rbPortrait.TabStop = true;
            this.rbPortrait.Text = "na výšku";
            this.toolTip.SetToolTip(this.rbPortrait, "Tisk sestavy na výšku");
            this.rbPortrait.CheckedChanged += new System.EventHandler(this.rbPortrait_CheckedChanged);
            // 
            // cmdNewWindow
            // 
            this.cmdNewWindow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdNewWindow.Location = new System.Drawing.Point(196, 2);
            this.cmdNewWindow.Name = "cmdNewWindow";
            this.cmdNewWindow.Size = new System.Drawing.Size(22, 22);
            this.cmdNewWindow.TabIndex = 2;
            this.cmdNewWindow.Tag = "M";
            this.toolTip.SetToolTip(this.cmdNewWindow, "Zobrazit sestavu v samostatném okně");
            this.cmdNewWindow.MouseLeave += new System.EventHandler(this.toolBarSetColor_MouseLeave);
            this.cmdNewWindow.Click += new System.EventHandler(this.cmdNewWindow_Click);
            this.cmdNewWindow.MouseEnter += new System.EventHandler(this.toolBarSetColor_MouseEnter);
            // 
            // chkShowFilter
            // 
            this.chkShowFilter.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowFilter.BackColor = System.Drawing.SystemColors.Control;
            this.chkShowFilter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkShowFilter.Location = new System.Drawing.Point(170, 2);
            this.chkShowFilter.Name = "chkShowFilter";
            this.chkShowFilter.Size = new System.Drawing.Size(22, 22);
            this.chkShowFilter.TabIndex = 3;
            this.chkShowFilter.Tag = "M";
            this.toolTip.SetToolTip(this.chkShowFilter, "Zda se má na sestavě zobrazovat filtr");
            this.chkShowFilter.UseVisualStyleBackColor = false;
            this.chkShowFilter.MouseLeave += new System.EventHandler(this.toolBarSetColor_MouseLeave);
            this.chkShowFilter.MouseEnter += new System.EventHandler(this.toolBarSetColor_MouseEnter);
            this.chkShowFilter.CheckedChanged += new System.EventHandler(this.chkShowFilter_CheckedChanged);
            // 
            // cmdPrint
            // 
            this.cmdPrint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdPrint.Location = new System.Drawing.Point(144, 2);
            this.cmdPrint.Name = "cmdPrint";
            this.cmdPrint.Size = new System.Drawing.Size(22, 22);
            this.cmdPrint.TabIndex = 1;
            this.cmdPrint.Tag = "M";
            this.cmdPrint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip.SetToolTip(this.cmdPrint, "Tisk sestavy");
            this.cmdPrint.MouseLeave += new System.EventHandler(this.toolBarSetColor_MouseLeave);
            this.cmdPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            this.cmdPrint.MouseEnter += new System.EventHandler(this.toolBarSetColor_MouseEnter);
            // 
            // btnExport
            // 
            this.btnExport.AvContextMenu = null;
            this.btnExport.DefaultMenuItem = null;
            this.btnExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExport.JsemVidet = true;
            this.btnExport.Location = new System.Drawing.Point(8, 2);
            this.btnExport.Name = "btnExport";
            this.btnExport.Poradi = 1;
            this.btnExport.Size = new System.Drawing.Size(128, 23);
            this.btnExport.TabIndex = 0;
            this.toolTip.SetToolTip(this.btnExport, "Export sestavy");
            // 
            // chkShowFrame
            // 
            this.chkShowFrame.GuidProText = null;
            this.chkShowFrame.Location = new System.Drawing.Point(366, 7);
            this.chkShowFrame.Name = "chkShowFrame";
            this.chkShowFrame.Size = new System.Drawing.Size(85, 15);
            this.chkShowFrame.TabIndex = 5;
            this.chkShowFrame.Text = "Zobrazit rám";
            this.toolTip.SetToolTip(this.chkShowFrame, "Zobrazení rámečku kolem dat");
            this.chkShowFrame.Visible = false;
            this.chkShowFrame.CheckedChanged += new System.EventHandler(this.chkShowFrame_CheckedChanged);
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgList.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // avPanel2
            // 
            this.avPanel2.BackColor = System.Drawing.SystemColors.Control;
            this.avPanel2.Controls.Add(this.WebBrowser);
            this.avPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avPanel2.Location = new System.Drawing.Point(0, 28);
            this.avPanel2.Name = "avPanel2";
            this.avPanel2.Size = new System.Drawing.Size(688, 412);
            this.avPanel2.TabIndex = 2;
            // 
            // frmReportPreviewBrowser
            // 
            this.Name = "frmReportPreviewBrowser";
            this.Size = new System.Drawing.Size(688, 480);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.avPanel1.ResumeLayout(false);
            this.grpOrientation.ResumeLayout(false);
            this.avPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Replaces the data set, rebuilds ReportObject from the current definition and the new
        /// data, then redisplays the report.
        /// </summary>
        public override void ZmenDataSource(System.Data.DataSet newDs)
        {
            this.DataSource = newDs;
            CYVETO.Sestavy.ReturnReport returnReport = new CYVETO.Sestavy.ReturnReport();
            this.ReportObject = returnReport.ReturnReportObject(base.DefiniceSestavy, this.DataSource);
            ShowReport();
        }

        public override int GetCurrentPageNumber()
        {
            // Always reports page 1; this form keeps no page position.
            return 1;
        }

        public override void ShowReport()
        {
			// Clearing the flag refuses closing and mutes the option handlers while the file is
			// written and setupControls sets the check boxes and radio buttons.
			moznoZavrit = false;
            if (this.ReportObject != null)
            {
                // ReportObject is cast to MemoryStream, so it must be one. The file name is the
                // definition path's base name plus the lower-cased format; for example, PathRpt
                // "General.rpt" with format HTML gives "General.html" in the temp report folder.
                this.ReportFileName = Utility.WriteReportFile((MemoryStream)this.ReportObject, Utility.GetTempPathProSestavy(), Path.GetFileNameWithoutExtension(base.DefiniceSestavy.PathRpt.ToString()) + "." + base.DefiniceSestavy.ReportFormat.ToString().ToLower());
				int i = 0;
				// Any navigation still in progress is stopped, and messages are pumped until the
				// browser reports idle; the console line counts the attempts.
				while(this.WebBrowser.Busy)
				{
					i++;
					WebBrowser.Stop();
					CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();
					System.Console.WriteLine(i.ToString() + " this.WebBrowser.Busy");
				}

                // The toolbar is set up from the definition before navigation starts.
                setupControls();
                this.WebBrowser.Navigate(this.ReportFileName);

                // tisknu přímo na tiskárnu pokud byl zadán parametr (Tisknout na okamžitě)
                if (base.DefiniceSestavy.ReportOutput.Equals(CYVETO.CYVETOFramework.ReportUtility.ReportOutputs.DefaultPrinter))
                {
                    // For DefaultPrinter output, the report is printed at once, the browser
                    // document is released and the temp file is deleted.
                    printToPrinter(false);
                    WebBrowser.DisposeWebDocument();
                    Utility.DeleteReportFile(this.ReportFileName);
                }
            }
			// Set to true even when ReportObject was null and nothing was shown.
			moznoZavrit = true;
        }

        private void frmReportPreview_Closing(object sender, CancelEventArgs e)
        {
            oDocument = null;
			// Whether the close is allowed or cancelled, the browser document is released and the
			// temp file is deleted afterwards.
			if (moznoZavrit)
			{
				e.Cancel = false;
				oDocument =null;
			}
			else
				e.Cancel = true;
            this.WebBrowser.DisposeWebDocument();
            Utility.DeleteReportFile(ReportFileName);
        }

        private void setupControls()
        {
            this.lblPaperSize.Text = base.PaperSize;
            // Grid export is offered only for a general template whose PathRpt is exactly
            // "General.rpt" and whose side processing is DefaultAction.
            this.btnExport.ItemExportGrid.Visible = (base.DefiniceSestavy.GeneralTemplate && base.DefiniceSestavy.PathRpt.ToString().Equals("General.rpt") && base.DefiniceSestavy.SideProcessing.Equals(CYVETO.CYVETOFramework.ReportUtility.SideProcessings.DefaultAction));
            if (base.DefiniceSestavy.GeneralTemplate)
            {
                // At 531 the label sits just right of the grid box (447 + 83 = 530). Otherwise it
                // moves to 226, into the space of the hidden orientation group at 224.
                this.lblPaperSize.Location = new System.Drawing.Point(531, 2);
                this.grpOrientation.Visible = true;
                this.chkShowFrame.Visible = true;
                this.chkShowGrid.Visible = true;
                if (base.DefiniceSestavy.ReportPaperOrientation.Equals(CYVETO.CYVETOFramework.ReportUtility.ReportPaperOrientations.Portrait))
                {
                    this.rbPortrait.Checked = true;
                }
                else
                {
                    this.rbLandscape.Checked = true;
                }
                this.chkShowFrame.Checked = base.DefiniceSestavy.GeneralReport.ShowReportFrames;
                this.chkShowGrid.Checked = base.DefiniceSestavy.GeneralReport.ShowReportGrid;
            }
            else
            {
                this.lblPaperSize.Location = new System.Drawing.Point(226, 2);
            }
            // The filter toggle is enabled only if the report has a filter; otherwise it is forced
            // unchecked.
            this.chkShowFilter.Enabled = base.IsFilterOnReport;
            if (base.IsFilterOnReport)
            {
                this.chkShowFilter.Checked = base.DefiniceSestavy.ShowFilter;
            }
            else
            {
				// The flag is cleared around the assignment so that chkShowFilter_CheckedChanged
				// does not save the option or rebuild the report.
				moznoZavrit = false;
                this.chkShowFilter.Checked = false;
				moznoZavrit = true;
            }
            // The icon shows the filter state: filter.ico when checked, filterNot.ico when not.
            if (this.chkShowFilter.Checked)
            {
                this.chkShowFilter.Image = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony("univerzalni.filter.ico", 16);
            }
            else
            {
                this.chkShowFilter.Image = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony("univerzalni.filterNot.ico", 16);
            }
            // A separate window is allowed only when the agenda is an AgendaSestavy.
            if (!(base.Agenda is CYVETO.Sestavy.AgendaSestavy))
            {
                this.cmdNewWindow.Enabled = false;
            }
        }

        private void webBrowser_NavigateComplete(object sender, System.EventArgs e)
        {
            this.oDocument = this.WebBrowser.Document;
        }
        private void toolBarSetColor_MouseEnter(object sender, System.EventArgs e)
        {
            ((Control)sender).BackColor = mouseEnter;
        }

        private void toolBarSetColor_MouseLeave(object sender, System.EventArgs e)
        {
            // assumes that when the mouse leaves a toolbar button, the button should go back to being unpressed.
            if (sender is System.Windows.Forms.CheckBox)
                ((Control)sender).BackColor = unCheck;
            else
                ((Control)sender).BackColor = mouseLeave;
        }

        // Tisk ma nastavenou orientaci sestavy
        private void rbPortrait_CheckedChanged(object sender, System.EventArgs e)
        {
			// Only rbPortrait is wired. Checking rbLandscape unchecks rbPortrait and raises this
			// event too, so one handler covers both choices. Orientation is saved under section
			// "General", key "orientace", as "0" for portrait or "1" for landscape.
			if (moznoZavrit)
			{
				if (rbPortrait.Checked)
				{
					// zapsat do xml na výšku
					Utility.SaveOptionToXML(this.Agenda, "General", "orientace", "0");
					base.DefiniceSestavy.ReportPaperOrientation = CYVETO.CYVETOFramework.ReportUtility.ReportPaperOrientations.Portrait;
				}
				else 
				{
					// zapsat do xml na šířku
					Utility.SaveOptionToXML(this.Agenda, "General", "orientace", "1");
					base.DefiniceSestavy.ReportPaperOrientation = CYVETO.CYVETOFramework.ReportUtility.ReportPaperOrientations.Landscape;
				}
				// Without a data source, only the saved option and the definition change; the
				// report is not rebuilt.
				if (this.DataSource != null)
				{
					this.WebBrowser.DisposeWebDocument();
					Utility.DeleteReportFile(this.ReportFileName);
					CYVETO.Sestavy.ReturnReport returnReport = new CYVETO.Sestavy.ReturnReport();
					this.ReportObject = returnReport.ReturnReportObject(base.DefiniceSestavy, this.DataSource);
					ShowReport();
				}
			}
		}

        // Zobrazit rám okolo sestavy
        private void chkShowFrame_CheckedChanged(object sender, System.EventArgs e)
        {
			// Saved under "General", key "border", as "1" or "0". The report is then rebuilt if a
			// data source exists.
			if (moznoZavrit)
			{
				// The new instance is replaced at once by the definition's GeneralReport, which is
				// assigned back after ShowReportFrames is set.
				CYVETO.Sestavy.GeneralReport generalReport = new CYVETO.Sestavy.GeneralReport();
				generalReport = base.DefiniceSestavy.GeneralReport;
				if (this.chkShowFrame.Checked)
				{
					Utility.SaveOptionToXML(this.Agenda, "General", "border", "1");
				}
				else 
				{
					Utility.SaveOptionToXML(this.Agenda, "General", "border", "0");
				}
				generalReport.ShowReportFrames = this.chkShowFrame.Checked;
				base.DefiniceSestavy.GeneralReport = generalReport;
				if (this.DataSource != null)
				{
					this.WebBrowser.DisposeWebDocument();
					Utility.DeleteReportFile(this.ReportFileName);
					CYVETO.Sestavy.ReturnReport returnReport = new CYVETO.Sestavy.ReturnReport();
					this.ReportObject = returnReport.ReturnReportObject(base.DefiniceSestavy, this.DataSource);
					ShowReport();
				}
			}
		}

        // Zobrazit grid okolo sestavy
        private void chkShowGrid_CheckedChanged(object sender, System.EventArgs e)
        {
			// Same pattern as the frame option, saved under "General", key "link", and applied to
			// ShowReportGrid.
			if (moznoZavrit)
			{
				CYVETO.Sestavy.GeneralReport generalReport = new CYVETO.Sestavy.GeneralReport();
				generalReport = base.DefiniceSestavy.GeneralReport;
				if (this.chkShowGrid.Checked)
				{
					Utility.SaveOptionToXML(this.Agenda, "General", "link", "1");
				}
				else 
				{
					Utility.SaveOptionToXML(this.Agenda, "General", "link", "0");
				}
				generalReport.ShowReportGrid = this.chkShowGrid.Checked;
				base.DefiniceSestavy.GeneralReport = generalReport;
				if (this.DataSource != null)
				{
					this.WebBrowser.DisposeWebDocument();
					Utility.DeleteReportFile(this.ReportFileName);
					CYVETO.Sestavy.ReturnReport returnReport = new CYVETO.Sestavy.ReturnReport();
					this.ReportObject = returnReport.ReturnReportObject(base.DefiniceSestavy, this.DataSource);
					ShowReport();
				}
			}
		}

        // Vygenerovat sestavu v samostatnem okně
        private void cmdNewWindow_Click(object sender, System.EventArgs e)
        {
            // Opens a second preview of the same definition and agenda without rebuilding the
            // report.
            if (this.ReportObject == null) return;
            frmReportPreviewBrowser frmReportPreviewWord = new frmReportPreviewBrowser();
            frmReportPreviewWord.Agenda = base.Agenda;
            frmReportPreviewWord.DefiniceSestavy = base.DefiniceSestavy;
            // The new window's file name comes from Utility.CopyReportFile for the same temp
            // folder and report name, rather than from this form's ReportFileName.
            frmReportPreviewWord.ReportFileName = Utility.CopyReportFile(Utility.GetTempPathProSestavy(), Path.GetFileNameWithoutExtension(base.DefiniceSestavy.PathRpt.ToString()) + "." + base.DefiniceSestavy.ReportFormat.ToString().ToLower());
            frmReportPreviewWord.PaperSize = PaperSize;
            frmReportPreviewWord.IsFilterOnReport = IsFilterOnReport;
			int i = 0;
			while(frmReportPreviewWord.WebBrowser.Busy)
			{
				i++;
				frmReportPreviewWord.WebBrowser.Stop();
				CYVETO.WinControls.Utils.Utils.AvApplicationDoEvents();			
				System.Console.WriteLine(i.ToString() + " newWindow.WebBrowser.Busy");
			}

            // The new form's flag is still false here, so setting its check boxes and radio
            // buttons triggers no saves or rebuilds.
            frmReportPreviewWord.setupControls();
            frmReportPreviewWord.btnExport.Enabled = false;
            frmReportPreviewWord.WebBrowser.Navigate(frmReportPreviewWord.ReportFileName);

            // The title is the agenda label followed by the report number. For example, label
            // "Faktury" and number 12 give "Faktury 12"; without an agenda the result is " 12",
            // because appending to a null string yields the appended text.
            string nadpis = null;
            if (this.Agenda != null)
                nadpis += this.Agenda.Label;
            if (!DefiniceSestavy.CisloSestavy.IsNull) nadpis += " " + DefiniceSestavy.CisloSestavy.ToString();
            frmReportPreviewWord.NadpisNadForm = nadpis;
            // The second window opens at 800 x 600 with no bottom buttons, and export, new window
            // and filter toggling disabled.
            frmReportPreviewWord.Width = 800;
            frmReportPreviewWord.Height = 600;
            frmReportPreviewWord.UkazSpodniCudlyOnForm = false;
            frmReportPreviewWord.cmdNewWindow.Enabled = false;
            frmReportPreviewWord.chkShowFilter.Enabled = false;
            frmReportPreviewWord.ShowAsForm(Agenda);
			// The new form never runs ShowReport, so only this line sets its flag to true.
			frmReportPreviewWord.moznoZavrit = true;
        }

        // Zobrazit filtr na sestave
        private void chkShowFilter_CheckedChanged(object sender, System.EventArgs e)
        {
			// The option is saved in a section named after the report file's base name, under key
			// "showFilter". Unlike the other options, the report is always rebuilt, using the
			// definition-only overload when there is no data set.
			if (moznoZavrit)
			{
				if (this.chkShowFilter.Checked)
				{
					this.chkShowFilter.Image = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony("univerzalni.filter.ico", 16);
					Utility.SaveOptionToXML(this.Agenda, Path.GetFileNameWithoutExtension(base.DefiniceSestavy.PathRpt.ToString()), "showFilter", "1");
					base.DefiniceSestavy.ShowFilter = true;
				}
				else
				{
					this.chkShowFilter.Image = CYVETO.CYVETOFramework.IcoManager.NavalBitmapuZIkony("univerzalni.filterNot.ico", 16);
					Utility.SaveOptionToXML(this.Agenda, Path.GetFileNameWithoutExtension(base.DefiniceSestavy.PathRpt.ToString()), "showFilter", "0");
					base.DefiniceSestavy.ShowFilter = false;
				}
				this.WebBrowser.DisposeWebDocument();
				Utility.DeleteReportFile(ReportFileName);
				CYVETO.Sestavy.ReturnReport returnReport = new CYVETO.Sestavy.ReturnReport();
				if (this.DataSource != null)
					this.ReportObject = returnReport.ReturnReportObject(base.DefiniceSestavy, this.DataSource);
				else
					this.ReportObject = returnReport.ReturnReportObject(base.DefiniceSestavy);
				ShowReport();
			}
		}

        private void cmdPrint_Click(object sender, System.EventArgs e)
        {
            printToPrinter(false);
        }

        void printToPrinter(bool OddAndEven)
        {
            object fromP = System.Reflection.Missing.Value;     //argument simulujici chybejici parametr
            try
            {
                // BeforePrint handlers can set Cancel to skip printing. AfterPrint is raised only
                // after PrintToPrinter returns, and any exception is swallowed, so a failed print
                // raises neither an error nor AfterPrint.
                System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
                if (BeforePrint != null)
                    BeforePrint(this, ce);
                if (!ce.Cancel)
                {
					WebBrowser.PrintToPrinter();
                    onAfterPrint(this, new EventArgs());
                }
            }
            catch
            { }
        }


        /// <summary>
        /// Raised after a browser print and after a finished Excel export.
        /// </summary>
        public event EventHandler AfterPrint;

        /// <summary>
        /// Událost ktera navazuje na tisk sestavy
        /// </summary>
        private void onAfterPrint(object sender, EventArgs e)
        {
            if (AfterPrint != null)
                this.AfterPrint(sender, e);
        }

        /// <summary>
        /// Raised before browser printing and before Excel export; setting Cancel stops either one.
        /// </summary>
        public event CancelEventHandler BeforePrint;

        /// <summary>
        /// Náhrada nepoužitelné události PrintDocument.BeginPrint 
        /// </summary>
        private void onBeforePrint(object sender, CancelEventArgs e)
        {
            if (BeforePrint != null)
                this.BeforePrint(sender, e);
        }

        private void cmdExportDataset_Click(object sender, System.EventArgs e)
        {
            if (ReportObject == null) return;
            // The export returns a file path or one of the strings "cancel", "null" or "false".
            // These are tested in that order: "cancel" returns silently, "null" reports that there
            // is no data, "false" reports an error, and anything else is shown as the file path.
            string fileName = Utility.ExportReportDataSource(this.DataSource);

            if (fileName.Equals("cancel")) return;
            if (fileName.Equals("null"))
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show("Sestava neobsahuje žádná data k exportu", "Export datového zdroje sestavy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (fileName.Equals("false"))
                CYVETO.WinControls.Basic.AvMessageBox.Show("Datový zdroj sestavy se nepodařilo vyexportovat", "Export datového zdroje sestavy", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                CYVETO.WinControls.Basic.AvMessageBox.Show(string.Format("Datový zdroj sestavy byl vyexportován do souboru [{0}].", fileName),
                "Export datového zdroje sestavy", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void cmdExportExcel_Click(object sender, System.EventArgs e)
        {
            if (ReportObject == null) return;
            System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();

            saveFileDialog.Title = "Export gridu do Excelu";
            saveFileDialog.Filter = "Microsoft Excel (*.xls)|*.xls";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.ValidateNames = true;
            saveFileDialog.AddExtension = true;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            string fileName = saveFileDialog.FileName;
            // A name without an extension gets ".xls", so "report" becomes "report.xls".
            if (Path.GetExtension(fileName) == null || Path.GetExtension(fileName).Length == 0)
                fileName += ".xls";

            // The wait window is closed in the finally block, so it also disappears when the
            // export throws.
            string CekaciOkno = CYVETO.WinControls.Custom.CekaciOkno.NahodOkno(
                string.Format("Probíhá export datového zdroje sestavy do souboru {0} ...", Path.GetFileName(fileName)));
            try
            {
                if (BeforePrint != null)
                    BeforePrint(this, ce);
                if (!ce.Cancel)
                {
                    // Only the first table of DataSource is exported.
                    CYVETO.CYVETOFramework.ReportUtility.ExportReportToExcel(base.DefiniceSestavy, this.DataSource.Tables[0], fileName, "GeneralExport.xml");
                    saveFileDialog.Reset();
                }
            }
            catch (Exception ex)
            {
                // Errors are reported with the session ID and login name, then the method returns,
                // so neither AfterPrint nor the success prompt follows.
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, CYVETO.CYVETOFramework.Session.Current.ID, CYVETO.CYVETOFramework.Session.Current.LoginName, this.Agenda);
                saveFileDialog.Reset();
                return;
            }
            finally
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(CekaciOkno);
            }
            // Not raised when BeforePrint cancelled the export, and the success prompt is then not
            // shown.
            if (ce.Cancel) return;
            onAfterPrint(this, new EventArgs());

            // cislo stays empty when the report has no number.
            string cislo = "";
            if (!DefiniceSestavy.CisloSestavy.IsNull) cislo = DefiniceSestavy.CisloSestavy.ToString(); ;

            // Answering Yes opens the exported file through the shell.
            if (DialogResult.Yes == CYVETO.WinControls.Basic.AvMessageBox.Show(string.Format("Sestava {0} byla vyexportována do souboru\n{1}."
                                    + "\n(Formát souboru je Microsoft Excel 2002 a výše.)" +
                                    "\nChcete ji nyní zobrazit ? ", cislo, fileName),
                                  "Export gridu", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                System.Diagnostics.Process.Start(fileName);

        }

        public void PrintDocument(PrintDialog printDialog)
        {
            // The path is rebuilt the same way ShowReport builds it (temp folder, "\" and
            // name.format), not taken from ReportFileName. If that file does not exist, nothing is
            // printed.
            string fileName = Utility.GetTempPathProSestavy()
                + @"\" + Path.GetFileNameWithoutExtension(base.DefiniceSestavy.PathRpt.ToString()) + "." + base.DefiniceSestavy.ReportFormat.ToString().ToLower();
            string printerName = printDialog.PrinterSettings.DefaultPageSettings.PrinterSettings.PrinterName;

            FileInfo file = new FileInfo(fileName);
            if (file.Exists)
            {
                Process p = new Process();
                p.StartInfo.FileName = fileName;
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // The shell's PrintTo verb is given the chosen printer name in quotes, with the
                // window hidden. Errors from CloseMainWindow are ignored, and Close then frees the
                // Process object.
                p.StartInfo.Verb = "PrintTo";
                p.StartInfo.Arguments = "\"" + printerName + "\"";
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                try
                {
                    p.CloseMainWindow();
                }
                catch { }
                p.Close();
            }

        }
    }
}
