/*
 * Holds one branch of a business partner: its partner id, code, three name lines, type, note and a
 * validity range. ServerLoad fills the nine fields and ID from the first row loaded by id.
 * ServerSave writes them into a row from FillEmpty before SaveDataSet. In
 * cPobockaSingl.SavePartnerJednorazovy, a branch gets CPartner_id from the partner saved just
 * before it. Its SQLObjectName and ID then tie the address and the bank account to it.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.ObchodniPripad
{
    /// <summary>
    /// Branch of a business partner: code, names, type (e.g. head office "Sídlo"), note and validity.
    /// </summary>
    [Serializable]
    public class cPobocka : SmallHistoricObject
    {
        /// <summary>
        /// Id of the owning cPartner. For a one-off partner it is assigned from partner.ID only
        /// after partner.ServerSave has run in the same transaction.
        /// </summary>
        private DBGuid cPartner_id;
        private DBString kodPobocky;
        private DBString nazev;
        private DBString nazev2;
        private DBString nazev3;
        private DBString typPobocky;
        private DBString poznamka;
        /// <summary>
        /// The two validity dates are stored as given; this class does not compare them or require
        /// platnostOd to come before platnostDo.
        /// </summary>
        private DBDateTime platnostOd;
        private DBDateTime platnostDo;

        public cPobocka(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPobocka"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.cPartner_id = row["cPartner_id"].ToString();
            this.kodPobocky = row["kodPobocky"].ToString();
            this.nazev = row["nazev"].ToString();
            this.nazev2 = row["nazev2"].ToString();
            this.nazev3 = row["nazev3"].ToString();
            this.typPobocky = row["typPobocky"].ToString();
            this.poznamka = row["poznamka"].ToString();
            // The dates come from the row as text and reach DBDateTime through its conversion from
            // string; a DBNull column gives an empty string.
            this.platnostOd = row["platnostOd"].ToString();
            this.platnostDo = row["platnostDo"].ToString();
        }

        /// <summary>
        /// Only the nine data columns are written; the id column is not touched here.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["cPartner_id"] = this.cPartner_id.Value;
            row["kodPobocky"] = this.kodPobocky.Value;
            row["nazev"] = this.nazev.Value;
            row["nazev2"] = this.nazev2.Value;
            row["nazev3"] = this.nazev3.Value;
            row["typPobocky"] = this.typPobocky.Value;
            row["poznamka"] = this.poznamka.Value;
            row["platnostOd"] = this.platnostOd.Value;
            row["platnostDo"] = this.platnostDo.Value;
            this.SaveDataSet(ds);
        }

        public DBGuid CPartner_id
        {
            // A denied read yields DBGuid.AccessDeny, so code that copies CPartner_id under
            // restricted rights gets that marker instead of the real id.
            get { return IsAccessRead("cPartner_id") ? cPartner_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPartner_id")) cPartner_id = value; }
        }

        public DBString KodPobocky
        {
            get { return IsAccessRead("kodPobocky") ? kodPobocky : DBString.AccessDeny; }
            set { if (IsAccessWrite("kodPobocky")) kodPobocky = value; }
        }

        public DBString Nazev
        {
            get { return IsAccessRead("nazev") ? nazev : DBString.AccessDeny; }
            set { if (IsAccessWrite("nazev")) nazev = value; }
        }

        public DBString Nazev2
        {
            get { return IsAccessRead("nazev2") ? nazev2 : DBString.AccessDeny; }
            set { if (IsAccessWrite("nazev2")) nazev2 = value; }
        }

        public DBString Nazev3
        {
            get { return IsAccessRead("nazev3") ? nazev3 : DBString.AccessDeny; }
            set { if (IsAccessWrite("nazev3")) nazev3 = value; }
        }

        public DBString TypPobocky
        {
            get { return IsAccessRead("typPobocky") ? typPobocky : DBString.AccessDeny; }
            set { if (IsAccessWrite("typPobocky")) typPobocky = value; }
        }

        public DBString Poznamka
        {
            get { return IsAccessRead("poznamka") ? poznamka : DBString.AccessDeny; }
            set { if (IsAccessWrite("poznamka")) poznamka = value; }
        }

        public DBDateTime PlatnostOd
        {
            get { return IsAccessRead("platnostOd") ? platnostOd : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostOd")) platnostOd = value; }
        }

        public DBDateTime PlatnostDo
        {
            get { return IsAccessRead("platnostDo") ? platnostDo : DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("platnostDo")) platnostDo = value; }
        }

    }
}
