/*
 * Configures an account look-up whose key field is chosen by the caller and whose typed entry must
 * match three digits, a space and fourteen digits. Its properties and setup methods feed the
 * parameter set through PridejAdditionalParms and SmazAdditionalParms. Its filter methods rewrite
 * CurrentDataView.RowFilter, some extending the current filter and some rebuilding it from
 * VratRowFilter, so the order of calls decides which restrictions stay in force. Constructor
 * exceptions are shown in a message box rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    public class CiselnikUcetAnal : AvCiselnik, AvICiselnik
    {
        private System.ComponentModel.Container components = null;
    string cModul_id = null;
    int jenEMU=0;
    int dph = 0;

    public CiselnikUcetAnal() : this(false) { }

    /// <summary>
    /// Both other constructors end up here, the parameterless one with key field id and aktual
    /// false; Init runs before Aktual is set and before the popup columns are added.
    /// </summary>
    public CiselnikUcetAnal(string keyFieldColumn, bool aktual)
    {
      try
      {
        InitializeComponent();
        KeyField = keyFieldColumn; 
        
        DisplayField = "cisloUctu"; 
        DetailField = "nazevUctu"; 
        IDProCache = "cUcet";

        Init("cCiselnikUcetAnal");
        this.Aktual = aktual;
        AddPopupColumn("cisloUctu", "Číslo účtu", 120);
        AddPopupColumn("stredisko", "Středisko", 80);
        AddPopupColumn("nazevUctu", "Název účtu", 150);
        UseMaskBox = true;

        MaskType = MaskTypes.Regular;
        // Read as a regular expression: three digits, one space, fourteen digits, e.g. 123
        // 45678901234567.
        EditMask = "\\d{3} \\d{14}";
        
        
        Blank = "_";
        SaveLiteral = true;
      }
      catch (Exception ex)
      {
        AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,
            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    public CiselnikUcetAnal(bool aktual) : this("id", aktual) { }

    /// <summary>
    /// Sends zobrazeniRP as R when pouzeRegenerace is true and as V otherwise.
    /// </summary>
    public void NastavPouzeRP(bool pouzeRegenerace)
    {
        string rezim = "V";
        if (pouzeRegenerace) rezim = "R";
        this.PridejAdditionalParms("zobrazeniRP", rezim);
    }



    [DefaultValue(null)]
    public string CModul_id
    {
      get { return cModul_id; }
      // null goes to SmazAdditionalParms; any other value, an empty string included, goes to
      // PridejAdditionalParms.
      set 
      {
        cModul_id = value;
        if (value == null) 
          SmazAdditionalParms("cModul_id");
        else
          PridejAdditionalParms("cModul_id", value); 
      }
    }

      public int JenEMU
    {
      get { return jenEMU; }
      // Zero is the off value and goes to SmazAdditionalParms; every other number, negatives
      // included, is sent through PridejAdditionalParms.
      set
      {
          jenEMU = value; 
        if (value == 0)
        SmazAdditionalParms("jenEMU");
        else
        PridejAdditionalParms("jenEMU", value); 
      }
    }


      public int DPH
    {
      get { return dph; }
      // Same rule as JenEMU: 0 calls SmazAdditionalParms for DPH, any other value is sent.
      set
      {
          dph = value; 
        if (value == 0)
            SmazAdditionalParms("DPH");
        else
            PridejAdditionalParms("DPH", value); 
      }
    }

  
    #region Component Designer generated code
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
    }
    #endregion

    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// With no CUcet_id, or with IsAnal true, only the VratRowFilter filter applies and CUcet_id is
    /// selected. Otherwise only rows whose cUcet_id_Syntetika equals CUcet_id are shown and nothing
    /// is selected. Example: IsAnal false and CUcet_id G gives the filter base AND
    /// cUcet_id_Syntetika = 'G', with Key null and both Enabled and Povinne true.
    /// </summary>
    public void NastavSePodleOperace(DBGuid CUcet_id, DBGuid CUcet2_id, DBBool IsAnal)
    {
      if (CUcet_id.IsNull || (bool)IsAnal)
      {
          CurrentDataView.RowFilter = VratRowFilter();
          this.Key = CUcet_id.ToString();
      }
      else
      {
          string z = this.VratRowFilter();
          if (!string.IsNullOrEmpty(z)) z += " AND ";
          CurrentDataView.RowFilter = z + " cUcet_id_Syntetika = '" + CUcet_id.ToString() + "'";
          this.Key = null;
      }


      // && binds before ||, so the control is enabled when both ids are null, or when IsAnal holds
      // false; with a set id and a null IsAnal it is disabled.
      Enabled = CUcet_id.IsNull && CUcet2_id.IsNull || (!IsAnal.IsNull && !(bool)IsAnal);
      Povinne = !IsAnal.IsNull && !(bool)IsAnal;

    }

    /// <summary>
    /// Appends one id &lt;&gt; term per entry to whatever RowFilter holds now: A and B over filter
    /// X give (X) and id &lt;&gt; 'A' and id &lt;&gt; 'B'. An empty array leaves the filter
    /// unchanged, and cUcty_id must not be null, because foreach over null throws.
    /// </summary>
    public void VynechUcty(string[] cUcty_id)
    {
        string f = "";
        foreach (string s in cUcty_id)
            f += "id <> '"+s+"' and ";

        if (f.Length > 0)
        {
            // Strips the trailing and left by the last loop pass.
            f = f.Remove(f.Length-" and ".Length, " and ".Length);
            CurrentDataView.RowFilter = string.IsNullOrEmpty(CurrentDataView.RowFilter) ? f : "(" + CurrentDataView.RowFilter + ") and " + f;
        }
    }

    /// <summary>
    /// Works like VynechUcty but joins equality tests with or and brackets them so they cannot bind
    /// with the existing filter: A and B over X give (X) and (id = 'A' or id = 'B').
    /// </summary>
    public void VyberJenUcty(string[] cUcty_id)
    {
        string f = "";
        foreach (string s in cUcty_id)
            f += "id = '" + s + "' or ";

        if (f.Length > 0)
        {
            f = f.Remove(f.Length - " or ".Length, " or ".Length);
            CurrentDataView.RowFilter = string.IsNullOrEmpty(CurrentDataView.RowFilter) ? "(" + f + ")" : "(" + CurrentDataView.RowFilter + ") and (" + f + ")";
        }
    }

    /// <summary>
    /// Rebuilds RowFilter from VratRowFilter instead of extending it, so restrictions added earlier
    /// by VynechUcty or VyberJenUcty are dropped; to keep them, call those methods afterwards.
    /// </summary>
    public void NastavSePodleSyntetiky(string[] cUcty_id_Syntetika)
    {
        string z = VratRowFilter();
        if (!string.IsNullOrEmpty(z)) z += " AND ";
        // A null or empty list appends 1=2, which matches no row, so the look-up shows nothing
        // rather than everything.
        if (cUcty_id_Syntetika != null && cUcty_id_Syntetika.Length > 0)
        {
            string f = "";
            foreach (string s in cUcty_id_Syntetika)
                f += string.Format(" or cUcet_id_Syntetika = '{0}' ",s);

            // Substring(3) cuts the leading or of the first term: S1 and S2 give (
            // cUcet_id_Syntetika = 'S1'  or cUcet_id_Syntetika = 'S2' ).
            f = "(" + f.Substring(3) + ")";

            CurrentDataView.RowFilter = z + f;
        }
        else
            CurrentDataView.RowFilter = z + " 1=2 ";
    }

    }
}
