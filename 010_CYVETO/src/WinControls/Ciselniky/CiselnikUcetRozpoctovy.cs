using System;

using System.Windows.Forms;
using System.ComponentModel;

namespace CYVETO.WinControls.Ciselniky
{
  /// <summary>
  /// Summary description for CiselnikUcetRozpoctovy.
  /// </summary>
  public class CiselnikUcetRozpoctovy : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Lookup over budget accounts, entered through a masked box.
    /// </summary>
    public CiselnikUcetRozpoctovy()
    {
      try
      {
        InitializeComponent();

        this.Width = 296;
        this.DisplayWidth = 96;

        this.IDProCache = "cUcet";

        this.KeyField = "id";
        this.DisplayField = "cisloUctu";
        this.DetailField = "nazevUctu";
        
        this.AddPopupColumn("cisloUctu", "Číslo účtu", 120);
        this.AddPopupColumn("nazevUctu", "Název účtu", 150);

        this.UseMaskBox = true;

        this.MaskType = CiselnikUcetRozpoctovy.MaskTypes.Regular;

        //XXX-CCC MMMMMMMMMMMMMM 
        this.EditMask = @"\d{3} \d{14}";
        this.Blank = "_";
        // With SaveLiteral set, the space is kept in the stored value.
        this.SaveLiteral = true;

        Init("cCiselnikUcetRozpoctovy");
      }
      catch(Exception e)
      {
        CYVETO.WinControls.Basic.AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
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
