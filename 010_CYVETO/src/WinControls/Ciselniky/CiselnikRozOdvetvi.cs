/*
 * Sets up a look-up control over the cRozOdvetvi source. The constructor fixes the key, display
 * and detail fields, the cache name and two popup columns, adds the session's CUcetniRok_id as a
 * parameter and only then calls Init with the source name. Any exception during set-up is caught
 * and shown in a message box, so construction itself does not throw.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
  public class CiselnikRozOdvetvi : AvCiselnik, AvICiselnik
  {
    private System.ComponentModel.Container components = null;

    public CiselnikRozOdvetvi()
    {
      try
      {
        InitializeComponent();
        IDProCache = "cRozOdvetvi";
        KeyField = "id";
        DisplayField = "kod";
        DetailField = "Popis";

        AddPopupColumn("kod", "Kód", 30);
        AddPopupColumn("popis", "Popis", 150);

        // ToString is evaluated here, so the value current at construction is the one stored; a
        // later change of Session.Current.CUcetniRok_id does not reach this control.
        this.PridejAdditionalParms("cUcetniRok_id", Session.Current.CUcetniRok_id.ToString());
        Init("cRozOdvetvi");
      }
      catch (Exception ex)
      {
        AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,
            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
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
  }
}
