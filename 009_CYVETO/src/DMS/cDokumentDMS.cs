/*
 * Holds one stored document record and moves it between a data row and typed fields. ServerLoad
 * fills every field from the first row of the loaded data set, and ServerSave writes them back
 * into the empty row that FillEmpty provides. Each public property gates reads and writes by the
 * rights check for its column name. Load and save use the fields directly, so the rights checks
 * apply only to callers of the properties.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.DMS
{
    /// <summary>
    /// Record of a document filed in the document server: its server id (DmsID), name, type,
    /// delete flag ("A"/"N"), the main document it belongs to (CDokumentDMS_id, null for a main
    /// document) and its signature and time-stamp state.
    /// </summary>
    [Serializable]
    public class cDokumentDMS : SmallHistoricObject
    {
        /// <summary>
        /// Server-side id of the document; EloUtilsServer looks the container up by this value, so
        /// a wrong id makes its load throw InvalidOperationException.
        /// </summary>
        private DBGuid dmsID;
        private DBString typ;
        private DBString jmeno;
        private DBString deleted;
        /// <summary>
        /// EloUtilsServer.ParamProEdit tests IsNull here to choose between editing a main document
        /// and a supplementary one under its main record.
        /// </summary>
        private DBGuid cDokumentDMS_id;
        private DBString typRodice;
        private DBBool elektronickyPodpis;
        private DBBool casoveRazitko;
        private DBDateTime datumOdeslaniZadostiOcasoveRazitko;
        private DBDateTime datumDoruceniZadostiOcasoveRazitko;
        private DBDateTime datumObdrzeniCasovehoRazitka;

        public cDokumentDMS(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cDokumentDMS"; } }

        /// <summary>
        /// Every column is read through ToString, so each typed field is built from the string form
        /// of the stored value; a result table with no rows makes Rows[0] throw
        /// IndexOutOfRangeException.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.dmsID = row["dmsID"].ToString();
            this.typ = row["typ"].ToString();
            this.jmeno = row["jmeno"].ToString();
            this.deleted = row["deleted"].ToString();
            this.cDokumentDMS_id = row["cDokumentDMS_id"].ToString();
            this.typRodice = row["typRodice"].ToString();
            this.elektronickyPodpis = row["elektronickyPodpis"].ToString();
            this.casoveRazitko = row["casoveRazitko"].ToString();
            this.datumOdeslaniZadostiOcasoveRazitko = row["datumOdeslaniZadostiOcasoveRazitko"].ToString();
            this.datumDoruceniZadostiOcasoveRazitko = row["datumDoruceniZadostiOcasoveRazitko"].ToString();
            this.datumObdrzeniCasovehoRazitka = row["datumObdrzeniCasovehoRazitka"].ToString();
        }

        /// <summary>
        /// The id column is not written here, only the data columns, into the row that FillEmpty
        /// supplies; SaveDataSet then stores that data set.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["dmsID"] = this.dmsID.Value;
            row["typ"] = this.typ.Value;
            row["jmeno"] = this.jmeno.Value;
            row["deleted"] = this.deleted.Value;
            row["cDokumentDMS_id"] = this.cDokumentDMS_id.Value;
            row["typRodice"] = this.typRodice.Value;
            row["elektronickyPodpis"] = this.elektronickyPodpis.Value;
            row["casoveRazitko"] = this.casoveRazitko.Value;
            row["datumOdeslaniZadostiOcasoveRazitko"] = this.datumOdeslaniZadostiOcasoveRazitko.Value;
            row["datumDoruceniZadostiOcasoveRazitko"] = this.datumDoruceniZadostiOcasoveRazitko.Value;
            row["datumObdrzeniCasovehoRazitka"] = this.datumObdrzeniCasovehoRazitka.Value;
            this.SaveDataSet(ds);
        }

        /// <summary>Clears the signature and time-stamp flags and dates (the content is to change).</summary>
        public void VymazPriznakElPodpisuARazitka()
        {
            // These writes go through the properties, so without write rights on a column that
            // flag or date keeps its old value and no error is raised.
            ElektronickyPodpis = false;
            CasoveRazitko = false;
            DatumOdeslaniZadostiOcasoveRazitko = DBDateTime.Null;
            DatumDoruceniZadostiOcasoveRazitko = DBDateTime.Null;
            DatumObdrzeniCasovehoRazitka = DBDateTime.Null;
        }

        /// <summary>
        /// Every property follows one rule: a read without rights returns the type's AccessDeny
        /// value instead of the field, and a write without rights is dropped silently, so the
        /// setter alone does not tell a caller whether the value was kept.
        /// </summary>
        public DBGuid DmsID
        {
            get { return IsAccessRead("dmsID") ? dmsID : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("dmsID")) dmsID = value; }
        }

        public DBString Typ
        {
            get { return IsAccessRead("typ") ? typ : DBString.AccessDeny; }
            set { if (IsAccessWrite("typ")) typ = value; }
        }

        public DBString Jmeno
        {
            get { return IsAccessRead("jmeno") ? jmeno : DBString.AccessDeny; }
            set { if (IsAccessWrite("jmeno")) jmeno = value; }
        }

        public DBString Deleted
        {
            get { return IsAccessRead("deleted") ? deleted : DBString.AccessDeny; }
            set { if (IsAccessWrite("deleted")) deleted = value; }
        }

        public DBGuid CDokumentDMS_id
        {
            get { return IsAccessRead("cDokumentDMS_id") ? cDokumentDMS_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cDokumentDMS_id")) cDokumentDMS_id = value; }
        }

        public DBString TypRodice
        {
            get { return IsAccessRead("typRodice") ? typRodice : DBString.AccessDeny; }
            set { if (IsAccessWrite("typRodice")) typRodice = value; }
        }

        public DBBool ElektronickyPodpis
        {
            get { return IsAccessRead("elektronickyPodpis") ? elektronickyPodpis : DBBool.AccessDeny; }
            set { if (IsAccessWrite("elektronickyPodpis")) elektronickyPodpis = value; }
        }

        public DBBool CasoveRazitko
        {
            get { return IsAccessRead("casoveRazitko") ? casoveRazitko : DBBool.AccessDeny; }
            set { if (IsAccessWrite("casoveRazitko")) casoveRazitko = value; }
        }

        public DBDateTime DatumOdeslaniZadostiOcasoveRazitko
        {
            get { return IsAccessRead("datumOdeslaniZadostiOcasoveRazitko") ? datumOdeslaniZadostiOcasoveRazitko : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("datumOdeslaniZadostiOcasoveRazitko")) datumOdeslaniZadostiOcasoveRazitko = value; }
        }

        public DBDateTime DatumDoruceniZadostiOcasoveRazitko
        {
            get { return IsAccessRead("datumDoruceniZadostiOcasoveRazitko") ? datumDoruceniZadostiOcasoveRazitko : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("datumDoruceniZadostiOcasoveRazitko")) datumDoruceniZadostiOcasoveRazitko = value; }
        }

        public DBDateTime DatumObdrzeniCasovehoRazitka
        {
            get { return IsAccessRead("datumObdrzeniCasovehoRazitka") ? datumObdrzeniCasovehoRazitka : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("datumObdrzeniCasovehoRazitka")) datumObdrzeniCasovehoRazitka = value; }
        }

    }
}
