/*
 * Persists one accounting warehouse row through the cUsSklad SQL object. ServerLoad copies the
 * first row of the loaded dataset into the fields, and ServerSave fills a row from FillEmpty with
 * them and saves it. Each public property checks read or write access for its own column. A
 * refused read returns the AccessDeny value, and a refused write is silently ignored.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.UcetniSklad
{
    /// <summary>
    /// Accounting warehouse: number, name, whether it is accounted by periods (Uctovani "A"/"N") and its validity.
    /// </summary>
    [Serializable]
    public class cUsSklad : SmallHistoricObject
    {
        private DBString cisloSkladu;
        private DBString nazev;
        /// <summary>
        /// Read by cUsObdobi.VratAktualniObdobi: only "A", after trimming and in any case, makes it
        /// look up a current period.
        /// </summary>
        private DBString uctovani;
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

        public cUsSklad(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cUsSklad"; } }

        /// <summary>
        /// Reads only Rows[0], so an empty result set throws here. Each column goes through
        /// ToString, so a database null becomes an empty string before it is converted to the
        /// field's DB type.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.cisloSkladu = row["cisloSkladu"].ToString();
            this.nazev = row["nazev"].ToString();
            this.uctovani = row["uctovani"].ToString();
            // Dates arrive as text from ToString under the current culture and depend on the
            // DBDateTime conversion from string.
            this.platnostOd = row["platnostOd"].ToString();
            this.platnostDo = row["platnostDo"].ToString();
        }

        public override void ServerSave()
        {
            // ID is not written into the row here; only the five data columns are filled.
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["cisloSkladu"] = this.cisloSkladu.Value;
            row["nazev"] = this.nazev.Value;
            row["uctovani"] = this.uctovani.Value;
            row["platnostOd"] = this.platnostOd.Value;
            row["platnostDo"] = this.platnostDo.Value;
            this.SaveDataSet(ds);
        }

        public DBString CisloSkladu
        {
            get { return IsAccessRead("cisloSkladu") ? cisloSkladu : DBString.AccessDeny; }
            set { if (IsAccessWrite("cisloSkladu")) cisloSkladu = value; }
        }

        public DBString Nazev
        {
            get { return IsAccessRead("nazev") ? nazev : DBString.AccessDeny; }
            set { if (IsAccessWrite("nazev")) nazev = value; }
        }

        public DBString Uctovani
        {
            // A refused read returns DBString.AccessDeny instead of throwing, so a caller cannot
            // take the result as the stored value without knowing its access.
            get { return IsAccessRead("uctovani") ? uctovani : DBString.AccessDeny; }
            set { if (IsAccessWrite("uctovani")) uctovani = value; }
        }

        public DBDateTime PlatnostOd
        {
            get { return IsAccessRead("platnostOd") ? platnostOd : DBDateTime.AccessDeny; }
            // A refused write is dropped without error, and ServerSave then stores the old value.
            set { if (IsAccessWrite("platnostOd")) platnostOd = value; }
        }

        public DBDateTime PlatnostDo
        {
            get { return IsAccessRead("platnostDo") ? platnostDo : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostDo")) platnostDo = value; }
        }

    }
}
