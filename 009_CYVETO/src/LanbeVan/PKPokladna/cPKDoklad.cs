/*
 * Carries one cash document of the PK module: its links to the cash desk, period and document
 * kind, an optional link to a cancelled document, numbers, dates, purpose, two totals, the user
 * and employee, and the texts for printing. ServerLoad reads the id and nineteen columns from the
 * first row that LoadDataset returns. ServerSave writes the same nineteen columns from the private
 * fields into the row from FillEmpty before SaveDataSet. Each property checks IsAccessRead or
 * IsAccessWrite with its column name; when access is denied it returns the type's AccessDeny
 * marker or drops the assignment.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>
    /// Cash document of the PK cash module, with the texts printed on it; a cancelling document points to the cancelled one (CPKDoklad_id_storno).
    /// </summary>
    [Serializable]
    public class cPKDoklad : SmallHistoricObject
    {
        /// <summary>
        /// Ids of the cash desk, its period and the document kind. This class stores the ids only
        /// and loads none of the referenced objects.
        /// </summary>
        private DBGuid cPKPokladna_id;
        private DBGuid cPKObdobi_id;
        private DBGuid cPKDokladDruh_id;
        /// <summary>
        /// Only the cancelling document holds this link; the cancelled one has no field pointing
        /// forward, so finding a document's cancellation means searching by this column.
        /// </summary>
        private DBGuid cPKDoklad_id_storno;
        /// <summary>
        /// Both document numbers are kept as text, so this class does no numeric ordering or
        /// incrementing.
        /// </summary>
        private DBString cisloDokladu;
        private DBString cisloPoDokladu;
        /// <summary>
        /// The issue date and the posting date are separate values, and nothing here requires them
        /// to be equal or ordered.
        /// </summary>
        private DBDateTime datumVystaveni;
        private DBDateTime datumKnihovani;
        private DBString ucelPlatby;
        /// <summary>
        /// Two totals are kept side by side; this class neither computes one from the other nor
        /// checks them against each other.
        /// </summary>
        private DBDecimal castkaCelkem;
        private DBDecimal castkaCelkemCM;
        /// <summary>
        /// cUzivatel_id and cZamestnanec_id are separate columns, so the two ids can point to
        /// different rows.
        /// </summary>
        private DBGuid cUzivatel_id;
        private DBGuid cZamestnanec_id;
        /// <summary>
        /// The tisk_ fields keep the printed texts as separate columns; nothing in this class fills
        /// them from tisk_cZamestnanec_id or any other reference.
        /// </summary>
        private DBString tisk_prilohy;
        private DBGuid tisk_cZamestnanec_id;
        private DBString tisk_jmenoPrijmeni;
        private DBString tisk_nazevFirmy;
        private DBString tisk_ICO;
        private DBString tisk_DIC;

        public cPKDoklad(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPKDoklad"; } }

        public override void ServerLoad(string Guid)
        {
            // An empty result makes Rows[0] throw IndexOutOfRangeException. A DBNull column
            // becomes an empty string through ToString before the implicit conversion.
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.cPKPokladna_id = row["cPKPokladna_id"].ToString();
            this.cPKObdobi_id = row["cPKObdobi_id"].ToString();
            this.cPKDokladDruh_id = row["cPKDokladDruh_id"].ToString();
            this.cPKDoklad_id_storno = row["cPKDoklad_id_storno"].ToString();
            this.cisloDokladu = row["cisloDokladu"].ToString();
            this.cisloPoDokladu = row["cisloPoDokladu"].ToString();
            this.datumVystaveni = row["datumVystaveni"].ToString();
            this.datumKnihovani = row["datumKnihovani"].ToString();
            this.ucelPlatby = row["ucelPlatby"].ToString();
            // The totals and dates arrive as text and are turned into DBDecimal and DBDateTime by
            // their conversions from string.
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
            // The row comes from FillEmpty, and only the nineteen data columns are set; the id
            // column is not written here.
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            // Values come from the private fields, so the read checks of the properties are not
            // applied when saving.
            row["cPKPokladna_id"] = this.cPKPokladna_id.Value;
            row["cPKObdobi_id"] = this.cPKObdobi_id.Value;
            row["cPKDokladDruh_id"] = this.cPKDokladDruh_id.Value;
            row["cPKDoklad_id_storno"] = this.cPKDoklad_id_storno.Value;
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

        public DBGuid CPKPokladna_id
        {
            get { return IsAccessRead("cPKPokladna_id") ? cPKPokladna_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPKPokladna_id")) cPKPokladna_id = value; }
        }

        public DBGuid CPKObdobi_id
        {
            get { return IsAccessRead("cPKObdobi_id") ? cPKObdobi_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPKObdobi_id")) cPKObdobi_id = value; }
        }

        public DBGuid CPKDokladDruh_id
        {
            get { return IsAccessRead("cPKDokladDruh_id") ? cPKDokladDruh_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPKDokladDruh_id")) cPKDokladDruh_id = value; }
        }

        /// <summary>
        /// Setting the cancellation link requires write access to cPKDoklad_id_storno. Without it
        /// the value is dropped silently, and ServerSave writes the old link.
        /// </summary>
        public DBGuid CPKDoklad_id_storno
        {
            get { return IsAccessRead("cPKDoklad_id_storno") ? cPKDoklad_id_storno : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPKDoklad_id_storno")) cPKDoklad_id_storno = value; }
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

        public DBDecimal CastkaCelkem
        {
            // A denied read returns DBDecimal.AccessDeny, so callers adding up totals get that
            // marker instead of an amount.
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
            // Reference to an employee kept for printing, separate from cZamestnanec_id.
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
