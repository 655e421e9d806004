/*
 * Sets up a look-up over cCiselnikUtvar keyed by id, showing kodUtvaru with uplnyNazevUtvaru as
 * its detail. Both constructors share the private Init(); the second one first passes its three
 * arguments to the base constructor. Init() calls the inherited Init with the source name only
 * after the fields and popup columns are set. The Modul property sends or withdraws a modul
 * parameter whenever it changes.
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
  public class CiselnikUtvar : AvCiselnik, AvICiselnik
  {
    private System.ComponentModel.Container components = null;
    string modul = null;
    public CiselnikUtvar()
    {
        Init();
    }


    public CiselnikUtvar(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplneni):
    base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplneni)
    { 
        Init();
    }

    /// <summary>
    /// Errors are shown in a message box and not rethrown, so a failed set-up still yields a
    /// control instance.
    /// </summary>
    void Init()
    {
      try
      {
        InitializeComponent();
        KeyField = "id";
        DisplayField = "kodUtvaru";
        DetailField = "uplnyNazevUtvaru";
        IDProCache = "cUtvar";

        AddPopupColumn("kodUtvaru", "Kód", 30);
        AddPopupColumn("uplnyNazevUtvaru", "Název", 80);

        Init("cCiselnikUtvar");
     }
     catch (Exception ex)
     {
        AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,
          "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
     }
    }

    public string Modul
    {
        get { return modul; }
        // null calls SmazAdditionalParms for modul; any other value is sent through
        // PridejAdditionalParms.
        set { 
            modul = value;
            if (value == null)
                SmazAdditionalParms("modul");
            else 
                PridejAdditionalParms("modul", value); 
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
