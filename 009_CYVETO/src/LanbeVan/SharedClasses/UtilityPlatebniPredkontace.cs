/*
 * Builds the parameter object for a payment pre-posting in double-entry accounting, filled from a
 * source document that the agenda identifier selects. The single static method first checks the
 * user's execute right. It then either loads an invoicing document, with its open invoicing
 * period, state, VAT rate and optional payment, or loads contract, request, order or
 * payment-calendar records and copies job, employee and branch identifiers from them. Each load
 * goes through ClientLoad with the current session ID. A refused right or an unmet precondition
 * shows a message box and ends in a null result.
 */
using System;
using System.Data;
using CYVETO.WinControls.Basic;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.SharedClasses
{
    /// <summary>
    /// Holds only a static factory, so callers never need an instance.
    /// </summary>
    public class UtilityPlatebniPredkontace
    {
        /// <summary>
        /// Empty constructor; the class keeps no state, and every call to the factory works only
        /// from its arguments and the current session.
        /// </summary>
        public UtilityPlatebniPredkontace()
        {
        }

        /// <summary>
        /// Returns the filled ParametrProPredDoklady, or null when the right is refused,
        /// LzePlatebni reports a problem, or Agenda_id matches none of the branches below.
        /// cPlatba_id is optional: null means the pre-posting is for the document itself, and a
        /// value ties it to that payment record. The matching invoicing branches use it for the
        /// read-only decision, and the invoicing and calendar-row branches store it on the result.
        /// </summary>
        public static PodvojneUcetnictvi.ParametrProPredDoklady VytvorPlatebniPredkontace(string idPrvotnihoDokladu, string cPlatba_id, string Agenda_id)
        {
            // Stays null until a branch builds it, so each early return below hands back null.
            PodvojneUcetnictvi.ParametrProPredDoklady NavratovaAkce = null;
            // Agendas outside both case groups keep this default right name, and the execute check
            // below still runs against it.
            string pravo = "NESMYSL";
            string KodRealDokladu;
            decimal castka_dokladu;
            // Received invoicing agendas share one right and issued ones share another; the same
            // grouping picks the document class further down.
            switch (Agenda_id)
            {
                case "FA_PRIJATE_FAKTURY":
                case "FA_ZALOHOVE_LISTY":
                case "FA_PRIJATE_ZALOHY":
                case "FA_OSTATNI_PLATBY":
                    pravo = "cFaPrijatyDoklad_metoda_predkontaceP";
                    break;
                case "FA_VYDANE_FAKTURY":
                case "FA_VYDANE_ZALOHY":
                case "FA_OSTATNI_PRIJMY":
                    pravo = "cFaVydanyDoklad_metoda_predkontaceP";
                    break;
            }
            // The right is checked before anything is loaded, so a refused user sees only the
            // message and gets null.
            if (pravo.Length > 0 && !Session.Current.Rights.IsAccessExecute(pravo)) { AvMessageBox.Show("Přístup k funkci odmítnut.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information); return NavratovaAkce; }
            // A substring search over the pipe-joined names, covering the same seven invoicing
            // agendas as the switch above.
            if ("FA_ZALOHOVE_LISTY|FA_PRIJATE_FAKTURY|FA_PRIJATE_ZALOHY|FA_OSTATNI_PLATBY|FA_VYDANE_FAKTURY|FA_VYDANE_ZALOHY|FA_OSTATNI_PRIJMY".IndexOf(Agenda_id) > -1)
            {
                //PODKLADNA AGENDA MODULU FA
                Fakturace.cFaDoklad FaDoklad = null;

                //ziskani aktualniho uctoneho obdobi
                string Obdobi = "";
                // The invoicing period with stav '0' is taken as the current one; if several rows
                // match, the first returned wins.
                string vyraz = "stav = '0'";
                DataTable pomocnaTabulka = cBaseDataCommunication.VratTabulkuZSQL("cFaObdobi", Session.Current.ID, vyraz, (System.Collections.Hashtable)null);
                // With no matching row, Obdobi stays an empty string and is still written to the
                // result.
                if (pomocnaTabulka.Rows.Count > 0)
                {
                    Obdobi = pomocnaTabulka.Rows[0]["obdobi"].ToString();
                }
                // Creates an empty received or issued document of the right class, which
                // ClientLoad then fills by ID.
                switch (Agenda_id)
                {
                    case "FA_PRIJATE_FAKTURY":
                    case "FA_ZALOHOVE_LISTY":
                    case "FA_PRIJATE_ZALOHY":
                    case "FA_OSTATNI_PLATBY":
                        FaDoklad = new Fakturace.cFaPrijatyDoklad(Session.Current.ID);
                        break;
                    case "FA_VYDANE_FAKTURY":
                    case "FA_VYDANE_ZALOHY":
                    case "FA_OSTATNI_PRIJMY":
                        FaDoklad = new Fakturace.cFaVydanyDoklad(Session.Current.ID);
                        break;
                }
                // ClientLoad returns the loaded object as a base type, so it is cast back to
                // cFaDoklad for the shared members used below.
                FaDoklad = (Fakturace.cFaDoklad)FaDoklad.ClientLoad(idPrvotnihoDokladu);
                
                
                // An empty message means the document meets the conditions; the second argument
                // tells the check whether a payment was supplied.
                string zprava = Fakturace.cFaDokladSingl_Proxy.LzePlatebni(FaDoklad, cPlatba_id != null);
                if (zprava != "") { AvMessageBox.Show("Nejsou splněny podmínky pro vytvoření platební předkontace: " + zprava, "Info", MessageBoxButtons.OK, MessageBoxIcon.Information); return NavratovaAkce; }

                // The two state IDs are resolved for this document's class, so received and issued
                // documents compare against their own state tables.
                string idStav_ZAUCTOVANY_RA = Fakturace.cFaDokladSingl_Proxy.GetIdStavu("U", FaDoklad);
                string idStav_PUVODNI_RA = Fakturace.cFaDokladSingl_Proxy.GetIdStavu("T", FaDoklad);

                string idStav = "";
                // The amount comes through the bank-payment interface that the document class
                // implements, not from a cFaDoklad member.
                castka_dokladu = ((StykSBankou.IDokladProVytvoreniPlateb)FaDoklad).CastkaPlatby.ToDecimal();
                KodRealDokladu = FaDoklad.KodRealDokladu.ToString();
                // The label joins code and number with a colon, e.g. code FP and number 123 give
                // "FP:123".
                string popisek = KodRealDokladu + ":" + FaDoklad.Cislo.ToString();
                string NazevTabulky = FaDoklad.SQLObjectName;
                //ParametrProPredDoklady
                NavratovaAkce = new PodvojneUcetnictvi.ParametrProPredDoklady(idPrvotnihoDokladu, NazevTabulky, KodRealDokladu, castka_dokladu, true);
                NavratovaAkce.CastaCM = FaDoklad.UhradaCM.ToDecimal();
                NavratovaAkce.Kurz = FaDoklad.Kurz.ToDecimal();
                NavratovaAkce.CMena_id = FaDoklad.CMena_id.ToGuid();
                // The rate date is copied only when present, so the result keeps its own default
                // otherwise.
                if (!FaDoklad.DatumKurzu.IsNull) { NavratovaAkce.DatumKurzu = (DBDateTime)FaDoklad.DatumKurzu.ToDateTime(); }
                // Each agenda reads its state from the matching document class; only when
                // IsPeltaVan is true is Poznamka filled, from the purpose of payment for invoices
                // and deposit lists and from the note for the other agendas.
                switch (Agenda_id)
                {
                    case "FA_PRIJATE_FAKTURY":
                        idStav = ((Fakturace.cFaPrijatyDoklad)FaDoklad).CFaPrijatyDokladStav_id.ToString();
                        if (ApplicationIdentifiers.IsPeltaVan()) { NavratovaAkce.Poznamka = ((Fakturace.cFaPrijatyDoklad)FaDoklad).UcelPlatby.ToString(); }
                        break;
                    case "FA_PRIJATE_ZALOHY":
                    case "FA_OSTATNI_PLATBY":
                        idStav = ((Fakturace.cFaPrijatyDoklad)FaDoklad).CFaPrijatyDokladStav_id.ToString();
                        if (ApplicationIdentifiers.IsPeltaVan()) { NavratovaAkce.Poznamka = ((Fakturace.cFaPrijatyDoklad)FaDoklad).Poznamka.ToString(); }
                        break;
                    case "FA_ZALOHOVE_LISTY":
                        idStav = ((Fakturace.cFaPrijatyDoklad)FaDoklad).CFaPrijatyDokladStav_id.ToString();
                        if (ApplicationIdentifiers.IsPeltaVan()) { NavratovaAkce.Poznamka = ((Fakturace.cFaPrijatyDoklad)FaDoklad).UcelPlatby.ToString(); }
                        break;
                    case "FA_VYDANE_FAKTURY":
                    case "FA_VYDANE_ZALOHY":
                    case "FA_OSTATNI_PRIJMY":
                        idStav = ((Fakturace.cFaVydanyDoklad)FaDoklad).CFaVydanyDokladStav_id.ToString();
                        if (ApplicationIdentifiers.IsPeltaVan()) { NavratovaAkce.Poznamka = ((Fakturace.cFaVydanyDoklad)FaDoklad).Poznamka.ToString(); }
                        break;
                }

                // Without a payment, the document's own state decides read-only: it is set when
                // the state equals either state resolved above.
                if (cPlatba_id == null)
                {
                    if (idStav == idStav_ZAUCTOVANY_RA || idStav == idStav_PUVODNI_RA)
                    { NavratovaAkce.IsAgendaReadOnly = true; }
                }
                else
                {
                    //musim najit platbu
                    StykSBankou.cPlatba platba = new StykSBankou.cPlatba(Session.Current.ID);
                    // With a payment, that payment is loaded and only its state is compared,
                    // against the state the payment proxy returns for "U"; the document state is
                    // ignored.
                    platba = (StykSBankou.cPlatba)platba.ClientLoad(cPlatba_id);
                    string idStav_ZAUCTOVANY_PLATBA = StykSBankou.cPlatbaSingl_Proxy.GetCPlatbaStavZPismenka("U", Session.Current.ID);
                    if (platba.CPlatbaStav_id.ToString() == idStav_ZAUCTOVANY_PLATBA) { NavratovaAkce.IsAgendaReadOnly = true; }
                }

                NavratovaAkce.PopisekDokladu = popisek;

                NavratovaAkce.CPobocka_id = FaDoklad.CPobocka_id.ToString();
                //Naplnit a otestovat datum, když není vyplněno DUPU.
                DBDateTime datPripadu = FaDoklad.DatumSplatnosti;
                if (FaDoklad.DatumSplatnosti.IsNull) { datPripadu = FaDoklad.DatumVystaveni; }
                NavratovaAkce.DatumUcPripadu = datPripadu;
                // Builds a YYMM string from the third and fourth characters of the four-digit year
                // and a zero-padded month, e.g. a year ending in 24 and month 7 give "2407".
                string rok = datPripadu.ToDateTime().Year.ToString().Substring(2, 2);
                string mesic = datPripadu.ToDateTime().Month <= 9 ? "0" + datPripadu.ToDateTime().Month.ToString() : datPripadu.ToDateTime().Month.ToString();
                NavratovaAkce.ObdobiNastrel = rok + mesic;
                // The period read at the start is stored as is, even when no open period row was
                // found and it is empty.
                NavratovaAkce.Obdobi = Obdobi;
                NavratovaAkce.ObdobiInfo = "Období modulu FA: " + (Obdobi == null ? "není přiřazeno" : Obdobi);
                NavratovaAkce.CPlatba_id = cPlatba_id;
                // The VAT rate comes from the document rows through the proxy that matches the
                // direction, keyed by the loaded document's ID and session.
                if (Agenda_id == "FA_PRIJATE_FAKTURY" || Agenda_id == "FA_PRIJATE_ZALOHY" || Agenda_id == "FA_OSTATNI_PLATBY" || Agenda_id == "FA_ZALOHOVE_LISTY")
                {
                    NavratovaAkce.SazbaDph = Fakturace.cFaPrijatyDokladSingl_Proxy.VratSazbuRadku(FaDoklad.ID, FaDoklad.SessionId);
                }
                if (Agenda_id == "FA_VYDANE_FAKTURY" || Agenda_id == "FA_VYDANE_ZALOHY" || Agenda_id == "FA_OSTATNI_PRIJMY")
                {
                    NavratovaAkce.SazbaDph = Fakturace.cFaVydanyDokladSingl_Proxy.VratSazbuRadku(FaDoklad.ID, FaDoklad.SessionId);
                }
                // An employee is copied only for issued invoices and other income, not for issued
                // deposits.
                if (Agenda_id == "FA_VYDANE_FAKTURY" || Agenda_id == "FA_OSTATNI_PRIJMY")
                {
                    NavratovaAkce.CZamestnanec_id = ((Fakturace.cFaVydanyDoklad)FaDoklad).CZamestnanec_id.ToString();
                }
            }
            // Contract billing stage; unlike the later SO branches, this one returns at once, so
            // no other block can run after it.
            if (Agenda_id.IndexOf("SO_SFE") > -1)
            {
                //SMLOUVA FAKTURACNI ETAPA
                KodRealDokladu = "SML";
                // The amount is always zero here; the empty billing-stage object is created only
                // to supply its SQL object name as the table name.
                castka_dokladu = 0;
                SmlouvyAObjednavky.cSmlouva Smlouva = null;
                Smlouva = new SmlouvyAObjednavky.cSmlouva(Session.Current.ID);
                Smlouva = (SmlouvyAObjednavky.cSmlouva)Smlouva.ClientLoad(idPrvotnihoDokladu);
                SmlouvyAObjednavky.cSmlouvaFakturacniEtapa SmlouvaFE = null;
                SmlouvaFE = new SmlouvyAObjednavky.cSmlouvaFakturacniEtapa(Session.Current.ID);

                //ParametrProPredDoklady
                NavratovaAkce = new PodvojneUcetnictvi.ParametrProPredDoklady(idPrvotnihoDokladu, SmlouvaFE.SQLObjectName, KodRealDokladu, castka_dokladu, true);

                // When the loaded contract has no ID, the result carries only the constructor
                // values and no label.
                if (Smlouva.ID != null)
                {
                    // Any "|" in the contract number is removed before it goes into the label.
                    NavratovaAkce.PopisekDokladu = KodRealDokladu + ":" + Smlouva.Cislo.ToString().Replace("|", "");
                    NavratovaAkce.CZakazka_id = Smlouva.CZakazka_id.ToString();
                    NavratovaAkce.CZamestnanec_id = Smlouva.CZamestnanec_id.ToString();
                    NavratovaAkce.CPobocka_id = Smlouva.CPobocka_id.ToString();
                    NavratovaAkce.CStrediskoD_id = null;
                    NavratovaAkce.SazbaDph = "0";
                    NavratovaAkce.Obdobi = null;
                }
                return NavratovaAkce;
            }

            // Purchase request agenda; the row object is never loaded and serves only for its SQL
            // object name.
            if (Agenda_id.IndexOf("SO_ZADANKY") > -1)
            {
                //ZADANKA
                KodRealDokladu = "ZAD";
                //reakce odsud aplikuji na idPrvotnihoDokladu jako ze jde o objednavku
                string cislo = "";
                SmlouvyAObjednavky.cZadanka Zadanka = null;
                Zadanka = new SmlouvyAObjednavky.cZadanka(Session.Current.ID);
                Zadanka = (SmlouvyAObjednavky.cZadanka)Zadanka.ClientLoad(idPrvotnihoDokladu);

                castka_dokladu = 0;
                SmlouvyAObjednavky.cZadankaRadek ZadankaRadek = null;
                ZadankaRadek = new SmlouvyAObjednavky.cZadankaRadek(Session.Current.ID);

                //ParametrProPredDoklady
                NavratovaAkce = new PodvojneUcetnictvi.ParametrProPredDoklady(idPrvotnihoDokladu, ZadankaRadek.SQLObjectName, KodRealDokladu, castka_dokladu, true);

                // Identifiers come from the loaded request, with each null one stored as an empty
                // string.
                if (Zadanka != null)
                {
                    cislo = Zadanka.Cislo.ToString();
                    NavratovaAkce.CZakazka_id = (Zadanka.CZakazka_id != null ? Zadanka.CZakazka_id.ToString() : "");
                    NavratovaAkce.CZamestnanec_id = (Zadanka.CZamestnanec_id != null ? Zadanka.CZamestnanec_id.ToString() : "");
                    NavratovaAkce.CPobocka_id = (Zadanka.CPobocka_id != null ? Zadanka.CPobocka_id.ToString() : "");
                    NavratovaAkce.CStrediskoD_id = null;
                }
                else
                {
                    // Fallback when the request load gave null: the request is looked up again
                    // through the row's CZadanka_id, if that is not null.
                    if (!ZadankaRadek.CZadanka_id.IsNull)
                    {
                        SmlouvyAObjednavky.cZadanka pomZadanka;
                        pomZadanka = new SmlouvyAObjednavky.cZadanka(Session.Current.ID);
                        pomZadanka = (SmlouvyAObjednavky.cZadanka)pomZadanka.ClientLoad(ZadankaRadek.CZadanka_id.ToString());
                        cislo = pomZadanka.Cislo.ToString();
                        NavratovaAkce.CZakazka_id = (pomZadanka.CZakazka_id != null ? pomZadanka.CZakazka_id.ToString() : "");
                        NavratovaAkce.CZamestnanec_id = (pomZadanka.CZamestnanec_id != null ? pomZadanka.CZamestnanec_id.ToString() : "");
                        NavratovaAkce.CPobocka_id = (pomZadanka.CPobocka_id != null ? pomZadanka.CPobocka_id.ToString() : "");
                    }
                }

                NavratovaAkce.PopisekDokladu = KodRealDokladu + ":" + cislo.ToString();
                // The accounting date is the server's current time as a string, not a date from
                // the request.
                NavratovaAkce.DatumUcPripadu = Enviroment.ServerInfo.Now.ToString();
            }

            // Order agenda, built the same way as the request branch: header values first, and the
            // row's header reference as fallback.
            if (Agenda_id.IndexOf("SO_OBJEDNAVKY") > -1)
            {
                //OBJEDNAVKA
                KodRealDokladu = "OBJ";
                //reakce odsud aplikuji na idPrvotnihoDokladu jako ze jde o objednavku
                string cislo = "";
                SmlouvyAObjednavky.cObjednavka Objednavka = null;
                Objednavka = new SmlouvyAObjednavky.cObjednavka(Session.Current.ID);
                Objednavka = (SmlouvyAObjednavky.cObjednavka)Objednavka.ClientLoad(idPrvotnihoDokladu);

                castka_dokladu = 0;
                SmlouvyAObjednavky.cObjednavkaRadek ObjednavkaRadek = null;
                ObjednavkaRadek = new SmlouvyAObjednavky.cObjednavkaRadek(Session.Current.ID);

                //ParametrProPredDoklady
                NavratovaAkce = new PodvojneUcetnictvi.ParametrProPredDoklady(idPrvotnihoDokladu, ObjednavkaRadek.SQLObjectName, KodRealDokladu, castka_dokladu, true);

                // CStrediskoD_id is cleared only when the order itself loaded; the fallback path
                // leaves it as the constructor set it.
                if (Objednavka != null)
                {
                    cislo = Objednavka.Cislo.ToString();
                    NavratovaAkce.CZakazka_id = (Objednavka.CZakazka_id != null ? Objednavka.CZakazka_id.ToString() : "");
                    NavratovaAkce.CZamestnanec_id = (Objednavka.CZamestnanec_id != null ? Objednavka.CZamestnanec_id.ToString() : "");
                    NavratovaAkce.CPobocka_id = (Objednavka.CPobocka_id != null ? Objednavka.CPobocka_id.ToString() : "");
                    NavratovaAkce.CStrediskoD_id = null;
                }
                else
                {
                    if (!ObjednavkaRadek.CObjednavka_id.IsNull)
                    {
                        SmlouvyAObjednavky.cObjednavka pomObjednavka;
                        pomObjednavka = new SmlouvyAObjednavky.cObjednavka(Session.Current.ID);
                        pomObjednavka = (SmlouvyAObjednavky.cObjednavka)pomObjednavka.ClientLoad(ObjednavkaRadek.CObjednavka_id.ToString());
                        cislo = pomObjednavka.Cislo.ToString();
                        NavratovaAkce.CZakazka_id = (pomObjednavka.CZakazka_id != null ? pomObjednavka.CZakazka_id.ToString() : "");
                        NavratovaAkce.CZamestnanec_id = (pomObjednavka.CZamestnanec_id != null ? pomObjednavka.CZamestnanec_id.ToString() : "");
                        NavratovaAkce.CPobocka_id = (pomObjednavka.CPobocka_id != null ? pomObjednavka.CPobocka_id.ToString() : "");
                    }
                }

                NavratovaAkce.PopisekDokladu = KodRealDokladu + ":" + cislo.ToString();
                // As for requests, the case date is the server's current time.
                NavratovaAkce.DatumUcPripadu = Enviroment.ServerInfo.Now.ToString();
            }
            // Payment calendar as a whole; the calendar row type gives the table name, and the
            // amount stays zero.
            if (Agenda_id.IndexOf("SO_PK") > -1)
            {
                //PLATEBNI KALENDAR
                KodRealDokladu = "SML";
                // Left null when the calendar has no contract; string concatenation turns null
                // into an empty string, so the label is then "SML:".
                string cislo = null;
                SmlouvyAObjednavky.cPlatebniKalendar Kalendar = null;
                Kalendar = new SmlouvyAObjednavky.cPlatebniKalendar(Session.Current.ID);
                Kalendar = (SmlouvyAObjednavky.cPlatebniKalendar)Kalendar.ClientLoad(idPrvotnihoDokladu);

                castka_dokladu = 0;
                SmlouvyAObjednavky.cPlatebniKalendarRadek KalendarRadek = null;
                KalendarRadek = new SmlouvyAObjednavky.cPlatebniKalendarRadek(Session.Current.ID);

                NavratovaAkce = new PodvojneUcetnictvi.ParametrProPredDoklady(idPrvotnihoDokladu, KalendarRadek.SQLObjectName, KodRealDokladu, castka_dokladu, true);

                // The job, employee and branch come from the contract the calendar points to, not
                // from the calendar.
                if (!Kalendar.CSmlouva_id.IsNull)
                {
                    SmlouvyAObjednavky.cSmlouva Smlouva;
                    Smlouva = new SmlouvyAObjednavky.cSmlouva(Session.Current.ID);
                    Smlouva = (SmlouvyAObjednavky.cSmlouva)Smlouva.ClientLoad(Kalendar.CSmlouva_id.ToString());
                    cislo = Smlouva.Cislo.ToString();
                    NavratovaAkce.CZakazka_id = Smlouva.CZakazka_id.ToString();
                    NavratovaAkce.CZamestnanec_id = Smlouva.CZamestnanec_id.ToString();
                    NavratovaAkce.CPobocka_id = Smlouva.CPobocka_id.ToString();
                }

                NavratovaAkce.PopisekDokladu = KodRealDokladu + ":" + cislo;
                NavratovaAkce.SazbaDph = "0";
                // Date and period are cleared on purpose here, unlike the calendar-row branch,
                // which fills both.
                NavratovaAkce.DatumUcPripadu = null;
                NavratovaAkce.Obdobi = null;
            }
            // A single calendar row: this is the only SO branch that takes an amount and a cost
            // centre from its records.
            if (Agenda_id.IndexOf("SO_RADEK_PK") > -1)
            {
                //PLATEBNI KALENDAR
                SmlouvyAObjednavky.cPlatebniKalendarRadek KalendarRadek = new SmlouvyAObjednavky.cPlatebniKalendarRadek(Session.Current.ID, Session.Current.CUcetniRok_id);
                KalendarRadek = (SmlouvyAObjednavky.cPlatebniKalendarRadek)KalendarRadek.ClientLoad(idPrvotnihoDokladu);
                KodRealDokladu = "SML";
                // Until a contract is found, the label number is the row ID with "|" and "/"
                // removed.
                string cislo = KalendarRadek.ID.ToString().Replace("|", "").Replace("/", "");
                SmlouvyAObjednavky.cPlatebniKalendar Kalendar;
                Kalendar = new SmlouvyAObjednavky.cPlatebniKalendar(Session.Current.ID);
                Kalendar = (SmlouvyAObjednavky.cPlatebniKalendar)Kalendar.ClientLoad(KalendarRadek.CPlatebniKalendar_id.ToString());

                castka_dokladu = 0;
                // A null row amount leaves the amount at zero.
                if (!KalendarRadek.Castka.IsNull) { castka_dokladu = KalendarRadek.Castka.ToDecimal(); }

                NavratovaAkce = new PodvojneUcetnictvi.ParametrProPredDoklady(idPrvotnihoDokladu, KalendarRadek.SQLObjectName, KodRealDokladu, castka_dokladu, true);

                if (!Kalendar.CSmlouva_id.IsNull)
                {
                    SmlouvyAObjednavky.cSmlouva Smlouva;
                    Smlouva = new SmlouvyAObjednavky.cSmlouva(Session.Current.ID);
                    Smlouva = (SmlouvyAObjednavky.cSmlouva)Smlouva.ClientLoad(Kalendar.CSmlouva_id.ToString());
                    cislo = Smlouva.Cislo.ToString();
                    NavratovaAkce.CZakazka_id = Smlouva.CZakazka_id.ToString();
                    NavratovaAkce.CZamestnanec_id = Smlouva.CZamestnanec_id.ToString();
                    NavratovaAkce.CPobocka_id = Smlouva.CPobocka_id.ToString();
                }

                NavratovaAkce.PopisekDokladu = KodRealDokladu + ":" + cislo;
                // The cost centre is taken from the calendar, so it is set even when the calendar
                // has no contract.
                NavratovaAkce.CStrediskoD_id = Kalendar.CStredisko_id.ToString();
                NavratovaAkce.SazbaDph = "0";
                NavratovaAkce.DatumUcPripadu = Enviroment.ServerInfo.Now.ToString();

                // The open period is the first cSoObdobi row with no closing value.
                DataTable dt = cBaseDataCommunication.VratTabulkuZSQL("cSoObdobi", Session.Current.ID, " uzavreno is null ");
                SmlouvyAObjednavky.cSoObdobi Obdobi = new SmlouvyAObjednavky.cSoObdobi(Session.Current.ID);
                if (dt.Rows.Count > 0)
                {
                    Obdobi = (SmlouvyAObjednavky.cSoObdobi)Obdobi.ClientLoad(dt.Rows[0]["id"].ToString());
                }
                else
                {
                    // With no open period row, the object is loaded by a newly generated Guid
                    // instead of a stored ID.
                    Obdobi = (SmlouvyAObjednavky.cSoObdobi)Obdobi.ClientLoad(Guid.NewGuid().ToString());
                }

                NavratovaAkce.CPlatba_id = cPlatba_id;

                // When the loaded period has no value, the user is told, but the result is still
                // returned with Obdobi unset.
                if (!Obdobi.Obdobi.IsNull) { NavratovaAkce.Obdobi = Obdobi.Obdobi.ToString(); }
                else
                {
                	  AvMessageBox.Show("Aktualní období neexistuje.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
           }
        // Reached by every branch except the billing-stage one; if no branch matched, this is
        // still the initial null.
        return NavratovaAkce;
    }
  }
}
