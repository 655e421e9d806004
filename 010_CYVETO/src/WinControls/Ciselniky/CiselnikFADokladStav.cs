using System;

using System.Windows.Forms;
using System.ComponentModel;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
  /// <summary>
  /// Summary description for CiselnikFADokladStav.
  /// </summary>
	public class CiselnikFADokladStav: CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    private bool vydane = false;

    /// <summary>
    /// Lookup over invoice states. It starts with received invoices.
    /// </summary>
    public CiselnikFADokladStav()
    {
      try
      {
        InitializeComponent();

        this.KeyField = "id";
        this.DisplayField = "kod";
        this.DetailField = "popis";
        AddPopupColumn("popis", "Popis", 80);
        Init("cFaPrijatyDokladStav");
      }
      catch (Exception e)
      {
        CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    public bool Vydane
    {
      get { return vydane; }
      set
      {
        vydane = value;
        // Switching direction reinitialises the lookup with the other data object.
        if(vydane)
          Init("cFaVydanyDokladStav");
        else
          Init("cFaPrijatyDokladStav");
      }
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
    }
    #endregion
  }
}
