/*
 * Shows rows loaded through a DataProSeznam for "cStredisko" in a multi- or single-select grid,
 * and turns the chosen keys into a SQL condition for a filter form. PripojData builds the loader
 * once, requeries or refreshes the grid, clears the selection and reapplies the platnost filter
 * from the checkbox; DataProCiselnik triggers that load lazily. Typing in the from/to number and
 * name boxes selects grid rows by "cislo" or "nazev". Each grid selection change first updates
 * Selected and SelectedAll, then raises SelectionChange and AfterValueChange. VratVyrazWhere
 * writes the selected keys to a session temp table and returns an in-subquery, while
 * ZpracujZmenuPriZadani reloads the list when the "invidString_od" value changes.
 */
#define VRAT_Z_DETAILU
#define PRIHLEDNOST
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Interfaces;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.BasicForms;
using CYVETO.CYVETOFramework.Interfaces;

namespace CYVETO.WinControls.CiselnikyVyber {
  [DefaultProperty("Nazev")]
  public class CiselnikStredisekVyber : AvFormBasedOnUserControl, ISourceProFiltry, IWhereAbleControl, ICloneable, IUID {
    string uid;
    string[] povoleneOperatory;
    string prednastavitOperator;
    string hodnotaKPredvyplneni;
    int tabIndexProSimple;
    int topProDetail;
    int tabIndexProDetail;
    /// <summary>
    /// Created on the first PripojData call and reused after that; later calls only replace its
    /// Where.
    /// </summary>
    DataProSeznam sezStredisko;

    [DefaultValue(null)]
    public string UID {
      get { return uid; }
      set { uid = value; }
    }

    public string[] PovoleneOperatory {
      get { return povoleneOperatory; }
      set { povoleneOperatory = value; }
    }

    public string PrednastavitOperator {
      get { return prednastavitOperator; }
      set { prednastavitOperator = value; }
    }

    public string HodnotaKPredvyplneni {
      get { return hodnotaKPredvyplneni; }
      set { hodnotaKPredvyplneni = value; }
    }

    /// <summary>
    /// Starts at -1, unlike the other layout values, which start at 0.
    /// </summary>
    int topProSimple = -1;
    public int TopProSimple {
      get { return topProSimple; }
      set { topProSimple = value; }
    }

    public int TabIndexProSimple {
      get { return tabIndexProSimple; }
      set { tabIndexProSimple = value; }
    }

    public int TopProDetail {
      get { return topProDetail; }
      set { topProDetail = value; }
    }

    public int TabIndexProDetail {
      get { return tabIndexProDetail; }
      set { tabIndexProDetail = value; }
    }

    

    public string DetailField {
      get { return "nazev"; }
    }

    public string DisplayField {
      get { return "cislo"; }
    }

    /// <summary>
    /// VratVyrazWhere reads the selected rows through this column.
    /// </summary>
    public string KeyField {
      get { return "id"; }
    }

    public string GuidProXML {
      get { return grid.GuidForXML; }
    }

    [DefaultValue(FilterRezim.Simple)]
    FilterRezim rezim = FilterRezim.Simple;

    CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty objektVyplneneHodnoty;

    /// <summary>
    /// Loads only when the grid has no table yet. IDInventury starts as an empty string, not null,
    /// so by default this read applies the Multiselect mode and loads list 1.
    /// </summary>
    public virtual DataView DataProCiselnik {
      get {
        if (grid.AvROGrid1.GetDataTable() == null) {
          this.IsMultiSelect = this.Multiselect;
          if (IDInventury != null) PripojData(null, 1);
        }
        return grid.AvROGrid1.GetDataTable().DefaultView;
      }
    }
    /// <summary>
    /// Subclasses read this in their DataProCiselnik overrides to set IsMultiSelect before loading.
    /// </summary>
    public virtual bool Multiselect {
      get { return true; }

    }
    public virtual bool UseTempTable {
      get { return true; }
    }
    public bool NewWindow {
      get { return true; }
    }
    /// <summary>
    /// Pairs by index with PublicNames, matching the mapping the constructor passes to
    /// grid.ColumnMapping.
    /// </summary>
    public string[] DataSetNames {
      get { return new string[] { "cislo" ,"nazev"};}
    }
    public string[] PublicNames {
      get { return new string[] { "Středisko", "Název" };}
    }

    public CYVETOFramework.Interfaces.VyplneneHodnoty ObjektVyplneneHodnoty {
      get {
        return objektVyplneneHodnoty;
      }
      set {
        objektVyplneneHodnoty = value;
      }
    }

    event EventHandler afterValueChangeHandler;
    public event EventHandler AfterValueChange {
      add {
        afterValueChangeHandler += value;
      }
      remove {
        afterValueChangeHandler -= value;
      }
    }
    private void roGrid_RowChange(string UID, DataRow dr) {
      if (afterValueChangeHandler != null)
        afterValueChangeHandler(this, new System.EventArgs());

    }

    /// <summary>
    /// Subscribed after SelectionStrediskoChanged, so Selected and SelectedAll are already updated
    /// when AfterValueChange handlers run.
    /// </summary>
    private void roGrid_SelectionChange(int iPocet) {

      if (afterValueChangeHandler != null)
        afterValueChangeHandler(this, new System.EventArgs());

    }

    public WinControls.CiselnikyWhere.FilterRezim Rezim {
      get { return rezim; }
      set { rezim = value; }
    }

    public void Smaz() {
      grid.ClearSelection();
    }

    public void RozeberVyraz(string vyraz) {
    }

    /// <summary>
    /// Returns null when the grid reports no selection. Otherwise it stores the selected keys as
    /// strings in the session temp table and returns, for example, "S.id in (select distinct
    /// IDselected from dbo.cTemp where SessionID='&lt;session&gt;') " when UID is "S.id" and the
    /// keys are Guids.
    /// </summary>
    public string VratVyrazWhere(bool cesky) {
      String sVyraz = null;

      DataTable dtIDS = grid.GetSelectedRows();

      String sEqualIn = "IDselected";
      if (dtIDS != null) {
        // The type of the first row's key picks the temp column for all rows: IDselected for Guid
        // keys, IDselectedString for anything else.
        if (!(dtIDS.Rows[0][this.KeyField] is System.Guid))
          sEqualIn = "IDselectedString";
        //tato cast by mela byt v " if (!sEqualIn)" ale priklad s ciselnikem dodavatelu pracuje jeste s ADO a proto zasahuji do kodu
        CYVETOFramework.cTempTabulka TempTabulka = new CYVETOFramework.cTempTabulka(CYVETOFramework.Session.Current.ID);

        String[] strIDS = new String[dtIDS.Rows.Count];
        int i = 0;
        foreach (DataRow dr in dtIDS.Rows)
          strIDS[i++] = dr[this.KeyField].ToString();
        TempTabulka.NaplnTempTabulku(strIDS, sEqualIn, false);

        // UID is used as the left-hand column expression, so it must name the column being
        // filtered in the surrounding query.
        sVyraz = this.UID + " in (select distinct " + sEqualIn + " from dbo.cTemp where SessionID='" + CYVETOFramework.Session.Current.ID + "') ";
      }
      return sVyraz;
    }
    public void UpravProObecne()
    {
      PripojData(null, 1);
      this.Size = new Size(288, 356);
    }

    bool zobrazitPouzePlatne = true;
    public bool ZobrazitPouzePlatne {
      get { return zobrazitPouzePlatne;}
      // Setting Checked raises CheckedChanged only when the value actually changes, and that
      // handler then reapplies the grid filter.
      set {
        zobrazitPouzePlatne = value;
        chckNeplatne.Checked = !zobrazitPouzePlatne;              
      }
    }
    #region CiselnikVyber služby

    /// <summary>
    /// The isMultiSelect field is set directly because the IsMultiSelect setter touches controls
    /// that InitializeComponent has not created yet.
    /// </summary>
    public CiselnikStredisekVyber() {
      try {
        isMultiSelect = true;
        InitializeComponent();
        this.grid.IsMultiSelect = isMultiSelect;
        this.grid.ColumnMapping(new string[] { "cislo" ,"nazev"} , new string[] { "Středisko", "Název" });

        this.grid.GroupingEnabled = false;
        this.grid.FilterTabPageVisible = false;
        this.grid.FilterEnabled = false;
        this.grid.AvROGrid1.CurrentRowNumber = -1;
        // Multicast handlers run in the order they were added, so selection bookkeeping happens
        // before the AfterValueChange forwarding.
        this.grid.SelectionChange += new CYVETO.WinControls.Agendy.EventHandlerAA(SelectionStrediskoChanged);
        this.grid.SelectionChange += new CYVETO.WinControls.Agendy.EventHandlerAA(roGrid_SelectionChange);
        // The number boxes take their length from the session's CisloStrediska, overriding the
        // designer's 9. For example, a length of 4 gives MaxLength 4 and the mask "####".
        int iLenghtCode = CYVETOFramework.Session.Current.CisloStrediska.Length;
        avCisloStrediskoOd.MaxLength = iLenghtCode;
        avCisloStrediskoDo.MaxLength = iLenghtCode;       
        string sMask = "";
        sMask = sMask.PadLeft(iLenghtCode, '#');
        avCisloStrediskoOd.Mask = sMask;
        avCisloStrediskoDo.Mask = sMask;
      }
      catch {
      }
    }

    #endregion


    /// <summary>
    /// Never returns null. When nothing is selected, the caller gets an empty table with no
    /// columns.
    /// </summary>
    public DataTable GetSelectedRows() {
      DataTable dataTable = this.grid.GetSelectedRows();
      if (dataTable == null)
        dataTable = new DataTable();
      return dataTable;
    }

    /// <summary>
    /// Hides every range input and the checkbox, and drops the grid's top padding from the
    /// designer's 70 to 5 so the grid fills the freed space.
    /// </summary>
    public void SkryjTextBoxy() {
          
      this.grid.DockPadding.Top = 5;
      avLabelDo.Visible = false;
      avLabelOd.Visible = false;
      avCisloStrediskoOd.Visible = false;
      avCisloStrediskoDo.Visible = false;
      avTextStrediskoOd.Visible = false;
      avTextStrediskoDo.Visible = false;
      this.SkryjPrepinacPlatneNeplatne();
    }

    public void SkryjPrepinacPlatneNeplatne() {
      chckNeplatne.Visible = false;      
    }
    
    #region StrediskaVyber služby

    /// <summary>
    /// Does nothing until the grid has a table. SelectedAll is true when the count equals the row
    /// count, which includes zero selected out of zero rows. Selected gets the "ID" values as
    /// strings, or null when the count is zero. Subscribers receive the count in multi-select mode
    /// and the current row number in single-select mode.
    /// </summary>
    void SelectionStrediskoChanged(int intPocet) {

      if (this.grid.AvROGrid1.GetDataTable() != null) {
        this.SelectedAll = this.grid.AvROGrid1.GetDataTable().Rows.Count == intPocet;
        string [] selectedIds = null;
        if(intPocet > 0)
        {
          DataTable dtSelected = grid.AvROGrid1.GetSelectedRows();
          if (dtSelected != null)
          {
            selectedIds = new string[dtSelected.Rows.Count];
            for (int i = 0; i < dtSelected.Rows.Count;i++ )
            {
              selectedIds[i] = dtSelected.Rows[i]["ID"].ToString();
            }
          }
        }
        Selected = selectedIds;
        if (selectionChangeHandler != null) {
          if (isMultiSelect) {
            selectionChangeHandler(intPocet);
          } else {
            selectionChangeHandler(this.grid.AvROGrid1.CurrentRowNumber);
          }         
        }
      }
    }
    #endregion

    #region Windows Form Designer generated code

    private CYVETO.WinControls.Basic.AvTextBoxMask avCisloStrediskoOd;
    private CYVETO.WinControls.Basic.AvTextBoxMask avCisloStrediskoDo;
    private CYVETO.WinControls.Basic.AvTextBox avTextStrediskoOd;
    private CYVETO.WinControls.Basic.AvTextBox avTextStrediskoDo;
    private CYVETO.WinControls.Basic.AvLabel avLabelOd;
    private CYVETO.WinControls.Basic.AvLabel avLabelDo;
    public CYVETO.WinControls.Agendy.AvSeznamSCudly grid;
    private CYVETO.WinControls.Basic.AvCheckBox chckNeplatne;
    private CYVETO.WinControls.Basic.AvPanel avPanel1;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.grid = new CYVETO.WinControls.Agendy.AvSeznamSCudly(this.components);
      this.avLabelOd = new CYVETO.WinControls.Basic.AvLabel();
      this.avLabelDo = new CYVETO.WinControls.Basic.AvLabel();
      this.avCisloStrediskoOd = new CYVETO.WinControls.Basic.AvTextBoxMask();
      this.avCisloStrediskoDo = new CYVETO.WinControls.Basic.AvTextBoxMask();
      this.avTextStrediskoOd = new CYVETO.WinControls.Basic.AvTextBox();
      this.avTextStrediskoDo = new CYVETO.WinControls.Basic.AvTextBox();
      this.chckNeplatne = new CYVETO.WinControls.Basic.AvCheckBox();
      this.avPanel1 = new CYVETO.WinControls.Basic.AvPanel();
      this.HorniPanel.SuspendLayout();
      // 
      // DolniPanel
      // 
      this.DolniPanel.Location = new System.Drawing.Point(0, 496);
      this.DolniPanel.Name = "DolniPanel";
      this.DolniPanel.Size = new System.Drawing.Size(264, 0);
      // 
      // HorniPanel
      // 
      this.HorniPanel.Controls.Add(this.chckNeplatne);
      this.HorniPanel.Controls.Add(this.avTextStrediskoDo);
      this.HorniPanel.Controls.Add(this.avTextStrediskoOd);
      this.HorniPanel.Controls.Add(this.avCisloStrediskoDo);
      this.HorniPanel.Controls.Add(this.avCisloStrediskoOd);
      this.HorniPanel.Controls.Add(this.avLabelOd);
      this.HorniPanel.Controls.Add(this.avLabelDo);
      this.HorniPanel.Controls.Add(this.grid);
      this.HorniPanel.Controls.Add(this.avPanel1);
      this.HorniPanel.Name = "HorniPanel";
      this.HorniPanel.Size = new System.Drawing.Size(264, 496);
      this.HorniPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.HorniPanel_Paint);
      // 
      // grid
      // 
      this.grid.BtnPopiskySloupcuEnabled = true;
      this.grid.CheckBoxColumns = null;
      this.grid.ColorStyles = null;
      this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grid.DockPadding.Top = 70;
      this.grid.FilterEnabled = true;
      this.grid.GroupingEnabled = true;
      this.grid.GuidProText = null;
      this.grid.IDIdentifier = "id";
      this.grid.IsMultiSelect = false;
      this.grid.ItemForDoubleClick = null;
      this.grid.LoadKeyValue = null;
      this.grid.Location = new System.Drawing.Point(0, 8);
      this.grid.LongDateTimeColumns = null;
      this.grid.NahravatColumnMapingZXML = true;
      this.grid.Name = "grid";
      this.grid.ObjektProSynchronizaci = null;
      this.grid.PolozkyProGridReport = null;
      this.grid.Size = new System.Drawing.Size(264, 488);
      this.grid.SortEnabled = true;
      this.grid.TabIndex = 6;
      this.grid.UID = null;
      this.grid.Load += new System.EventHandler(this.grid_Load);
      // 
      // avLabelOd
      // 
      this.avLabelOd.Location = new System.Drawing.Point(1, 16);
      this.avLabelOd.Name = "avLabelOd";
      this.avLabelOd.Size = new System.Drawing.Size(20, 16);
      this.avLabelOd.TabIndex = 8;
      this.avLabelOd.Text = "od:";
      // 
      // avLabelDo
      // 
      this.avLabelDo.Location = new System.Drawing.Point(1, 36);
      this.avLabelDo.Name = "avLabelDo";
      this.avLabelDo.Size = new System.Drawing.Size(20, 16);
      this.avLabelDo.TabIndex = 7;
      this.avLabelDo.Text = "do:";
      // 
      // avCisloStrediskoOd
      // 
      this.avCisloStrediskoOd.Location = new System.Drawing.Point(20, 12);
      this.avCisloStrediskoOd.MaxLength = 9;
      this.avCisloStrediskoOd.Name = "avCisloStrediskoOd";
      this.avCisloStrediskoOd.Size = new System.Drawing.Size(80, 20);
      this.avCisloStrediskoOd.TabIndex = 9;
      this.avCisloStrediskoOd.Text = "";
      this.avCisloStrediskoOd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.avCisloStrediskoOd_KeyPress);
      this.avCisloStrediskoOd.TextChanged += new System.EventHandler(this.avCisloStrediskoOd_TextChanged);
      // 
      // avCisloStrediskoDo
      // 
      this.avCisloStrediskoDo.Location = new System.Drawing.Point(20, 36);
      this.avCisloStrediskoDo.MaxLength = 9;
      this.avCisloStrediskoDo.Name = "avCisloStrediskoDo";
      this.avCisloStrediskoDo.Size = new System.Drawing.Size(80, 20);
      this.avCisloStrediskoDo.TabIndex = 9;
      this.avCisloStrediskoDo.Text = "";
      this.avCisloStrediskoDo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.avCisloStrediskoDo_KeyPress);
      this.avCisloStrediskoDo.TextChanged += new System.EventHandler(this.avCisloStrediskoDo_TextChanged);
      // 
      // avTextStrediskoOd
      // 
      this.avTextStrediskoOd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.avTextStrediskoOd.Location = new System.Drawing.Point(104, 12);
      this.avTextStrediskoOd.MaxLength = 40;
      this.avTextStrediskoOd.Name = "avTextStrediskoOd";
      this.avTextStrediskoOd.Size = new System.Drawing.Size(155, 20);
      this.avTextStrediskoOd.TabIndex = 10;
      this.avTextStrediskoOd.TextChanged += new System.EventHandler(this.avTextStrediskoOd_TextChanged);
      // 
      // avTextStrediskoDo
      // 
      this.avTextStrediskoDo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.avTextStrediskoDo.Location = new System.Drawing.Point(104, 36);
      this.avTextStrediskoDo.MaxLength = 40;
      this.avTextStrediskoDo.Name = "avTextStrediskoDo";
      this.avTextStrediskoDo.Size = new System.Drawing.Size(155, 20);
      this.avTextStrediskoDo.TabIndex = 10;
      this.avTextStrediskoDo.TextChanged += new System.EventHandler(this.avTextStrediskoDo_TextChanged);
      // 
      // chckNeplatne
      // 
      this.chckNeplatne.GuidProText = null;
      this.chckNeplatne.Location = new System.Drawing.Point(60, 60);
      this.chckNeplatne.Name = "chckNeplatne";
      this.chckNeplatne.Size = new System.Drawing.Size(136, 16);
      this.chckNeplatne.TabIndex = 11;
      this.chckNeplatne.Text = "zobrazit i neplatné";
      this.chckNeplatne.CheckedChanged += new System.EventHandler(this.chckNeplatne_CheckedChanged);
      // 
      // avPanel1
      // 
      this.avPanel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.avPanel1.Location = new System.Drawing.Point(0, 0);
      this.avPanel1.Name = "avPanel1";
      this.avPanel1.Size = new System.Drawing.Size(264, 8);
      this.avPanel1.TabIndex = 12;
      // 
       // CiselnikStredisekVyber
       // 
      this.Name = "CiselnikStredisekVyber";
      this.Size = new System.Drawing.Size(264, 496);
      this.HorniPanel.ResumeLayout(false);

    }
    #endregion

    #region TextBox služby

    event EventHandlerSelectChange selectionChangeHandler;

    public event EventHandlerSelectChange SelectionChange {
      add {
        selectionChangeHandler += value;
      }
      remove {
        selectionChangeHandler -= value;
      }
    }


    /// <summary>
    /// iPocet is either a selection count or a row index, depending on IsMultiSelect.
    /// </summary>
    public delegate void EventHandlerSelectChange(int iPocet);


    /// <summary>
    /// Uses list 0, unlike the other loading paths, which pass 1 or 2.
    /// </summary>
    public void PripojData(string sWhere) {
      PripojData(sWhere, 0);
    }

    /// <summary>
    /// Sent to the loader as the "modul" parameter only when neither RozpoctovaStrediska nor
    /// vsechny applies.
    /// </summary>
    string modul = "EM";
    [DefaultValue("EM")]
    public string Modul {
      get { return modul; }
      set { modul = value; }
    }

    /// <summary>
    /// Read only when the loader is first built, so changing it after the first PripojData has no
    /// effect.
    /// </summary>
    bool rozpoctovaStrediska = false;
    public bool RozpoctovaStrediska {
      get { return rozpoctovaStrediska; }
      set {
        rozpoctovaStrediska = value;
      }
    }

    /// <summary>
    /// The overloads default vsechny to false and pouzePlatne to true.
    /// </summary>
    public virtual void PripojData(string sWhere, int ciselnik) {
      PripojData(sWhere, ciselnik, false);
    }
    public virtual void PripojData(string sWhere, int ciselnik, bool vsechny) {
      PripojData(sWhere, ciselnik, vsechny, true);
    }
    /// <summary>
    /// ciselnik, vsechny, RozpoctovaStrediska and Modul are fixed into the loader on the first call
    /// only. A later call with another ciselnik still loads with the first call's parameters and
    /// changes only Where.
    /// </summary>
    public virtual void PripojData(string sWhere, int ciselnik, bool vsechny,bool pouzePlatne) {
      if (sezStredisko == null) {
        Hashtable hashParms = new Hashtable();
        hashParms.Add("ciselnik", ciselnik);
        if (rozpoctovaStrediska) {
          hashParms.Add("typStrediska", "RO");
          hashParms.Add("vsechny", true);
        } else {
          hashParms.Add("typStrediska", "PU");
          if (vsechny)
            hashParms.Add("vsechny", true);
          else
            hashParms.Add("modul", modul);
        }
        sezStredisko = new DataProSeznam("cStredisko", CYVETOFramework.Session.Current.ID);
        sezStredisko.AdditionalParms = hashParms;
        grid.ObjektProLoad = sezStredisko;
      }
      // Reset on every call so that a condition from an earlier call does not carry over when
      // sWhere is null.
      sezStredisko.Where = null;
      if (sWhere != null)
        sezStredisko.Where = sWhere;

      // The first load requeries; every later load refreshes the existing dataset.
      if (uzProbehRequery)
        grid.RefreshDataset();
      else
        grid.Requery();

      grid.ClearSelection();
      uzProbehRequery = true;
      // The reloaded data arrives unfiltered, so the checkbox state is reapplied. The handler
      // ignores its sender and arguments, so passing nulls is acceptable here.
      chckNeplatne_CheckedChanged(null, null);
      // With two or more rows the first row becomes current. With zero or one row the current row
      // is left unchanged.
      if (this.grid.AvROGrid1.GetDataTable().Rows.Count > 1) {
        this.grid.AvROGrid1.CurrentRowNumber = 0;
      }
      grid.AvROGrid1.Refresh();

    }

    /// <summary>
    /// Does nothing without a table. true keeps only rows with platnost='P', and false removes the
    /// filter.
    /// </summary>
    private void nastavFiltrNaPouzePlatne(bool platne) {
      if (grid.AvROGrid1.GetDataTable() != null) {
        if (platne)
          grid.AvROGrid1.FiltrujSe(" platnost='P' ");
        else
          grid.AvROGrid1.FiltrujSe(null);
      }

    }

    #endregion

    private void HorniPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {

    }

    private void grid_Load(object sender, System.EventArgs e) {

    }

    bool uzProbehRequery = false;

    /// <summary>
    /// iLenght is scratch space for the to-box handler; iRow holds the last single-select search
    /// result, where -1 means no match.
    /// </summary>
    int iLenght = 0;
    int iRow = -1;

    private void avCisloStrediskoOd_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Don't allow non-digit chars to go through
      // except for the backspace.
      if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
        e.Handled = false;
      else
        e.Handled = true;
    }

    /// <summary>
    /// Same digit-and-backspace rule as the from box.
    /// </summary>
    private void avCisloStrediskoDo_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Don't allow non-digit chars to go through
      // except for the backspace.
      if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
        e.Handled = false;
      else
        e.Handled = true;
    }

    /// <summary>
    /// Changing a box's Text inside its own handler raises TextChanged again, so a trimmed value is
    /// searched again immediately.
    /// </summary>
    private void avCisloStrediskoOd_TextChanged(object sender, System.EventArgs e) {

      #region nove rozhrani - vrstva

      string Od = this.avCisloStrediskoOd.Text;
      string Do = this.avCisloStrediskoDo.Text;
      if (IsMultiSelect) {
        if (Od.Length <= Do.Length && Od.Length > 0) {
          // Rejects a from prefix that is larger than the to value's prefix of the same length.
          // For example, from "35" and to "2100" compares 35 with 21, so the from box falls back
          // to "3".
          if (Convert.ToInt64(Od) > Convert.ToInt64(Do.Substring(0, Od.Length))) {
            this.avCisloStrediskoOd.Text = Od.Substring(0, Od.Length - 1);
            this.avCisloStrediskoOd.SelectionStart = avCisloStrediskoOd.Text.Length;
          }
        }

        // When the to box is blank, the range is just the from value.
        string koncCislo = this.avCisloStrediskoDo.Text.ToString();
        if (koncCislo.Trim().Length == 0)
          koncCislo = this.avCisloStrediskoOd.Text.ToString();

        this.grid.AvROGrid1.SelectRows("cislo", this.avCisloStrediskoOd.Text.ToString(), koncCislo, 1, avCisloStrediskoOd.MaxLength);

      } else {
        if (Od.Trim().Length > 0) {
           // In single-select mode a non-matching number loses its last digit, so the text shrinks
           // to the longest prefix that still matches a row.
           iRow = grid.AvROGrid1.SelectRows("cislo", this.avCisloStrediskoOd.Text.ToString());
           if (iRow == -1)
           {
             avCisloStrediskoOd.Text = Od.Substring(0, Od.Length - 1);
             this.avCisloStrediskoOd.SelectionStart = avCisloStrediskoOd.Text.Length;
           }
        } else {
          // Emptying the box leaves no current row.
          this.grid.AvROGrid1.CurrentRowNumber = -1;
        }
      }


    #endregion

    }

    private void avTextStrediskoOd_TextChanged(object sender, System.EventArgs e) {
      #region nova vazba - vrstva
      if (IsMultiSelect) {
        // In multi-select mode the typed name is looked up in the "nazev" column. The matching
        // "cislo" is written into the number box, whose handler then selects the range.
        string cis = grid.AvROGrid1.FindRecord("nazev", "cislo", this.avTextStrediskoOd.Text);
        if (cis != null) {
          avCisloStrediskoOd.Text = cis;
        }
      } else {
        string nazevStrediska = this.avTextStrediskoOd.Text;
        if (nazevStrediska.Trim().Length > 0) {
            // Single-select search by name, trimmed one character at a time on a miss, as the
            // number box does.
            iRow = grid.AvROGrid1.SelectRows("nazev", this.avTextStrediskoOd.Text.ToString()); 
           if (iRow == -1)
           {
               avTextStrediskoOd.Text = nazevStrediska.Substring(0, nazevStrediska.Length - 1);
               this.avTextStrediskoOd.SelectionStart = avTextStrediskoOd.Text.Length;
           }
        } else {
          this.grid.AvROGrid1.CurrentRowNumber = -1;
        }
      }
      #endregion

    }

    /// <summary>
    /// Checks the to value position by position against the from value. A position that is not past
    /// the end of the from value is accepted when its digit is at least the from digit there, or
    /// when the whole to value exceeds the from prefix of the shorter length. Otherwise the last
    /// character is dropped. For example, from "25" and to "1" fails both tests, so the to box
    /// becomes "", and that empty value runs no loop and selects nothing. SelectRows can run once
    /// for each character on a single keystroke.
    /// </summary>
    private void avCisloStrediskoDo_TextChanged(object sender, System.EventArgs e) {

      string Od = this.avCisloStrediskoOd.Text;
      string Do = this.avCisloStrediskoDo.Text;

      for (int i = 0; i < Do.Length; i++) {
        if (Od.Length >= i + 1)
        {
          iLenght = Do.Length > Od.Length ? Od.Length : Do.Length;
          if (Convert.ToInt64(Do.Substring(i, 1)) >= Convert.ToInt64(Od.Substring(i, 1)) || Convert.ToInt64(Do) > Convert.ToInt64(Od.Substring(0, iLenght)) )
          {
            this.grid.AvROGrid1.SelectRows("cislo", this.avCisloStrediskoOd.Text.ToString(), this.avCisloStrediskoDo.Text.ToString(), 2, avCisloStrediskoDo.MaxLength);
          }
          else
          {
            avCisloStrediskoDo.Text = Do.Substring(0, Do.Length - 1);
            this.avCisloStrediskoDo.SelectionStart = avCisloStrediskoDo.Text.Length;
          }        
        }
        else
        {
          this.grid.AvROGrid1.SelectRows("cislo", this.avCisloStrediskoOd.Text.ToString(), this.avCisloStrediskoDo.Text.ToString(), 2, avCisloStrediskoDo.MaxLength);
        }
      }

    }

    /// <summary>
    /// Fills the to number box from a matching name in both modes, which triggers the range check
    /// above.
    /// </summary>
    private void avTextStrediskoDo_TextChanged(object sender, System.EventArgs e) {
        string cis = grid.AvROGrid1.FindRecord("nazev", "cislo", this.avTextStrediskoDo.Text);
        if (cis != null) {
          avCisloStrediskoDo.Text = cis;
        }
    }

    #region IMultiSelectItems Members

    public void SelectRows(string sColumn, String[] sValues) {
      grid.AvROGrid1.SelectRows(sColumn, sValues);
    }

    /// <summary>
    /// ZpracujZmenuPriZadani calls this after loading a new list.
    /// </summary>
    public void SelectAll() {
      grid.AvROGrid1.SelectAll();
    }

    public void ClearSelection() {
      grid.ClearSelection();
    }

    bool isMultiSelect;
    /// <summary>
    /// Shows the to controls and both labels only in multi-select mode. For false, the from number
    /// box ends at Left 15, because Left -= (Left - 15) leaves 15. The name box moves 13 pixels
    /// left of wherever it currently is. The grid padding becomes 47 and the checkbox sits 5 pixels
    /// below the number box.
    /// </summary>
    public bool IsMultiSelect {
      get {
        return isMultiSelect;
      }
      set {
        isMultiSelect = value;
        grid.IsMultiSelect = value;
        this.avCisloStrediskoDo.Visible = value;
        this.avTextStrediskoDo.Visible = value;
        avLabelDo.Visible = value;
        avLabelOd.Visible = value;

        if (!value) {
          this.grid.DockPadding.Top = 47;
          this.avCisloStrediskoOd.Top = 10;
          this.avCisloStrediskoOd.Left -= (this.avCisloStrediskoOd.Left -15);
          this.avTextStrediskoOd.Top = 10;
          this.avTextStrediskoOd.Left = this.avTextStrediskoOd.Left - 13;
          chckNeplatne.Top = this.avCisloStrediskoOd.Top + this.avCisloStrediskoOd.Height + 5;
        }
      }
    }
    #endregion

    #region ICiselnikWhereControl Members

    bool selectedAll;
    public bool SelectedAll {
      get {
        return selectedAll;
      }
      set {
        selectedAll = value;
      }
    }
    #endregion

    /// <summary>
    /// Updates the field directly rather than through ZobrazitPouzePlatne, whose setter writes back
    /// to the checkbox.
    /// </summary>
    private void chckNeplatne_CheckedChanged(object sender, EventArgs e) {
      this.zobrazitPouzePlatne = !chckNeplatne.Checked;
      nastavFiltrNaPouzePlatne(!chckNeplatne.Checked);
    }

    string[] selected;
    /// <summary>
    /// Returns the ids stored by SelectionStrediskoChanged, but clears them to null whenever the
    /// grid currently reports no selection.
    /// </summary>
    public string[] Selected {
      get {
        if (grid.GetSelectedRows() == null)
          selected = null;
        return selected;
      }
      set {
        selected = value;
      }
    }

    [DefaultValue("")]
    public string IDInventury {
        get { return idInv; }
        set { idInv = value; }
    }
    /// <summary>
    /// Starts as an empty string, so it differs from both a real value and "-1" on the first
    /// ZpracujZmenuPriZadani call.
    /// </summary>
    string idInv = "";

    // ID inventury vybrané při předchozím importu, používá se k optimalizaci nejde nahradit selectedIds, protože je tam tato metoda volána více játy za sobou
    String lastidInv = "-1";
    public string LastIDInventury {
        get { return lastidInv; }
        set { lastidInv = value; }
    }

    /// <summary>
    /// The base version returns a condition only when mimoradna is true. That condition limits S.id
    /// to rows linked to _rid in cInventuraStredisko; otherwise the result is null, meaning no
    /// restriction.
    /// </summary>
    public virtual string GetWhereProSestavu( string _rid, bool mimoradna)
    {
        string sWhereProStrediska = null;
        if (mimoradna) // hledat jinak
            sWhereProStrediska = " S.id in (select cStredisko_id from cInventuraStredisko where cInventura_id='" + _rid + "' ) ";
        return sWhereProStrediska;
    }

    /// <summary>
    /// Reloads only when the value differs from the previous call. For example, with no
    /// "invidString_od" present and the default IDInventury "", the first call moves "" to
    /// LastIDInventury, sets "-1" and loads list 1. A second identical call sees "-1" twice and
    /// does nothing.
    /// </summary>
    public virtual void ZpracujZmenuPriZadani() {
      string rid = "null";
      CYVETO.CYVETOFramework.Interfaces.VyplneneHodnoty ohodnota = ObjektVyplneneHodnoty;
      string conditona = "invidString_od";
      bool isCom = false;
      if (ohodnota[conditona] != null) {
          String invid = (ohodnota[conditona]).ToString().Trim(); // cislo inventury ve tvaru I06-03

          LastIDInventury = IDInventury;
          IDInventury = invid;

          if (IDInventury != LastIDInventury)
          {
              isCom = true;

              // Single quotes in the typed value are doubled before it goes into the SQL text.
              DataTable dtInventura = CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("cInventura", CYVETOFramework.Session.Current.ID, " cisloInvString='" + invid.Replace("'", "''") + "'");
              string sWhereProStrediska = null;
              // With zero or several matching rows the condition stays null, so list 2 loads
              // unrestricted.
              if (dtInventura.Rows.Count == 1) {
                  rid = dtInventura.Rows[0]["id"].ToString();
                  bool mimoradna = Convert.ToBoolean(dtInventura.Rows[0]["mimoradna"]);
                  sWhereProStrediska = GetWhereProSestavu(rid, mimoradna);
              }
              PripojData(sWhereProStrediska, 2);
              this.SelectAll();
          }
      }
      else
      {
          LastIDInventury = IDInventury;
          IDInventury = "-1";

          if (IDInventury != LastIDInventury)
          {
              isCom = true;

              PripojData(null, 1);
          }

      }
      // Date adjustment runs only after a reload in this call, and only for the two listed report
      // numbers.
      if (isCom && DefiniceSestavy != null && (DefiniceSestavy.CisloSestavy == "EM-14" || DefiniceSestavy.CisloSestavy == "EM-14a"))
      {
        //nastavit datum od zdrojového okna
        CYVETO.WinControls.BasicForms.frmFilter parWindow = null;
        Control control = this;
        // Walks up the parent chain to the nearest frmFilter; when there is none, nothing is
        // changed.
        while (control.Parent != null)
        {
          if (control.Parent is CYVETO.WinControls.BasicForms.frmFilter)
          {
            parWindow = ((CYVETO.WinControls.BasicForms.frmFilter)control.Parent);
            break;
          }
          else
            control = control.Parent;
        }
        if (parWindow != null)
        {
          // Only the frmFilter's HorniPanel's direct children are searched for the "keDni" date
          // box.
          foreach (Control cont in parWindow.HorniPanel.Controls)
          {
            if (cont is TextBoxDatumWhere)
            {
              if (((TextBoxDatumWhere)cont).UID == "keDni")
              {
                // Defaults used when no row or a different state is found: the date box is
                // disabled and its date is set to the current moment.
                string stav = "X";
                DateTime datum = DateTime.Now;
                //nacist stav 
                if (rid.Length > 10)
                {
                  // rid keeps the four-character text "null" unless exactly one row was found, so
                  // the length test skips this lookup in that case.
                  DataTable data = CYVETOFramework.cBaseDataCommunication.VratTabulkuZSQL("cInventura", CYVETOFramework.Session.Current.ID, " id ='" + rid + "'", null);
                  if (data.Rows.Count > 0)
                  {
                    stav = data.Rows[0]["stav"].ToString();
                  }
                  // Only state "U" enables the box. The date takes trvaDo when it is not DBNull
                  // and otherwise stays at now.
                  if (stav == "U")
                  {
                    //nacist Datum 
                    if (data.Rows[0]["trvaDo"] != DBNull.Value)
                    {
                      datum = System.Convert.ToDateTime(data.Rows[0]["trvaDo"]);
                    }
                  }
                }
                //zpřístupnit v závislosti na stavu
                cont.Enabled = stav == "U" ? true : false;
                //nastavit Dátum v EM52 = nacist Datum 
                ((TextBoxDatumWhere)cont).DatumOd = datum;
              }
            }
          }
        }
      }
    }
  }

}
