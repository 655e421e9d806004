/*
 * Sets up a look-up keyed by id and displayed by cislo. It calls LoadSeznam with
 * cCiselnikZadankyProPlatby and then adds six popup columns that show each item's number, date,
 * line, subject, count and amount. Unlike the sibling look-ups, it calls LoadSeznam instead of
 * Init and does not list AvICiselnik among its declared interfaces. CMena_id just keeps the string
 * it is given. Construction errors are caught and shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
  public class CiselnikZadankyProPlatby : AvCiselnik
  {
    private System.ComponentModel.Container components = null;
    string cMena_id = null;

    public CiselnikZadankyProPlatby()
    {
      try
      {
        InitializeComponent();
        KeyField = "id";
        DisplayField = "cislo";
        DetailField = "datumVystaveni"; 
        DetailField = "cisloradku"; 
        DetailField = "RA_predmet"; 
        DetailField = "pocet"; 
        DetailField = "RA_castkaCelkem";
        IDProCache = "cZadankaRadek";

        LoadSeznam("cCiselnikZadankyProPlatby");
        AddPopupColumn("cislo", "Číslo", 100);
        AddPopupColumn("datumVystaveni", "Datum vystavení", 100);
        AddPopupColumn("cisloradku", "Č. řádku", 50);
        AddPopupColumn("RA_predmet", "Předmět ř.", 100);
        AddPopupColumn("pocet", "Počet", 50);
        AddPopupColumn("RA_castkaCelkem", "Částka požadovaná", 100);
      }
      catch (Exception ex)
      {
        AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message,
            "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// DefaultValue(null) lets the Windows Forms designer skip serializing the property while it is
    /// null.
    /// </summary>
    [DefaultValue(null)]
    public string CMena_id
    {
      get
      {
        return cMena_id;
      }
      set
      {
        cMena_id = value;
      }
    }

    #region Component Designer generated code
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
    #endregion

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
  }
}
