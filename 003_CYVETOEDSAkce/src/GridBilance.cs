/*
 * A Windows Forms grid that edits a balance of budget rows, with one decimal column "R<year>" for
 * each year from MinRok to MaxRok plus total, actual-spending and classification columns. Nacti
 * takes a DataTable, picks the row-code list type, builds the column map in createMapping, works
 * out per-row edit flags (enableRoky, editDruhCleneni, editUcelovyZnak) and binds the table. Cell
 * edits run through Grid_ColumnValueChanged, which derives those flags again and recomputes the
 * "cel" total with prepoctiCelkem. ValidateAll checks that required codes are filled and that "P"
 * rows balance all other rows year by year. Prenacti narrows the purpose-code list from the form
 * state passed to Init(cSynchroDataFormu), and NaplnReportTable flattens the rows into a report
 * table. Nacti has to run before NaplnReportTable, because it creates the row-code list that the
 * report lookups use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYVETO;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using CYVETO.EDS.Base.DDDW;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Bilance je grid, který tvoøí souèást FRM01. Zobrazuje podrobné seznamy položek a roky, ve kterých daná akce probíhá.
    /// Pøi psaní gridù pro seznamy používáme dìdiènost a my máme tedy pøedka v baEDSForm GridSeznamu.
    /// Seznamem zde myslíme pøedev¹ím tabulku, která je zobrazena podbarvená.
    /// Pokud by jsme chtìli vytvoøit vlastní grid, pøejmeme AvRWGrid2. 
    /// </summary>
    public class GridBilance : GridPredek
    {
        /// <summary>
        /// Year shown as the proposal ("Návrh") column. Years below it count as past years and are
        /// locked through enableRoky. Years from it plus two upward are locked through
        /// kodRadkuKonciB. This initial value stays in force until a caller sets AktualniRok.
        /// </summary>
        private int ii_AktualniRok = 2099;
        /// <summary>
        /// Default year window: for a current year Y it runs from Y-1 to Y+3, which is five year
        /// columns. Every per-year array and loop in the class is sized from ii_minRok and
        /// ii_maxRok.
        /// </summary>
        private int ii_minRok = System.DateTime.Now.Year - 1;
        private int ii_maxRok = System.DateTime.Now.Year + 3;
        /// <summary>
        /// Backing field of ReadOnly; the setter also disables the whole control.
        /// </summary>
        protected bool readOnly = false;
        /// <summary>
        /// Form synchronisation object. It stays null until Init(cSynchroDataFormu) is called, and
        /// every use of it is guarded by a null check.
        /// </summary>
        protected cSynchroDataFormu ObjDataZalozek;
        protected string sort = "invest_ID";
        private bool isInvest = true;
        /// <summary>
        /// Set in initInterni from the application identifier. It keeps its default value when that
        /// identifier matches none of the four cases.
        /// </summary>
        private ProjektType projektType;
        /// <summary>
        /// The table passed to Nacti; PridatRok replaces it with the currently bound table before
        /// adding columns.
        /// </summary>
        protected DataTable tabulkaProGrid;
        /// <summary>
        /// Created in Nacti from the type chosen by IsInvest. NaplnReportTable reads it, so it
        /// needs a prior Nacti call.
        /// </summary>
        private CiselnikKodyRadkuTree cisKodyRadku;
        public string is_Akce_ID;
        protected AgendaIsprofinBase Agenda;
        /// <summary>
        /// Row-code list type, either CiselnikKodyRa160 or CiselnikKodyRa150. createMapping binds
        /// it to the eKodyRadku_ID column.
        /// </summary>
        protected Type ciselnik;
        protected Hashtable adp;
        /// <summary>
        /// These three list instances supply row filters in Prenacti and CiselnikCreated, and id
        /// lookups in NaplnReportTable.
        /// </summary>
        private CYVETO.EDS.Ciselniky.CiselnikKodyUcelovyZnak cisUcelZnak = new CYVETO.EDS.Ciselniky.CiselnikKodyUcelovyZnak();
        private CYVETO.EDS.Ciselniky.CiselnikKodyDruhoveTrideniTree cisKodyDruhoveTrideniTree = new CYVETO.EDS.Ciselniky.CiselnikKodyDruhoveTrideniTree();
        private CYVETO.EDS.Base.DDDW.DDSpolufinancovaniGrid cisSpolufinancovani = new CYVETO.EDS.Base.DDDW.DDSpolufinancovaniGrid();

        /// <summary>
        /// Values from the last Prenacti run. The purpose-code filter is rebuilt only when the
        /// chapter or grant title changes, and rows are re-flagged only when the legal-form flag
        /// changes or on the first call.
        /// </summary>
        private string lastKapitola_id = null;
        private string lastDotacniTitul_id = null;
        private bool lastIsPravniForma_usc = false;
        private bool prvniVolaniPrenacti = true;

        #region *** Konstruktor ***
        /// <summary>
        /// Na konci konstruktoru navíc voláme metodu initInterni, která by mìla obsahovat inicializaèní kód.
        /// </summary>
        public GridBilance()
        {
            // Vybarveni typickych gridu, kdyz se jedna o grid se seznamem.
            this.GridHeadersColor = System.Drawing.Color.Aqua;
            // initInterni calls InitializeComponent, which sets both colours again. The colours
            // that end up shown are the ones set there.
            this.BottomCounterColor = System.Drawing.Color.Aqua;
            initInterni();
        }

        /// <summary>
        /// Dìdičnost předefinováním v konstruktoru abstraktní třídu byla zrušena, protože nejde používat přemapovaný parametr.
        /// To znamená, že v designeru pak nelze používat konstruktor bez parametrů, ale s parametakmi=návratovnou hodnotou podle aktuální agendy. 
        /// </summary>
        /// <param name="aAgenda"></param>
        public GridBilance(AgendaIsprofinBase aAgenda)
        {
            // Init only forbids row deletion. The parameterless constructor does not call it, and
            // aAgenda is not used here.
            Init();
            initInterni();
        }

        public void Init()
        {
            this.AllowUserToDeleteRows = false;
        }

        /// <summary>
        /// Must run before Prenacti and before the purpose-code rule in
        /// of_jeUcelovyZnakEditovatelny can use the legal form. It also passes the form data to the
        /// inherited dataFormu field.
        /// </summary>
        public void Init(cSynchroDataFormu objDataZalozek)
        {
            ObjDataZalozek = objDataZalozek;
            dataFormu = objDataZalozek.dataFormu;
        }


        /// <summary>
        /// Inicializuje komponenty a vlastní dìdìné vlastnosti. 
        /// </summary>
        private void initInterni()
        {
            // Any failure during setup is only shown in a message box, so the grid can be left
            // with part of its settings and without the ColumnValueChanged handler.
            try
            {
                // Each URM identifier gives the project type of the same name. createMapping hides
                // columns only for DOTACE_URM (the grant system).
                switch (CYVETOAplication.Instance.ApplicationIdentifier)
                {
                    case CYVETOAplication.ApplicationIdentifierEnum.ISPROFIN_SOFTWARE_URM:
                        projektType = ProjektType.ISPROFIN_SOFTWARE_URM;
                        break;

                    case CYVETOAplication.ApplicationIdentifierEnum.ISPROFIN_SOFTWARE_URM_TEST_AKCE:
                        projektType = ProjektType.ISPROFIN_SOFTWARE_URM_TEST_AKCE;
                        break;

                    case CYVETOAplication.ApplicationIdentifierEnum.ISPROFIN_SOFTWARE_URM_PROJEKTY_TEST:
                        projektType = ProjektType.ISPROFIN_SOFTWARE_URM_PROJEKTY_TEST;
                        break;

                    case CYVETOAplication.ApplicationIdentifierEnum.DOTACE_URM:
                        projektType = ProjektType.DOTACE_URM;
                        break;
                }

                // InitializeComponent sets DefaultDecimalPlaces to 6. The assignment on the next
                // line must come after it for 8 to hold.
                InitializeComponent();
                DefaultDecimalPlaces = 8;
                // Key under which ReadOptionFromXML in Nacti loads the stored grid layout. The
                // application identifier prefix keeps a separate layout for each application.
                IdForXML = CYVETOAplication.Instance.ApplicationIdentifier.ToString() + "GridBilance";
                // The two money columns keep two decimals, while other numeric columns use the
                // default of 8.
                ColumnFormatOptions.Add("skutecnost", 2);
                ColumnFormatOptions.Add("skutecnostProjektu", 2);

                // Every cell change is routed to Grid_ColumnValueChanged, which keeps the flags
                // and the "cel" total consistent.
                ColumnValueChanged += new AvRWGrid2.ColumnChangedEventHandler(Grid_ColumnValueChanged);
            }
            catch (Exception ex)
            {
                AvMessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region *** Public Properties & Variables ***
        /// <summary>
        /// Aktuální rok v designeru. Pøedpokládaný rok, ve kterém IE probíhá, resp má probíhat. Pøedchozí 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int AktualniRok
        {
            get
            {
                return ii_AktualniRok;
            }
            set
            {
                ii_AktualniRok = value;
            }
        }
        /// <summary>
        ///	Nejnij¹í rok za kter¾ se zobrazují data v bilanci (výchozí hodnota = aktuální rok - 1).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int MinRok
        {
            get
            {
                return ii_minRok;
            }
            set
            {
                ii_minRok = value;
            }
        }

        /// <summary>
        ///	Nejvy¹¹í rok za kter¾ se zobrazují data v bilanci (výchozí hodnota = aktuální rok + 3).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int MaxRok
        {
            get
            {
                return ii_maxRok;
            }
            set
            {
                ii_maxRok = value;
            }
        }

        #region *** Designer properties ***

        /// <summary>
        /// Je formuláø RO_izMB nebo RW_izMB?
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                // Apart from storing the flag, the setter disables or enables the whole control,
                // blocking all input rather than only some columns.
                readOnly = value;
                Enabled = !value;
            }
        }

        /// <summary>
        /// Je formuláø Akce nebo Projekt?
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsInvest
        {
            get
            {
                return isInvest;
            }
            set
            {
                isInvest = value;
            }
        }

        #endregion
        #endregion

        #region *** Private Methods ***
        #region *** InitializeComponent ***
        /// <summary>
        /// Also subscribes GridBilance_CiselnikCreated, so the druhové třídění list is filtered by
        /// the current row code whenever it is created.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoResizeColumnsOnCreation = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BottomCounterColor = System.Drawing.Color.BlanchedAlmond;
            this.DefaultDecimalPlaces = 6;
            this.GridHeadersColor = System.Drawing.Color.BlanchedAlmond;
            this.Name = "GridBilance";
            this.CiselnikCreated += new CiselnikCreated(GridBilance_CiselnikCreated);
            this.ResumeLayout(false);
        }
        #endregion

        #region *** Nacti ***
        /// <summary>
        /// The new MinRok and MaxRok must be set before createMapping, because the year columns and
        /// the ColumnsConditions array are sized from them. The table must already contain an
        /// "R&lt;year&gt;" column for every year in that range.
        /// </summary>
        public void Nacti(DataTable dt, int minRok, int maxRok)
        {
            MinRok = minRok;
            MaxRok = maxRok;
            tabulkaProGrid = dt;
            // The numbering loop at the end writes into "index", so the column is added when the
            // source table lacks it.
            if (!dt.Columns.Contains("index")) dt.Columns.Add("index", typeof(int));

            // Naèítání èíselníkù na základì toho, jestli je se¹it akce èi projektu
            if (IsInvest) ciselnik = typeof(CiselnikKodyRa160); else ciselnik = typeof(CiselnikKodyRa150);
            // The cast requires the chosen type to derive from CiselnikKodyRadkuTree.
            cisKodyRadku = (CiselnikKodyRadkuTree)Activator.CreateInstance(ciselnik);

            createMapping();

            // For loaded rows the flags are computed with nulovatPredchoziRoky false, so stored
            // past-year values are kept. The flag helpers can still clear classification cells on
            // "P" rows or rows whose SR is "N". AcceptChanges afterwards makes these derived
            // changes look unmodified.
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow row in tabulkaProGrid.Rows)
                {
                    row["enableRoky"] = of_jsouPrechoziRokyEditovatelne(row, false);
                    row["editDruhCleneni"] = of_jeDruhoveCleneniEditovatelne(row);
                    row["editUcelovyZnak"] = of_jeUcelovyZnakEditovatelny(row);
                }
                SetDataTable(tabulkaProGrid, true);
                GetDataTable().AcceptChanges();
            }
            else // v pøípadì nového záznamu promazat tabulku bilance
            {
                // With an empty source, a table that is already bound is emptied and stays bound,
                // and the passed table is left unbound. Only when nothing is bound yet is the
                // empty table bound.
                DataTable tabulka = GetDataTable();
                if (tabulka != null)
                    GetDataTable().Clear();
                else
                {
                    SetDataTable(tabulkaProGrid, true);
                    GetDataTable().AcceptChanges();
                }

            }
            // Konfigurace gridu
            ReadOptionFromXML(this.IdForXML);

            // Zarovnávání poøadí o øádky
            int iRowNumber = 1;
            // Only rows with an empty index are numbered, but the counter moves on for every row,
            // so a filled row's number equals its position. For example, if rows 1 and 3 are empty
            // they get 1 and 3, and row 2 keeps its value.
            foreach (DataRow row in GetDataTable().Rows)
            {
                if (string.IsNullOrEmpty(row["index"].ToString())) row["index"] = iRowNumber;
                iRowNumber++;
            }
        }

        /// <summary>
        /// Returns the enableRoky flag: "N" when the row's SR is "A", which locks the past-year
        /// columns through ColumnsConditions, and "A" otherwise. With nulovatPredchoziRoky true, an
        /// SR "A" row also loses its past-year values and gets its total recomputed.
        /// </summary>
        private string of_jsouPrechoziRokyEditovatelne(DataRow dr, bool nulovatPredchoziRoky)
        {
            string rtn = "A";
            if (dr["SR"].ToString() == "A")
            {
                rtn = "N";
                if (nulovatPredchoziRoky)
                {
                    smazHodnotyPredchozichRoku(dr);
                    prepoctiCelkem(dr);
                }
            }
            return rtn;
        }

        /// <summary>
        /// Returns the editDruhCleneni flag. Rows whose charakter is "P" or whose SR is "N" get "N"
        /// and lose both the druhové třídění code and spolufinancovani, because one flag locks both
        /// columns.
        /// </summary>
        private string of_jeDruhoveCleneniEditovatelne(DataRow dr)
        {
            string rtn = "A";
            if (dr["charakter"].ToString() == "P" || dr["SR"].ToString() == "N")
            {
                rtn = "N";
                dr["eKodyDruhoveTrideni_ID"] = DBNull.Value;
                dr["spolufinancovani"] = DBNull.Value;
            }
            return rtn;
        }

        /// <summary>
        /// Called with the selected code-list row, not the grid row. It returns "min" for charakter
        /// "P" or SR "N" and "max" for everything else, so the initial "A" is never returned.
        /// </summary>
        private string of_urciZavaznost(DataRow dr)
        {
            string rtn = "A";
            if (dr["charakter"].ToString() == "P") // Příjmy
            {
                rtn = "min";
            }
            else if (dr["SR"].ToString() == "N") // Neúčelové položky
            {
                rtn = "min";
            }
            else rtn = "max";
            return rtn;
        }

        /// <summary>
        /// Returns the editUcelovyZnak flag and clears the purpose code when it is "N". Because
        /// &amp;&amp; binds tighter than ||, the legal-form test applies only once the sync object
        /// is set; with no sync object only the charakter and SR tests decide.
        /// </summary>
        private string of_jeUcelovyZnakEditovatelny(DataRow dr)
        {
            string rtn = "A";
            if (dr["charakter"].ToString() == "P"
                || dr["SR"].ToString() == "N"
                || ObjDataZalozek != null && !ObjDataZalozek.IsPravniForma_usc)
            {
                rtn = "N";
                dr["ekodyUcelovyZnak_ID"] = DBNull.Value;
            }


            return rtn;
        }
        #endregion

        #region *** ValidateAll ***
        /// <summary>
        /// Kontroluje, jestli se souèet pøehledu pøíjmù díla rovná souètu výdajù díla.
        /// Jinak odchytává výjimky pøi pokusu o zmìnìní ¹íøky sopujících sloupcù, popø. nastavování hodnot sousedních sloupcù a pod.
        /// </summary>
        /// <param name="protokol">Kontrolní protokol, do kterého se pøipojují chyby.</param>
        /// <returns>true - data jsou v poøádku, false - jsou chybná</returns>
        public override bool ValidateAll(ref StringBuilder protokol)
        {
            // Set to false by the first error. After that no more focus cells are chosen and the
            // per-year sums stop.
            bool vysledek = true;
            int rowIndex = -1;
            decimal bilanceP = 0;
            decimal bilanceV = 0;
            // One slot per year in the window: for MinRok Y-1 and MaxRok Y+3 that is five slots,
            // where slot j stands for year j + MinRok.
            decimal[] bilanceRokyV = new decimal[ii_maxRok + 1 - ii_minRok];
            decimal[] bilanceRokyP = new decimal[ii_maxRok + 1 - ii_minRok];
            // Dluhova operace
            decimal bilanceVypPnoD = 0;
            for (int i = 0; i < ii_maxRok + 1 - ii_minRok; i++)
            {
                bilanceRokyV[i] = 0;
                bilanceRokyP[i] = 0;
            }

            // Without a bound table the check fails with one protocol line and touches nothing
            // else.
            DataTable tbl = GetDataTable();
            if (tbl == null)
            {
                protokol.Append("Nepodařilo se načíst tabulku bilance.\r\n");
                vysledek = false;
            }
            else
            {
                DataGridViewCell focusCell = null;
                foreach (DataGridViewRow grow in this.Rows)
                {
                    DataRow dr = ((DataRowView)grow.DataBoundItem).Row;
                    // Every row without a row code is reported by its "index" value. Only the
                    // first error found decides which cell gets focus.
                    if (dr["eKodyRadku_ID"] == DBNull.Value ||
                        dr["eKodyRadku_ID"].ToString() == string.Empty)
                    {
                        protokol.Append("Na řádku ").Append(dr["index"].ToString())
                            .Append(" není zadán kód řádku\r\n");
                        if (vysledek)
                        {
                            focusCell = grow.Cells["eKodyRadku_ID"];
                        }
                        vysledek = false;
                    }
                    // Druhové členění and Typ výdaje SR are required only on rows whose SR is "A",
                    // and only when the application is not running as a form.
                    if (!CYVETOAplication.Instance.BezimJakoFormular() && dr["sr"].ToString() == "A" && DBNull.Value == dr["eKodyDruhoveTrideni_ID"])
                    {
                        protokol.Append("Na řádku ").Append(dr["index"].ToString())
                            .AppendLine(" není zadáno Druhové členění.");
                        if (vysledek)
                        {
                            focusCell = grow.Cells["eKodyDruhoveTrideni_ID"];
                        }
                        vysledek = false;
                    }
                    if (!CYVETOAplication.Instance.BezimJakoFormular() && dr["sr"].ToString() == "A" && DBNull.Value == dr["spolufinancovani"])
                    {
                        if (vysledek)
                        {
                            focusCell = grow.Cells["spolufinancovani"];
                        }
                        protokol.Append("Na řádku ").Append(dr["index"].ToString())
                            .AppendLine(" není zadán Typ výdaje SR.");
                        vysledek = false;
                    }
                    // Empty actual-spending cells are written back as zero, so validation also
                    // changes the data.
                    if (dr["skutecnostProjektu"] == DBNull.Value)
                        dr["skutecnostProjektu"] = 0;
                    if (dr["skutecnost"] == DBNull.Value)
                        dr["skutecnost"] = 0;
                    // Rows with charakter "P" add their project actuals to bilanceVypPnoD and the
                    // other rows subtract theirs, giving income minus spending. For example, a "P"
                    // row with 10 and a spending row with 7 leave 3, which is reported below.
                    if (vysledek && dr["charakter"].ToString() == "P")
                    {
                        bilanceP += Convert.ToDecimal(dr["skutecnost"]);
                        bilanceVypPnoD += Convert.ToDecimal(dr["skutecnostProjektu"]);
                    }
                    else
                    {
                        bilanceV += Convert.ToDecimal(dr["skutecnost"]);
                        bilanceVypPnoD -= Convert.ToDecimal(dr["skutecnostProjektu"]);
                    }
                    // Empty year cells are set to zero. Each year's value goes into the "P" sum or
                    // the other sum.
                    if (vysledek)
                    {
                        for (int j = 0; j < ii_maxRok + 1 - ii_minRok; j++)
                        {
                            if (dr["R" + (j + ii_minRok)] == DBNull.Value) dr["R" + (j + ii_minRok)] = 0;
                            if (dr["charakter"].ToString() == "P")
                            {
                                bilanceRokyP[j] += Convert.ToDecimal(dr["R" + (j + ii_minRok)]);
                            }
                            else
                                bilanceRokyV[j] += Convert.ToDecimal(dr["R" + (j + ii_minRok)]);
                        }
                    }
                }
                // Each year where "P" minus the rest is not zero gets its own line. For example, 5
                // against 4 in a year reports a difference of 1 for that year.
                if (vysledek)
                {
                    for (int j = 0; j < ii_maxRok + 1 - ii_minRok; j++)
                    {
                        decimal bilanceRok = Convert.ToDecimal(bilanceRokyP[j]) - Convert.ToDecimal(bilanceRokyV[j]);
                        if (bilanceRok != 0)
                        {
                            protokol.Append("V roce ").Append(j + ii_minRok).Append(" je rozdíl v zdrojích ").
                            Append(bilanceRok).Append(" mil. Kč       \r\n");
                            vysledek = false;
                        }
                    }
                    if (bilanceVypPnoD != 0)
                    {
                        protokol.Append("Je rozdíl ve skutečnosti projektu! " + bilanceVypPnoD.ToString() + " mil. Kč" + Environment.NewLine);
                        vysledek = false;
                    }
                }
                else
                {
                    // On error, every selection is dropped and the first faulty cell becomes
                    // current and selected, so the user lands on it.
                    foreach (DataGridViewRow grow in this.Rows)
                    {
                        grow.Selected = false;
                    }
                    if (focusCell != null)
                    {
                        if (focusCell != null) this.CurrentCell = focusCell;
                        focusCell.Selected = true;
                        this.Focus();
                    }
                }
                // A trailing blank line separates this grid's messages from those of other checks
                // in the shared protocol.
                if (protokol.Length > 0) protokol.Append("\r\n");
            }
            return vysledek;
        }
        #endregion
        #region *** createMapping ***

        /// <summary>
        /// Tato metoda zajistuje vytvoøení mapingu sloupcù a parametrù pro GRID.
        /// </summary>
        protected void createMapping()
        {
            // Columns are mapped in display order. When AktualniRok lies inside the window, the
            // year loop places schvaleny, upraveny and dokumentace right after the previous year's
            // column and skutecnost right after the proposal year. When it lies outside, neither
            // group is mapped.
            int size = 20;
            int sizef = 20;
            AddMetaDataInfo("index", "Pořadí", true, typeof(int));
            AddMetaDataInfo("eKodyRadku_ID", "Kód řádku", false, this.ciselnik, adp);
            // For the DOTACE_URM type the classification columns are left out of the map, and so
            // are the approval columns and the zavaznost, minHodnota and maxHodnota columns below.
            if (projektType != ProjektType.DOTACE_URM) // pro grantovy system skryje urcene sloupce
            {
                AddMetaDataInfo("eKodyDruhoveTrideni_ID", "Druhové třídění",
                    false, typeof(CiselnikKodyDruhoveTrideniTree), null, 50, 50);
                AddMetaDataInfo("ekodyUcelovyZnak_ID", "Účelový znak",
                    false, typeof(CiselnikKodyUcelovyZnak), null, 50, 50);

                AddMetaDataInfo("spolufinancovani", "Typ výdaje SR",
                            false, typeof(DDSpolufinancovaniGrid), null, 50, 50);
            }
            for (int i = ii_minRok; i < ii_maxRok + 1; i++)
            {
                // Only the AktualniRok column is labelled "Návrh"; all other years show just the
                // year number.
                if (i == ii_AktualniRok) AddMetaDataInfo("R" + i.ToString(), " Návrh\n\r " + i.ToString(), false, null, size, sizef);
                else AddMetaDataInfo("R" + i.ToString(), " " + i.ToString(), false, null, size, sizef);
                if (i == ii_AktualniRok - 1)
                {
                    if (projektType != ProjektType.DOTACE_URM) // pro grantovy system skryje urcene sloupce
                    {
                        // These headers name the proposal year (i + 1), though they sit after the
                        // previous year's column.
                        AddMetaDataInfo("schvaleny", "Schválený " + (i + 1).ToString(),
                            true, null, size, sizef);
                        AddMetaDataInfo("upraveny", "Upravený " + (i + 1).ToString(),
                            true, null, size, sizef);
                        AddMetaDataInfo("dokumentace", "Řídící\n\rdokumentace " + (i + 1).ToString(),
                            true, null, size, sizef);
                    }
                }
                else if (i == ii_AktualniRok)
                {
                    AddMetaDataInfo("skutecnost", "Skutečnost\n\rv Kč",
                        true, null, size, sizef);
                }
            }
            AddMetaDataInfo("cel", "Celkem", true, null, size, sizef);
            AddMetaDataInfo("skutecnostProjektu", "Skutečnost\n\rprojektu\n\rv Kč",
                false, null, size, sizef);

            // Only the project-test type gets the two transfer columns.
            if (projektType == ProjektType.ISPROFIN_SOFTWARE_URM_PROJEKTY_TEST) // v pøípadì vlastního se¹itu projektu
            {
                AddMetaDataInfo("prevodDoAgregace", "Převod do\n\ragragace",
                    true, null, size, sizef);
                AddMetaDataInfo("odvodDoSR", "Odvod do SR",
                    true, null, size, sizef);
            }

            if (projektType != ProjektType.DOTACE_URM) // pro grantovy system skryje urcene sloupce
            {
                AddMetaDataInfo("zavaznost", "Závaznost",
                        false, typeof(DDZavaznostBilanceGrid));
                AddMetaDataInfo("minHodnota", "Min. hodnota",
                    true, null, size, sizef);
                AddMetaDataInfo("maxHodnota", "Max. hodnota",
                    true, null, size, sizef);
            }
            AddMetaDataInfo("SR", "SVSR",
                true, null, 5, 5);
            // Ruzne
            int iLastColIndex;
            bool isSchvspDokAkt = false;


            iLastColIndex = Math.Max(ii_maxRok, ii_AktualniRok + 1);
            // The array has (max(maxRok, AktualniRok + 1) - minRok + 5) slots. Six fixed conditions
            // come first, then the past-year locks, then the locks for years from AktualniRok + 2
            // on, which share index i - minRok + 4 with the past-year slot formula.
            ColumnsConditions = new ReadOnlyConditions[iLastColIndex - ii_minRok + 8 - 3];
            // Nadefinovani ReadOnly sloupcu
            ColumnsConditions[0] = new ReadOnlyConditions(ColumnsConditionsEnum.CAN_SHOW_LIST2, "N", null, "editkodRadku", "eKodyRadku_ID");
            // Slots 1 and 2 make the limit columns depend on the row's zavaznost value.
            ColumnsConditions[1] = new ReadOnlyConditions(ColumnsConditionsEnum.CONTAINS2, "int", null, "zavaznost", "maxHodnota");
            ColumnsConditions[2] = new ReadOnlyConditions(ColumnsConditionsEnum.CONTAINS2, "int", null, "zavaznost", "minHodnota");
            // Druhové třídění and spolufinancovani share the editDruhCleneni flag, which
            // of_jeDruhoveCleneniEditovatelne sets for both at once.
            ColumnsConditions[3] = new ReadOnlyConditions(ColumnsConditionsEnum.CAN_SHOW_LIST2, "N", null, "editDruhCleneni", "eKodyDruhoveTrideni_ID");
            ColumnsConditions[4] = new ReadOnlyConditions(ColumnsConditionsEnum.CAN_SHOW_LIST2, "N", null, "editUcelovyZnak", "ekodyUcelovyZnak_ID");
            ColumnsConditions[5] = new ReadOnlyConditions(ColumnsConditionsEnum.CAN_SHOW_LIST2, "N", null, "editDruhCleneni", "spolufinancovani");
            // Past years are tied to enableRoky with "N". With MinRok Y-1, MaxRok Y+3 and
            // AktualniRok Y the array has 9 slots, and year Y-1 takes slot 6.
            for (int i = ii_minRok; i < ii_AktualniRok; i++)
            {

                ColumnsConditions[i - ii_minRok + 8 - 3 + 1] = new ReadOnlyConditions(ColumnsConditionsEnum.CAN_SHOW_LIST2, "N", null, "enableRoky", "R" + i.ToString());
            }
            // Years from AktualniRok + 2 are tied to kodRadkuKonciB with "A", and year AktualniRok
            // + 1 gets no condition. In the same example, Y+2 and Y+3 take slots 7 and 8.
            for (int i = ii_AktualniRok + 2; i <= ii_maxRok; i++)
            {
                ColumnsConditions[i - ii_minRok + 7 - 3] = new ReadOnlyConditions(ColumnsConditionsEnum.CAN_SHOW_LIST2, "A", null, "kodRadkuKonciB", "R" + i.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Builds one CONTROL_SUM entry per year column. A five-year window gives five parallel
        /// entries, from R&lt;MinRok&gt; to R&lt;MaxRok&gt;.
        /// </summary>
        private void setAggregateColumns()
        {
            string[] columns = new string[ii_maxRok - ii_minRok + 1];
            SummaryType[] summaryTypes = new SummaryType[ii_maxRok - ii_minRok + 1];
            for (int j = ii_minRok; j < ii_maxRok + 1; j++)
            {
                columns[j - ii_minRok] = "R" + (j).ToString();
                summaryTypes[j - ii_minRok] = SummaryType.CONTROL_SUM;
            }
            // Zadefinování controll sum
            SetAggregateColumns(columns, summaryTypes);
        }

        private void nastavitNovyRok()
        {
        }

        /// <summary>
        /// Replaces every empty year cell of the bound table with zero.
        /// </summary>
        private void kontrolaNactenychDat()
        {
            foreach (DataRow dr in GetDataTable().Rows)
            {
                for (int i = ii_minRok; i < ii_maxRok + 1; i++)
                {
                    if (dr["R" + i.ToString()] == DBNull.Value) dr["R" + i.ToString()] = "0";
                }
            }
        }
        #endregion

        #region *** Public Methods ***

        /// <summary>
        /// Extends the window by one year. The row position is read first because unbinding and
        /// rebinding the table resets the current cell. The control is disabled while the columns
        /// are rebuilt.
        /// </summary>
        public void PridatRok()
        {
            int rowIndex = CurrentRowNumber;

            this.Enabled = false;
            ii_maxRok += 1;
            tabulkaProGrid = GetDataTable();

            // The ID, value and lastVersion columns for the new year are added only when missing,
            // so a repeated call for a year that was already added does not fail.
            if (!tabulkaProGrid.Columns.Contains("IDR" + ii_maxRok.ToString()))
                tabulkaProGrid.Columns.Add("IDR" + ii_maxRok.ToString());
            if (!tabulkaProGrid.Columns.Contains("R" + ii_maxRok.ToString()))
                tabulkaProGrid.Columns.Add("R" + ii_maxRok.ToString(), typeof(Decimal));
            if (!tabulkaProGrid.Columns.Contains("lastVersion" + ii_maxRok.ToString()))
                tabulkaProGrid.Columns.Add("lastVersion" + ii_maxRok.ToString(), typeof(Decimal));
            // Unbinding before createMapping lets the new year column and the larger
            // ColumnsConditions array take effect when the table is bound again.
            SetDataTable(null);
            createMapping();
            SetDataTable(tabulkaProGrid, true);
            nastavitNovyRok();
            this.Enabled = true;
            // Focus moves to the new year's cell in the row that was current before.
            this.CurrentCell = this.Rows[rowIndex].Cells["R" + ii_maxRok.ToString()];
            this.Focus();
        }

        public override void PridatRadek()
        {
            // Each new row gets a fresh GUID string as its id.
            DataRow nr = GetDataTable().NewRow();
            nr["id"] = Guid.NewGuid().ToString();

            DataTable tbl = GetDataTable();
            int newIndex = 0;
            int temp;
            // The new index is the largest existing index plus one. For example, indexes 1, 4 and
            // 2 give 5, and an empty table gives 1.
            foreach (DataRow dr in tbl.Rows)
            {
                temp = int.Parse(dr["index"].ToString());
                if (temp >= newIndex) newIndex = temp;
            }
            newIndex++;
            nr["index"] = newIndex;

            DataTable dt = GetSelectedRows();
            // When the legal-form flag is set, the new row takes its purpose code from the first
            // selected row.
            if ((dt.Rows.Count > 0) && (this.ObjDataZalozek != null) && this.ObjDataZalozek.IsPravniForma_usc)
                nr["ekodyUcelovyZnak_ID"] = dt.Rows[0]["ekodyUcelovyZnak_ID"];

            nr["schvaleny"] = 0;
            nr["upraveny"] = 0;
            nr["dokumentace"] = 0;
            nr["skutecnostProjektu"] = 0;
            nr["prevodDoAgregace"] = 0;
            nr["odvodDoSR"] = 0;
            // editkodRadku "A" marks the row as new, so SmazatRadek removes it instead of zeroing
            // it. Both classification flags start as "N" until a row code is chosen and
            // Grid_ColumnValueChanged works them out.
            nr["editkodRadku"] = "A";
            nr["editDruhCleneni"] = "N";
            nr["editUcelovyZnak"] = "N";
            nr["kodRadkuKonciB"] = "N";
            nr["skutecnost"] = 0;
            nr["cel"] = 0;
            nr["zavaznost"] = "max";
            nr["nnpv"] = "N";
            GetDataTable().Rows.Add(nr);

            // The cursor moves to the row-code cell of the last row, because choosing the code is
            // what sets the row's SR, charakter and flags.
            this.CurrentCell = this.Rows[GetDataTable().Rows.Count - 1].Cells["eKodyRadku_ID"];
            this.Focus();
        }

        /// <summary>
        /// Asks for confirmation first. Rows added in this session are removed; loaded rows stay
        /// and only have their year values, skutecnost and cel set to zero.
        /// </summary>
        public override void SmazatRadek()
        {
            DialogResult dlgRes = AvMessageBox.Show("Opravdu chcete vybraný záznam zrušit ?", "Bilance",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if (dlgRes == DialogResult.Yes)
            {
                if (this.CurrentDataRow != null)
                {
                    // V pøípadì, ¾e je to nový øádek.
                    if (this.CurrentDataRow["editkodRadku"].ToString() == "A")
                    {
                        GetDataTable().Rows.Remove(this.CurrentDataRow);
                    }
                    else // Existující øádek nebudeme mazat, ale mazat jenom data.
                    {
                        for (int i = ii_minRok; i < ii_maxRok + 1; i++)
                        {
                            this.CurrentDataRow["R" + i.ToString()] = 0;
                        }
                        this.CurrentDataRow["skutecnost"] = 0;
                        this.CurrentDataRow["cel"] = 0;
                    }
                }
                // The current row resets to the first one after any confirmed deletion, even when
                // no row was current.
                this.CurrentRowNumber = 0;
            }
        }

        /// <summary>
        /// Vyplní dan data pro reporty os
        /// </summary>
        /// <param name="dtReport">Datová tabulka dateReportRokRoky()</param>
        public void NaplnReportTable(DataTable dtReport)
        {
            DataRow addDr;
            DataRowView[] dvL;
            bool kapitolaPro4ps9zsPouzita = false;
            string kapitolaKodRadku = "5";
            // Slots 0 to 5 hold the six year buckets, slot 6 holds řídící dokumentace and slot 7
            // holds the total. bilanceP collects "P" rows and bilanceV all others.
            decimal[] bilanceP = new decimal[8];
            decimal[] bilanceV = new decimal[8];
            for (int i = 0; i < 8; i++)
            {
                bilanceP[i] = 0;
                bilanceV[i] = 0;
            }

            // !!! doplnìni dat charakter podle eKodyRadku_ID - pro starsi formulare, ktere nemaji doplnene atributy charakter
            if (!dtReport.Columns.Contains("charakter"))
            {
                // Report tables without a charakter column get one, defaulting to '.'.
                dtReport.Columns.Add("charakter", typeof(Char));
                dtReport.Columns["charakter"].DefaultValue = '.';
            }
            // Each list is loaded, its filter cleared and its view sorted by id, because FindRows
            // below searches by the sort key and filtered-out items would not be found.
            cisKodyRadku.NactiRucneData();
            cisKodyRadku.CurrentDataView.RowFilter = "";
            DataView dvRa = cisKodyRadku.DataProCiselnik;
            dvRa.Sort = "id";

            cisKodyDruhoveTrideniTree.NactiRucneData();
            cisKodyDruhoveTrideniTree.CurrentDataView.RowFilter = "";
            DataView dvDt = cisKodyDruhoveTrideniTree.DataProCiselnik;
            dvDt.Sort = "id";

            cisUcelZnak.NactiRucneData();
            cisUcelZnak.CurrentDataView.RowFilter = "";
            DataView dvUz = cisUcelZnak.DataProCiselnik;
            dvUz.Sort = "id";

            // Every bound row becomes one report row. Codes are turned into code and name pairs
            // through the sorted views.
            foreach (DataRow dtReportRows in GetDataTable().Rows)
            {
                // Set by any row at all, so the two summary rows are added only when the table is
                // not empty.
                kapitolaPro4ps9zsPouzita = true;
                addDr = dtReport.NewRow();
                addDr["charakter"] = dtReportRows["charakter"].ToString();

                if (!string.IsNullOrEmpty(dtReportRows["eKodyDruhoveTrideni_ID"].ToString()))
                {
                    dvL = dvDt.FindRows(dtReportRows["eKodyDruhoveTrideni_ID"].ToString());
                    if (dvL.Length > 0)
                    {
                        addDr["kodDruhoveTrideni"] = dvL[0]["kodPolozky"];
                        addDr["nazevDruhoveTrideni"] = dvL[0]["nazevPolozky"];
                    }
                }
                if (!string.IsNullOrEmpty(dtReportRows["eKodyRadku_ID"].ToString()))
                {
                    dvL = dvRa.FindRows(dtReportRows["eKodyRadku_ID"].ToString());
                    if (dvL.Length > 0)
                    {
                        addDr["kodRadku"] = dvL[0]["kodRadku"];
                        addDr["popisRadku"] = dvL[0]["popis"];
                        // The first character of the last resolved row code becomes the prefix of
                        // the summary row codes. It stays "5" when no code was resolved.
                        kapitolaKodRadku = addDr["kodRadku"].ToString().Substring(0, 1);
                    }
                    else
                    {
                        // A row code id missing from the list shows a fixed placeholder instead of
                        // being left empty.
                        addDr["kodRadku"] = "XXXX";
                        addDr["popisRadku"] = "xxxxxx";
                    }
                }

                if (!string.IsNullOrEmpty(dtReportRows["eKodyUcelovyZnak_ID"].ToString()))
                {
                    dvL = dvUz.FindRows(dtReportRows["eKodyUcelovyZnak_ID"].ToString());
                    if (dvL.Length > 0)
                    {
                        addDr["kodUcelovyZnak"] = dvL[0]["kodUcelovyZnak"];
                        addDr["popisUcelovehoZnaku"] = dvL[0]["popisUcelovehoZnaku"];
                    }
                }

                if (DBNull.Value != dtReportRows["spolufinancovani"])
                    addDr["spolufinancovani"] = dtReportRows["spolufinancovani"];

                if (DBNull.Value != dtReportRows["cel"])
                {
                    addDr["celkem"] = dtReportRows["cel"];
                    if (string.Compare(dtReportRows["charakter"].ToString(), "P") == 0)
                        bilanceP[7] += Convert.ToDecimal(dtReportRows["cel"]);
                    else
                        bilanceV[7] += Convert.ToDecimal(dtReportRows["cel"]);
                }
                if (DBNull.Value != dtReportRows["dokumentace"])
                {
                    addDr["ridiciDokumentace"] = dtReportRows["dokumentace"];
                    if (string.Compare(dtReportRows["charakter"].ToString(), "P") == 0)
                        bilanceP[6] += Convert.ToDecimal(dtReportRows["dokumentace"]);
                    else
                        bilanceV[6] += Convert.ToDecimal(dtReportRows["dokumentace"]);
                }
                // navrh is first taken from the AktualniRok column. Below it is overwritten by
                // bucket 2 when that bucket is not zero.
                if (DBNull.Value != dtReportRows["R" + AktualniRok.ToString()])
                    addDr["navrh"] = dtReportRows["R" + AktualniRok.ToString()];
                addDr["rok"] = AktualniRok;

                decimal[] radaRoku = new decimal[6];
                for (int i = 0; i < radaRoku.Length; i++)
                {
                    radaRoku[i] = 0;
                }
                // Buckets are relative to caMain.Rok, not AktualniRok. For a reference year N:
                // years up to N-2 go to bucket 0, N-1 to 1, N to 2, N+1 to 3, N+2 to 4, and
                // anything above N+2 to bucket 5.
                int rokNyni = Base.caMain.Rok;
                for (int i = MinRok; i < MaxRok + 1; i++)
                {
                    if (DBNull.Value != dtReportRows["R" + i.ToString()])
                    {
                        if (i <= rokNyni - 2) radaRoku[0] += Convert.ToDecimal(dtReportRows["R" + i.ToString()]);
                        else if (i > rokNyni + 2) radaRoku[5] += Convert.ToDecimal(dtReportRows["R" + i.ToString()]);
                        else radaRoku[i - rokNyni + 2] += Convert.ToDecimal(dtReportRows["R" + i.ToString()]);
                    }
                }
                // Bilance rady roku
                for (int i = 0; i < 6; i++)
                    if (string.Compare(dtReportRows["charakter"].ToString(), "P") == 0)
                        bilanceP[i] += radaRoku[i];
                    else
                        bilanceV[i] += radaRoku[i];

                // Buckets that add up to zero leave their report cell null rather than writing 0.
                if (radaRoku[0] != 0) addDr["r_2"] = radaRoku[0];
                if (radaRoku[1] != 0) addDr["r_1"] = radaRoku[1];
                if (radaRoku[2] != 0) addDr["navrh"] = radaRoku[2];
                if (radaRoku[3] != 0) addDr["r1"] = radaRoku[3];
                if (radaRoku[4] != 0) addDr["r2"] = radaRoku[4];
                if (radaRoku[5] != 0) addDr["r3"] = radaRoku[5];

                dtReport.Rows.Add(addDr);
            }
            // Two summary rows follow the detail rows: one with the "P" totals and the suffix
            // "4ps", and one with all other totals and the suffix "9zs".
            if (kapitolaPro4ps9zsPouzita)
            {
                addDr = dtReport.NewRow();
                addDr["kodRadku"] = kapitolaKodRadku + "4ps";
                if (bilanceP[0] != 0) addDr["r_2"] = bilanceP[0];
                if (bilanceP[1] != 0) addDr["r_1"] = bilanceP[1];
                if (bilanceP[2] != 0) addDr["navrh"] = bilanceP[2];
                if (bilanceP[3] != 0) addDr["r1"] = bilanceP[3];
                if (bilanceP[4] != 0) addDr["r2"] = bilanceP[4];
                if (bilanceP[5] != 0) addDr["r3"] = bilanceP[5];

                if (bilanceP[6] != 0) addDr["ridiciDokumentace"] = bilanceP[6];
                if (bilanceP[7] != 0) addDr["celkem"] = bilanceP[7];
                addDr["rok"] = AktualniRok;
                dtReport.Rows.Add(addDr);

                addDr = dtReport.NewRow();
                addDr["kodRadku"] = kapitolaKodRadku + "9zs";
                if (bilanceV[0] != 0) addDr["r_2"] = bilanceV[0];
                if (bilanceV[1] != 0) addDr["r_1"] = bilanceV[1];
                if (bilanceV[2] != 0) addDr["navrh"] = bilanceV[2];
                if (bilanceV[3] != 0) addDr["r1"] = bilanceV[3];
                if (bilanceV[4] != 0) addDr["r2"] = bilanceV[4];
                if (bilanceV[5] != 0) addDr["r3"] = bilanceV[5];
                if (bilanceV[6] != 0) addDr["ridiciDokumentace"] = bilanceV[6];
                if (bilanceV[7] != 0) addDr["celkem"] = bilanceV[7];
                addDr["rok"] = AktualniRok;
                dtReport.Rows.Add(addDr);
            }
        }
        #endregion

        #region *** circle ***
        /// <summary>
        /// Runs after every cell change and always recomputes the row total. A change of row code
        /// also takes SR and charakter from the chosen list row before the flag helpers run,
        /// because those helpers read both from CurrentDataRow.
        /// </summary>
        private void Grid_ColumnValueChanged(object sender, AvCellValueChangedEventArgs2 e)
        {
            if (e.FieldName == "eKodyRadku_ID")
            {
                if (!(e.Value == Convert.DBNull))
                {
                    CurrentDataRow["SR"] = e.CurrentAvCiselnikDataRow["SR"].ToString();
                    CurrentDataRow["zavaznost"] = of_urciZavaznost(e.CurrentAvCiselnikDataRow);
                    CurrentDataRow["charakter"] = e.CurrentAvCiselnikDataRow["charakter"].ToString();
                    CurrentDataRow["editDruhCleneni"] = of_jeDruhoveCleneniEditovatelne(CurrentDataRow);
                    CurrentDataRow["editUcelovyZnak"] = of_jeUcelovyZnakEditovatelny(CurrentDataRow);
                    // Codes whose last character is "a" or "b", in either case, set kodRadkuKonciB
                    // to "A". That locks the years from AktualniRok + 2 on and clears later years,
                    // the limits and the total.
                    if (e.CurrentAvCiselnikDataRow["kodRadku"].ToString().Substring(
                        e.CurrentAvCiselnikDataRow["kodRadku"].ToString().Length - 1, 1).ToLower() == "b" ||
                    e.CurrentAvCiselnikDataRow["kodRadku"].ToString().Substring(
                        e.CurrentAvCiselnikDataRow["kodRadku"].ToString().Length - 1, 1).ToLower() == "a")
                    {
                        CurrentDataRow["kodRadkuKonciB"] = "A";
                        smazHodnotyKdyzKonciB(CurrentDataRow);
                    }
                    else CurrentDataRow["kodRadkuKonciB"] = "N";
                }
                // Runs even when the code is cleared. With nulovatPredchoziRoky true, a row whose
                // SR is "A" loses its past-year values at once.
                CurrentDataRow["enableRoky"] = of_jsouPrechoziRokyEditovatelne(CurrentDataRow, true);
            }
            string s = "";
            // The total is recomputed after every change, which also restores "cel" after
            // smazHodnotyKdyzKonciB has cleared it.
            s = prepoctiCelkem(CurrentDataRow);

            // Editing a year cell such as "R<year>" gives the row an "IDR<year>" GUID when it has
            // none. These are the ID columns that PridatRok creates for added years.
            if (e.FieldName.StartsWith("R"))
            {
                if (CurrentDataRow["ID" + e.FieldName] == DBNull.Value)
                    CurrentDataRow["ID" + e.FieldName] = Guid.NewGuid();
            }

            if (e.FieldName.StartsWith("R"))
            {
                if (CurrentDataRow["ID" + e.FieldName] == DBNull.Value)
                    CurrentDataRow["ID" + e.FieldName] = Guid.NewGuid();
            }
            RepaintAllHelpers();
        }

        /// <summary>
        /// Adds up all year cells of the row and writes each empty cell back as zero. For example,
        /// values 1, empty and 2.5 become 1, 0 and 2.5, and "cel" becomes 3.5. The returned text is
        /// a per-year trace of the running sum.
        /// </summary>
        private string prepoctiCelkem(DataRow dr)
        {
            StringBuilder ll = new StringBuilder();
            decimal newCelkem = 0;
            for (int i = ii_minRok; i < ii_maxRok + 1; i++)
            {
                if (dr["R" + i.ToString()] == DBNull.Value) dr["R" + i.ToString()] = 0;
                newCelkem += Convert.ToDecimal(dr["R" + i.ToString()]);
                ll.Append(i); ll.Append(";je != null ");
                ll.Append(dr["R" + i.ToString()] == DBNull.Value); ll.Append(";hodnota ");
                ll.Append(dr["R" + i.ToString()]); ll.Append(";celkem ");
                ll.Append(newCelkem); ll.Append(";");
                ll.AppendLine();
            }
            dr["cel"] = newCelkem.ToString();
            return ll.ToString();
        }

        /// <summary>
        /// When the druhové třídění list is created, it is narrowed to items for the current row's
        /// code. If the list has no view yet, the filter is set on the grid column instead.
        /// </summary>
        private void GridBilance_CiselnikCreated(object sender, EventArgs args)
        {
            if (sender is CYVETO.EDS.Ciselniky.CiselnikKodyDruhoveTrideniTree)
            {
                ciselnikPredek ciselnikDruhoveTrideni = (ciselnikPredek)sender;
                string eKodyRadku_ID = CurrentDataRow["eKodyRadku_ID"].ToString();
                if (ciselnikDruhoveTrideni.CurrentDataView != null)
                    ciselnikDruhoveTrideni.CurrentDataView.RowFilter = cisKodyDruhoveTrideniTree.VratRowFilter() + " and eKodyRadku_ID = '" + eKodyRadku_ID + "'";
                else
                    SetRowFilterForColumn("eKodyDruhoveTrideni_ID", cisKodyDruhoveTrideniTree.VratRowFilter() + " and eKodyRadku_ID = '" + eKodyRadku_ID + "'");
            }
        }

        #region sync methods
        /// <summary>
        /// Does nothing for the DOTACE_URM type except clear the first-call flag.
        /// </summary>
        public void Prenacti()
        {
            if (projektType != ProjektType.DOTACE_URM)
            {
                if (ObjDataZalozek != null)
                {

                    if (lastKapitola_id != ObjDataZalozek.Kapitola_id || lastDotacniTitul_id != ObjDataZalozek.DotacniTitul_id)
                    {
                        // Nastaveni ucelovych znaceni
                        string columnName = "ekodyUcelovyZnak_ID";

                        // First filters purpose codes by both chapter and grant title, then loads
                        // the list. If nothing matches, it falls back to the chapter alone.
                        SetRowFilterForColumn(columnName,
                            cisUcelZnak.VratRowFilter()
                            + " and kodyka_ID = '" + ObjDataZalozek.Kapitola_id
                            + "' and eKodyFunkceStatu_ID = '" + ObjDataZalozek.DotacniTitul_id + "'");

                        DataView dvUcelovyZnak = CiselnikDataView("ekodyUcelovyZnak_ID", true); // donacteni ciselniku ucelovych znaceni
                        if (dvUcelovyZnak.Count == 0)
                            SetRowFilterForColumn(columnName,
                            cisUcelZnak.VratRowFilter()
                            + " and kodyka_ID = '" + ObjDataZalozek.Kapitola_id + "'");

                        lastKapitola_id = ObjDataZalozek.Kapitola_id;
                        lastDotacniTitul_id = ObjDataZalozek.DotacniTitul_id;
                    }

                    // Rows keep an editable purpose code only when charakter is "Z", SR is "A" and
                    // the legal-form flag is set; all other rows lose their code. This is narrower
                    // than of_jeUcelovyZnakEditovatelny, which does not check charakter against
                    // "Z".
                    if (lastIsPravniForma_usc != ObjDataZalozek.IsPravniForma_usc || prvniVolaniPrenacti)
                    {
                        foreach (DataRow dr in GetDataTable().Rows)
                        {
                            // Zakazani ucelovych znaku v pripade, ze se nejedna o kapitolu.
                            if (dr["charakter"].ToString() == "Z"
                                && dr["SR"].ToString() == "A"
                                && ObjDataZalozek.IsPravniForma_usc)
                                dr["editUcelovyZnak"] = "A";
                            else
                            {
                                dr["ekodyUcelovyZnak_ID"] = DBNull.Value;
                                dr["editUcelovyZnak"] = "N";
                            }
                        }
                        lastIsPravniForma_usc = ObjDataZalozek.IsPravniForma_usc;
                        if (prvniVolaniPrenacti) prvniVolaniPrenacti = false;
                    }
                    RepaintAllHelpers();
                }
            }
            else if (prvniVolaniPrenacti) prvniVolaniPrenacti = false;
        }

        #endregion

        /// <summary>
        /// Empties the years from MinRok up to but not including AktualniRok, setting them to null
        /// rather than zero.
        /// </summary>
        private void smazHodnotyPredchozichRoku(DataRow dr)
        {
            for (int i = ii_minRok; i < ii_AktualniRok; i++)
            {
                dr["R" + i.ToString()] = DBNull.Value;
            }
        }

        /// <summary>
        /// Empties the years from AktualniRok + 1 through MaxRok and resets the limits to "max"
        /// with no bounds. It also clears "cel", which the caller recomputes afterwards.
        /// </summary>
        private void smazHodnotyKdyzKonciB(DataRow dr)
        {
            for (int i = ii_AktualniRok + 1; i <= ii_maxRok; i++)
            {
                dr["R" + i.ToString()] = DBNull.Value;
            }
            dr["zavaznost"] = "max";
            dr["minHodnota"] = DBNull.Value;
            dr["maxHodnota"] = DBNull.Value;
            dr["cel"] = DBNull.Value;
        }
        #endregion

        #region *** Public Methods ***
        /// <summary>
        /// Counts rows of the bound table, not grid rows.
        /// </summary>
        public int VratPocetRadku()
        {
            return GetDataTable().Rows.Count;
        }
        #endregion

        /// <summary>
        /// Past years become null and the other amount columns become zero. Year columns from
        /// AktualniRok on keep their values while "cel" is set to 0 without being recomputed.
        /// </summary>
        public void vynulujCastky()
        {
            foreach (DataRow dr in GetDataTable().Rows)
            {
                smazHodnotyPredchozichRoku(dr);
                dr["schvaleny"] = 0;
                dr["upraveny"] = 0;
                dr["dokumentace"] = 0;
                dr["skutecnostProjektu"] = 0;
                dr["prevodDoAgregace"] = 0;
                dr["odvodDoSR"] = 0;
                dr["skutecnost"] = 0;
                dr["cel"] = 0;
            }
        }
    }
}
