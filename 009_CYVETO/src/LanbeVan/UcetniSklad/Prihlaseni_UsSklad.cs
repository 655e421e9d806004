/*
 * Keeps the warehouse the user is logged into as a lowercased ID in a static field, and checks
 * access to it, its validity dates and the login itself. Prihlasit loads the rows the user may use
 * and logs in directly when there is exactly one; otherwise it opens the login form. It refuses to
 * switch while dependent agendas are open and warns when today is outside the warehouse's validity
 * range. VratSklad loads the warehouse only after OverPristup confirms access. Odhlasit is
 * attached once to logout and clears the ID and the module label.
 */
using System;
using System.Collections;
using System.Data;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

using CYVETO.LanbeVan.UcetniSklad ;
using CYVETO.Client;


using CYVETO.LanbeVan.GlobalniCiselniky ;

namespace CYVETO.LanbeVan.UcetniSklad
{
  public class Prihlaseni_UsSklad
	{


    private static string iD_Skladu = null;
    
    /// <summary>
    /// Both accessors lowercase, so "ABC" is stored and returned as "abc" and matches the
    /// lowercased row IDs compared below.
    /// </summary>
    public static string ID_Skladu
    {
      get
      {
          if (iD_Skladu == null)
              return null;
          else
              return iD_Skladu.ToLower();
      }
      set
      {
          if (value == null)
              iD_Skladu = null;
          else
              iD_Skladu = value.ToLower();
      }
    }
    
    #region metody

    /// <summary>
    /// Returns one entry, or two when the warehouse's Uctovani is "A" after trimming and
    /// uppercasing; the second entry holds the current warehouse period. The first entry is filled
    /// after the array may be replaced, so it is never lost. When not logged in, the default
    /// "nepřihlášen" text is returned.
    /// </summary>
    public static string[] StatusBarValues()
    {
      string[] vrat = new string[]{
                                    "Účetní sklad: nepřihlášen"
                                 };
      if (Prihlaseni_UsSklad.ID_Skladu!=null)
      {
          cUsSklad sklad = VratSklad();
        if (sklad.Uctovani.ToUpper().Trim() == "A")
        {
          vrat = new string[2];
          vrat[1] = "Skladové období: " + cUsObdobi.VratAktualniObdobi(sklad.ID, Session.Current.ID, sklad.Uctovani).Obdobi;

          if (Enviroment.VisualStyleClient == Enviroment.VisualStyleEnum.XP)
            vrat[1]+="    |";
        }
        vrat[0] = "Přihlášen ke skladu: " + sklad.CisloSkladu + ", " + sklad.Nazev;
      }

      return vrat;
    }

    /// <summary>
    /// A missing ID shows a message and throws InvisibleException. Lost access also throws
    /// InvisibleException, after OverPristup has shown its own message. The catch rethrows
    /// unchanged.
    /// </summary>
    public static cUsSklad VratSklad()
    {
      cUsSklad vrat = new cUsSklad(CYVETO.CYVETOFramework.Session.Current.ID);

      try
      {
          if (ID_Skladu != null && ID_Skladu != "")
          {
              if ((OverPristup()))
              {
                  vrat = (cUsSklad)vrat.ClientLoad(ID_Skladu);
                  return vrat;
              }
              else
                  throw new CYVETO.CYVETOFramework.Exceptions.InvisibleException();
          }
          else
          {
              AvMessageBox.Show("Nejste přihlášeni k žádnému skladu.", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
              throw new CYVETO.CYVETOFramework.Exceptions.InvisibleException();
          }

      }
      catch (Exception)
      {
          throw;
      }
    }

    public static string[] VratCisloAJmenoPrihlSkladu()
    {
      string[] vrat = new string[2];
      // Throws whatever VratSklad throws when no warehouse is available.
      cUsSklad sklad = VratSklad();
      vrat[0] = sklad.CisloSkladu.ToString();
      vrat[1] = sklad.Nazev.ToString();

      return vrat;
    }

    public static bool OverPristup()
    {
      return OverPristup(true);
    }

    /// <summary>
    /// Counts cUsSklad rows whose Sklad.id equals the stored ID, with the jenPlatne entry passed
    /// along. Single quotes are doubled, so "a'b" is sent as 'a''b'. Access exists when the count
    /// is above zero.
    /// </summary>
    public static bool OverPristup(bool zobrazHlasky)
    {
      bool vrat = false;
      if (Prihlaseni_UsSklad.ID_Skladu != null && Prihlaseni_UsSklad.ID_Skladu != "")
      {
        System.Collections.Hashtable zahodPolozky = new Hashtable();
        zahodPolozky.Add("jenPlatne", 0);
        int pocet = cBaseDataCommunication.VratPocetRadkuZSQL("cUsSklad", Session.Current.ID, " Sklad.id = '" + Prihlaseni_UsSklad.ID_Skladu.Replace("'", "''") + "' ", zahodPolozky);
        if (pocet > 0)
          vrat = true;
        else
        {
          if (zobrazHlasky)
            AvMessageBox.Show("K přihlášenému skladu již nemáte přístup.", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
      }
      else
      {
        if (zobrazHlasky)
          AvMessageBox.Show("Nejste přihlášeni k žádnému skladu.", "Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        
      }
      return vrat;
    }

    /// <summary>
    /// Compares dates without time by round-tripping through ToShortDateString. A missing bound is
    /// open-ended and both bounds are inclusive, so a PlatnostDo of yesterday makes the warehouse
    /// invalid and one of today keeps it valid.
    /// </summary>
    public static bool PrihlSkladJePlatny()
    {
      bool vrat = true;
      cUsSklad sklad = VratSklad();

      DateTime platnostOd;
      DateTime platnostDo;
      DateTime dnesniDatum = Convert.ToDateTime(DateTime.Now.ToShortDateString());

      if (sklad.PlatnostOd.IsNull)      platnostOd = DateTime.MinValue;
      else                              platnostOd = Convert.ToDateTime(sklad.PlatnostOd.ToDateTime().ToShortDateString());

      if (sklad.PlatnostDo.IsNull)      platnostDo = DateTime.MaxValue;
      else                              platnostDo = Convert.ToDateTime(sklad.PlatnostDo.ToDateTime().ToShortDateString());

      if (platnostOd > dnesniDatum || platnostDo < dnesniDatum)
        vrat = false;

      return vrat;
    }

    /// <summary>
    /// Returns the number of rows loaded, or -1 when the login dialog is cancelled.
    /// </summary>
    public static int Prihlasit(bool zobrazitOkno, string[] seznamOtevrenychZavislychAgend)
    {
      if (!uzSemSeZachytil)
      {
        CYVETO.Client.MainMdiContainer.HlavniOknoAplikace.UserLogout += new CYVETO.Client.MainMdiContainer.LoginLogoutDelegate(Prihlaseni_UsSklad.Odhlasit);
        uzSemSeZachytil=true;
      }
      Hashtable zahodPolozky = new Hashtable();
      zahodPolozky.Add("jenPlatne", 0);
      DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cUsSklad", Session.Current.ID, null, zahodPolozky);
      int pocet = dt.Rows.Count;
      int rk = pocet;
      // 99 is just a value that reaches the default branch, so zobrazitOkno always opens the
      // dialog whatever the row count.
      if (zobrazitOkno) rk=99;
      bool uspesnyrezim = false;
      switch (rk)
      {
        // With no rows the user is told and logged out.
        case 0:
          AvMessageBox.Show("Buďto nejsou definovány žádné sklady, nebo nemáte k žádnému skladu přístup.","Info",  System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
          Odhlasit();
          break;
        case 1:
          bool veSkvIdent = true;       

          // When already logged into a different warehouse, the user is asked before switching;
          // answering No aborts with InvisibleException.
          if (Prihlaseni_UsSklad.ID_Skladu!=null && Prihlaseni_UsSklad.ID_Skladu != "" && Prihlaseni_UsSklad.ID_Skladu != dt.Rows[0]["id"].ToString().ToLower())
          {
            if (CYVETO.WinControls.Basic.AvMessageBox.Show("K přihlášenému skladu již nemáte přístup.\n\r\n\rMáte přístup k jedinému skladu : " + dt.Rows[0]["cisloSkladu"] + ", " + dt.Rows[0]["nazev"] + "\n\rChcete se k němu přihlásit?","Info", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No){ throw new CYVETO.CYVETOFramework.Exceptions.InvisibleException(); }
          }

          if (veSkvIdent)
          {
            // Open dependent agendas block only a change of warehouse; if the user is already in
            // the single warehouse, they are ignored.
            if (seznamOtevrenychZavislychAgend != null && (Prihlaseni_UsSklad.ID_Skladu == null || Prihlaseni_UsSklad.ID_Skladu == "" || Prihlaseni_UsSklad.ID_Skladu != dt.Rows[0]["id"].ToString().ToLower()))
            {
              string seznZAtxt = "";
              foreach(string s in seznamOtevrenychZavislychAgend)
                seznZAtxt += s + "\r\n";
              
              AvMessageBoxDetail.Show("Pro nové přihlášení ke skladu nesmí být otevřená žádná agenda\n\rzávislá na přihlášeném skladu.","Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, false, seznZAtxt, "Seznam otevřených závislých agend:", false);
              throw new CYVETO.CYVETOFramework.Exceptions.InvisibleException();
            }

            // Stored through the setter, so it is lowercased; the module label is updated to
            // match.
            Prihlaseni_UsSklad.ID_Skladu = dt.Rows[0]["id"].ToString();
            uspesnyrezim = true;
            AvDefinicePopiskuKModulumAgendam.NastavPopisek("US", "Přihlášen ke skladu : " + dt.Rows[0]["cisloSkladu"] + ", " + dt.Rows[0]["nazev"]);
          }
          break;
        default:
          bool overAkcept = false;
          if (Prihlaseni_UsSklad.ID_Skladu!=null && Prihlaseni_UsSklad.ID_Skladu != "")
          {
            // overAkcept becomes true when the current warehouse is among the returned rows.
            foreach(System.Data.DataRow dr in dt.Rows)
              if (Prihlaseni_UsSklad.ID_Skladu==dr["id"].ToString().ToLower())
                overAkcept = true;
          }
          // The dialog opens when the current warehouse is no longer accessible or when it is
          // forced. If the current warehouse is still accessible and not forced, nothing happens
          // and uspesnyrezim stays false.
          if (!overAkcept || zobrazitOkno)
          {
            if (!overAkcept && Prihlaseni_UsSklad.ID_Skladu != null && Prihlaseni_UsSklad.ID_Skladu != "")
            {
              if (!zobrazitOkno)
                AvMessageBox.Show("K přihlášenému skladu již nemáte přístup.","Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            // Any non-null list blocks, even an empty one, since the text is built and the
            // exception thrown regardless of its length.
            if (seznamOtevrenychZavislychAgend != null)
            {
              string seznZAtxt = "";
              foreach(string s in seznamOtevrenychZavislychAgend)
                seznZAtxt += s + "\r\n";

              AvMessageBoxDetail.Show("Pro nové přihlášení ke skladu nesmí být otevřená žádná agenda\n\rzávislá na přihlášeném skladu.","Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, false, seznZAtxt, "Seznam otevřených závislých agend:", false);
              throw new CYVETO.CYVETOFramework.Exceptions.InvisibleException();
            }
            CYVETO.LanbeVan.UcetniSklad.frmPrihlaseniKUsSkladu form = new CYVETO.LanbeVan.UcetniSklad.frmPrihlaseniKUsSkladu();

            // Any result other than Cancel counts as a successful login.
            if (System.Windows.Forms.DialogResult.Cancel == form.ShowAsDialog())
              pocet = -1;
            else
              uspesnyrezim = true;

            form.OdstranSeZPameti();
          }
          break;
      }

      // The validity check runs only after a successful login. Cards whose pocet is 0 are skipped,
      // and the detailed message appears only when some card has stock.
      if (uspesnyrezim)
      {
        if (!PrihlSkladJePlatny())
        {
          string vadneKarty = "";
          System.Data.DataTable dtVadcky = cUsSkladSingl_Proxy.VratTableKaretKeSkladu( ID_Skladu, false, Session.Current.ID);
          foreach(System.Data.DataRow dr in dtVadcky.Rows)
            if (System.Convert.ToInt32(dr["pocet"])!=0)
              vadneKarty += dr["nazevZbozi"].ToString() + ",   " + dr["pocet"].ToString() + "\r\n";
          
          if (vadneKarty!="")
            AvMessageBoxDetail.Show("Přihlášený sklad má rozsah platnosti mimo aktuální datum,\n\rfunkcionalita závislých agend bude omezena.\n\rNěkteré karty nemají nulový stav zásob,\n\rpro manipulaci s nimi je potřeba zplatnit sklad.","Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1, false, vadneKarty, "karta, pocet MJ:", false);
          else
            AvMessageBox.Show("Přihlášený sklad má rozsah platnosti mimo aktuální datum,\n\rfunkcionalita závislých agend bude omezena.","Info", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }          
      }

      return pocet;
    }

    /// <summary>
    /// Also called when no warehouse is accessible; it resets both the ID and the "US" module
    /// label.
    /// </summary>
    public static void Odhlasit()
    {
    
      Prihlaseni_UsSklad.ID_Skladu = null;
      AvDefinicePopiskuKModulumAgendam.NastavPopisek("US","Účetní sklad : nepřihlášen");
    }
    #endregion
    
    #region udalosti
    /// <summary>
    /// Static, so the logout handler is attached once per process however often Prihlasit runs.
    /// </summary>
    private static bool uzSemSeZachytil = false;
    #endregion
  }

}
