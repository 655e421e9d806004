/*
 * Holds one cash document of the SQL object cPoDoklad and maps its nineteen columns and the id
 * between a database row and typed fields. ServerLoad fills every field from row 0 of table 0 that
 * LoadDataset returns. ServerSave writes all nineteen into the row that FillEmpty prepares, and
 * SaveDataSet then stores it, so a column added to one method must also be added to the other. The
 * public properties guard each field with IsAccessRead and IsAccessWrite keyed on the column name,
 * while the server methods work on the fields directly.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.Pokladna
{
    /// <summary>
    /// Cash document (receipt or expense voucher) of a cash desk, with the texts printed on it; a cancelling document points to the cancelled one (CPoDoklad_storno_id).
    /// </summary>
    [Serializable]
    public class cPoDoklad : SmallHistoricObject
    {
        /// <summary>
        /// cPokladna_id and cPoObdobi_id are stored independently. Nothing here checks that the
        /// period belongs to the same cash desk, even though cPoObdobi keeps its own cPokladna_id.
        /// </summary>
        private DBGuid cPokladna_id;
        private DBGuid cPoObdobi_id;
        private DBGuid cDruhPoDokladu_id;
        /// <summary>
        /// This field is loaded and saved like any other. The class neither fills it nor checks
        /// that it points to an existing cPoDoklad.
        /// </summary>
        private DBGuid cPoDoklad_storno_id;
        /// <summary>
        /// Neither document number is generated here; both are saved exactly as the caller set
        /// them.
        /// </summary>
        private DBString cisloDokladu;
        private DBString cisloPoDokladu;
        private DBDateTime datumVystaveni;
        private DBDateTime datumKnihovani;
        private DBString ucelPlatby;
        /// <summary>
        /// castkaCelkem and castkaCelkemCM are independent fields. ServerSave stores both as given
        /// and does not derive one from the other.
        /// </summary>
        private DBDecimal castkaCelkem;
        private DBDecimal castkaCelkemCM;
        private DBGuid cUzivatel_id;
        private DBGuid cZamestnanec_id;
        /// <summary>
        /// The tisk_ fields are stored in their own columns. This class does not fill them from
        /// cZamestnanec_id or any other link, so they keep whatever the caller last set.
        /// </summary>
        private DBString tisk_prilohy;
        private DBGuid tisk_cZamestnanec_id;
        private DBString tisk_jmenoPrijmeni;
        private DBString tisk_nazevFirmy;
        private DBString tisk_ICO;
        private DBString tisk_DIC;

        public cPoDoklad(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPoDoklad"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // If LoadDataset yields no row, Rows[0] throws IndexOutOfRangeException; since nothing
            // has been assigned yet, the object keeps its old values.
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.cPokladna_id = row["cPokladna_id"].ToString();
            this.cPoObdobi_id = row["cPoObdobi_id"].ToString();
            this.cDruhPoDokladu_id = row["cDruhPoDokladu_id"].ToString();
            this.cPoDoklad_storno_id = row["cPoDoklad_storno_id"].ToString();
            this.cisloDokladu = row["cisloDokladu"].ToString();
            this.cisloPoDokladu = row["cisloPoDokladu"].ToString();
            // Dates and amounts pass through ToString, which formats a DateTime or decimal with
            // the current culture, so the string conversions of DBDateTime and DBDecimal must read
            // that format. A null column arrives as an empty string.
            this.datumVystaveni = row["datumVystaveni"].ToString();
            this.datumKnihovani = row["datumKnihovani"].ToString();
            this.ucelPlatby = row["ucelPlatby"].ToString();
            this.castkaCelkem = row["castkaCelkem"].ToString();
            this.castkaCelkemCM = row["castkaCelkemCM"].ToString();
            this.cUzivatel_id = row["cUzivatel_id"].ToString();
            this.cZamestnanec_id = row["cZamestnanec_id"].ToString();
            this.tisk_prilohy = row["tisk_prilohy"].ToString();
            this.tisk_cZamestnanec_id = row["tisk_cZamestnanec_id"].ToString();
            this.tisk_jmenoPrijmeni = row["tisk_jmenoPrijmeni"].ToString();
            this.tisk_nazevFirmy = row["tisk_nazevFirmy"].ToString();
            this.tisk_ICO = row["tisk_ICO"].ToString();
            this.tisk_DIC = row["tisk_DIC"].ToString();
        }

        public override void ServerSave()
        {
            // The id column is not written here; which record is inserted or updated is left to
            // FillEmpty and SaveDataSet.
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["cPokladna_id"] = this.cPokladna_id.Value;
            row["cPoObdobi_id"] = this.cPoObdobi_id.Value;
            row["cDruhPoDokladu_id"] = this.cDruhPoDokladu_id.Value;
            row["cPoDoklad_storno_id"] = this.cPoDoklad_storno_id.Value;
            row["cisloDokladu"] = this.cisloDokladu.Value;
            row["cisloPoDokladu"] = this.cisloPoDokladu.Value;
            row["datumVystaveni"] = this.datumVystaveni.Value;
            row["datumKnihovani"] = this.datumKnihovani.Value;
            row["ucelPlatby"] = this.ucelPlatby.Value;
            row["castkaCelkem"] = this.castkaCelkem.Value;
            row["castkaCelkemCM"] = this.castkaCelkemCM.Value;
            row["cUzivatel_id"] = this.cUzivatel_id.Value;
            row["cZamestnanec_id"] = this.cZamestnanec_id.Value;
            row["tisk_prilohy"] = this.tisk_prilohy.Value;
            row["tisk_cZamestnanec_id"] = this.tisk_cZamestnanec_id.Value;
            row["tisk_jmenoPrijmeni"] = this.tisk_jmenoPrijmeni.Value;
            row["tisk_nazevFirmy"] = this.tisk_nazevFirmy.Value;
            row["tisk_ICO"] = this.tisk_ICO.Value;
            row["tisk_DIC"] = this.tisk_DIC.Value;
            this.SaveDataSet(ds);
        }

        public DBGuid CPokladna_id
        {
            get { return IsAccessRead("cPokladna_id") ? cPokladna_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPokladna_id")) cPokladna_id = value; }
        }

        public DBGuid CPoObdobi_id
        {
            get { return IsAccessRead("cPoObdobi_id") ? cPoObdobi_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPoObdobi_id")) cPoObdobi_id = value; }
        }

        public DBGuid CDruhPoDokladu_id
        {
            get { return IsAccessRead("cDruhPoDokladu_id") ? cDruhPoDokladu_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cDruhPoDokladu_id")) cDruhPoDokladu_id = value; }
        }

        public DBGuid CPoDoklad_storno_id
        {
            get { return IsAccessRead("cPoDoklad_storno_id") ? cPoDoklad_storno_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPoDoklad_storno_id")) cPoDoklad_storno_id = value; }
        }

        public DBString CisloDokladu
        {
            get { return IsAccessRead("cisloDokladu") ? cisloDokladu : DBString.AccessDeny; }
            set { if (IsAccessWrite("cisloDokladu")) cisloDokladu = value; }
        }

        public DBString CisloPoDokladu
        {
            get { return IsAccessRead("cisloPoDokladu") ? cisloPoDokladu : DBString.AccessDeny; }
            set { if (IsAccessWrite("cisloPoDokladu")) cisloPoDokladu = value; }
        }

        public DBDateTime DatumVystaveni
        {
            get { return IsAccessRead("datumVystaveni") ? datumVystaveni : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("datumVystaveni")) datumVystaveni = value; }
        }

        public DBDateTime DatumKnihovani
        {
            get { return IsAccessRead("datumKnihovani") ? datumKnihovani : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("datumKnihovani")) datumKnihovani = value; }
        }

        public DBString UcelPlatby
        {
            get { return IsAccessRead("ucelPlatby") ? ucelPlatby : DBString.AccessDeny; }
            set { if (IsAccessWrite("ucelPlatby")) ucelPlatby = value; }
        }

        /// <summary>
        /// Without read access this returns DBDecimal.AccessDeny, so code that totals amounts must
        /// not treat that value as a real amount.
        /// </summary>
        public DBDecimal CastkaCelkem
        {
            get { return IsAccessRead("castkaCelkem") ? castkaCelkem : DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("castkaCelkem")) castkaCelkem = value; }
        }

        public DBDecimal CastkaCelkemCM
        {
            get { return IsAccessRead("castkaCelkemCM") ? castkaCelkemCM : DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("castkaCelkemCM")) castkaCelkemCM = value; }
        }

        public DBGuid CUzivatel_id
        {
            get { return IsAccessRead("cUzivatel_id") ? cUzivatel_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cUzivatel_id")) cUzivatel_id = value; }
        }

        public DBGuid CZamestnanec_id
        {
            get { return IsAccessRead("cZamestnanec_id") ? cZamestnanec_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cZamestnanec_id")) cZamestnanec_id = value; }
        }

        public DBString Tisk_prilohy
        {
            get { return IsAccessRead("tisk_prilohy") ? tisk_prilohy : DBString.AccessDeny; }
            set { if (IsAccessWrite("tisk_prilohy")) tisk_prilohy = value; }
        }

        public DBGuid Tisk_cZamestnanec_id
        {
            get { return IsAccessRead("tisk_cZamestnanec_id") ? tisk_cZamestnanec_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("tisk_cZamestnanec_id")) tisk_cZamestnanec_id = value; }
        }

        public DBString Tisk_jmenoPrijmeni
        {
            get { return IsAccessRead("tisk_jmenoPrijmeni") ? tisk_jmenoPrijmeni : DBString.AccessDeny; }
            set { if (IsAccessWrite("tisk_jmenoPrijmeni")) tisk_jmenoPrijmeni = value; }
        }

        public DBString Tisk_nazevFirmy
        {
            get { return IsAccessRead("tisk_nazevFirmy") ? tisk_nazevFirmy : DBString.AccessDeny; }
            set { if (IsAccessWrite("tisk_nazevFirmy")) tisk_nazevFirmy = value; }
        }

        /// <summary>
        /// As with every setter here, a write without access is silently dropped, and a later
        /// ServerSave stores the field's previous value.
        /// </summary>
        public DBString Tisk_ICO
        {
            get { return IsAccessRead("tisk_ICO") ? tisk_ICO : DBString.AccessDeny; }
            set { if (IsAccessWrite("tisk_ICO")) tisk_ICO = value; }
        }

        public DBString Tisk_DIC
        {
            get { return IsAccessRead("tisk_DIC") ? tisk_DIC : DBString.AccessDeny; }
            set { if (IsAccessWrite("tisk_DIC")) tisk_DIC = value; }
        }

    }
}
