/*
 * Sets up a look-up over cZamestCiselnik keyed by id, showing osobniCislo with jmeno as its
 * detail, a width of 88 and an Aktual value taken from the constructor argument. UpravProMajetek
 * sends ViditelnostMajetku as the string true. The DataProCiselnik override can switch Aktual on
 * before the base data is returned.
 */
using System;
using System.ComponentModel;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Basic;

namespace CYVETO.WinControls.Ciselniky
{
  public class DDCiselnikZam : AvCiselnik, AvICiselnik
  {
    private System.ComponentModel.Container components = null;

    public DDCiselnikZam() : this(false) { }

    public DDCiselnikZam (bool aktual)
    {
      try
      {
        InitializeComponent();
        this.KeyField = "id";
        this.DisplayField = "osobniCislo";
        this.DetailField = "jmeno";
        this.IDProCache = "cZamestnanec";
        this.Aktual = aktual;

        this.AddPopupColumn("osobniCislo","Osobní číslo", 50);
        this.AddPopupColumn("jmeno","Jméno", 300);
        this.AddPopupColumn("cisloStrediska","Středisko", 100);
        this.DisplayWidth = 88;

        Init("cZamestCiselnik");
      }
      catch (Exception ex)
      {
        CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ ex.Message,
          "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    public void UpravProMajetek()
    {
      this.PridejAdditionalParms("ViditelnostMajetku", "true"); 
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
    /// When DefiniceSestavy is set and its PathRpt contains em16 in any letter case, Aktual is
    /// forced to true. Nothing here resets it, so later reads keep Aktual true even under another
    /// report definition.
    /// </summary>
    public override System.Data.DataView DataProCiselnik
    {
      get
      {
        if (DefiniceSestavy != null)
        {
          if (DefiniceSestavy.PathRpt.ToString().ToLower().IndexOf("em16") != -1)
            base.Aktual = true;
        }

        return base.DataProCiselnik;
      }
    }


  }
}
