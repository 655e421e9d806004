/*
 * Four serializable entity classes (cInformacniDopis, cCil, cRidiciDokumentaceParametr,
 * cHarmonogram) each hold the columns of one database row in typed CYVETOFramework wrapper fields,
 * and two static proxy classes forward save calls to their Singl counterparts. An entity is filled
 * by ServerLoad(Guid), which takes the first row of the first table returned by the inherited
 * LoadDataset and converts each column through ToString into its field. ServerSave goes the other
 * way: it gets a row from FillEmpty, copies each field's Value into the column of the same name
 * and hands the DataSet to SaveDataSet. Public properties expose every field only through the
 * inherited IsAccessRead/IsAccessWrite checks, keyed by that same column name string. The proxies
 * choose at call time between CallProcedure.Invoke and a direct call on a new Singl instance,
 * based on CYVETO.Sys.AvTrace.OnlyOneProxy.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;
using System.Collections;
using CYVETO.EDS.Base;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Derives from cIsprofinAkceCommunication and keeps sixteen private fields, one per column.
    /// ServerLoad fills all sixteen plus ID. ServerSave writes the same sixteen columns but not id.
    /// </summary>
    [Serializable]
    public class cInformacniDopis : CYVETO.EDS.Base.cIsprofinAkceCommunication
    {
        /// <summary>
        /// Each field name is also the exact column name used in ServerLoad, ServerSave and the
        /// access-check strings of its property. Renaming a column means changing all three places,
        /// and a mismatch fails at run time, not at compile time.
        /// </summary>
        private CYVETOFramework.DBString poskytovatel;
        private CYVETOFramework.DBDateTime datum;
        private CYVETOFramework.DBString cisloJednaci;
        private CYVETOFramework.DBInt rok;
        private CYVETOFramework.DBString ucastnik;
        private CYVETOFramework.DBString titul;
        private CYVETOFramework.DBString projekt;
        private CYVETOFramework.DBString identifikacniCislo;
        private CYVETOFramework.DBDecimal castka;
        private CYVETOFramework.DBDateTime datumPodkladu;
        private CYVETOFramework.DBString podpis;
        private CYVETOFramework.DBGuid eRidiciDokumentace_id;
        private CYVETOFramework.DBGuid eKodyFunkceStatu_id_Titul;
        private CYVETOFramework.DBGuid eKodyFunkceStatu_id_Subtitul;
        private CYVETOFramework.DBGuid eProjekt_id;
        private CYVETOFramework.DBGuid eProjektUcastnik_id;

        /// <summary>
        /// No field is assigned here, so every field keeps its type's default until ServerLoad or a
        /// property setter sets it.
        /// </summary>
        public cInformacniDopis(CYVETOFramework.DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "_eInformacniDopis"; } }

        /// <summary>
        /// Reads Tables[0].Rows[0] with no row-count check. If LoadDataset returns no row, the
        /// first Rows[0] access throws IndexOutOfRangeException before any field changes.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // ID comes from the row's id column, not from the Guid argument, unlike cCil and
            // cHarmonogram. Each assignment relies on the target wrapper's implicit conversion
            // from string, and a DBNull column reaches it as an empty string, because
            // DBNull.ToString returns "".
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            poskytovatel = ds.Tables[0].Rows[0]["poskytovatel"].ToString();
            datum = ds.Tables[0].Rows[0]["datum"].ToString();
            cisloJednaci = ds.Tables[0].Rows[0]["cisloJednaci"].ToString();
            rok = ds.Tables[0].Rows[0]["rok"].ToString();
            ucastnik = ds.Tables[0].Rows[0]["ucastnik"].ToString();
            titul = ds.Tables[0].Rows[0]["titul"].ToString();
            projekt = ds.Tables[0].Rows[0]["projekt"].ToString();
            identifikacniCislo = ds.Tables[0].Rows[0]["identifikacniCislo"].ToString();
            // castka is a decimal round-tripped through its string form. The text ToString
            // produces for the column value is what the DBDecimal string conversion must accept.
            castka = ds.Tables[0].Rows[0]["castka"].ToString();
            datumPodkladu = ds.Tables[0].Rows[0]["datumPodkladu"].ToString();
            podpis = ds.Tables[0].Rows[0]["podpis"].ToString();
            eRidiciDokumentace_id = ds.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
            eKodyFunkceStatu_id_Titul = ds.Tables[0].Rows[0]["eKodyFunkceStatu_id_Titul"].ToString();
            eKodyFunkceStatu_id_Subtitul = ds.Tables[0].Rows[0]["eKodyFunkceStatu_id_Subtitul"].ToString();
            eProjekt_id = ds.Tables[0].Rows[0]["eProjekt_id"].ToString();
            eProjektUcastnik_id = ds.Tables[0].Rows[0]["eProjektUcastnik_id"].ToString();
        }

        /// <summary>
        /// The row comes from FillEmpty, so the code relies on FillEmpty providing at least one row
        /// in table 0. Columns are set from each field's Value, and the id column is never written
        /// here.
        /// </summary>
        public override void ServerSave()
        {
            // The row must be taken from this DataSetMain before the columns are set, and
            // SaveDataSet must run last. A column assigned after SaveDataSet would not be part of
            // the DataSet that was passed on.
            DataSetMain tabulkaData = FillEmpty();
            DataRow radekData = tabulkaData.Tables[0].Rows[0];
            radekData["poskytovatel"] = poskytovatel.Value;
            radekData["datum"] = datum.Value;
            radekData["cisloJednaci"] = cisloJednaci.Value;
            radekData["rok"] = rok.Value;
            radekData["ucastnik"] = ucastnik.Value;
            radekData["titul"] = titul.Value;
            radekData["projekt"] = projekt.Value;
            radekData["identifikacniCislo"] = identifikacniCislo.Value;
            radekData["castka"] = castka.Value;
            radekData["datumPodkladu"] = datumPodkladu.Value;
            radekData["podpis"] = podpis.Value;
            radekData["eRidiciDokumentace_id"] = eRidiciDokumentace_id.Value;
            radekData["eKodyFunkceStatu_id_Titul"] = eKodyFunkceStatu_id_Titul.Value;
            radekData["eKodyFunkceStatu_id_Subtitul"] = eKodyFunkceStatu_id_Subtitul.Value;
            radekData["eProjekt_id"] = eProjekt_id.Value;
            radekData["eProjektUcastnik_id"] = eProjektUcastnik_id.Value;
            this.SaveDataSet(tabulkaData);
        }

        #region Public properties

        /// <summary>
        /// Every property in this region follows one pattern. The getter returns the field only if
        /// IsAccessRead allows the column, and the setter stores the value only if IsAccessWrite
        /// allows it.
        /// </summary>
        public CYVETOFramework.DBString Poskytovatel
        {
            // A denied read returns the type's AccessDeny value instead of throwing. A caller that
            // must tell a real value from a denied one has to compare against DBString.AccessDeny
            // or check access first.
            get { if (this.IsAccessRead("poskytovatel")) return poskytovatel; else return CYVETOFramework.DBString.AccessDeny; }
            // A denied write is dropped silently: no exception and the field stays unchanged. A
            // later ServerSave then writes the old value for that column.
            set { if (this.IsAccessWrite("poskytovatel")) poskytovatel = value; }
        }

        public CYVETOFramework.DBDateTime Datum
        {
            get { if (this.IsAccessRead("datum")) return datum; else return CYVETOFramework.DBDateTime.AccessDeny; }
            set { if (this.IsAccessWrite("datum")) datum = value; }
        }

        public CYVETOFramework.DBString CisloJednaci
        {
            get { if (this.IsAccessRead("cisloJednaci")) return cisloJednaci; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("cisloJednaci")) cisloJednaci = value; }
        }

        public CYVETOFramework.DBInt Rok
        {
            get { if (this.IsAccessRead("rok")) return rok; else return CYVETOFramework.DBInt.AccessDeny; }
            set { if (this.IsAccessWrite("rok")) rok = value; }
        }

        public CYVETOFramework.DBString Ucastnik
        {
            get { if (this.IsAccessRead("ucastnik")) return ucastnik; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("ucastnik")) ucastnik = value; }
        }

        public CYVETOFramework.DBString Titul
        {
            get { if (this.IsAccessRead("titul")) return titul; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("titul")) titul = value; }
        }

        public CYVETOFramework.DBString Projekt
        {
            get { if (this.IsAccessRead("projekt")) return projekt; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("projekt")) projekt = value; }
        }

        public CYVETOFramework.DBString IdentifikacniCislo
        {
            get { if (this.IsAccessRead("identifikacniCislo")) return identifikacniCislo; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("identifikacniCislo")) identifikacniCislo = value; }
        }

        public CYVETOFramework.DBDecimal Castka
        {
            get { if (this.IsAccessRead("castka")) return castka; else return CYVETOFramework.DBDecimal.AccessDeny; }
            set { if (this.IsAccessWrite("castka")) castka = value; }
        }

        public CYVETOFramework.DBDateTime DatumPodkladu
        {
            get { if (this.IsAccessRead("datumPodkladu")) return datumPodkladu; else return CYVETOFramework.DBDateTime.AccessDeny; }
            set { if (this.IsAccessWrite("datumPodkladu")) datumPodkladu = value; }
        }

        public CYVETOFramework.DBString Podpis
        {
            get { if (this.IsAccessRead("podpis")) return podpis; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("podpis")) podpis = value; }
        }

        public CYVETOFramework.DBGuid ERidiciDokumentace_id
        {
            get { if (this.IsAccessRead("eRidiciDokumentace_id")) return eRidiciDokumentace_id; else return CYVETOFramework.DBGuid.AccessDeny; }
            set { if (this.IsAccessWrite("eRidiciDokumentace_id")) eRidiciDokumentace_id = value; }
        }

        public CYVETOFramework.DBGuid EKodyFunkceStatu_id_Titul
        {
            get { if (this.IsAccessRead("eKodyFunkceStatu_id_Titul")) return eKodyFunkceStatu_id_Titul; else return CYVETOFramework.DBGuid.AccessDeny; }
            set { if (this.IsAccessWrite("eKodyFunkceStatu_id_Titul")) eKodyFunkceStatu_id_Titul = value; }
        }

        public CYVETOFramework.DBGuid EKodyFunkceStatu_id_Subtitul
        {
            get { if (this.IsAccessRead("eKodyFunkceStatu_id_Subtitul")) return eKodyFunkceStatu_id_Subtitul; else return CYVETOFramework.DBGuid.AccessDeny; }
            set { if (this.IsAccessWrite("eKodyFunkceStatu_id_Subtitul")) eKodyFunkceStatu_id_Subtitul = value; }
        }

        public CYVETOFramework.DBGuid EProjekt_id
        {
            get { if (this.IsAccessRead("eProjekt_id")) return eProjekt_id; else return CYVETOFramework.DBGuid.AccessDeny; }
            set { if (this.IsAccessWrite("eProjekt_id")) eProjekt_id = value; }
        }

        public CYVETOFramework.DBGuid EProjektUcastnik_id
        {
            get { if (this.IsAccessRead("eProjektUcastnik_id")) return eProjektUcastnik_id; else return CYVETOFramework.DBGuid.AccessDeny; }
            set { if (this.IsAccessWrite("eProjektUcastnik_id")) eProjektUcastnik_id = value; }
        }

        #endregion  

    } // class attribut fields of table '_eInformacniDopis'
}

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Derives from cIsprofinPodAkceCommunication and adds only three fields. Its project column is
    /// read and written through the inherited EProjekt_ID member, not a field of this class.
    /// </summary>
    [Serializable]
    public class cCil : CYVETO.EDS.Base.cIsprofinPodAkceCommunication
    {
        private CYVETOFramework.DBInt poradoveCislo;
        private CYVETOFramework.DBString cil;
        private CYVETOFramework.DBInt lastVersion;

        public cCil(CYVETOFramework.DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "_eCil"; } }

        /// <summary>
        /// Unlike cInformacniDopis, fields are copied only when the result has exactly one row. ID
        /// is then set from the argument in every case.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // With zero rows, or more than one, no field is touched: a fresh object keeps its
            // defaults and a reused one keeps its old values. For example, loading a Guid with no
            // matching row gives an object whose ID is that Guid and whose other fields are
            // unchanged, and ServerSave would write those values out.
            if (ds.Tables[0].Rows.Count == 1)
            {
                poradoveCislo = ds.Tables[0].Rows[0]["poradoveCislo"].ToString();
                cil = ds.Tables[0].Rows[0]["cil"].ToString();
                // This value from the id column is overwritten by the assignment after the if
                // block.
                ID = ds.Tables[0].Rows[0]["id"].ToString();
                EProjekt_ID = ds.Tables[0].Rows[0]["eProjekt_ID"].ToString();
                lastVersion = ds.Tables[0].Rows[0]["lastVersion"].ToString();
            }
            // Runs whatever the row count, so after ServerLoad ID always equals the string passed
            // in, not the stored id.
            ID = Guid;
        }

        /// <summary>
        /// Writes four columns: the two own data fields, the inherited EProjekt_ID and lastVersion.
        /// </summary>
        public override void ServerSave()
        {
            // Changes the field itself, not only the outgoing row, so after a save the Cil
            // property reads "" where it was null. No other field in this file gets this
            // substitution.
            if (cil.IsNull) cil = "";

            DataSetMain tabulkaData = FillEmpty();
            DataRow radekData = tabulkaData.Tables[0].Rows[0];
            radekData["poradoveCislo"] = poradoveCislo.Value;
            radekData["cil"] = cil.Value;
            radekData["eProjekt_ID"] = EProjekt_ID.Value;
            // lastVersion is written back exactly as loaded or set; nothing in this method changes
            // it.
            radekData["lastVersion"] = lastVersion.Value;
            this.SaveDataSet(tabulkaData);
        }

        #region Public properties

        public CYVETOFramework.DBInt PoradoveCislo
        {
            get { if (this.IsAccessRead("poradoveCislo")) return poradoveCislo; else return CYVETOFramework.DBInt.AccessDeny; }
            set { if (this.IsAccessWrite("poradoveCislo")) poradoveCislo = value; }
        }

        public CYVETOFramework.DBString Cil
        {
            get { if (this.IsAccessRead("cil")) return cil; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("cil")) cil = value; }
        }

        public CYVETOFramework.DBInt LastVersion
        {
            get { if (this.IsAccessRead("lastVersion")) return lastVersion; else return CYVETOFramework.DBInt.AccessDeny; }
            set { if (this.IsAccessWrite("lastVersion")) lastVersion = value; }
        }

        #endregion  

    } // class attribut fields of table '_eCil'
}

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Derives from cIsprofinCommunication rather than the PodAkce base, and uses no inherited
    /// EProjekt_ID. Its only Guid column is eRidiciDokumentace_id, which it holds as its own field.
    /// </summary>
    [Serializable]
    public class cRidiciDokumentaceParametr : CYVETO.EDS.Base.cIsprofinCommunication
    {
        private CYVETOFramework.DBString parametrNazev;
        private CYVETOFramework.DBString mernaJednotka;
        private CYVETOFramework.DBString mernaJednotkaSkutecne;
        /// <summary>
        /// hodnota, hodnotaSkutecne, minHodnota and maxHodnota are separate decimal columns. No
        /// code in this class compares them or checks one against the range of the others.
        /// </summary>
        private CYVETOFramework.DBDecimal hodnota;
        private CYVETOFramework.DBDecimal hodnotaSkutecne;
        private CYVETOFramework.DBString zavaznost;
        private CYVETOFramework.DBDecimal minHodnota;
        private CYVETOFramework.DBDecimal maxHodnota;
        private CYVETOFramework.DBString hodnotaVyhovuje;
        private CYVETOFramework.DBString mernaJednotkaVyhovuje;
        private CYVETOFramework.DBGuid eRidiciDokumentace_id;
        private CYVETOFramework.DBInt poradoveCislo;

        public cRidiciDokumentaceParametr(CYVETOFramework.DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "_eRidiciDokumentaceParametr"; } }

        /// <summary>
        /// Same shape as cInformacniDopis: no row-count check, so an empty result throws at
        /// Rows[0]. ID is taken from the row's id column rather than the argument.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            parametrNazev = ds.Tables[0].Rows[0]["parametrNazev"].ToString();
            mernaJednotka = ds.Tables[0].Rows[0]["mernaJednotka"].ToString();
            mernaJednotkaSkutecne = ds.Tables[0].Rows[0]["mernaJednotkaSkutecne"].ToString();
            hodnota = ds.Tables[0].Rows[0]["hodnota"].ToString();
            hodnotaSkutecne = ds.Tables[0].Rows[0]["hodnotaSkutecne"].ToString();
            zavaznost = ds.Tables[0].Rows[0]["zavaznost"].ToString();
            minHodnota = ds.Tables[0].Rows[0]["minHodnota"].ToString();
            maxHodnota = ds.Tables[0].Rows[0]["maxHodnota"].ToString();
            hodnotaVyhovuje = ds.Tables[0].Rows[0]["hodnotaVyhovuje"].ToString();
            mernaJednotkaVyhovuje = ds.Tables[0].Rows[0]["mernaJednotkaVyhovuje"].ToString();
            poradoveCislo = ds.Tables[0].Rows[0]["poradoveCislo"].ToString();
            eRidiciDokumentace_id = ds.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
        }

        /// <summary>
        /// Writes all twelve own fields. The id column is not assigned, just as in
        /// cInformacniDopis.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain tabulkaData = FillEmpty();
            DataRow radekData = tabulkaData.Tables[0].Rows[0];
            radekData["parametrNazev"] = parametrNazev.Value;
            radekData["mernaJednotka"] = mernaJednotka.Value;
            radekData["mernaJednotkaSkutecne"] = mernaJednotkaSkutecne.Value;
            radekData["hodnota"] = hodnota.Value;
            radekData["hodnotaSkutecne"] = hodnotaSkutecne.Value;
            radekData["zavaznost"] = zavaznost.Value;
            radekData["minHodnota"] = minHodnota.Value;
            radekData["maxHodnota"] = maxHodnota.Value;
            radekData["hodnotaVyhovuje"] = hodnotaVyhovuje.Value;
            radekData["mernaJednotkaVyhovuje"] = mernaJednotkaVyhovuje.Value;
            radekData["poradoveCislo"] = poradoveCislo.Value;
            radekData["eRidiciDokumentace_id"] = eRidiciDokumentace_id.Value;
            this.SaveDataSet(tabulkaData);
        }

        #region Public properties

        public CYVETOFramework.DBString ParametrNazev
        {
            get { if (this.IsAccessRead("parametrNazev")) return parametrNazev; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("parametrNazev")) parametrNazev = value; }
        }

        public CYVETOFramework.DBString MernaJednotka
        {
            get { if (this.IsAccessRead("mernaJednotka")) return mernaJednotka; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("mernaJednotka")) mernaJednotka = value; }
        }

        public CYVETOFramework.DBString MernaJednotkaSkutecne
        {
            get { if (this.IsAccessRead("mernaJednotkaSkutecne")) return mernaJednotkaSkutecne; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("mernaJednotkaSkutecne")) mernaJednotkaSkutecne = value; }
        }

        public CYVETOFramework.DBDecimal Hodnota
        {
            get { if (this.IsAccessRead("hodnota")) return hodnota; else return CYVETOFramework.DBDecimal.AccessDeny; }
            set { if (this.IsAccessWrite("hodnota")) hodnota = value; }
        }

        public CYVETOFramework.DBDecimal HodnotaSkutecne
        {
            get { if (this.IsAccessRead("hodnotaSkutecne")) return hodnotaSkutecne; else return CYVETOFramework.DBDecimal.AccessDeny; }
            set { if (this.IsAccessWrite("hodnotaSkutecne")) hodnotaSkutecne = value; }
        }

        public CYVETOFramework.DBString Zavaznost
        {
            get { if (this.IsAccessRead("zavaznost")) return zavaznost; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("zavaznost")) zavaznost = value; }
        }

        public CYVETOFramework.DBDecimal MinHodnota
        {
            get { if (this.IsAccessRead("minHodnota")) return minHodnota; else return CYVETOFramework.DBDecimal.AccessDeny; }
            set { if (this.IsAccessWrite("minHodnota")) minHodnota = value; }
        }

        public CYVETOFramework.DBDecimal MaxHodnota
        {
            get { if (this.IsAccessRead("maxHodnota")) return maxHodnota; else return CYVETOFramework.DBDecimal.AccessDeny; }
            set { if (this.IsAccessWrite("maxHodnota")) maxHodnota = value; }
        }

        public CYVETOFramework.DBString HodnotaVyhovuje
        {
            get { if (this.IsAccessRead("hodnotaVyhovuje")) return hodnotaVyhovuje; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("hodnotaVyhovuje")) hodnotaVyhovuje = value; }
        }

        public CYVETOFramework.DBString MernaJednotkaVyhovuje
        {
            get { if (this.IsAccessRead("mernaJednotkaVyhovuje")) return mernaJednotkaVyhovuje; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("mernaJednotkaVyhovuje")) mernaJednotkaVyhovuje = value; }
        }

        public CYVETOFramework.DBGuid ERidiciDokumentace_id
        {
            get { if (this.IsAccessRead("eRidiciDokumentace_id")) return eRidiciDokumentace_id; else return CYVETOFramework.DBGuid.AccessDeny; }
            set { if (this.IsAccessWrite("eRidiciDokumentace_id")) eRidiciDokumentace_id = value; }
        }

        public CYVETOFramework.DBInt PoradoveCislo
        {
            get { if (this.IsAccessRead("poradoveCislo")) return poradoveCislo; else return CYVETOFramework.DBInt.AccessDeny; }
            set { if (this.IsAccessWrite("poradoveCislo")) poradoveCislo = value; }
        }

        #endregion  

    } // class attribut fields of table '_eRidiciDokumentaceParametr'
}

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Derives from cIsprofinPodAkceCommunication with eight own fields. It also loads and saves
    /// two inherited members, EProjekt_ID and Kamarad_id, which have no property in this class.
    /// </summary>
    [Serializable]
    public class cHarmonogram : CYVETO.EDS.Base.cIsprofinPodAkceCommunication
    {
        private CYVETOFramework.DBGuid eKodyHarmonogram_id;
        private CYVETOFramework.DBInt poradoveCislo;
        private CYVETOFramework.DBDateTime datumZahajeni;
        private CYVETOFramework.DBDateTime datumUkonceni;
        private CYVETOFramework.DBString zavaznostDatumZahajeni;
        private CYVETOFramework.DBString zavaznostDatumUkonceni;
        private CYVETOFramework.DBString poznamka;
        private CYVETOFramework.DBInt lastVersion;

        public cHarmonogram(CYVETOFramework.DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "_eHarmonogram"; } }

        /// <summary>
        /// Same guard as in cCil: columns are copied only for exactly one row, and ID is forced to
        /// the argument afterwards.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            if (ds.Tables[0].Rows.Count == 1)
            {
                // The column is read here as "eProjekt_id". ServerSave writes it under the same
                // name.
                EProjekt_ID = ds.Tables[0].Rows[0]["eProjekt_id"].ToString();
                eKodyHarmonogram_id = ds.Tables[0].Rows[0]["eKodyHarmonogram_id"].ToString();
                poradoveCislo = ds.Tables[0].Rows[0]["poradoveCislo"].ToString();
                datumZahajeni = ds.Tables[0].Rows[0]["datumZahajeni"].ToString();
                datumUkonceni = ds.Tables[0].Rows[0]["datumUkonceni"].ToString();
                zavaznostDatumZahajeni = ds.Tables[0].Rows[0]["zavaznostDatumZahajeni"].ToString();
                zavaznostDatumUkonceni = ds.Tables[0].Rows[0]["zavaznostDatumUkonceni"].ToString();
                poznamka = ds.Tables[0].Rows[0]["poznamka"].ToString();
                // Kamarad_id is an inherited member. It is round-tripped through ServerLoad and
                // ServerSave like the local fields.
                Kamarad_id = ds.Tables[0].Rows[0]["kamarad_id"].ToString();
                lastVersion = ds.Tables[0].Rows[0]["lastVersion"].ToString();
                // This value from the ID column is overwritten by the assignment after the if
                // block.
                ID = ds.Tables[0].Rows[0]["ID"].ToString();
            }
            // Runs whatever the row count, so a missing row gives an object with this ID and
            // unchanged fields.
            ID = Guid;
        }

        /// <summary>
        /// Writes ten columns, including the two inherited ones. Unlike cCil, no null value is
        /// replaced before the fields' Values are copied, so a null poznamka is passed through as
        /// its Value.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain tabulkaData = FillEmpty();
            DataRow radekData = tabulkaData.Tables[0].Rows[0];
            radekData["eProjekt_id"] = EProjekt_ID.Value;
            radekData["eKodyHarmonogram_id"] = eKodyHarmonogram_id.Value;
            radekData["poradoveCislo"] = poradoveCislo.Value;
            radekData["datumZahajeni"] = datumZahajeni.Value;
            radekData["datumUkonceni"] = datumUkonceni.Value;
            radekData["zavaznostDatumZahajeni"] = zavaznostDatumZahajeni.Value;
            radekData["zavaznostDatumUkonceni"] = zavaznostDatumUkonceni.Value;
            radekData["poznamka"] = poznamka.Value;
            radekData["kamarad_id"] = Kamarad_id.Value;
            radekData["lastVersion"] = lastVersion.Value;
            this.SaveDataSet(tabulkaData);
        }
        #region Public properties

        /// <summary>
        /// Properties cover only the eight own fields. EProjekt_ID and Kamarad_id are reached
        /// through the base class.
        /// </summary>
        public CYVETOFramework.DBGuid EKodyHarmonogram_id
        {
            get { if (this.IsAccessRead("eKodyHarmonogram_id")) return eKodyHarmonogram_id; else return CYVETOFramework.DBGuid.AccessDeny; }
            set { if (this.IsAccessWrite("eKodyHarmonogram_id")) eKodyHarmonogram_id = value; }
        }

        public CYVETOFramework.DBInt PoradoveCislo
        {
            get { if (this.IsAccessRead("poradoveCislo")) return poradoveCislo; else return CYVETOFramework.DBInt.AccessDeny; }
            set { if (this.IsAccessWrite("poradoveCislo")) poradoveCislo = value; }
        }

        public CYVETOFramework.DBDateTime DatumZahajeni
        {
            get { if (this.IsAccessRead("datumZahajeni")) return datumZahajeni; else return CYVETOFramework.DBDateTime.AccessDeny; }
            set { if (this.IsAccessWrite("datumZahajeni")) datumZahajeni = value; }
        }

        public CYVETOFramework.DBDateTime DatumUkonceni
        {
            get { if (this.IsAccessRead("datumUkonceni")) return datumUkonceni; else return CYVETOFramework.DBDateTime.AccessDeny; }
            set { if (this.IsAccessWrite("datumUkonceni")) datumUkonceni = value; }
        }

        public CYVETOFramework.DBString ZavaznostDatumZahajeni
        {
            get { if (this.IsAccessRead("zavaznostDatumZahajeni")) return zavaznostDatumZahajeni; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("zavaznostDatumZahajeni")) zavaznostDatumZahajeni = value; }
        }

        public CYVETOFramework.DBString ZavaznostDatumUkonceni
        {
            get { if (this.IsAccessRead("zavaznostDatumUkonceni")) return zavaznostDatumUkonceni; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("zavaznostDatumUkonceni")) zavaznostDatumUkonceni = value; }
        }

        public CYVETOFramework.DBString Poznamka
        {
            get { if (this.IsAccessRead("poznamka")) return poznamka; else return CYVETOFramework.DBString.AccessDeny; }
            set { if (this.IsAccessWrite("poznamka")) poznamka = value; }
        }
        public CYVETOFramework.DBInt LastVersion
        {
            get { if (this.IsAccessRead("lastVersion")) return lastVersion; else return CYVETOFramework.DBInt.AccessDeny; }
            set { if (this.IsAccessWrite("lastVersion")) lastVersion = value; }
        }

        #endregion  

    } // class attribut fields of table '_eHarmonogram'
}

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// Static forwarder: callers use it instead of creating cLimitPrikazSingl themselves, and the
	/// OnlyOneProxy flag decides how the call is routed.
	/// </summary>
	public class cLimitPrikazSingl_Proxy
	{
		/// <summary>
		/// Passes the header object, the row array and the ArrayList through unchanged, and returns
		/// whatever string the target method returns.
		/// </summary>
		public static string UlozLimitPrikaz(CYVETO.EDS.Akce.cLimitPrikaz _cLimitPrikaz, CYVETO.EDS.Akce.cLimitPrikazRadek[] pole_Bilance, System.Collections.ArrayList array_smazaneRadky)
		{
			// The method is named by a string and the arguments are packed into an object[] in
			// declaration order. The compiler does not check either, so both must stay in step
			// with cLimitPrikazSingl.UlozLimitPrikaz. The result is cast to string: a null result
			// passes, and any other type throws InvalidCastException.
			if (CYVETO.Sys.AvTrace.OnlyOneProxy) return (string)CYVETO.CYVETOFramework.CallProcedure.Invoke(typeof(CYVETO.EDS.Akce.cLimitPrikazSingl), "UlozLimitPrikaz", new object[]{_cLimitPrikaz, pole_Bilance, array_smazaneRadky});
			else
			{
				// On this path a new cLimitPrikazSingl is created for each call, so no instance
				// state carries over from one call to the next.
				CYVETO.EDS.Akce.cLimitPrikazSingl _y = new CYVETO.EDS.Akce.cLimitPrikazSingl();
				return _y.UlozLimitPrikaz(_cLimitPrikaz, pole_Bilance, array_smazaneRadky);
			}
		}
	} // cLimitPrikazSingl_Proxy
} // Namespace

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// Static forwarder for two cRidiciDokumentaceSingl methods. Both use the same OnlyOneProxy
	/// switch as cLimitPrikazSingl_Proxy.
	/// </summary>
	public class cRidiciDokumentaceSingl_Proxy
	{
		/// <summary>
		/// Takes the project, the document, its identification object and five arrays, and hands
		/// all eight to the target in the same order.
		/// </summary>
		public static string UlozRidiciDokumentaci(CYVETO.EDS.Akce.cProjekt _cProjekt, CYVETO.EDS.Akce.cRidiciDokumentace _cRidiciDokumentace, CYVETO.EDS.Akce.cRidiciDokumentaceIdentifikace _cRidiciDokumentaceIdentifikace, CYVETO.EDS.Akce.cRidiciDokumentaceCil[] pole_Cil, CYVETO.EDS.Akce.cRidiciDokumentaceIndikator[] pole_Identifikator, CYVETO.EDS.Akce.cRidiciDokumentaceParametr[] pole_Parametr, CYVETO.EDS.Akce.cRidiciDokumentaceTerminy[] pole_Termin, CYVETO.EDS.Akce.cRidiciDokumentaceBilance[] pole_Bilance)
		{
			// The eight-element object[] must match the parameter order of
			// cRidiciDokumentaceSingl.UlozRidiciDokumentaci exactly. Swapping two arrays of
			// different element types would only fail at run time, or be misrouted if the types
			// line up. The result is cast to string as in UlozLimitPrikaz.
			if (CYVETO.Sys.AvTrace.OnlyOneProxy) return (string)CYVETO.CYVETOFramework.CallProcedure.Invoke(typeof(CYVETO.EDS.Akce.cRidiciDokumentaceSingl), "UlozRidiciDokumentaci", new object[]{_cProjekt, _cRidiciDokumentace, _cRidiciDokumentaceIdentifikace, pole_Cil, pole_Identifikator, pole_Parametr, pole_Termin, pole_Bilance});
			else
			{
				// Each call gets a new cRidiciDokumentaceSingl, so the two methods of this proxy
				// share no instance.
				CYVETO.EDS.Akce.cRidiciDokumentaceSingl _y = new CYVETO.EDS.Akce.cRidiciDokumentaceSingl();
				return _y.UlozRidiciDokumentaci(_cProjekt, _cRidiciDokumentace, _cRidiciDokumentaceIdentifikace, pole_Cil, pole_Identifikator, pole_Parametr, pole_Termin, pole_Bilance);
			}
		}
		/// <summary>
		/// Argument order here is the document first, then the project, the reverse of
		/// UlozRidiciDokumentaci. The object[] below keeps that same order.
		/// </summary>
		public static void OpravDatumSchvaleni(CYVETO.EDS.Akce.cRidiciDokumentace _cRidiciDokumentace, CYVETO.EDS.Akce.cProjekt _cProjekt)
		{
			// Any value returned by Invoke is discarded, since this method returns void.
			if (CYVETO.Sys.AvTrace.OnlyOneProxy) CYVETO.CYVETOFramework.CallProcedure.Invoke(typeof(CYVETO.EDS.Akce.cRidiciDokumentaceSingl), "OpravDatumSchvaleni", new object[]{_cRidiciDokumentace, _cProjekt});
			else
			{
				// Direct path used when OnlyOneProxy is false: a new instance is created and the
				// method called with the arguments in the same order.
				CYVETO.EDS.Akce.cRidiciDokumentaceSingl _y = new CYVETO.EDS.Akce.cRidiciDokumentaceSingl();
				_y.OpravDatumSchvaleni(_cRidiciDokumentace, _cProjekt);
			}
		}
	} // cRidiciDokumentaceSingl_Proxy
} // Namespace
