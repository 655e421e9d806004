/*
 * Sets up a lookup over cStredisko whose rows are narrowed by named parameters (modul, vsechny,
 * typStrediska, opravaKartyMajetku, relevantniProRO) passed to the base control. Assigning a
 * report definition, or reading DataProCiselnik, maps the first two characters of the report code
 * to a module and reloads data only if that module changed. Modul and Vsechny are coupled: a null
 * module removes the modul parameter and makes vsechny true, and any other module makes it false.
 * The constructors push field defaults through these setters so the parameters exist before
 * NastavSqlObjectName calls Init.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

namespace CYVETO.WinControls.Ciselniky
{
  /// <summary>
  /// Summary description for CiselnikStredisko.
  /// </summary>
  public class CiselnikStredisko : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
  {
    /// <summary>
    /// Assigning a report re-derives the module from it at once, which can reload the data.
    /// </summary>
    public override CYVETO.Sestavy.DefiniceSestavy DefiniceSestavy
    {
      get
      {
        return base.DefiniceSestavy;
      }
      set
      {
        base.DefiniceSestavy = value;
        setniSeAModul();
      }
    }

    /// <summary>
    /// Unlike the employee lookup, report codes "15" and "17" also map to "PU". An unknown code
    /// clears the module, which sets Vsechny to true. A missing report changes
    /// nothing.
    /// </summary>
    private void setniSeAModul()
    {
      string puvudniModul = modul;

      // Kod must give at least two characters for Substring; for example, Kod 0945 gives "09", so
      // Modul becomes "FA".
      if (DefiniceSestavy != null)
      {
        switch (DefiniceSestavy.Kod.ToString().Substring(0, 2))
        {
          case "01":
            Modul = "EM";
            break;

          case "03":
            Modul = "OP";
            break;

          case "04":
            Modul = "RZ";
            break;

          case "05":
          case "15":
          case "17":
            Modul = "PU";
            break;

          case "06":
            Modul = "SS";
            break;

          case "07":
            Modul = "PO";
            break;

          case "08":
            Modul = "RO";
            break;

          case "09":
            Modul = "FA";
            break;

          case "10":
            Modul = "SO";
            break;

          case "11":
            Modul = "SB";
            break;

          case "12":
            Modul = "VS";
            break;

          case "13":
            Modul = "US";
            break;

          case "14":
            Modul = "IN";
            break;
          case "40":
          case "42":
            Modul = "UT";
            break;
          default:
            // A null module goes through the Modul property, so the "vsechny" parameter is
            // updated here as well.
            Modul = null;
            break;
        }
        // The new module is compared with the saved one, so moving from "EM" to "EM" skips the
        // reload, while "EM" to "FA" reloads.
        if (modul != puvudniModul)
        {
          RefreshDataSet();
        }
      }
    }

    public override System.Data.DataView DataProCiselnik
    {
      get
      {
        // Vsechny is forced to false first; setniSeAModul sets it back to true only for an unknown
        // report code, and with no report it stays false even if modul is null.
        Vsechny = false;
        setniSeAModul();
        // The base view is returned until a current view exists.
        if (CurrentDataView == null)
        {
          return base.DataProCiselnik;
        }
        else
          return CurrentDataView;
      }
    }


    private string modul = "EM";
    public string Modul
    {
      get { return modul; }
      set
      {
        modul = value;
        // vsechny mirrors whether the module is null: null gives true, "RO" gives false.
        Vsechny = modul == null ? true : false;
        if (value == null) SmazAdditionalParms("modul");
        else
          PridejAdditionalParms("modul", value);
      }
    }

    private TypStrediskaEnum typStrediska = TypStrediskaEnum.PU;
    public TypStrediskaEnum TypStrediska
    {
      get { return typStrediska; }
      set
      {
        this.typStrediska = value;
        // Vsechna removes the parameter entirely, and any other value is sent as its enum name,
        // for example "Satelit".
        switch (typStrediska)
        {
          case TypStrediskaEnum.Vsechna:
            SmazAdditionalParms("typStrediska");
            break;
          default:
            PridejAdditionalParms("typStrediska", typStrediska.ToString());
            break;
        }
      }
    }

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Holds the name last passed to NastavSqlObjectName, which GetSqlObjectName returns.
    /// </summary>
    private string mySqlObjectName = "cStredisko";
    private bool vsechny = false;
    private bool opravaKartyMajetku = false;

    public CiselnikStredisko()
    {
      try
      {
        InitializeComponent();
        // Sends the default "EM" through the setter, so the modul parameter is added and vsechny
        // is set to false.
        Modul = modul;
        Vsechny = vsechny;
        // The year lookup needs a live session, so it is skipped in the designer and without a
        // database, and then no typStrediska parameter is sent.
        if (CYVETO.Sys.SharedFramework.NotDesignMode)
        {
          if (!CYVETO.Sys.AvTrace.BezimBezDatabaze)
          {
            int year = CYVETO.CYVETOFramework.UserFunctionSingl_Proxy.GetYearFromUcetniRok(CYVETO.CYVETOFramework.Session.Current.CUcetniRok_id, CYVETO.CYVETOFramework.Session.Current.ID);
            // The typStrediska filter is registered only for accounting years 2010 and later.
            if (year >= 2010)
            {
              TypStrediska = typStrediska;
            }
          }
        }

        this.Width = 296;
        this.DisplayWidth = 120;
        this.KeyField = "id";
        this.DisplayField = "cislo";
        this.DetailField = "nazev";
        this.IDProCache = "cStredisko";
        AddPopupColumn("cislo", "Číslo", 250);
        AddPopupColumn("nazev", "Název", 200);
        AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(CiselnikStredisko_AfterKeyChangeEvent);
        // Init runs last, after every parameter and display field has been set.
        NastavSqlObjectName("cStredisko");
      }
      catch (Exception e)
      {
        CYVETO.WinControls.Basic.AvMessageBox.Show("Během inicializace číselníku středisko došlo k chybě: " + e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Unlike the default constructor, this one fixes the module to "RO" and never registers a
    /// typStrediska parameter.
    /// </summary>
    public CiselnikStredisko(bool relevantniRO)
    {
      try
      {
        InitializeComponent();
        Modul = "RO";
        if (relevantniRO)
        {
          // relevantniProRO is added only when requested; false adds nothing.
          PridejAdditionalParms("relevantniProRO",true);
        }

        this.Width = 296;
        this.DisplayWidth = 120;
        this.KeyField = "id";
        this.DisplayField = "cislo";
        this.DetailField = "nazev";
        this.IDProCache = "cStredisko";
        AddPopupColumn("cislo", "Číslo", 250);
        AddPopupColumn("nazev", "Název", 200);
        AfterKeyChangeEvent += new CYVETO.WinControls.Custom.AvCiselnik.KeyChangeEventHandler(CiselnikStredisko_AfterKeyChangeEvent);
        NastavSqlObjectName("cStredisko");
      }
      catch (Exception e)
      {
        CYVETO.WinControls.Basic.AvMessageBox.Show("Během inicializace číselníku středisko došlo k chybě: " + e.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      }
    }

    public string GetSqlObjectName()
    {
      return this.mySqlObjectName;
    }
    /// <summary>
    /// Storing a new source name also re-runs Init with that name.
    /// </summary>
    public void NastavSqlObjectName(string sqlObjectName)
    {
      this.mySqlObjectName = sqlObjectName;
      Init(sqlObjectName);
    }
    private void CiselnikStredisko_AfterKeyChangeEvent(object sender, string newKey)
    {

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

    public enum TypStrediskaEnum
    {
      Vsechna,
      PU,
      EM,
      RO,
      Satelit,
    }

    [DefaultValue(false)]
    public bool Vsechny
    {
      get { return vsechny; }
      set
      {
        vsechny = value;
        // The parameter is sent for false as well, so once set it is never removed here.
        PridejAdditionalParms("vsechny", value);
      }
    }

    [DefaultValue(false)]
    public bool OpravaKartyMajetku
    {
      get { return opravaKartyMajetku; }
      set
      {
        opravaKartyMajetku = value;
        // As with vsechny, false is still sent as a parameter rather than removed.
        PridejAdditionalParms("opravaKartyMajetku", value);
      }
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
