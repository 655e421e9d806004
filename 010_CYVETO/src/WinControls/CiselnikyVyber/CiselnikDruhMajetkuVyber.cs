/*
 * Multi-select list of asset kinds from cDruhMajetku, shown in a grid with buttons. The current
 * selection is kept as parallel arrays of row IDs and druh values plus an all-rows flag, and each
 * change is forwarded through SelectionChange. PripojData binds the data: on first use it creates
 * the data source, then on each call it sets a where clause, requeries once, or refreshes. The
 * selection helpers pass straight through to the grid.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.CiselnikyVyber
{
  /// <summary>
  /// Vyber druhu majetku.
  /// </summary>
  public class CiselnikDruhMajetkuVyber : AvFormBasedOnUserControl
  {
    public delegate void EventHandlerSelectChange(int iPocet);
    public event EventHandlerSelectChange SelectionChange;

    private DataProSeznam seznam;
    private CYVETO.WinControls.Agendy.AvSeznamSCudly grid;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Set after the first PripojData call with a null where; later calls with a null where refresh
    /// the dataset instead of requerying.
    /// </summary>
    private bool uzProbehRequery = false;
    string[] selectedDruh = null;
    bool selectedAll = false;
    string[] selected = null;

    public CiselnikDruhMajetkuVyber()
    {
      try
      {
        InitializeComponent();

        grid.IsMultiSelect = true;
        grid.ColumnMapping(new string[] { "druh", "popis" }, new string[] { "Druh", "Popis" });

        grid.GroupingEnabled = false;
        grid.FilterTabPageVisible = false;
        grid.FilterEnabled = false;
        grid.SelectionChange +=new CYVETO.WinControls.Agendy.EventHandlerAA(SelectionDruhChanged);
      }
      catch
      {
      }
    }


    void SelectionDruhChanged(int intPocet)
    {
      // All rows count as selected when the selection count equals the table's row count, as with
      // 5 of 5.
      this.SelectedAll = (grid.AvROGrid1.GetDataTable().Rows.Count == intPocet);
      string[] sFasy = null;
      string[] sDruh = null;
      // With no selection both arrays stay null, so Selected and SelectedDruh become null rather
      // than empty.
      if (intPocet > 0)
      {
        sFasy = new string[intPocet];
        sDruh = new string[intPocet];
        System.Data.DataTable oVyber = grid.AvROGrid1.GetSelectedRows();
        if (oVyber != null)
        {
          for (int i = 0; i < oVyber.Rows.Count; i++)
          {
            // The same index i fills both arrays, so Selected[i] and SelectedDruh[i] describe the
            // same row.
            sFasy[i] = oVyber.Rows[i]["ID"].ToString();
            sDruh[i] = oVyber.Rows[i]["druh"].ToString();
          }
        }
      }
      this.SelectedDruh = sDruh;
      this.Selected = sFasy;
      if (SelectionChange != null)
        SelectionChange(intPocet);
    }

    /// <summary> 
    /// Clean up any resources being used.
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

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.grid = new CYVETO.WinControls.Agendy.AvSeznamSCudly(this.components);
      this.DolniPanel.SuspendLayout();
      this.HorniPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // DolniPanel
      // 
      this.DolniPanel.Location = new System.Drawing.Point(0, 480);
      this.DolniPanel.Size = new System.Drawing.Size(264, 16);
      // 
      // HorniPanel
      // 
      this.HorniPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.grid});
      this.HorniPanel.Size = new System.Drawing.Size(264, 480);
      // 
      // grid
      // 
      this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grid.CheckBoxColumns = null;      
      this.grid.IsMultiSelect = false;
      this.grid.ItemForDoubleClick = null;
      this.grid.LoadKeyValue = null;
      this.grid.Name = "grid";
      this.grid.ObjektProLoad = null;
      this.grid.ObjektProSynchronizaci = null;
      this.grid.Size = new System.Drawing.Size(264, 480);
      this.grid.TabIndex = 0;
      // 
      // CiselnikDruhMajetkuVyber
      // 
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.HorniPanel,
            this.DolniPanel});
      this.Name = "CiselnikDruhMajetkuVyber";
      this.Size = new System.Drawing.Size(264, 496);
      this.DolniPanel.ResumeLayout(false);
      this.HorniPanel.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion

    #region Properties
    public string[] SelectedDruh
    {
      get
      {
        return selectedDruh;
      }
      set
      {
        selectedDruh = value;
      }
    }
    public bool SelectedAll
    {
      get
      {
        return selectedAll;
      }
      set
      {
        selectedAll = value;
      }
    }
    public string[] Selected
    {
      get
      {
        return selected;
      }
      set
      {
        selected = value;
      }
    }
    #endregion

		#region Public methody
    public void PripojData(string sWhere)
		{
      PripojData(sWhere, 0);
		}
    public void PripojData(string sWhere, int ciselnik)
    {
      PripojData(sWhere, ciselnik, null);
    }
    public void PripojData(string sWhere, int ciselnik, string idInventury)
		{
			// The parameters, including idInventury, are set only when the data source is first
			// created; later calls reuse the source, and only the refresh branch below can still
			// add volneDruhy.
			if (seznam == null)
			{
				System.Collections.Hashtable parms = new System.Collections.Hashtable();
				parms.Add("pouzePlatne", "true");
        if (idInventury != null)
          parms.Add("volneDruhy", idInventury);
        seznam = new DataProSeznam("cDruhMajetku", CYVETO.CYVETOFramework.Session.Current.ID);
				seznam.AdditionalParms = parms;
				grid.ObjektProLoad = seznam;
			}
			// A non-null where only replaces the filter; no load happens in this call.
			if (sWhere != null)
        seznam.Where = sWhere;
      else if (uzProbehRequery)
      {
        if (idInventury != null)
          if(!grid.ObjektProLoad.AdditionalParms.ContainsKey("volneDruhy"))
            grid.ObjektProLoad.AdditionalParms.Add("volneDruhy", idInventury);
        grid.RefreshDataset();
      }
      else
				grid.Requery();
			// Selection is cleared on every call, after whichever branch ran.
			grid.ClearSelection();
      if (sWhere == null)
        uzProbehRequery = true;
		}


    public void SelectRows(string sColumn, string[] sValues)
		{
			grid.AvROGrid1.SelectRows(sColumn, sValues);
		}
    public void SelectAll()
    {
      grid.AvROGrid1.SelectAll();
    }
    public void ClearSelection()
    {
      grid.ClearSelection();
    }
    #endregion

  }
}
