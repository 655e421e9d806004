/*
 * Keeps the current cash-desk login in Session.Current.StaticStack under fixed string keys, so
 * each session has its own value. The stored values are the chosen cPokladna, its processing
 * state, the cost centre, the period, the document-type IDs, the cash total and a table of open
 * dependent agendas. JePrihlasen tests the login and, on request, runs the login form, loads the
 * related objects and then ProjedAutomatickeAkce. OdhlasSe is attached once to the main window's
 * UserLogout event. It refuses to log out while agendas added through PridejZavislostNaAgende are
 * still open. InfoText and InfoTextDoGridu build status texts from server totals, and
 * RefreshStatusBarVAgendach pushes them into the agendas.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Utils;
using CYVETO.Prizpusobeni;
using CYVETO.LanbeVan.GlobalniCiselniky;
using CYVETO.LanbeVan.RegistrZamestnancu;
using CYVETO.LanbeVan.Pokladna;
using CYVETO.Client;

namespace CYVETO.LanbeVan.Pokladna
{
  public class AktualniPristup
  {
    public AktualniPristup()
    {
    }

    public static bool JePrihlasen()
    {
      return AktualniPristup.JePrihlasen(false);
    }

    public static bool JePrihlasen(bool ZkusHoPrihlasit)
    {
      // The flag is static, so the logout handler is attached once per process; without it every
      // call would add one more handler and OdhlasSe would run several times per logout.
      if (!uzSemSeZachytil)
      {
        CYVETO.Client.MainMdiContainer.HlavniOknoAplikace.UserLogout += new CYVETO.Client.MainMdiContainer.LoginLogoutDelegate(AktualniPristup.OdhlasSe);
        uzSemSeZachytil=true;
      }
      // Being logged in means only that a non-null Pokladna is stored in the session.
      bool vrat = (Pokladna!=null);
      if (!vrat && ZkusHoPrihlasit)
      {
        frmPrihlaseniKPokladne frm= new frmPrihlaseniKPokladne();
        DataTable dt = frm.GridSeznamPristupu.AvROGrid1.GetDataTable();
        // With exactly one access row in the form's grid the dialog is skipped by short-circuit
        // evaluation and that row is used; otherwise the user must confirm with OK.
        if ( dt.Rows.Count==1
          || frm.ShowAsDialog()==DialogResult.OK)
        {
          DataRow Drow = frm.GridSeznamPristupu.AvROGrid1.CurrentDataRow;
          // Needs a selected row and an opened period for that cash desk; if either fails nothing
          // is stored and the method returns false.
          if (frm.GridSeznamPristupu.AvROGrid1.CurrentRowNumber>-1
           && cPoObdobiSingl_Proxy.JeZalozenoObdobi(Session.Current.ID, Drow["PR$cPokladna_id"].ToString(),true ))
          {
            string cPokladna_id=Drow["PR$cPokladna_id"].ToString();
            string cStavZpracovani_id=Drow["cStavZpracovani_id"].ToString();

            cPokladna poklObj = new cPokladna(Session.Current.ID);
            poklObj = (cPokladna)poklObj.ClientLoad(cPokladna_id);
            // The throw happens before Pokladna is assigned, so a cash desk without a type leaves
            // the user logged out.
            if (poklObj.TypPokladny.IsNull)
              throw new CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException("Pokladna nemá pro aktuální účetní rok přiřazené vlastnosti (hlavní/vedlejší...). Vlastnosti doplníte přes opravu pokladny v aktuálním účetním roce.");
            Pokladna = poklObj;

            cStavZpracovani stavZp = new cStavZpracovani(Session.Current.ID);
            stavZp = (cStavZpracovani)stavZp.ClientLoad(cStavZpracovani_id);
            StavZpracovani = stavZp;

            cStredisko str = new cStredisko(Session.Current.ID);
            // The cost centre comes from the session's own cost centre, not from the selected row.
            str = (cStredisko)str.ClientLoad(Session.Current.CStredisko_id.ToString());
            Stredisko = str;
            
            cPoObdobi obdobi = cPoObdobiSingl_Proxy.SoucasneObdobi(Session.Current.ID, cPokladna_id);
            // When no current period is returned, Obdobi keeps whatever value it held before.
            if (obdobi!=null)
              Obdobi=obdobi;

            SeznamIDDruhuDokladu = frm.SeznamIDDruhuDokladu;
            vrat = true;
            // Automatic actions run only right after a successful new login, not when the user was
            // already logged in.
            ProjedAutomatickeAkce();
          }
        }
      }
      return vrat;
    }

    /// <summary>
    /// Runs two independent steps and needs Pokladna, StavZpracovani, Stredisko and Obdobi already
    /// set. The first is a transfer to accounting, done when the state equals the configured
    /// parameter and the transfer interval has expired. The second is an automatic closing when
    /// AutomatickyZauctovat is set.
    /// </summary>
    public static void ProjedAutomatickeAkce()
    {
      int stavZaknihovano = System.Convert.ToInt32(cParametr.DejHodnotu("OO", "PO", "MaxValueHlavni", Session.Current.ID));
      if (stavZaknihovano==AktualniPristup.StavZpracovani.Stav.ToInt32() && cPokladnaSingl_Proxy.VyprselIntervalProPrenosDoPU(Pokladna))
      {
        // When PtatSePoLimitu is false the transfer starts without asking; otherwise a Yes answer
        // is required.
        bool spustitPrenos = !Pokladna.PtatSePoLimitu.ToBoolean();
        if (!spustitPrenos)
          spustitPrenos = (AvMessageBox.Show("Vypršel limit pro přenos do účetnictví. Přejete si tento převod spustit.", "Dotaz", MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes);
        if (spustitPrenos)
        {
          try
          {
            string NezaknihTxt = null;
            // Vyloučení přenosu dobropisů do HÚ
            bool vylocitDobropisyDoHU = (CYVETOAplication.Instance.ApplicationIdentifier==CYVETOAplication.ApplicationIdentifierEnum.BradaTo);
            NezaknihTxt =cPokladnaSingl_Proxy.UdelejPrenosDoUcta(Pokladna, false, Stredisko.ID, false, vylocitDobropisyDoHU);
            // A null or empty result means everything was transferred; any other text lists the
            // items that were not, shown in a log preview.
            if (NezaknihTxt==null || NezaknihTxt.Length==0)
              AvMessageBox.Show("Přenos proběhl bez chyby.","Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
              LogPreview.Show("Výpis neprovedených změn \r\n \r\n"+NezaknihTxt.ToString());
          }
          catch(Exception ex)
          {
            // The error is reported and not rethrown, so the closing step below still runs.
            CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex,Session.Current.ID, Session.Current.LoginName);
          }
        }
      }
      // Reads the third and fourth characters of the period as its number; a period string whose
      // characters at positions 2 and 3 are "07" gives 7.
      int vPeriode = Convert.ToInt32(AktualniPristup.Obdobi.Obdobi.ToString().Substring(2,2));
      // Period 12 is excluded, so automatic closing never runs in the last period.
      if (Pokladna.AutomatickyZauctovat.ToBoolean() && vPeriode < 12)
      {
        try
        {
          // After closing, the period is reloaded so later reads see the period the server now
          // reports as current; an OnlyMessageBoxException from here is swallowed silently.
          cPokladnaSingl_Proxy.UdelejUzaverku(Pokladna);
          ObnovSiObdobi();
        }
        catch (CYVETO.CYVETOFramework.Exceptions.OnlyMessageBoxException)
        {
        }
        catch(Exception ex)
        {
          CYVETO.CYVETOFramework.CYVETOErrors.UserErrors(ex,Session.Current.ID, Session.Current.LoginName);
        }
      
      }
    }

    /// <summary>
    /// If any dependent agenda is open, this throws POUzivateleNelzeOdlogovatException and leaves
    /// the state untouched. With agendas labelled A and B the message ends "A, B, ".
    /// </summary>
    public static void OdhlasSe()
    {
      IDefiniceAgendy[] nonLoggingPAgends = SeznamZavislosti();
      if (nonLoggingPAgends!=null)
      {
        string nonLoggingPAgendsName = "Nejsou ukončeny tyto agendy: ";
        for (int i=0; i<nonLoggingPAgends.Length; i++)
          nonLoggingPAgendsName += ((IDefiniceAgendy)nonLoggingPAgends[i]).Label + ", ";
        throw new CYVETO.CYVETOFramework.Exceptions.POUzivateleNelzeOdlogovatException(nonLoggingPAgendsName);
      }

      // Only these three are cleared; Obdobi, SeznamIDDruhuDokladu and PenezNaKase keep their
      // values, and JePrihlasen looks only at Pokladna.
      Pokladna = null;      
      StavZpracovani = null;
      Stredisko = null;
    }

    public static void ObnovSiObdobi()
    {
      // Uses the overload that never opens the login form, so this does nothing when logged out.
      if (JePrihlasen())
      {
        cPoObdobi hlObd = cPoObdobiSingl_Proxy.SoucasneObdobi(Session.Current.ID,Pokladna.ID);
        if (hlObd!=null)
          AktualniPristup.Obdobi = hlObd;
      }
    }

    #region implementace funkcionalit
      #region aktuální pokladna
        /// <summary>
        /// The getter returns null when the key is missing; assigning null stores null, which
        /// JePrihlasen reads as logged out.
        /// </summary>
        public static cPokladna Pokladna
        {
          get
          {
            cPokladna vrat = null;
            if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Pokladna"]!=null)
              vrat = (cPokladna)Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Pokladna"];
            return vrat;
          }
          set
          {
            Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Pokladna"] = value;
          }
        }

        /// <summary>
        /// Same session-scoped storage as Pokladna; set at login and cleared by OdhlasSe.
        /// </summary>
        public static cStavZpracovani StavZpracovani
        {
          get
          {
            cStavZpracovani vrat = null;
            if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.StavZpracovani"]!=null)
              vrat = (cStavZpracovani)Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.StavZpracovani"];
            return vrat;
          }
          set
          {
            Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.StavZpracovani"] = value;
          }
        }

        public static cStredisko Stredisko
        {
          get
          {
            cStredisko vrat = null;
            if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Stredisko"]!=null)
              vrat = (cStredisko)Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Stredisko"];
            return vrat;
          }
          set
          {
            Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Stredisko"] = value;
          }
        }

        public static cPoObdobi Obdobi
        {
          get
          {
            cPoObdobi vrat = null;
            if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Obdobi"]!=null)
              vrat = (cPoObdobi)Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Obdobi"];
            return vrat;
          }
          set 
          {
            Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.Obdobi"] = value;
          }
        }

        /// <summary>
        /// Holds the array taken from the login form at the moment of login.
        /// </summary>
        public static string[] SeznamIDDruhuDokladu
        {
          get
          {
            string[] vrat = null;
            if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.SeznamIDDruhuDokladu"]!=null)
              vrat = (string[])Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.SeznamIDDruhuDokladu"];
            return vrat;
          }
          set 
          {
            Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.SeznamIDDruhuDokladu"] = value;
          }
        }

        /// <summary>
        /// -1 means no total has been stored yet in this session; InfoText stores the current
        /// sumaCelkem here on every read while logged in.
        /// </summary>
        public static decimal PenezNaKase
        {
          get
          {
            decimal vrat = -1;
            if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.PenezNaKase"]!=null)
              vrat = (decimal)Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.PenezNaKase"];
            return vrat;
          }
          set 
          {
            Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.PenezNaKase"] = value;
          }
        }

        /// <summary>
        /// Always returns four entries starting with their labels. When logged in, it reads the
        /// first row of GetPoklInfo and fills in the code and description, state, period (or
        /// "Nenalezeno") and cost-centre number. When logged out, only the first entry gets the
        /// message and the others stay bare labels.
        /// </summary>
        public static string[] InfoText
        {
          get
          {
            string[] infoText = new string[] {
                        "Aktuální pokladna: ",
                        "Stav přihlášení: ",
                        "Období: ",
                        "Středisko: "};
            if (Pokladna!=null)
            {
              DataTable dt = cPokladnaSingl_Proxy.GetPoklInfo(Pokladna);
              // GetPoklInfo is expected to return at least one row; only its first row is read.
              decimal sumaCelkem = Convert.ToDecimal(dt.Rows[0]["sumaCelkem"]);
              decimal sumaZaknihovano = Convert.ToDecimal(dt.Rows[0]["sumaZaknihovano"]);
              decimal sumaCelkemCM = Convert.ToDecimal(dt.Rows[0]["sumaCelkemCM"]);
              decimal sumaZaknihovanoCM = Convert.ToDecimal(dt.Rows[0]["sumaZaknihovanoCM"]);
              PenezNaKase = sumaCelkem;
              infoText[0]+= Pokladna.KodPokladny.ToString() + ", " + Pokladna.PopisPokladny.ToString() ;
              infoText[1]+= StavZpracovani.Stav.ToString();
              if (Obdobi!=null)
                infoText[2]+= Obdobi.Obdobi.ToString();
              else
                infoText[2]+= "Nenalezeno";
              infoText[3]+= Stredisko.Cislo.ToString();
            }
            else
              infoText[0]+= "Uživatel není přihlášen k žádné pokladně.";
            return infoText;
          }
        }
        
        /// <summary>
        /// Returns the expected and the booked balance. A cash desk in a currency other than the
        /// domestic one shows the CM sums followed by the currency code. Otherwise it shows the
        /// domestic sums. N2 formats with two decimals and the current culture's group separator.
        /// </summary>
        public static string[] InfoTextDoGridu
        {
          get
          {
            string[] infoText = new string[] {
                        "Předpokládaný zůstatek: ",
                        "Zůstatek: "};
            if (Pokladna!=null)
            {
              DataTable dt = cPokladnaSingl_Proxy.GetPoklInfo(Pokladna);
              decimal sumaCelkem = Convert.ToDecimal(dt.Rows[0]["sumaCelkem"]);
              decimal sumaZaknihovano = Convert.ToDecimal(dt.Rows[0]["sumaZaknihovano"]);
              decimal sumaCelkemCM = Convert.ToDecimal(dt.Rows[0]["sumaCelkemCM"]);
              decimal sumaZaknihovanoCM = Convert.ToDecimal(dt.Rows[0]["sumaZaknihovanoCM"]);
              if (Pokladna.CMena_id != Enviroment.GetCDomaciMena_id(Session.Current.ID))
              {
                cMena mena = new cMena(Session.Current.ID);
                mena = (cMena)mena.ClientLoad(Pokladna.CMena_id.ToString());
                infoText[0]+=sumaCelkemCM.ToString("N2")+ " "+ mena.Kod.ToString()   ;
                infoText[1]+=sumaZaknihovanoCM.ToString("N2") + " "+ mena.Kod.ToString()   ;
              }
              else
              {
                infoText[0]+=sumaCelkem.ToString("N2");
                infoText[1]+=sumaZaknihovano.ToString("N2");
              }
            }
            else
              infoText[0]+= "Uživatel není přihlášen k žádné pokladně.";
            return infoText;
          }
        }
      #endregion

      #region zavisle agendy, prehrabavani v nich

        /// <summary>
        /// Created lazily per session on first read, so callers never see null; the keys are agenda
        /// IDs.
        /// </summary>
        static System.Collections.Hashtable otevreneAgendy
        {
          get
          {
            System.Collections.Hashtable vrat = null;
            if (Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.otevreneAgendy"]==null)
              Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.otevreneAgendy"] = new System.Collections.Hashtable();
              
            vrat = (System.Collections.Hashtable)Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.otevreneAgendy"];

            return vrat;
          }
          set
          {
            Session.Current.StaticStack["CYVETO.LanbeVan.Pokladna.AktualniPristup.otevreneAgendy"] = value;
          }
        }

      public static void PridejZavislostNaAgende(IDefiniceAgendy agenda) 
      {
        // A Hashtable indexer returns null for a missing key, so a repeated registration of the
        // same ID is ignored instead of throwing on Add.
        if (otevreneAgendy[agenda.ID]==null)
          otevreneAgendy.Add(agenda.ID, agenda);
      }

      public static void UberZavislostNaAgende(IDefiniceAgendy agenda) 
      {
        // Removing an ID that was never registered does nothing.
        if (otevreneAgendy[agenda.ID]!=null)
          otevreneAgendy.Remove(agenda.ID);
      }

      /// <summary>
      /// Returns null, not an empty array, when no agenda is open, and callers test for null. The
      /// array is typed PraAgenda, so every registered agenda must be a PraAgenda. The order
      /// follows Hashtable enumeration, not registration order.
      /// </summary>
      public static IDefiniceAgendy[] SeznamZavislosti()
      {
        IDefiniceAgendy[] vrat = null;

        if (otevreneAgendy.Count>0)
        {
          vrat = new PraAgenda[otevreneAgendy.Count] ;
          System.Collections.IDictionaryEnumerator Enumerator = otevreneAgendy.GetEnumerator();
          int i = 0;
          while(Enumerator.MoveNext())
            vrat[i++] = (IDefiniceAgendy)Enumerator.Value;
        }

        return vrat;
      }

      /// <summary>
      /// Builds both text sets once, with two GetPoklInfo calls. The passed agenda gets only the
      /// info-bar texts. Each registered agenda gets those texts and, when its Seznam is an
      /// AvSeznamSCudly, the balance texts as well.
      /// </summary>
      public static void RefreshStatusBarVAgendach(PraAgenda agenda)
      {
        string[] statusBarContent = InfoText;
        string[] statusBarContentToGrid = InfoTextDoGridu;
        int i=0;
        if (agenda!=null)
        {
          i=0;
          for(;i<statusBarContent.Length;i++)
            agenda.SetInfoBarText(i,statusBarContent[i]);
        }
        IDefiniceAgendy[] nonLoggingPAgends = SeznamZavislosti();
        if (nonLoggingPAgends!=null)
        {
          for (int a=0; a<nonLoggingPAgends.Length; a++)
          {
            i=0;
            for(;i<statusBarContent.Length;i++)
              ((PraAgenda)nonLoggingPAgends[a]).SetInfoBarText(i,statusBarContent[i]);
            i=0;
            for(;i<statusBarContentToGrid.Length;i++)
              if (((PraAgenda)nonLoggingPAgends[a]).Seznam is CYVETO.WinControls.Agendy.AvSeznamSCudly)
                ((CYVETO.WinControls.Agendy.AvSeznamSCudly)((PraAgenda)nonLoggingPAgends[a]).Seznam).SetInfoBarText(i,statusBarContentToGrid[i]);

          }
        }
      }

      /// <summary>
      /// Static, so it is shared by all sessions in the process, unlike the StaticStack values.
      /// </summary>
      private static bool uzSemSeZachytil = false;

      #endregion

    #endregion
  }
}
