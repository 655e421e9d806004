/*
 * Holds the state of one document as a set of settable properties: identifiers, amounts and
 * exchange-rate data, periods, ids of accounts, centres and linked rows, and four row tables. The
 * constructor fixes the document id, object name, code, amount and payment flag, and copies the id
 * into the refresh id. Everything else is filled in later through properties. Setting
 * PopisekDokladu also derives the pairing string once, if none is set yet. SmimSeUlozit raises
 * PreUlozenimEvent so that any subscriber can veto a save by setting Cancel.
 */
using System;
using System.Data;
using System.ComponentModel;
using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi
{
    /// <summary>
    /// Apart from the pairing string, every property stores and returns its field unchanged with no
    /// validation, so callers must set the values they later read.
    /// </summary>
    public class ParametrProPredDoklady
    {
        #region Pole

        /// <summary>
        /// Row tables exposed as RadkyPK, RadkyOBJ, RadkyZAD and RadkySFE. They stay null until a
        /// caller assigns them, and this class never reads them.
        /// </summary>
        private DataTable radkyPK;
        private DataTable radkyOBJ;
        private DataTable radkyZAD;
        private DataTable radkySFE;

        private string poznamka;
        
        private string stavPrvDokladu;
        private DBDateTime datumPlneniFA;
        private int stavZP = 0;

        private string idDokladu;
        private string popisekDokladu;
        private decimal castkaPKR;
        private decimal castkaZP;
        private decimal castka;
        private decimal castaCM;
        private decimal kurz;
        /// <summary>
        /// Guid.Empty until a currency is assigned through CMena_id.
        /// </summary>
        private System.Guid cMena_id;
        private DBDateTime datumKurzu;
        private bool nastavitCastkuPKR;
        /// <summary>
        /// Taken from the constructor's jePlatebni argument and can be changed later through
        /// Platebni.
        /// </summary>
        private bool platebni;
        private string objectName;
        private string kodDokladu;

        //indikator toho, zda je okno jen pro cteni
        private bool isAgendaReadOnly = false;

        //parovani
        private string parovani;

        //data, ktera se rozdeluji
        private string cUcel_id;
        private string cZakazka_id;
        private string cUcetMD_id;
        private string cUcetD_id;
        private string cStrediskoMD_id;
        private string cStrediskoD_id;
        private string cPobocka_id;
        private string cPlatbaStav;
        private string cPlatba_id;
        private string sazbaDph;
        private string cZamestnanec_id;
        private string cBankovniVypisRadek_id;
        private string cSmlouvaFakturacniEtapa_id;
        private string cPlatebniKalendarRadek_id;
        private string cObjednavkaRadek_id;
        private string cZadankaRadek_id;
        
        //datum pro kalkulaci kurzu
        private DBDateTime datumUcPripadu;

        //obdobi, oznacuje mesic
        private string obdobi;
        //obdobi, oznacuje mesic,kdy se naskladni
        private string obdobiNastrel;

        //obdobi, kterem se prejima faktura nebo vydava platba, vyfluje se v Informacich
        private string obdobiInfo;

        //pouziva se pri navratu do agendy, kdyz se refreshuje grid, tak se musi vedet
        //v jakem KD se dana faktura vyskytla, u PD se v promennych drzi jak idDokladu
        //z hlavicky, tak idDokladu platebniho kalendare
        private string idProRefresh;

        #endregion

        #region konstruktor

        public ParametrProPredDoklady(string idDokladu, string objectName, string kodDokladu, decimal castka, bool jePlatebni)
        {
            // Only these five values are supplied up front. Amounts such as CastkaPKR, CastkaZP,
            // CastaCM and Kurz stay 0, and strings stay null, until set.
            this.idDokladu = idDokladu;
            this.objectName = objectName;
            this.kodDokladu = kodDokladu;
            this.castka = castka;
            this.platebni = jePlatebni;

            // The refresh id starts equal to the document id but is separate afterwards: assigning
            // IDDokladu does not update it, so a different refresh id must be set through
            // IdProRefresh.
            this.idProRefresh = this.idDokladu;
        }

        #endregion

        #region public vlastnosti

        public DataTable RadkyPK
        {
            get { return radkyPK; }
            set { radkyPK = value; }
        }

        public DataTable RadkyOBJ
        {
            get { return radkyOBJ; }
            set { radkyOBJ = value; }
        }

        public DataTable RadkyZAD
        {
            get { return radkyZAD; }
            set { radkyZAD = value; }
        }

        public DataTable RadkySFE
        {
            get { return radkySFE; }
            set { radkySFE = value; }
        }

        public string Poznamka
        {
            get { return poznamka; }
            set { poznamka = value; }
        }

        public string StavPrvDokladu
        {
            get { return stavPrvDokladu; }
            set { stavPrvDokladu = value; }
        }

        public DBDateTime DatumPlneniFA
        {
            get { return datumPlneniFA; }
            set { datumPlneniFA = value; }
        }

        public int StavZP
        {
            get { return stavZP; }
            set { stavZP = value; }
        }

        public string IDDokladu
        {
            get { return idDokladu; }
            set { idDokladu = value; }
        }

        public string PopisekDokladu
        {
            get { return popisekDokladu; }
            set 
            { 
                popisekDokladu = value;
                // The pairing string is derived only while parovani is still null. The first
                // description wins, and assigning Parovani beforehand suppresses this step.
                // Slashes are stripped, so "A/12/3" becomes "A123". A null value while parovani is
                // null throws NullReferenceException from ToString.
                if (parovani == null)
                    parovani = popisekDokladu.ToString().Replace("/", "");
            }
        }

        public decimal CastkaPKR
        {
            get { return castkaPKR; }
            set { castkaPKR = value; }
        }

        public decimal CastkaZP
        {
            get { return castkaZP; }
            set { castkaZP = value; }
        }

        public decimal Castka
        {
            get { return castka; }
            set { castka = value; }
        }

        public decimal CastaCM
        {
            get { return castaCM; }
            set { castaCM = value; }
        }

        public decimal Kurz
        {
            get { return kurz; }
            set { kurz = value; }
        }

        public Guid CMena_id
        {
            get { return cMena_id; }
            set { cMena_id = value; }
        }

        public DBDateTime DatumKurzu
        {
            get { return datumKurzu; }
            set { datumKurzu = value; }
        }

        public bool NastavitCastkuPKR
        {
            get { return nastavitCastkuPKR; }
            set { nastavitCastkuPKR = value; }
        }

        public bool Platebni
        {
            get { return platebni; }
            set { platebni = value; }
        }

        public string ObjectName
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public string KodDokladu
        {
            get { return kodDokladu; }
            set { kodDokladu = value; }
        }

        /// <summary>
        /// Assigning a value here before PopisekDokladu stops that setter from deriving one.
        /// Assigning null lets the next description derive it again.
        /// </summary>
        public string Parovani
        {
            get { return parovani; }
            set { parovani = value; }
        }

        public string CUcel_id
        {
            get { return cUcel_id; }
            set { cUcel_id = value; }
        }

        public string CZakazka_id
        {
            get { return cZakazka_id; }
            set { cZakazka_id = value; }
        }

        public string CUcetMD_id
        {
            get { return cUcetMD_id; }
            set { cUcetMD_id = value; }
        }

        public string CUcetD_id
        {
            get { return cUcetD_id; }
            set { cUcetD_id = value; }
        }

        public string CStrediskoMD_id
        {
            get { return cStrediskoMD_id; }
            set { cStrediskoMD_id = value; }
        }

        public string CStrediskoD_id
        {
            get { return cStrediskoD_id; }
            set { cStrediskoD_id = value; }
        }

        public string CPobocka_id
        {
            get { return cPobocka_id; }
            set { cPobocka_id = value; }
        }

        public string CPlatbaStav
        {
            get { return cPlatbaStav; }
            set { cPlatbaStav = value; }
        }

        public string CPlatba_id
        {
            get { return cPlatba_id; }
            set { cPlatba_id = value; }
        }

        public string SazbaDph
        {
            get { return sazbaDph; }
            set { sazbaDph = value; }
        }

        public string CZamestnanec_id
        {
            get { return cZamestnanec_id; }
            set { cZamestnanec_id = value; }
        }

        public string CBankovniVypisRadek_id
        {
            get { return cBankovniVypisRadek_id; }
            set { cBankovniVypisRadek_id = value; }
        }

        public string CSmlouvaFakturacniEtapa_id
        {
            get { return cSmlouvaFakturacniEtapa_id; }
            set { cSmlouvaFakturacniEtapa_id = value; }
        }

        public string CPlatebniKalendarRadek_id
        {
            get { return cPlatebniKalendarRadek_id; }
            set { cPlatebniKalendarRadek_id = value; }
        }

        public string CObjednavkaRadek_id
        {
            get { return cObjednavkaRadek_id; }
            set { cObjednavkaRadek_id = value; }
        }

        public string CZadankaRadek_id
        {
            get { return cZadankaRadek_id; }
            set { cZadankaRadek_id = value; }
        }

        public DBDateTime DatumUcPripadu
        {
            get { return datumUcPripadu; }
            set { datumUcPripadu = value; }
        }

        public string Obdobi
        {
            get { return obdobi; }
            set { obdobi = value; }
        }

        public string ObdobiNastrel
        {
            get { return obdobiNastrel; }
            set { obdobiNastrel = value; }
        }

        /// <summary>
        /// Starts false. The class only stores this flag and does nothing with it itself.
        /// </summary>
        public bool IsAgendaReadOnly
        {
            get { return isAgendaReadOnly; }
            set { isAgendaReadOnly = value; }
        }

        public string ObdobiInfo
        {
            get { return obdobiInfo; }
            set { obdobiInfo = value; }
        }

        public string IdProRefresh
        {
            get { return idProRefresh; }
            set { idProRefresh = value; }
        }
        #endregion

        /// <summary>
        /// Starts true, unlike the other flags, so IsPripojDokladReady reads true until something
        /// sets it to false.
        /// </summary>
        private bool isPripojDokladReady = true;
        public bool IsPripojDokladReady
        {
            get { return isPripojDokladReady; }
            set { isPripojDokladReady = value; }
        }

        #region public metody

        /// <summary>
        /// Metoda, ktera vyvola udalost zda se muze ulozit doklad a vraci true nebo false. POkud se ma ulozit vraci true.
        /// </summary>
        /// <returns></returns>
        public bool SmimSeUlozit()
        {
            // With no subscriber the save is allowed.
            bool result = true;

            if (PreUlozenimEvent != null)
            {
                // All handlers of the multicast event share one args object, so the result
                // reflects Cancel as the last handler left it. A later handler can therefore clear
                // a veto set by an earlier one.
                CancelEventArgs evt = new CancelEventArgs();
                PreUlozenimEvent(this, evt);

                if (evt.Cancel)
                    result = false;
            }

            return result;
        }

        /// <summary>
        /// Raised only from SmimSeUlozit. Handlers block the save by setting Cancel to true.
        /// </summary>
        public event CancelEventHandler PreUlozenimEvent;

        #endregion
    }
}
