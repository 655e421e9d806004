/*
 * Shows a Crystal Reports document in an embedded viewer inside a report-preview control, and runs
 * printing, export and per-report display options from its toolbar. ShowReport is the hub: it
 * turns ReportObject into a loaded ReportDocument (server-side streams go through a temp file),
 * picks a zoom, binds the viewer and calls setupControls, and for SEND_TO_PRINTER output prints
 * straight away and releases the document. Toolbar changes to orientation, frame, grid and filter
 * save the choice through Utility.SaveOptionToXML, rebuild ReportObject through ReturnReport and
 * call ShowReport again. The moznoZavrit flag is shared state: it vetoes closing while ShowReport
 * runs and mutes those handlers while controls are set from code. printToPrinter reconciles
 * duplex, orientation and paper size between the print dialog and the report's PrintOptions before
 * printing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.CYVETOFramework.Security;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.Sestavy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Utils;
using Duplex = System.Drawing.Printing.Duplex;

namespace CYVETO.WinControls.Report
{
    /// <summary>
    /// Sestavy
    /// </summary>
    public class frmReportPreviewRpt : frmReportPreview
    {
        /// <summary>
        /// Public so callers can read or preset it; its Checked state is the duplex argument for
        /// the plain print item, for ShowReport's automatic printing and for PrintDocument, and its
        /// value is saved per report under the "printDuplex" key.
        /// </summary>
        public System.Windows.Forms.CheckBox chkPrinterDuplex;

        /// <summary>
        /// Owns imgList (created with this container) and is disposed in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imgList;
        /// <summary>
        /// Hidden by default; setupControls shows it only for reports built from the general
        /// template.
        /// </summary>
        private CYVETO.WinControls.Basic.AvGroupBox grpOrientation;
        private CYVETO.WinControls.Basic.AvRadioButton rbPortrait;
        private CYVETO.WinControls.Basic.AvRadioButton rbLandscape;
        /// <summary>
        /// Public; enabled only when IsFilterOnReport is true, and toggling it from the UI rebuilds
        /// the whole report with or without the filter section.
        /// </summary>
        public System.Windows.Forms.CheckBox chkShowFilter;
        /// <summary>
        /// Frame and grid checkboxes start hidden; setupControls makes them visible according to
        /// the GeneralReport flags of the definition.
        /// </summary>
        private CYVETO.WinControls.Basic.AvCheckBox chkShowFrame;
        private CYVETO.WinControls.Basic.AvCheckBox chkShowGrid;
        /// <summary>
        /// Drop-down button whose items (print, odd pages, even pages) are wired to printToPrinter
        /// in the constructor.
        /// </summary>
        private CYVETO.WinControls.Custom.BtnSpecialForPrint btnPrint;
        /// <summary>
        /// Drop-down button whose items export the rendered report, its data source, or the grid to
        /// Excel.
        /// </summary>
        private CYVETO.WinControls.Custom.BtnSpecialForReportExport btnExport;
        private CYVETO.WinControls.Basic.AvLabel lblPaperSize;

        /// <summary>
        /// ReportViewer 
        /// </summary>
        public CrystalDecisions.Windows.Forms.CrystalReportViewer crViewer;
        /// <summary>
        /// Protected so a second instance can be reached from cmdNewWindow_Click; disabled unless
        /// Agenda is an AgendaSestavy, and always disabled in the window it opens.
        /// </summary>
        protected System.Windows.Forms.Button cmdNewWindow;

        #region Konstrukor, Destructor

        /// <summary>
        /// Destruktor - dispose
        /// </summary>
        ~frmReportPreviewRpt()
        {
            Dispose(true);
        }


        /// <summary>
        /// Passing false stops frmReportPreview_Closing from disposing ReportObject;
        /// cmdNewWindow_Click uses it for the separate window, which owns a private copy of the
        /// document.
        /// </summary>
        public frmReportPreviewRpt(bool dispose)
            : this()
        {
            // Set after this() has run, so it overrides the field's default of true.
            this.dispose = dispose;
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        public frmReportPreviewRpt()
        {
            // Must run first: every statement below reads controls that InitializeComponent
            // creates.
            InitializeComponent();

            //XP Styl
            if (CYVETO.CYVETOFramework.Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP
                || CYVETO.CYVETOFramework.Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.Vista)
            {
                //není to Vista
                if (Environment.OSVersion.Version.Major != 6)
                {
                    // The alternative palette is applied only when the client style is XP or Vista
                    // and the OS major version is not 6; elsewhere the field initializers stay in
                    // force.
                    mouseEnter = Color.Moccasin;
                    check = Color.Orange;

                    // Each toolbar control is painted with the same colour that
                    // toolBarSetColor_MouseLeave restores, so hovering and leaving returns it to
                    // its starting look.
                    mouseLeave = System.Drawing.SystemColors.InactiveCaptionText;
                    this.cmdNewWindow.BackColor = mouseLeave;
                    this.chkPrinterDuplex.BackColor = mouseLeave;
                    this.chkShowFilter.BackColor = mouseLeave;
                    this.lblPaperSize.BackColor = mouseLeave;
                    this.chkShowFrame.BackColor = mouseLeave;
                    this.chkShowGrid.BackColor = mouseLeave;
                    this.grpOrientation.BackColor = mouseLeave;

                    // Kept equal to mouseLeave because the leave handler restores checkboxes with
                    // unCheck and other controls with mouseLeave; if they differ, the checkboxes
                    // change colour after the first hover.
                    unCheck = mouseLeave; //backcolor checkBoxu..na kterou nenjede mys
                }
            }

            //vytvorim kontextové menu pro mode na tisk sestavy a vlozím do ně itemy s tiskem
            AvContextMenu menuPrint = new AvContextMenu();
            // Each context menu is filled from its button's own MenuItems and then assigned back
            // to the same button, so the Click handlers added below are the ones that run for
            // every entry.
            AvContextMenu menuReportExport = new AvContextMenu();

            menuPrint.MenuItems.AddRange(btnPrint.MenuItems);
            menuReportExport.MenuItems.AddRange(btnExport.MenuItems);

            btnPrint.AvContextMenu = menuPrint;
            btnExport.AvContextMenu = menuReportExport;

            // The three print entries differ only in the odd/even flags passed to printToPrinter;
            // the odd and even entries always print without duplex.
            btnPrint.ItemPrint.Click += new System.EventHandler(this.cmdPrint_Click);
            btnPrint.ItemPrintOdd.Click += new System.EventHandler(this.cmdPrintOdd_Click);
            btnPrint.ItemPrintEven.Click += new System.EventHandler(this.cmdPrintEven_Click);

            btnExport.ItemExportReport.Click += new System.EventHandler(this.cmdExport_Click);
            btnExport.ItemExportData.Click += new System.EventHandler(this.cmdExportDataset_Click);
            btnExport.ItemExportGrid.Click += new System.EventHandler(this.cmdExportExcel_Click);
            // ClosingForm comes from the base preview; the handler vetoes closing while
            // moznoZavrit is false and disposes the report and its temp file.
            this.ClosingForm +=new CancelEventHandler(frmReportPreview_Closing);

            //odchytnu eventu pro CrystalReportViewer 
            this.crViewer.HandleException += new CrystalDecisions.Windows.Forms.ExceptionEventHandler(this.crViewer_HandleException);

            //Event CrystalReportViewer pročetí subreport takov.JSem schopnej ukazat jenc je někdo udelá výpočet
            //To samý dělá i když imeska drockna do sestavy
            this.crViewer.DrillDownSubreport += new DrillSubreportEventHandler(this.crViewer_DrillDownSubreport);
            // Both drill events are marked handled, so clicking a subreport or group in the viewer
            // does not move into it.
            this.crViewer.Drill += new DrillEventHandler(this.crViewer_Drill);

            // Each zoom change made in the viewer is saved per report, and ShowReport reads it
            // back next time.
            this.crViewer.ViewZoom += new ZoomEventHandler(crViewer_ViewZoom);

            //Nastavení obrázků tlačítek
            cmdNewWindow.Image = (Image)IcoManager.NavalBitmapuZIkony("univerzalni.kniha.ICO", 16);
            // Initial icon only; setupControls replaces it with the filter or no-filter icon
            // according to the checkbox state.
            chkShowFilter.Image = (Image)IcoManager.NavalBitmapuZIkony("univerzalni.filter.ico", 16);

            //Nastavení tool tipu
            toolTip.Active = true;
            toolTip.ShowAlways = true;
            toolTip.InitialDelay = 0;
            Utils.Utils.AvApplicationDoEvents();
        }

        /// <summary>
        /// Uloží novou velikost přiblížení sestavy do AvCompConfig
        /// </summary>
        private void crViewer_ViewZoom(object source, ZoomEventArgs e)
        {
            // Only a real change is saved; the key is the report file name without extension
            // (PathRpt "Faktura.rpt" gives "Faktura"), which is the key ShowReport reads when
            // UseDefaultSize is off.
            if (e.CurrentZoomFactor != e.NewZoomFactor)
            {
                Utility.SaveOptionToXML(Agenda, Path.GetFileNameWithoutExtension(DefiniceSestavy.PathRpt.ToString()), "zoom", e.NewZoomFactor.ToString());
                // Keeps the in-memory zoom equal to the saved value, so a later setupControls call
                // from the same instance reapplies it.
                zoom = e.NewZoomFactor.ToString();
            }
            else
                e.Handled = true;
        }

#endregion

        #region Vlastni kód objektu CrystalReportViewer

        /// <summary>
        /// Releases the designer container before the base disposal; ReportObject and the temp file
        /// are released separately on closing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Background for non-checkbox toolbar controls after the mouse leaves; the constructor may
        /// replace it.
        /// </summary>
        private Color mouseLeave = System.Drawing.SystemColors.Control;
        /// <summary>
        /// Hover background applied by toolBarSetColor_MouseEnter.
        /// </summary>
        private Color mouseEnter = System.Drawing.SystemColors.InactiveCaptionText;
        private Color mousePress = System.Drawing.SystemColors.Highlight;
        private Color check = System.Drawing.SystemColors.ActiveCaptionText;
        /// <summary>
        /// Background for checkbox toolbar controls after the mouse leaves; kept in step with
        /// mouseLeave.
        /// </summary>
        private Color unCheck = System.Drawing.SystemColors.Control;

        /// <summary>
        /// False while ShowReport rebuilds the view, and during setupControls when called from
        /// cmdNewWindow_Click; while false, closing is cancelled and the orientation, frame, grid
        /// and filter handlers do nothing.
        /// </summary>
        private bool moznoZavrit = false;
        /// <summary>
        /// True by default, so closing disposes a ReportDocument source.
        /// </summary>
        private bool dispose = true; //zda se má na akci při closing dispsoent sestavu

        //Seznam tiskáren s oboustranným tiskem
        private string listDuplex = null;

        //Poslední bylo zoomu
        private string zoom = null;

        #endregion

        #region Override Procedures

        /// <summary>
        /// Replaces the data behind the report and renders it again; the old ReportObject is
        /// overwritten without being passed to Utility.DisposeReportDocument first.
        /// </summary>
        public override void ZmenDataSource(DataSet newDs)
        {
            DataSource = newDs;
            this.ReportObject = new ReturnReport().ReturnReportObject(DefiniceSestavy, DataSource);
            this.ShowReport();
        }

        /// <summary>
        /// Funkce vrací číslo stránky na které se nachází sestava
        /// </summary>
        /// <returns></returns>
        public override int GetCurrentPageNumber()
        {
            // Delegates to the viewer, so the number is that of the page currently shown.
            return this.crViewer.GetCurrentPageNumber();
        }

        #endregion

        /// <summary>
        /// Procedúra pro vyvolaní preview sestavy
        /// </summary>
        public override void ShowReport()
        {
            // Raised again at the end; the handlers that call back into ShowReport depend on it to
            // avoid rebuilding while this method sets controls.
            moznoZavrit = false;

            // With no report object the viewer and toolbar are left untouched, yet the printer
            // branch below still runs, and printToPrinter returns at once on null.
            if (ReportObject != null)
            {
                //ukádá se vždy na disk sestava
                //protože stejná sestava se tisknu do více tiskáren ukládá se na disk sestava
                //jinak by byla šance,že se smaže rpt,které jde onsole (breakpoin ..volání metody reportDocument.Dispose()
                //...ekce

                //sestava se ukládá na disk a pak se načítá do ReportObject stejně se o to stará metoda v 
                //DefiniceeSestavy get { return reportObject; }
                if (DefiniceSestavy.SideProcessing.Equals(ReportUtility.SideProcessings.SERVER))
                {
                    // For server processing ReportObject holds a MemoryStream; it is written to
                    // the temp folder under the report's base name and the lower-cased
                    // ReportFormat extension, and ReportFileName keeps that path so closing or a
                    // rebuild can delete it.
                    ReportFileName = Utility.WriteReportFile((System.IO.MemoryStream)ReportObject, Utility.GetTempPathProSestavy(), Path.GetFileNameWithoutExtension(DefiniceSestavy.PathRpt.ToString()) + "." + DefiniceSestavy.ReportFormat.ToString().ToLower());

                    //sestava se zasílaá na server
                    ReportDocument r = new CrystalDecisions.CrystalReports.Engine.ReportDocument();
                    // Loading from the file yields a document that does not depend on the stream,
                    // which is why the stream reference is replaced right after.
                    r.Load(ReportFileName);

                    ReportObject = null;
                    // From here on ReportObject is a ReportDocument, which the viewer binding and
                    // every later cast in this class rely on.
                    ReportObject = r;
                }

                #region Zjistíme default zoom (dá se zvolit v nastavování aplikace)

                // Settings key path under which both zoom options are read for the current user
                // and machine.
                string currentCssName = "NastaveniAplikace\\Sestavy";
                //defaultní zoom - pokud ne nastaven použije se to nactene z xml (ulozeno pri posledni zmene zoom pro konkretní sestavu)
                string useDefaultSize = CYVETO.CYVETOFramework.TransparentProxy.AvCompConfigSingl.GetProperty(Session.Current.CUzivatel_id, Environment.MachineName, currentCssName + "\\UseDefaultSize", null);
                string defaultReportSize;
                // The stored per-report zoom may itself be null, in which case setupControls
                // leaves the viewer's zoom as it is.
                if (useDefaultSize == null || useDefaultSize.Length == 0 || useDefaultSize == "0")
                    zoom = Utility.ReadOptionFromXML(Agenda, Path.GetFileNameWithoutExtension(DefiniceSestavy.PathRpt.ToString()), "zoom");
                else
                {
                    defaultReportSize = CYVETO.CYVETOFramework.TransparentProxy.AvCompConfigSingl.GetProperty(Session.Current.CUzivatel_id, Environment.MachineName, currentCssName + "\\DefaultReportSize", null);
                    if (defaultReportSize == null || defaultReportSize.Length == 0)
                        zoom = "100";
                    else
                    {
                        //doplní % a je zapotřebí odstranit
                        if (defaultReportSize.IndexOf("%") > -1)
                            zoom = defaultReportSize.Replace("%", "");
                        else
                            zoom = defaultReportSize;

                    }
                }

                #endregion

                // For client-side processing ReportObject must already be a ReportDocument, or
                // this cast throws.
                this.crViewer.ReportSource = (ReportDocument)this.ReportObject;

                // Must follow the zoom choice, because setupControls applies the zoom field to the
                // viewer.
                setupControls();
            }


            // Direct print mode: the print dialog still opens (no external dialog is given),
            // duplex comes from the checkbox as set by setupControls, and the document and temp
            // file are released right after.
            if (DefiniceSestavy.ReportOutput.Equals(ReportUtility.ReportOutputs.SEND_TO_PRINTER))
            {
                //tisk si to otevře v novém threadu takže nejde o tom že sestava je jeden objekt
                //který protože po volání  frmReportPreviewRpt.ShowReport dojde k jeho dispose zmuže se i sestava
                //PrintToPrinter SOUBOR i jde tak že se ještě někteého  zavolání funcke výpoalisa jakby
                //sestava ne existovala. 
                //sestava se načítá až pri každém zabvolání metody ReportObject..myslím že to je dobre trik který zabrání
                //nedostupnosti objektu při risk dispose apod.metoda PrintToPrioner vrací okamžitě. 
                //to protože by bezparametrech spustila dialog a to je blbý
                printToPrinter(false, false, chkPrinterDuplex.Checked);

                // Release happens whether the user printed or cancelled the dialog.
                Utility.DisposeReportDocument(ReportObject);
                Utility.DeleteReportFile(ReportFileName);
            }

           
            // Re-enables closing and the rebuild handlers once the view is complete.
            moznoZavrit = true;
        }

        #region FORM Events
        /// <summary>
        /// Zavření formu
        /// </summary>
        private void frmReportPreview_Closing(object sender, CancelEventArgs e)
        {
            // The veto only mirrors moznoZavrit; it does not stop the cleanup below.
            if (this.moznoZavrit == false)
                e.Cancel = true;
            else
                e.Cancel = false;


            //V případě sestav které plní CrystalReportViewer je vyžadavná manuální dispose sestavy
            if (dispose && ReportObject is ReportDocument)
            {
                Utility.DisposeReportDocument(ReportObject);
            }
            Utility.DeleteReportFile(ReportFileName);
        }


        /// <summary>
        /// Odchitnuti a vyvolání zprávy
        /// </summary>
        private void crViewer_HandleException(object source, CrystalDecisions.Windows.Forms.ExceptionEventArgs ex)
        {
            new CYVETO.CYVETOFramework.Exceptions.CrystalReportException();
            // Shows only the message text of the viewer's exception, with an empty caption.
            CYVETO.WinControls.Basic.AvMessageBox.Show(ex.Exception.Message, "");
        }
        #endregion


        #region Pričasný tisk reportu

        /// <summary>
        /// Metoda pro tisk sestavy
        /// </summary>
        /// <param name="odd"></param>
        /// <param name="even"></param>
        /// <param name="duplex"></param>
        private void printToPrinter(bool odd, bool even, bool duplex)
        {
            // Without an external dialog the print dialog is shown to the user.
            printToPrinter(odd, even, duplex, null);
        }

        
        /// <summary>
        /// Metoda pro tisk sestavy
        /// </summary>
        /// <param name="odd"></param>
        /// <param name="even"></param>
        /// <param name="duplex"></param>
        private void printToPrinter(bool odd, bool even, bool duplex, PrintDialog printDialogExt)
        {
            
            // Nothing to print when no report has been produced yet.
            if (ReportObject == null)
                return;

            //používá se ještě v eDokument Lys
            CancelEventArgs e = new System.ComponentModel.CancelEventArgs();


            // Defaults are overwritten from the dialog just before printing.
            string printerName = "";
            int fromPage = 0;
            int toPage = 0;
            bool collate = false;
            int copies = 0;


            //Dialog pro výběr tiskárny
            System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();
            bool isDuplex = false;

            //Je dialog předáván (ExcutePrinting) nebo je nutné zobrazit ?
            System.Windows.Forms.PrintDialog printDialog = new PrintDialog();
            // A dialog supplied by the caller replaces the new one; it is not shown, and it is
            // disposed at the end of a successful run.
            if (printDialogExt != null)
                printDialog = printDialogExt;
            
            // Restricts the dialog to page ranges: no print-to-file and no selection printing.
            printDialog.AllowPrintToFile = false;
            printDialog.AllowSelection = false;
            printDialog.AllowSomePages = true;

            //Zda je dialog předaný použij jeho PrinterSettings
            if (printDialogExt != null)
            {
                // With an external dialog, its printer choice drives the document settings instead
                // of the default printer.
                printDocument1.PrinterSettings = printDialog.PrinterSettings;
            }

            //Při 64bitech je někde problém na win 64bit se jedná o túto class
            //http://support.microsoft.com/kb/945407/cs
            if (IntPtr.Size == 8)
                printDialog.UseEXDialog = true;

            // Binding the document means that later writes through
            // printDialog.Document.DefaultPageSettings.PrinterSettings change printDocument1's
            // printer settings.
            printDialog.Document = printDocument1;

            if (printDialogExt != null)
            {
                // Orientation source differs: an external dialog follows the report's own
                // PrintOptions, the interactive path follows
                // DefiniceSestavy.ReportPaperOrientation.
                if (((ReportDocument)ReportObject).PrintOptions.PaperOrientation.Equals(PaperOrientation.Portrait))
                {
                    printDialog.PrinterSettings.DefaultPageSettings.Landscape = printDocument1.DefaultPageSettings.Landscape = false;
                }
                else
                {
                    printDialog.PrinterSettings.DefaultPageSettings.Landscape = printDocument1.DefaultPageSettings.Landscape = true;
                }
            }
            else
            {
                //Pro větší jistotu..nelznastavit orientaci pokud PrinterSetting.Landscape je zakázána ... nejdřív ale to povolím
                if (DefiniceSestavy.ReportPaperOrientation.Equals(ReportUtility.ReportPaperOrientations.PORTRAIT))
                    printDocument1.DefaultPageSettings.Landscape = false;
                else
                    printDocument1.DefaultPageSettings.Landscape = true;
            }

            //Upravení PaperSize
            if (((ReportDocument)ReportObject).PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.PaperLetter
                || ((ReportDocument)ReportObject).PrintOptions.PaperSize == CrystalDecisions.Shared.PaperSize.DefaultPaperSize)
            {
                ((ReportDocument)ReportObject).PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA4;
            }

            // Maps the report's paper size to a matching entry of the selected printer's paper
            // list.
            printDocument1.DefaultPageSettings.PaperSize = Utility.ReportPaperSize(printDocument1, ((ReportDocument)ReportObject));

            //Potřebuji načíst všechny stránky abych zjistil od do kterých stránek je možné se tisknout
            ReportPageRequestContext requestContext = new ReportPageRequestContext();
            // Formats the report to its last page so the dialog can offer the real range; a
            // 12-page report gives the default range 1 to 12.
            int totalPages = ((ReportDocument)ReportObject).FormatEngine.GetLastPageNumber(requestContext);

            //Nastavení default
            printDialog.PrinterSettings.FromPage = 1;
            // The user may narrow this range; fromPage and toPage are read back after the dialog.
            printDialog.PrinterSettings.ToPage = totalPages;

            //Zda tiskárna podporuje oboustranný tisk
            isDuplex = printDialog.PrinterSettings.CanDuplex;

            //Nastavení duplexu na velikost stránky
            //— pro portús Duplex.Vertical (v manuálu se uvádí Duplex.Horizontal, ale nefunguje)
            //jinak Duplex.Horizontal
            if (isDuplex)
            {
                // Duplex is set on both the printer settings and the report's PrintOptions so they
                // agree: landscape uses Horizontal, portrait Vertical, and no duplex request
                // forces Simplex.
                if (duplex)
                {
                    if (printDocument1.DefaultPageSettings.Landscape)
                    {
                        printDialog.Document.DefaultPageSettings.PrinterSettings.Duplex = Duplex.Horizontal;
                        //Důležité nastavení ReportObject
                        ((ReportDocument)ReportObject).PrintOptions.PrinterDuplex = CrystalDecisions.Shared.PrinterDuplex.Horizontal;
                    }
                    else
                    {
                        printDialog.Document.DefaultPageSettings.PrinterSettings.Duplex = Duplex.Vertical;
                        //Důležité nastavení ReportObject
                        ((ReportDocument)ReportObject).PrintOptions.PrinterDuplex = CrystalDecisions.Shared.PrinterDuplex.Vertical;
                    }
                }
                else
                {
                    //Chci tisknout jednostranně a tiskárna podporuje oboustranný tisk
                    printDialog.Document.DefaultPageSettings.PrinterSettings.Duplex = Duplex.Simplex;
                    //Důležité nastavení ReportObject
                    ((ReportDocument)ReportObject).PrintOptions.PrinterDuplex = CrystalDecisions.Shared.PrinterDuplex.Simplex;
                }
            }
            else
            {
                //Chci tisknout oboustraně a tiskárna nepodporuje ořboustranný tisk
                //1. Žádná z nainstalovaných tiskaren nepodporuje..
                //2. Zvolená nepodporuj musím se uživatele zeptat ne emám nějyšní ..tj tisknu jednostranně nebo mu nedovporím tisknout
                if (duplex)
                {
                    // Null means the last setupControls scan found no duplex-capable printer at
                    // all, so the user can only accept single-sided printing or cancel.
                    if (listDuplex == null)
                    {
                        // Answering No cancels before the dialog appears, so neither BeforePrint
                        // nor AfterPrint is raised.
                        if (AvMessageBox.Show("Žádná z nainstalovaných tiskáren neumožňuje oboustranný tisk.\nChcete sestavu vytisknout jednostranně ?", "Tisk", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            //Chce tisknout obostranně..ale bohužel to není možné přerušuji tisk
                            //Chci Oboustraný prisk ale u žadné z naistalovaných tiskáren..
                            e.Cancel = true;
                            return;
                        }
                        else
                        {
                            // Clearing duplex skips the duplex recheck after the dialog.
                            duplex = false;
                            printDialog.Document.DefaultPageSettings.PrinterSettings.Duplex = Duplex.Simplex;
                            ((ReportDocument)ReportObject).PrintOptions.PrinterDuplex = CrystalDecisions.Shared.PrinterDuplex.Simplex;
                        }
                    }
                    else
                    {
                        // Some installed printer can duplex but the current one cannot; the user
                        // is warned with the list, and duplex stays requested so the check after
                        // the dialog can switch to duplex if such a printer is chosen.
                        AvMessageBox.Show("Výchozí tiskárna neumožňuje oboustranný tisk."
                        + "\nPokud v následujícím dialogu nevyberete tiskárnu umožňující"
                        + "\noboustranný tisk,bude tisk bude proveden jednostranně."
                        + "\n\nSeznam tiskáren podporujících oboustranný tisk:"
                        + "\n" + listDuplex
                        , "Tisk", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Provisional single-sided setting, overwritten after the dialog if the
                        // chosen printer supports duplex.
                        printDialog.Document.DefaultPageSettings.PrinterSettings.Duplex = Duplex.Simplex;
                        ((ReportDocument)ReportObject).PrintOptions.PrinterDuplex = CrystalDecisions.Shared.PrinterDuplex.Simplex;
                    }
                }
            }

            DialogResult result;

            // An external dialog counts as already confirmed; its settings are used as given.
            if (printDialogExt == null)
                result = printDialog.ShowDialog(this);
            else
                result = DialogResult.OK;

            if (result == DialogResult.OK)
            {
                //Pokud tisknu stavu na oboustranný tisk a nejsou naplněno PrinterDuplex ..v dialogu může ještě uživatel vybrat dvojstrannou oboustrannou
                //tiskárnu tohle je to místo kde to KB uvádělnekde..chtělo to projit schéma nad 5 řádků
                if (duplex)
                {
                    //přenastavu Duplex..někdy v případě více tiskáren
                    if (printDialog.PrinterSettings.CanDuplex)
                    {
                        // Re-evaluated against the printer picked in the dialog, with the same
                        // landscape/Horizontal and portrait/Vertical mapping as before.
                        if (printDocument1.DefaultPageSettings.Landscape)
                        {
                            printDialog.Document.DefaultPageSettings.PrinterSettings.Duplex = Duplex.Horizontal;
                            //Důležité nastavení ReportObject
                            ((ReportDocument)ReportObject).PrintOptions.PrinterDuplex = CrystalDecisions.Shared.PrinterDuplex.Horizontal;
                        }
                        else
                        {
                            printDialog.Document.DefaultPageSettings.PrinterSettings.Duplex = Duplex.Vertical;
                            //Důležité nastavení ReportObject
                            ((ReportDocument)ReportObject).PrintOptions.PrinterDuplex = CrystalDecisions.Shared.PrinterDuplex.Vertical;
                        }
                    }
                    else
                    {
                        // The chosen printer cannot duplex: No cancels the print, Yes prints
                        // single-sided.
                        if (AvMessageBox.Show("Zvolená tiskárna neumožňuje oboustranný tisk.\nChcete sestavu vytisknout jednostranně ?", "Tisk", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            //Chce tisknout obostranně..ale bohužel to není možné přerušuji tisk
                            e.Cancel = true;
                            return;
                        }
                        else
                        {
                            printDialog.Document.DefaultPageSettings.PrinterSettings.Duplex = Duplex.Simplex;
                            ((ReportDocument)ReportObject).PrintOptions.PrinterDuplex = CrystalDecisions.Shared.PrinterDuplex.Simplex;
                        }
                    }
                }

                // Listeners can veto printing by setting Cancel; this happens after the dialog, so
                // the user's choices are already known.
                if (BeforePrint != null)
                    BeforePrint(this, e);

                if (!(e.Cancel))
                {
                    //zalohuju
                    printerName = printDialog.PrinterSettings.PrinterName.ToString();
                    // Snapshot of the dialog's page range, collation and copy count used by the
                    // PrintToPrinter calls below.
                    fromPage = printDialog.PrinterSettings.FromPage;
                    toPage = printDialog.PrinterSettings.ToPage;
                    collate = printDialog.PrinterSettings.Collate;
                    copies = printDialog.PrinterSettings.Copies;

                    // Pushes the orientation chosen in the dialog back into the report, so the
                    // engine prints with the same orientation.
                    if (printDocument1.DefaultPageSettings.Landscape)
                        ((ReportDocument)ReportObject).PrintOptions.PaperOrientation = PaperOrientation.Landscape;
                    else
                        ((ReportDocument)ReportObject).PrintOptions.PaperOrientation = PaperOrientation.Portrait;

                    //Přenatím paperSioze po provednýých změnách dialogi
                    printDocument1.DefaultPageSettings.PaperSize = Utility.ReportPaperSize(printDialog.Document, ((ReportDocument)ReportObject));
                    // Any failure while printing is turned into a user message naming the printer;
                    // AfterPrint is raised after this block whether or not printing succeeded.
                    try
                    {
                        ((ReportDocument)ReportObject).PrintOptions.PrinterName = printerName;
                        // Parity counts from fromPage, not from page 1: range 1 to 7 prints
                        // 1,3,5,7 for odd and 2,4,6 for even, while range 2 to 7 prints 2,4,6 for
                        // odd.
                        int pageNumber = fromPage;
                        int stranaDvě = (fromPage + 1);
                        
                        if (odd)
                        {
                            while (pageNumber <= toPage)
                            {
                                // Writes each page number to the console as it is printed.
                                Console.WriteLine("strana " + pageNumber.ToString());
                                ((ReportDocument)ReportObject).PrintOptions.PrinterName = printerName;
                                ((ReportDocument)ReportObject).PrintToPrinter(copies, collate, pageNumber, pageNumber);
                                // Lets the UI process pending messages between page jobs.
                                Utils.Utils.AvApplicationDoEvents();
                                pageNumber += 2;
                            }
                        }
                        else if (even)
                        {
                            while (stranaDvě <= toPage)
                            {
                                Console.WriteLine("strana " + stranaDvě.ToString());
                                ((ReportDocument)ReportObject).PrintOptions.PrinterName = printerName;
                                ((ReportDocument)ReportObject).PrintToPrinter(copies, collate, stranaDvě, stranaDvě);
                                Utils.Utils.AvApplicationDoEvents();
                                stranaDvě += 2;
                            }
                        }
                        else
                            ((ReportDocument)ReportObject).PrintToPrinter(copies, collate, fromPage, toPage);
                    }
                    catch
                    {
                        // The printer name in the message is the one taken from the dialog.
                        string message = "Sestavu nelze vytisknout !\nZkontrolujte připojení tiskárny " + printerName + ".";
                        Exception ex = new OnlyMessageBoxException(message);
                        CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, this.Agenda, true, 0, false, false);
                    }
                    finally
                    {
                        //Někdo při tisku sestavy mění current 
                        if (Environment.CurrentDirectory != Path.GetDirectoryName(Application.ExecutablePath))
                            Environment.CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);

                        // This also disposes a dialog supplied through PrintDocument, so callers
                        // cannot reuse it afterwards.
                        printDialog.Dispose();
                        printDialog = null;
                    }
                    //Provede akci
                    onAfterPrint(this, new EventArgs());
                }
            }
        }

        #endregion

        #region On Print

        /// <summary>
        /// Delegáat pro Event OnAfterPrint 
        /// </summary>
        public event EventHandler AfterPrint;

        /// <summary>
        /// Metoda pro volání Delegáta
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onAfterPrint(object sender, EventArgs e)
        {
            // Raised after printing and after successful exports; cmdNewWindow_Click forwards the
            // subscribers to the separate window.
            if (AfterPrint != null)
                AfterPrint(sender, e);
        }

        /// <summary>
        /// Delgáat pro Event OnBeforePrint 
        /// </summary>
        public event System.ComponentModel.CancelEventHandler BeforePrint;


        /// <summary>
        /// Metoda pro volání Delegáta
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onBeforePrint(object sender, CancelEventArgs e)
        {
            // Raises BeforePrint with the given arguments when anyone is subscribed.
            if (BeforePrint != null)
                BeforePrint(sender, e);
        }

        #endregion

        /// <summary>
        /// Designer layout: the viewer fills HorniPanel with its own print, export, refresh and
        /// group-tree buttons hidden, so all printing and export go through this class; the frame,
        /// grid and orientation controls start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.chkPrinterDuplex = new System.Windows.Forms.CheckBox();
            this.chkShowFilter = new System.Windows.Forms.CheckBox();
            this.cmdNewWindow = new System.Windows.Forms.Button();
            this.chkShowFrame = new CYVETO.WinControls.Basic.AvCheckBox();
            this.chkShowGrid = new CYVETO.WinControls.Basic.AvCheckBox();
            this.btnPrint = new CYVETO.WinControls.Custom.BtnSpecialForPrint();
            this.btnExport = new CYVETO.WinControls.Custom.BtnSpecialForReportExport();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.crViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.grpOrientation = new CYVETO.WinControls.Basic.AvGroupBox();
            this.rbLandscape = new CYVETO.WinControls.Basic.AvRadioButton();
            this.rbPortrait = new CYVETO.WinControls.Basic.AvRadioButton();
            this.lblPaperSize = new CYVETO.WinControls.Basic.AvLabel();
            this.DolniPanel.SuspendLayout();
            this.HorniPanel.SuspendLayout();
            this.grpOrientation.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(368, 9);
            // 
            // btnZrus
            // 
            this.btnZrus.Location = new System.Drawing.Point(448, 9);
            // 
            // DolniPanel
            // 
            this.DolniPanel.Location = new System.Drawing.Point(0, 367);
            this.DolniPanel.Size = new System.Drawing.Size(892, 40);
            // 
            // HorniPanel
            // 
            this.HorniPanel.Controls.Add(this.lblPaperSize);
            this.HorniPanel.Controls.Add(this.btnPrint);
            this.HorniPanel.Controls.Add(this.btnExport);
            this.HorniPanel.Controls.Add(this.chkShowGrid);
            this.HorniPanel.Controls.Add(this.chkShowFrame);
            this.HorniPanel.Controls.Add(this.grpOrientation);
            this.HorniPanel.Controls.Add(this.cmdNewWindow);
            this.HorniPanel.Controls.Add(this.chkShowFilter);
            this.HorniPanel.Controls.Add(this.chkPrinterDuplex);
            this.HorniPanel.Controls.Add(this.crViewer);
            this.HorniPanel.Size = new System.Drawing.Size(892, 367);
            // 
            // chkPrinterDuplex
            // 
            this.chkPrinterDuplex.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkPrinterDuplex.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkPrinterDuplex.Location = new System.Drawing.Point(480, 4);
            this.chkPrinterDuplex.Name = "chkPrinterDuplex";
            this.chkPrinterDuplex.Size = new System.Drawing.Size(22, 22);
            this.chkPrinterDuplex.TabIndex = 5;
            this.chkPrinterDuplex.Tag = "M";
            this.chkPrinterDuplex.UseVisualStyleBackColor = false;
            this.chkPrinterDuplex.MouseLeave += new System.EventHandler(this.toolBarSetColor_MouseLeave);
            this.chkPrinterDuplex.MouseEnter += new System.EventHandler(this.toolBarSetColor_MouseEnter);
            this.chkPrinterDuplex.CheckedChanged += new System.EventHandler(this.chkPrinterDuplex_CheckedChanged);
            // 
            // chkShowFilter
            // 
            this.chkShowFilter.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkShowFilter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkShowFilter.Location = new System.Drawing.Point(512, 4);
            this.chkShowFilter.Name = "chkShowFilter";
            this.chkShowFilter.Size = new System.Drawing.Size(22, 22);
            this.chkShowFilter.TabIndex = 6;
            this.chkShowFilter.Tag = "M";
            this.toolTip.SetToolTip(this.chkShowFilter, "Zda se má na sestavě zobrazovat filtr");
            this.chkShowFilter.UseVisualStyleBackColor = false;
            this.chkShowFilter.MouseLeave += new System.EventHandler(this.toolBarSetColor_MouseLeave);
            this.chkShowFilter.MouseEnter += new System.EventHandler(this.toolBarSetColor_MouseEnter);
            this.chkShowFilter.CheckedChanged += new System.EventHandler(this.chkShowFilter_CheckedChanged);
            // 
            // cmdNewWindow
            // 
            this.cmdNewWindow.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdNewWindow.Location = new System.Drawing.Point(536, 4);
            this.cmdNewWindow.Name = "cmdNewWindow";
            this.cmdNewWindow.Size = new System.Drawing.Size(22, 22);
            this.cmdNewWindow.TabIndex = 7;
            this.cmdNewWindow.Tag = "M";
            this.toolTip.SetToolTip(this.cmdNewWindow, "Zobrazit sestavu v samostatném okně");
            this.cmdNewWindow.MouseLeave += new System.EventHandler(this.toolBarSetColor_MouseLeave);
            this.cmdNewWindow.Click += new System.EventHandler(this.cmdNewWindow_Click);
            this.cmdNewWindow.MouseEnter += new System.EventHandler(this.toolBarSetColor_MouseEnter);
            // 
            // chkShowFrame
            // 
            this.chkShowFrame.GuidProText = null;
            this.chkShowFrame.Location = new System.Drawing.Point(704, 4);
            this.chkShowFrame.Name = "chkShowFrame";
            this.chkShowFrame.Size = new System.Drawing.Size(88, 22);
            this.chkShowFrame.TabIndex = 9;
            this.chkShowFrame.Text = "Zobrazit rám";
            this.toolTip.SetToolTip(this.chkShowFrame, "Zobrazení rámečku kolem dat");
            this.chkShowFrame.Visible = false;
            this.chkShowFrame.CheckedChanged += new System.EventHandler(this.chkShowFrame_CheckedChanged);
            // 
            // chkShowGrid
            // 
            this.chkShowGrid.GuidProText = null;
            this.chkShowGrid.Location = new System.Drawing.Point(794, 4);
            this.chkShowGrid.Name = "chkShowGrid";
            this.chkShowGrid.Size = new System.Drawing.Size(40, 22);
            this.chkShowGrid.TabIndex = 10;
            this.chkShowGrid.Text = "síť";
            this.toolTip.SetToolTip(this.chkShowGrid, "Zobrazení mřížky.Zobrazí data v sestavě v mřížce");
            this.chkShowGrid.Visible = false;
            this.chkShowGrid.CheckedChanged += new System.EventHandler(this.chkShowGrid_CheckedChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.AvContextMenu = null;
            this.btnPrint.DefaultMenuItem = null;
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrint.JsemVidet = true;
            this.btnPrint.Location = new System.Drawing.Point(340, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Poradi = 1;
            this.btnPrint.Size = new System.Drawing.Size(128, 23);
            this.btnPrint.TabIndex = 4;
            this.toolTip.SetToolTip(this.btnPrint, "Tisk sestavy");
            // 
            // btnExport
            // 
            this.btnExport.AvContextMenu = null;
            this.btnExport.DefaultMenuItem = null;
            this.btnExport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnExport.JsemVidet = true;
            this.btnExport.Location = new System.Drawing.Point(208, 4);
            this.btnExport.Name = "btnExport";
            this.btnExport.Poradi = 1;
            this.btnExport.Size = new System.Drawing.Size(128, 23);
            this.btnExport.TabIndex = 3;
            this.toolTip.SetToolTip(this.btnExport, "Export sestavy");
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgList.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // crViewer
            // 
            this.crViewer.ActiveViewIndex = -1;
            this.crViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crViewer.DisplayGroupTree = false;
            this.crViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crViewer.Location = new System.Drawing.Point(0, 0);
            this.crViewer.Name = "crViewer";
            this.crViewer.SelectionFormula = "";
            this.crViewer.ShowCloseButton = false;
            this.crViewer.ShowExportButton = false;
            this.crViewer.ShowGroupTreeButton = false;
            this.crViewer.ShowPrintButton = false;
            this.crViewer.ShowRefreshButton = false;
            this.crViewer.Size = new System.Drawing.Size(892, 367);
            this.crViewer.TabIndex = 0;
            this.crViewer.ViewTimeSelectionFormula = "";
            // 
            // grpOrientation
            // 
            this.grpOrientation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpOrientation.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.grpOrientation.Controls.Add(this.rbLandscape);
            this.grpOrientation.Controls.Add(this.rbPortrait);
            this.grpOrientation.Location = new System.Drawing.Point(560, 2);
            this.grpOrientation.Name = "grpOrientation";
            this.grpOrientation.Padding = new System.Windows.Forms.Padding(0);
            this.grpOrientation.Size = new System.Drawing.Size(140, 24);
            this.grpOrientation.TabIndex = 8;
            this.grpOrientation.TabStop = false;
            this.grpOrientation.Visible = false;
            // 
            // rbLandscape
            // 
            this.rbLandscape.Location = new System.Drawing.Point(68, 6);
            this.rbLandscape.Name = "rbLandscape";
            this.rbLandscape.Size = new System.Drawing.Size(68, 16);
            this.rbLandscape.TabIndex = 1;
            this.rbLandscape.Text = "na šířku";
            this.toolTip.SetToolTip(this.rbLandscape, "Tisk sestavy na šířku");
            // 
            // rbPortrait
            // 
            this.rbPortrait.Checked = true;
            this.rbPortrait.Location = new System.Drawing.Point(2, 6);
            this.rbPortrait.Name = "rbPortrait";
            this.rbPortrait.Size = new System.Drawing.Size(72, 16);
            this.rbPortrait.TabIndex = 0;
            this.rbPortrait.TabStop = true;
            this.rbPortrait.Text = "na výšku";
            this.toolTip.SetToolTip(this.rbPortrait, "Tisk sestavy na výšku");
            this.rbPortrait.CheckedChanged += new System.EventHandler(this.rbPortrait_CheckedChanged);
            // 
            // lblPaperSize
            // 
            this.lblPaperSize.AutoSize = false;
            this.lblPaperSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblPaperSize.Location = new System.Drawing.Point(838, 4);
            this.lblPaperSize.Name = "lblPaperSize";
            this.lblPaperSize.Size = new System.Drawing.Size(39, 22);
            this.lblPaperSize.TabIndex = 11;
            this.lblPaperSize.Text = "(A4)";
            this.lblPaperSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.lblPaperSize, "Formát  sestavy");
            // 
            // frmReportPreviewRpt
            // 
            this.Name = "frmReportPreviewRpt";
            this.Size = new System.Drawing.Size(892, 407);
            this.DolniPanel.ResumeLayout(false);
            this.HorniPanel.ResumeLayout(false);
            this.grpOrientation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Zobrazi se když se zaktclým CHK na oboutrany tisk
        /// v setupControls() to provedu manuálně
        /// </summary>
        private void chkPrinterDuplex_CheckedChanged(object sender, System.EventArgs e)
        {

             //pokud je nastaven předáním dataSource pak se zašle na server a tam se vytvoří reportObject
            if (ReportObject == null)
                return;

            // Only the icon and tooltip reflect the state; the actual duplex decision is made in
            // printToPrinter.
            if (chkPrinterDuplex.Checked)
            {
                chkPrinterDuplex.Image = (Image)IcoManager.NavalBitmapuZIkony("univerzalni.printDuplexVertical.ico", 16);
                toolTip.SetToolTip(chkPrinterDuplex,"Zda bude použit oboustranný tisk\n(Nastaveno na oboustranný tisk)");
            }
            else
            {
                chkPrinterDuplex.Image = (Image)IcoManager.NavalBitmapuZIkony("univerzalni.printDuplexNone.ico", 16);
                toolTip.SetToolTip(chkPrinterDuplex, "Zda bude použit oboustranný tisk\n(Nastaveno na jednostranný tisk)");
            }

            //zakážu tisk liché nebo sude strany
            btnPrint.ItemPrintEven.Visible = !chkPrinterDuplex.Checked;
            // Odd/even printing is hidden while duplex is on, since those entries always print
            // single-sided.
            btnPrint.ItemPrintOdd.Visible = !chkPrinterDuplex.Checked;
            // Rebuilds the drop-down so the changed visibility takes effect.
            btnPrint.RefreshMenu();

            //uložim volbu tisku
            Utility.SaveOptionToXML(Agenda, Path.GetFileNameWithoutExtension(DefiniceSestavy.PathRpt.ToString()), "printDuplex", chkPrinterDuplex.Checked ? "1" : "0");
        }

        #region Private procedury

        /// <summary>
        /// Nastav. controlers
        /// </summary>
        private void setupControls()
        {
            // Shows the paper size text provided by the base preview.
            lblPaperSize.Text = PaperSize;

            //Pokud sestava má v references general.rpt pak povolim určité akce 
            this.btnExport.ItemExportGrid.Visible = (DefiniceSestavy.GeneralTemplate
                                                    && DefiniceSestavy.PathRpt.ToString().Equals("General.rpt")
                                                    && DefiniceSestavy.SideProcessing == ReportUtility.SideProcessings.SELF);

            //Pokud je sestava odvozena z generalu nastavím tomu                
            if (this.DefiniceSestavy.GeneralTemplate)
            {
                // General-template reports get the orientation, frame and grid controls, and the
                // paper label sits at the far right; otherwise the label moves left to where the
                // orientation group would be.
                lblPaperSize.Location = new System.Drawing.Point(838, 4);
                this.grpOrientation.Visible = true;
                // Frame and grid checkboxes are shown only when the general report definition
                // allows them.
                this.chkShowFrame.Visible = this.DefiniceSestavy.GeneralReport.ShowReportFramesCheckBox;
                this.chkShowGrid.Visible = this.DefiniceSestavy.GeneralReport.ShowReportGridCheckBox;

                // Setting these radio buttons raises rbPortrait_CheckedChanged, which does nothing
                // while moznoZavrit is false, so no rebuild is triggered from here.
                if (this.DefiniceSestavy.ReportPaperOrientation.Equals(ReportUtility.ReportPaperOrientations.PORTRAIT))
                    this.rbPortrait.Checked = true;
                else
                    this.rbLandscape.Checked = true;

                // These assignments raise the frame and grid handlers, which are likewise muted by
                // moznoZavrit.
                this.chkShowFrame.Checked = DefiniceSestavy.GeneralReport.ShowReportFrames;
                this.chkShowGrid.Checked = DefiniceSestavy.GeneralReport.ShowReportGrid;
            }
            else
                lblPaperSize.Location = new System.Drawing.Point(568, 4);

            //Zaktivuju checkBox pro zobrazení podminek tisku.Podmínky se zobrazi na sestavě při jejím prvním collapsování
            chkShowFilter.Enabled = IsFilterOnReport;
            // Restores the saved filter choice; the resulting CheckedChanged is muted while
            // moznoZavrit is false.
            if (IsFilterOnReport)
                chkShowFilter.Checked = DefiniceSestavy.ShowFilter;
            else
            {
                // Forces the flag around the uncheck so chkShowFilter_CheckedChanged skips its
                // rebuild, and leaves it true afterwards.
                this.moznoZavrit = false;
                this.chkShowFilter.Checked = false;
                this.moznoZavrit = true;
            }

            //Obrazek na checkbox filtr
            if (chkShowFilter.Checked)
                chkShowFilter.Image = (Image)IcoManager.NavalBitmapuZIkony("univerzalni.filter.ico", 16);
            else
                chkShowFilter.Image = (Image)IcoManager.NavalBitmapuZIkony("univerzalni.filterNot.ico", 16);

            //Checkbox pro oboustraný tisk
            chkPrinterDuplex.Image = (Image)IcoManager.NavalBitmapuZIkony("univerzalni.printDuplexNone.ico", 16);

            // Saved per-report duplex choice: "0" unchecks, any other stored value checks, and
            // null leaves the checkbox unchanged.
            string dplx = Utility.ReadOptionFromXML(Agenda, Path.GetFileNameWithoutExtension(DefiniceSestavy.PathRpt.ToString()), "printDuplex");
            // Assigning Checked raises CheckedChanged only when the value changes, which is why
            // the handler is also called directly below to sync the icon, tooltip and menu.
            if (dplx != null)
            {
                if (dplx.Equals("0"))
                    this.chkPrinterDuplex.Checked = false;
                else
                    this.chkPrinterDuplex.Checked = true;
            }
            else
                chkPrinterDuplex.Image = (Image)IcoManager.NavalBitmapuZIkony("univerzalni.printDuplexNone.ico", 16);

            //Chovám se jakobych click udelal
            this.chkPrinterDuplex_CheckedChanged(this.chkPrinterDuplex, null);

            //"Nové okno" - smi se povolit, jen je-li sestava na agende
            if (!(Agenda is AgendaSestavy))
                cmdNewWindow.Enabled = false;

            //Informace o tiskárnách na oboustraný tisk
            System.Drawing.Printing.PrintDocument printDocument1 = new System.Drawing.Printing.PrintDocument();
            // Rebuilt on every setup: each duplex-capable printer adds its name on its own line,
            // indented by three spaces, and the value stays null when none qualifies.
            listDuplex = null;
            // One PrintDocument is reused; switching PrinterName makes CanDuplex report on that
            // printer.
            foreach (Object pkInstalled in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                printDocument1.PrinterSettings.PrinterName = pkInstalled.ToString();
                if (printDocument1.PrinterSettings.CanDuplex)
                    listDuplex += "   " + printDocument1.PrinterSettings.PrinterName + Environment.NewLine;
            }

            // With no duplex printer installed the option is turned off and locked; if it was
            // checked, the CheckedChanged handler also saves "0" for this report.
            if (listDuplex == null)
            {
                chkPrinterDuplex.Checked = false;
                chkPrinterDuplex.Enabled = false;
            }


            if (zoom != null)
            {
                // The stored zoom must be whole-number text, such as "75", for Convert.ToInt16.
                this.crViewer.Zoom(Convert.ToInt16(zoom));
            }
        }

        /// <summary>
        /// Barva tlačítka při najetí myši
        /// </summary>
        private void toolBarSetColor_MouseEnter(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = mouseEnter;
        }

        /// <summary>
        /// Barva tlačítka při odjetí myši
        /// </summary>
        private void toolBarSetColor_MouseLeave(object sender, EventArgs e)
        {
            // Checkboxes and other controls return to different colours (unCheck vs mouseLeave)
            // after the mouse leaves.
            if (sender is System.Windows.Forms.CheckBox)
                ((Control)sender).BackColor = unCheck;
            else
                ((Control)sender).BackColor = mouseLeave;
        }

        #endregion

        /// <summary>
        /// U radionatého zobrazení rbPortrait se nastaví orientace a uloží se volba do AvCompConfig
        /// </summary>
        private void rbPortrait_CheckedChanged(object sender, EventArgs e)
        {
            // Muted during ShowReport and setupControls, so only user clicks save and rebuild.
            if (moznoZavrit)
            {
                if (rbPortrait.Checked)
                {
                    // Orientation is saved under the shared "General" entry, not per report: "0"
                    // for portrait, "1" for landscape.
                    Utility.SaveOptionToXML(Agenda, "General", "orientace", "0");
                    this.DefiniceSestavy.ReportPaperOrientation = ReportUtility.ReportPaperOrientations.PORTRAIT;
                }
                else
                {
                    Utility.SaveOptionToXML(Agenda, "General", "orientace", "1");
                    this.DefiniceSestavy.ReportPaperOrientation = ReportUtility.ReportPaperOrientations.LANDSCAPE;
                }
                // Without a local DataSource only the definition changes; the view is not rebuilt.
                if (this.DataSource != null)
                {
                    // The old document and its temp file are released before the replacement is
                    // built.
                    Utility.DisposeReportDocument(ReportObject);
                    Utility.DeleteReportFile(ReportFileName);
                    
                    this.ReportObject = new ReturnReport().ReturnReportObject(DefiniceSestavy, DataSource);

                    // ShowReport re-enters the guarded section, so the control updates it makes do
                    // not trigger this handler again.
                    this.ShowReport();
                }
            }
        }

        /// <summary>
        /// Kliknuti na chk ShowFrame
        /// </summary>
        private void chkShowFrame_CheckedChanged(object sender, EventArgs e)
        {
            if (moznoZavrit)
            {
                GeneralReport generalReport = new GeneralReport();
                // The definition's GeneralReport is modified and then assigned back, so the change
                // is stored on DefiniceSestavy.
                generalReport = DefiniceSestavy.GeneralReport;
                // Saved under the shared "General" entry as key "border", "1" or "0".
                if (chkShowFrame.Checked)
                    Utility.SaveOptionToXML(Agenda, "General", "border", "1");
                else
                    Utility.SaveOptionToXML(Agenda, "General", "border", "0");

                generalReport.ShowReportFrames = chkShowFrame.Checked;
                DefiniceSestavy.GeneralReport = generalReport;

                // Rebuilds only when data is held locally, releasing the old document and temp
                // file first.
                if (this.DataSource != null)
                {
                    Utility.DisposeReportDocument(ReportObject);
                    Utility.DeleteReportFile(ReportFileName);

                    this.ReportObject = new ReturnReport().ReturnReportObject(DefiniceSestavy, DataSource);

                    this.ShowReport();
                }
            }
        }

        /// <summary>
        /// Kliknuti na chk ShowGrid
        /// </summary>
        private void chkShowGrid_CheckedChanged(object sender, EventArgs e)
        {
            if (moznoZavrit)
            {
                GeneralReport generalReport = new GeneralReport();
                // The definition's GeneralReport is changed and then assigned back to
                // DefiniceSestavy.
                generalReport = DefiniceSestavy.GeneralReport;
                // Grid display is saved under the shared "General" entry as key "link".
                if (chkShowGrid.Checked)
                    Utility.SaveOptionToXML(Agenda, "General", "link", "1");
                else
                    Utility.SaveOptionToXML(Agenda, "General", "link", "0");

                generalReport.ShowReportGrid = chkShowGrid.Checked;
                DefiniceSestavy.GeneralReport = generalReport;
                // Rebuild follows the same release-then-recreate order as the frame handler.
                if (this.DataSource != null)
                {
                    Utility.DisposeReportDocument(ReportObject);
                    Utility.DeleteReportFile(ReportFileName);

                    this.ReportObject = new ReturnReport().ReturnReportObject(DefiniceSestavy, DataSource);

                    this.ShowReport();
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Metoda pro export sestavy
        /// </summary>
        private void cmdExport_Click(object sender, EventArgs e)
        {
            //pokud je nastaven předáním dataSource pak se zašle na server a tam se vytvoří reportObject
            if (ReportObject == null)
                return;

            //používá se ještě změn CYVETO.Lod.ListMultiSelectX ve formu pro generovami datasource pro akci a následný export
            CancelEventArgs ev = new CancelEventArgs();

            // Set only for the second filter entry; it triggers signing after the plain PDF
            // export.
            bool signed = false;
            
            SaveFileDialog sf = new SaveFileDialog();

            sf.Title = "Export sestavy do zvoleného formátu";
            // The entry order fixes the 1-based FilterIndex used in the switch below; the sixth
            // entry, HTML, exists only when the application identifier is GINIS.
            sf.Filter = "Acrobat Reader (*.pdf)|*pdf"
                + "|Acrobat Reader s digitálním podpisem (*.pdf)|*pdf"
                + "|Microsoft Excel (*.xls)|*.xls"
                + "|Microsoft Word (*.doc)|*.doc"
                + "|Rich Text Format (*.rtf)|*.rtf"
                + (HlavniTrida.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.GINIS ? "|HTML (*.html)|*.html" : "");

            sf.FilterIndex = 0;
            sf.ValidateNames = true;
            sf.AddExtension = true;
            sf.RestoreDirectory = true;

            if (sf.ShowDialog() != DialogResult.OK)
                return;

            string _fileName = sf.FileName;

            ExportFormatType eft = ExportFormatType.NoFormat;

            bool has_ext = true;
            // Records whether the user typed an extension; only then is the format's default
            // extension left off.
            if (Path.GetExtension(_fileName) == null || Path.GetExtension(_fileName).Length == 0)
                has_ext = false;
            string ceka = null;

            // Example: the Word entry (index 4) with the name "report" exports WordForWindows to
            // "report.doc"; an index outside 1 to 6 leaves the format at NoFormat.
            switch (sf.FilterIndex.ToString())
            {
                case "1":
                    eft = ExportFormatType.PortableDocFormat;
                    if (!has_ext)
                        _fileName = _fileName + ".pdf";
                    break;
                case "3":
                    eft = ExportFormatType.Excel;
                    if (!has_ext)
                        _fileName = _fileName + ".xls";
                    break;
                case "4":
                    eft = ExportFormatType.WordForWindows;
                    if (!has_ext)
                        _fileName = _fileName + ".doc";
                    break;
                case "5":
                    eft = ExportFormatType.RichText;
                    if (!has_ext)
                        _fileName = _fileName + ".rtf";
                    break;
                // Same PDF export as entry 1; the signing step runs afterwards.
                case "2": //PDF s digitálním podpisem
                    eft = ExportFormatType.PortableDocFormat;
                    if (!has_ext)
                        _fileName = _fileName + ".pdf";
                    signed = true;
                    break;
                case "6": //HTML
                    eft = ExportFormatType.HTML40;
                    if (!has_ext)
                        _fileName = _fileName + ".html";
                    break;
            }

            try
            {
                // Export shares the BeforePrint veto with printing; a cancel returns with no
                // message and without raising AfterPrint.
                if (BeforePrint != null)
                    BeforePrint(this, ev);

                // AfterPrint is raised after the finally block only on this success path; the
                // catch and cancel paths both return first.
                if (!(ev.Cancel))
                {
                    //pokud export nastane exception zavře se okno čekejte
                    ceka = CekaciOkno.NahodOkno(string.Format("Probíhá export sestavy do souboru {0} ...", Path.GetFileName(_fileName)));

                    ((ReportDocument)ReportObject).ExportToDisk(eft, _fileName);

                    // The exported file is read whole, signed with the session ID as input, and
                    // overwritten in place with the signed buffer.
                    if (signed)
                    {
                        //Dám to do bufferu a znas otevřu a přepíšu to soubor
                        FileStream fs = new FileStream(_fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        BinaryReader reader = new BinaryReader(fs);
                        // Reads the entire stream length in a single call, so the whole PDF is
                        // held in memory.
                        byte[] input = reader.ReadBytes(Convert.ToInt32(reader.BaseStream.Length));
                        fs.Close();
                        reader.Close();

                        //Metoda signData vrátí byyteArray
                        Cryptography crypt = new Cryptography();
                        // Produces the signed content whose Buffer replaces the file's bytes.
                        SignedData signedData = crypt.SignData(input, Session.Current.ID.ToString(), true);

                        // FileMode.Create truncates the existing export before the signed bytes
                        // are written.
                        fs = new FileStream(_fileName, FileMode.Create, FileAccess.Write);
                        BinaryWriter writer = new BinaryWriter(fs);
                        writer.Write(signedData.Buffer);
                        writer.Close();
                        fs.Close();
                    }

                    // Confirms success with the file name only, without the folder.
                    AvMessageBox.Show(string.Format("Sestava byla úspěšně vyexportována do souboru {0}", System.IO.Path.GetFileName(_fileName)), "Export sestavy", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    sf.Reset();

                }
                else
                    return;

            }
            catch (Exception ex)
            {
                // Errors, including file access and signing failures, go to the standard user
                // error reporting, and AfterPrint is skipped.
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, this.Agenda);

                sf.Reset();
                return;
            }
            finally
            {
                // The wait window is closed only if it was opened, which is after the BeforePrint
                // check.
                if (ceka != null)
                    CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(ceka);
            }
            //Provede akci
            onAfterPrint(this, new EventArgs());
        }

        /// <summary>
        /// Potvrzení formu a tisk sestavy
        /// </summary>
        private void cmdPrint_Click(object sender, EventArgs e)
        {
            // Normal print follows the duplex checkbox; the odd and even entries below always pass
            // false for duplex.
            printToPrinter(false, false, chkPrinterDuplex.Checked);
        }

        /// <summary>
        /// Tlacitko pouze lichých
        /// </summary>
        private void cmdPrintOdd_Click(object sender, EventArgs e)
        {
            printToPrinter(true, false, false);
        }

        /// <summary>
        /// Tlacitko pouze sudych
        /// </summary>
        private void cmdPrintEven_Click(object sender, EventArgs e)
        {
            printToPrinter(false, true, false);
        }



        /// <summary>
        /// Kliknuti na "Nove okno"
        /// </summary>
        private void cmdNewWindow_Click(object sender, System.EventArgs e)
        {
            //pokud je nastaven předáním dataSource pak se zašle na server a tam se vytvoří reportObject
            if (ReportObject == null)
                return;

            // The second window gets its own document: the current report is exported as a Crystal
            // stream, written to a temp file, loaded, and the file deleted at once.
            frmReportPreviewRpt f = new frmReportPreviewRpt(false);
            Object teporyReport = ((ReportDocument)ReportObject).ExportToStream(ExportFormatType.CrystalReport);
            string s = Utility.WriteReportFile((System.IO.MemoryStream)teporyReport, Utility.GetTempPathProSestavy(), Path.GetFileNameWithoutExtension(DefiniceSestavy.PathRpt.ToString()) + "." + DefiniceSestavy.ReportFormat.ToString().ToLower());
            teporyReport = null;

            ReportDocument oDoc = new ReportDocument();
            oDoc.Load(s);

            // Deleted right after Load, so the new window keeps no ReportFileName of its own to
            // clean up.
            Utility.DeleteReportFile(s);

            // Bound to the viewer directly, so ShowReport is not called on the new instance.
            f.ReportObject = oDoc;
            f.crViewer.ReportSource = f.ReportObject;
            
            f.Agenda = Agenda;
            f.PaperSize = this.PaperSize;
            f.IsFilterOnReport = IsFilterOnReport;
            // DataSource is not copied, so the orientation, frame and grid handlers in the new
            // window never rebuild its report.
            f.DefiniceSestavy = DefiniceSestavy;

            //nadpisForm
            string tmp = null;
            // Title is the agenda label plus the report number; label "Faktury" with number 12
            // gives "Faktury 12", and with no agenda the null tmp concatenates to " 12".
            if (Agenda != null)
                tmp += Agenda.Label;
            if (!(DefiniceSestavy.CisloSestavy.IsNull))
                tmp = tmp + " " + DefiniceSestavy.CisloSestavy.ToString();
            f.NadpisNadForm = tmp;

            // Runs while the new instance's moznoZavrit is still false, so the checkbox
            // assignments inside do not trigger rebuilds.
            f.setupControls();
            //aby uzivatel nemohl delat sprostosti
            f.cmdNewWindow.Enabled = false;
            f.chkShowFilter.Enabled = false;
            // Filter, export and a further new window are locked in the copy; printing stays
            // available.
            f.btnExport.Enabled = false;
            //velikost
            f.Width = 800;
            f.Height = 600;
            f.UkazSpodniCudlyOnForm = false;

            // Allows the new window to be closed and re-enables its handlers.
            f.moznoZavrit = true;

            //export sestavy povolím i na formu
            if (AfterPrint != null)
                f.AfterPrint += AfterPrint;

            f.ShowAsForm(Agenda);
        }

        #endregion

        #region Testovaci metody

        public void MakeStatUpReport(ref CrystalDecisions.CrystalReports.Engine.ReportDocument oRpt)
        {
            // Binds the given document to the viewer, then disposes it and clears the caller's
            // reference through ref.
            crViewer.ReportSource = oRpt;
            oRpt.Dispose();
            oRpt = null;
        }

        #endregion

        #region Drill Sub report event

        /// <summary>
        /// V případě že nějsem schopen zatit klepnout na report 
        /// </summary>
        private void crViewer_DrillDownSubreport(object source, CrystalDecisions.Windows.Forms.DrillSubreportEventArgs e)
        {
            // Marking the event handled keeps the viewer from opening the subreport.
            e.Handled = true;
        }

        #endregion

        #region Export Buttons

        /// <summary>
        /// Export Datového zdroje sestavy
        /// </summary>
        private void cmdExportDataset_Click(object sender, EventArgs e)
        {
            //pokud je nastaven předáním dataSource pak se zašle na server a tam se vytvoří reportObject
            if (ReportObject == null)
                return;

            // Result protocol: "cancel" means the user aborted, "null" no data, "false" a failed
            // export, and anything else is the path of the written file.
            string result = Utility.ExportReportDataSource(DataSource);

            //Uzivatel zrušil export
            if (result.Equals("cancel"))
                return;
            else if (result.Equals("null"))
                AvMessageBox.Show("Sestava neobsahuje žádná data k exportu", "Export datového zdroje sestavy", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (result.Equals("false"))
                AvMessageBox.Show("Datový zdroj sestavy se nepodařilo vyexportovat", "Export datového zdroje sestavy", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else AvMessageBox.Show("Datový zdroj sestavy byl vyexportován do souboru [" + result + "].", "Export datového zdroje sestavy", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Metoda pro export sestavy do Excel
        /// </summary>
        private void cmdExportExcel_Click(object sender, EventArgs e)
        {
            //pokud je nastaven předáním dataSource pak se zašle na server a tam se vytvoří reportObject
            if (ReportObject == null)
                return;

            //používá se ještě změn CYVETO.Lod.ListMultiSelectX ve formu pro generovami datasource pro akci a následný export
            CancelEventArgs e1 = new CancelEventArgs();

            SaveFileDialog sf = new SaveFileDialog();

            sf.Title = "Export gridu do Excelu";
            // Single Excel entry; a name without an extension gets ".xls" appended.
            sf.Filter = "Microsoft Excel (*.xls)|*.xls";
            sf.FilterIndex = 0;
            sf.ValidateNames = true;
            sf.AddExtension = true;
            sf.RestoreDirectory = true;

            if (sf.ShowDialog() != DialogResult.OK)
                return;

            string _fileName = sf.FileName;
            // Extension is checked only for presence, so any extension the user types is kept.
            if (Path.GetExtension(_fileName) == null || Path.GetExtension(_fileName).Length == 0)
                _fileName = _fileName + ".xls";

            //pokud export nastane exception zavře se okno čekejte
            string ceka = CekaciOkno.NahodOkno(string.Format("Probíhá export datového zdroje sestavy do souboru {0} ...", Path.GetFileName(_fileName)));

            // The wait window opened above is always closed in finally, including when BeforePrint
            // cancels.
            try
            {
                // Same BeforePrint veto as printing and the other export.
                if (BeforePrint != null)
                    BeforePrint(this, e1);

                if (!(e1.Cancel))
                {
                    //Vývoz do Excelu
                    ReportUtility.ExportReportToExcel(DefiniceSestavy, this.DataSource.Tables[0], _fileName, "GeneralExport.xml");

                    // Exports only the first table of the data source, using the
                    // "GeneralExport.xml" template name.
                    sf.Reset();
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                //to by nemělo nikdy nastat
                CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex, Session.Current.ID, Session.Current.LoginName, this.Agenda);

                // Errors go to user error reporting, and neither AfterPrint nor the open prompt
                // follows.
                sf.Reset();
                return;
            }
            finally
            {
                CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(ceka);
            }
            //takto se udělá Broadcast a vyvolá metoda OnBroadcast v aplikacích (pomocí addin)
            onAfterPrint(this, new EventArgs());


            // Report number shown in the prompt; it stays empty when CisloSestavy is null.
            string cislo = "";
            if (!(DefiniceSestavy.CisloSestavy.IsNull))
                cislo = DefiniceSestavy.CisloSestavy.ToString();

            //Prerinava export..Posila uzivateli hlasku ze exportujem do derou..posila mu file a da mizu otevif ho
            if (DialogResult.Yes == AvMessageBox.Show(string.Format("Sestava {0} byla vyexportována do souboru\n{1}.\n(Formát souboru je Microsoft Excel 2002 a výše.)\nChcete ji nyní zobrazit ? ", cislo, _fileName), "Export gridu", MessageBoxButtons.YesNo, MessageBoxIcon.Information))
                System.Diagnostics.Process.Start(_fileName);
        }

        #endregion

        #region Drill report event


        /// <summary>
        /// Odchytím událost Drilnutí na dok a nechám to na nem
        /// </summary>
        private void crViewer_Drill(object source, CrystalDecisions.Windows.Forms.DrillEventArgs e)
        {
            // The drill is marked handled, so the viewer does not navigate.
            e.Handled = true;
        }

        /// <summary>
        /// Vytiskne na tiskárnu dle parametrů printDialogu
        /// Používá se to v ExcutePrinting v eDokument
        /// </summary>
        public void PrintDocument(PrintDialog printDialog)
        {
            // Prints without showing a dialog, using the caller's settings; printToPrinter
            // disposes that dialog when printing goes ahead.
            printToPrinter(false, false, chkPrinterDuplex.Checked, printDialog);
        }

       /// <summary>
       /// Zobrazi se když uživalet zaklikne či odklikne filtr na sestavě
       /// </summary>
        private void chkShowFilter_CheckedChanged(object sender, EventArgs e)
        {
            // Muted while setupControls runs; a user toggle always rebuilds the report, even
            // without a local DataSource.
            if (moznoZavrit)
            {
                // Releases the current document and temp file before the rebuild replaces them.
                Utility.DisposeReportDocument(ReportObject);
                Utility.DeleteReportFile(ReportFileName);

                if (chkShowFilter.Checked)
                {
                    chkShowFilter.Image = (Image)IcoManager.NavalBitmapuZIkony("univerzalni.filter.ico", 16);
                    // Filter visibility is saved per report under "showFilter" as "1" or "0" and
                    // stored on the definition for the rebuild.
                    Utility.SaveOptionToXML(Agenda, Path.GetFileNameWithoutExtension(DefiniceSestavy.PathRpt.ToString()), "showFilter", "1");
                    DefiniceSestavy.ShowFilter = true;
                }
                else
                {
                    chkShowFilter.Image = (Image)IcoManager.NavalBitmapuZIkony("univerzalni.filterNot.ico", 16);
                    Utility.SaveOptionToXML(Agenda, Path.GetFileNameWithoutExtension(DefiniceSestavy.PathRpt.ToString()), "showFilter", "0");
                    DefiniceSestavy.ShowFilter = false;
                }

                ReturnReport returnReport = new ReturnReport();
                // With local data the report is built from it; otherwise the overload taking only
                // the definition is used.
                if (this.DataSource != null)
                    this.ReportObject = returnReport.ReturnReportObject(DefiniceSestavy, DataSource);
                else
                    this.ReportObject = returnReport.ReturnReportObject(DefiniceSestavy);

                // Re-renders with the new filter setting; ShowReport sets this checkbox again
                // without re-entering here, because moznoZavrit is false during that call.
                this.ShowReport();
            }
        }
        #endregion

    }
}
