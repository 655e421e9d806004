/*
 * Holds the state of the user's current login to a cash register for the current session. Each
 * static property reads and writes its own fixed key in Session.Current.StaticStack, so every
 * session sees only its own values. Agendas tied to the login sign in through
 * PridejZavislostNaAgende and sign out through UberZavislostNaAgende, and OdhlasSe refuses to log
 * out while any of them remain. InfoText and InfoTextDoGridu build status-bar strings from the
 * stored register and the totals from GetPoklInfo, and RefreshStatusBarVAgendach pushes those
 * strings into one given agenda and into every registered one.
 */
using System;
using System.Collections;
using System.Data;
using CYVETO.LanbeVan.GlobalniCiselniky;
using CYVETO.LanbeVan.PodvojneUcetnictvi;
using CYVETO.LanbeVan.Pokladna;
using CYVETO.LanbeVan.SpisovaSluzba;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.WinControls.Agendy;
using CYVETO.LanbeVan.PKPokladna;
using CYVETO.LanbeVan.RegistrZamestnancu;
using CYVETO.LanbeVan.RPRozpocet;
using CYVETO.LanbeVan.RTRozpocet;

namespace CYVETO.LanbeVan.PKPokladna
{
    public partial class PKAktualniPristup
    {
        #region Konstruktor

        /// <summary>
        /// Every member shown is static and keeps its data in the session or in static fields, so
        /// an instance carries no state of its own.
        /// </summary>
        public PKAktualniPristup()
        { }

        #endregion

        #region Metody a property

        /// <summary>
        /// Je uživatel přihlášen k nějaké pokladně
        /// </summary>
        public static bool JePrihlasen()
        {
            // Passes false to the overload that takes a bool.
            return JePrihlasen(false);
        }

        public static void ProjedAutomatickeAkce()
        {
            // Convert.ToInt32 throws if the parameter value is not numeric.
            int rok = Convert.ToInt32(cParametr.DejHodnotu("OO", "PK", "MaxValueHlavni", Session.Current.ID));
            // Parses the characters at positions 2 and 3 of the period's text, so a text such as
            // "ab07cd" gives 7. A missing period, or text shorter than four characters, throws.
            int mesic = Convert.ToInt32(PKAktualniPristup.Obdobi.Obdobi.ToString().Substring(2, 2));
        }



        /// <summary>
        /// Nastaví, že uživatel není přihlášen k žádné pokladně
        /// </summary>
        public static void OdhlasSe()
        {
            // A null result, not an empty array, means no dependent agenda is open.
            IDefiniceAgendy[] seznamZavislychAgend = SeznamZavislosti();
            if (seznamZavislychAgend != null)
            {
                string popis = "Nejsou ukončeny tyto agendy: ";
                for (int i = 0; i < seznamZavislychAgend.Length; i++)
                {
                    // Every label is followed by ", ", so agendas A and B give "Nejsou ukončeny
                    // tyto agendy: A, B, ".
                    popis += seznamZavislychAgend[i].Label + ", ";
                }

                // The exception is thrown before anything is cleared, so a refused logout leaves
                // the whole login intact.
                throw new POUzivateleNelzeOdlogovatException(popis);
            }

            // Only these four values are reset. Obdobi, SeznamIDDruhuDokladu and PenezNaKase keep
            // their stored values.
            Pokladna = null;
            StavZpracovani = null;
            Stredisko = null;
            cUcetniRok_id = (DBGuid)null;
        }

        /// <summary>
        /// Obnoví si informace o aktuálním obdobi.
        /// </summary>
        public static void ObnovSiObdobi()
        {
            // The lookup needs Pokladna.ID, so nothing happens without a login.
            if (JePrihlasen())
            {
                cPKObdobi pPKObdobi = cPKObdobiSingl_Proxy.SoucasneObdobi(Session.Current.ID, Pokladna.ID);
                // A null result keeps the period that was stored before instead of clearing it.
                if (pPKObdobi != null)
                    Obdobi = pPKObdobi;
            }
        }

        /// <summary>
        /// Udržuje přihlášenou pokladnu
        /// </summary>
        public static cPKPokladna Pokladna
        {
            get
            {
                cPKPokladna vysl = null;
                // A missing key and a stored null both give null, and null here is what InfoText
                // treats as no login. The getter and setter must use the same key text.
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Pokladna"] != null)
                    vysl = (cPKPokladna)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Pokladna"];

                return vysl;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Pokladna"] = value;
            }
        }
        /// <summary>
        /// udrzuje zaznam z aktualniho stavu zpracovani
        /// </summary>
        public static cPKStavZpracovani StavZpracovani
        {
            get
            {
                cPKStavZpracovani vysl = null;
                // Used by InfoText without a null check, so it must be set whenever Pokladna is
                // set.
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.StavZpracovani"] != null)
                    vysl = (cPKStavZpracovani)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.StavZpracovani"];

                return vysl;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.StavZpracovani"] = value;
            }
        }
        /// <summary>
        /// udrzuje aktualni stredisko
        /// </summary>
        public static cStredisko Stredisko
        {
            get
            {
                cStredisko vysl = null;
                // Like StavZpracovani, InfoText reads this without a null check once a register is
                // stored.
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Stredisko"] != null)
                    vysl = (cStredisko)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Stredisko"];

                return vysl;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Stredisko"] = value;
            }
        }
        /// <summary>
        /// Udrzuje aktualni obdobi
        /// </summary>
        public static cPKObdobi Obdobi
        {
            get
            {
                cPKObdobi vysl = null;
                // Changes only through the setter or ObnovSiObdobi, so it can lag behind the
                // register until one of them runs.
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Obdobi"] != null)
                    vysl = (cPKObdobi)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Obdobi"];

                return vysl;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.Obdobi"] = value;
            }
        }
        /// <summary>
        /// udrzuje seznam id druhu dokladu pro generovani
        /// </summary>
        public static string[] SeznamIDDruhuDokladu
        {
            get
            {
                string[] vysl = null;
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.SeznamIDDruhuDokladu"] != null)
                    vysl = (string[])Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.SeznamIDDruhuDokladu"];

                return vysl;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.SeznamIDDruhuDokladu"] = value;
            }
        }
        /// <summary>
        /// udrzuje stav penez v pokladne
        /// </summary>
        public static decimal PenezNaKase
        {
            get
            {
                decimal vysl = -1;
                // Returns -1 when nothing is stored, which keeps "never filled" apart from a real
                // balance of 0.
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.PenezNaKase"] != null)
                    vysl = (decimal)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.PenezNaKase"];

                return vysl;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.PenezNaKase"] = value;
            }
        }
        /// <summary>
        /// vraci text pro HUD
        /// </summary>
        public static string[] InfoText
        {
            get
            {
                // Each slot keeps its label prefix and gets a value appended. When no one is
                // logged in, only slot 0 gets text and slots 1 to 3 stay bare labels.
                string[] vysl = { "Aktuální pokladna: ", "Stav přihlášení: ", "Období: ", "Středisko: " };
                if (Pokladna != null)
                {
                    // GetPoklInfo runs on every read, and only the first row of the returned table
                    // is used.
                    DataTable SoucetyTable = cPKPokladnaSingl_Proxy.GetPoklInfo(Pokladna);
                    decimal SumaCelkem = Convert.ToDecimal(SoucetyTable.Rows[0]["sumaCelkem"]);
                    decimal SumaZaknihovano = Convert.ToDecimal(SoucetyTable.Rows[0]["sumaZaknihovano"]);
                    decimal SumaCelkemCM = Convert.ToDecimal(SoucetyTable.Rows[0]["sumaCelkemCM"]);
                    decimal SumaZaknihovanoCM = Convert.ToDecimal(SoucetyTable.Rows[0]["sumaZaknihovanoCM"]);
                    // Reading InfoText has a side effect: it sets PenezNaKase to the sumaCelkem
                    // value.
                    PenezNaKase = SumaCelkem;
                    vysl[0] = vysl[0] + Pokladna.KodPokladny.ToString() + ", " + Pokladna.PopisPokladny.ToString();
                    vysl[1] = vysl[1] + StavZpracovani.Stav.ToString();
                    if (Obdobi != null)
                    {
                        // When no period is stored, "Nenalezeno" is shown in its place.
                        vysl[2] = vysl[2] + Obdobi.Obdobi.ToString();
                    }

                    else
                    {
                        vysl[2] = vysl[2] + "Nenalezeno";
                    }

                    vysl[3] = vysl[3] + Stredisko.Cislo.ToString();
                }

                else
                {
                    vysl[0] = vysl[0] + "Uživatel není přihlášen k žádné pokladně.";
                }

                return vysl;
            }
        }
        /// <summary>
        /// vraci text pro HUD
        /// </summary>
        public static string[] InfoTextDoGridu
        {
            get
            {
                // Slot 0 gets the sumaCelkem total and slot 1 gets the sumaZaknihovano total, or
                // their CM variants for a foreign-currency register.
                string[] vysl = { "Předpokládaný zůstatek: ", "Zůstatek: " };
                if (Pokladna != null)
                {
                    DataTable SoucetyTable = cPKPokladnaSingl_Proxy.GetPoklInfo(Pokladna);
                    decimal SumaCelkem = Convert.ToDecimal(SoucetyTable.Rows[0]["sumaCelkem"]);
                    decimal SumaZaknihovano = Convert.ToDecimal(SoucetyTable.Rows[0]["sumaZaknihovano"]);
                    decimal SumaCelkemCM = Convert.ToDecimal(SoucetyTable.Rows[0]["sumaCelkemCM"]);
                    decimal SumaZaknihovanoCM = Convert.ToDecimal(SoucetyTable.Rows[0]["sumaZaknihovanoCM"]);
                    // A register whose currency differs from the domestic one shows the CM totals
                    // followed by the currency code. A domestic register shows the plain totals
                    // with no code. With "N2", 1234.5 becomes "1,234.50" in an English culture,
                    // and the separators follow the current culture.
                    if (Pokladna.CMena_id != Enviroment.GetCDomaciMena_id(Session.Current.ID))
                    {
                        cMena mena = new cMena(Session.Current.ID);
                        // Loads the currency record by the register's currency id only to read its
                        // Kod.
                        mena = (cMena)mena.ClientLoad(Pokladna.CMena_id.ToString());
                        vysl[0] = vysl[0] + SumaCelkemCM.ToString("N2") + " " + mena.Kod.ToString();
                        vysl[1] = vysl[1] + SumaZaknihovanoCM.ToString("N2") + " " + mena.Kod.ToString();
                    }

                    else
                    {
                        vysl[0] = vysl[0] + SumaCelkem.ToString("N2");
                        vysl[1] = vysl[1] + SumaZaknihovano.ToString("N2");
                    }
                }

                else
                {
                    vysl[0] = vysl[0] + "Uživatel není přihlášen k žádné pokladně.";
                }

                return vysl;
            }
        }


        #endregion

        #region Prava

        /// <summary>
        /// kontejner na navazne agendy
        /// </summary>
        private static Hashtable otevreneAgendy
        {
            get
            {
                Hashtable Ht = null;
                // Created on first read, so callers never get null and each session has its own
                // table.
                if (Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.otevreneAgendy"] == null)
                    Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.otevreneAgendy"] = new Hashtable();
                Ht = (Hashtable)Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.otevreneAgendy"];
                return Ht;
            }
            set
            {
                Session.Current.StaticStack["CYVETO.LanbeVan.PKPokladna.PKAktualniPristup.otevreneAgendy"] = value;
            }
        }

        /// <summary>
        /// Metoda, ktera zaznamena, ze je otevrena agenda, ktera je navazana na prihlaseni do pokladny
        /// </summary>
        /// <param name="agenda"></param>
        public static void PridejZavislostNaAgende(IDefiniceAgendy agenda)
        {
            // Entries are keyed by agenda ID. An ID that is already present is skipped, because
            // Hashtable.Add throws ArgumentException on a duplicate key.
            if (otevreneAgendy[agenda.ID] == null)
                otevreneAgendy.Add(agenda.ID, agenda);
        }
        /// <summary>
        /// Metoda, ktera ze seznamu otevrenych agend vymaze danou agendu
        /// </summary>
        /// <param name="agenda"></param>
        public static void UberZavislostNaAgende(IDefiniceAgendy agenda)
        {
            // An ID that is not registered is ignored.
            if (otevreneAgendy[agenda.ID] != null)
                otevreneAgendy.Remove(agenda.ID);
        }
        /// <summary>
        /// Vrati pole agend, ktere jsou otevrene a zavisle na tom, jestli je uzivatel prihlasen k pokladne
        /// </summary>
        public static IDefiniceAgendy[] SeznamZavislosti()
        {
            // Stays null when the table is empty, which OdhlasSe and RefreshStatusBarVAgendach
            // test for.
            IDefiniceAgendy[] vysl = null;

            if (otevreneAgendy.Count > 0)
            {
                // The array's runtime type is PraAgenda[], so storing a registered agenda of any
                // other IDefiniceAgendy type throws ArrayTypeMismatchException.
                vysl = new PraAgenda[otevreneAgendy.Count];
                IDictionaryEnumerator Ide = otevreneAgendy.GetEnumerator();
                int cnt = 0;
                // The order follows Hashtable enumeration, not the order in which agendas were
                // registered.
                while (Ide.MoveNext())
                    vysl[cnt++] = (IDefiniceAgendy)Ide.Value;
            }

            return vysl;
        }

        /// <summary>
        /// updatuje statusbar v agendach zavislych na pokladne
        /// </summary>
        public static void RefreshStatusBarVAgendach(PraAgenda agenda)
        {
            // Both texts are built once for all targets, which calls GetPoklInfo twice and
            // refreshes PenezNaKase.
            string[] at = InfoText;
            string[] atGrid = InfoTextDoGridu;
            int cycle = 0;

            // A null agenda skips this step, and only the registered agendas are updated. An
            // agenda that is passed here and is also registered gets its text set twice.
            if (agenda != null)
            {
                for (cycle = 0; cycle < at.Length; cycle++)
                    agenda.SetInfoBarText(cycle, at[cycle]);
            }

            IDefiniceAgendy[] AktualniPristup = PKAktualniPristup.SeznamZavislosti();

            if (AktualniPristup != null)
            {
                for (int i = 0; i < AktualniPristup.Length; i++)
                {
                    for (cycle = 0; cycle < at.Length; cycle++)
                        ((PraAgenda)AktualniPristup[i]).SetInfoBarText(cycle, at[cycle]);

                    // Grid text goes only to agendas whose Seznam is an AvSeznamSCudly. The others
                    // get just the header text, and every registered agenda is cast to PraAgenda.
                    for (cycle = 0; cycle < atGrid.Length; cycle++)
                        if (((PraAgenda)AktualniPristup[i]).Seznam is AvSeznamSCudly)
                            ((AvSeznamSCudly)(((PraAgenda)AktualniPristup[i]).Seznam)).SetInfoBarText(cycle, atGrid[cycle]);
                }
            }
        }
        #endregion

        private static bool uzSemSeZachytil = false;

        /// <summary>
        /// This is a plain static field, not stored in StaticStack, so unlike the properties above
        /// it is shared by all sessions in the process. OdhlasSe resets it.
        /// </summary>
        public static DBGuid cUcetniRok_id = (DBGuid)null;

    }

}
