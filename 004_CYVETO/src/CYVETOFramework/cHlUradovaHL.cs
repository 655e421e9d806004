/*
 * Persistent hotline report, mapped to the cHlUradovaHL SQL object through SmallBaseObject:
 * organisation, registering user, reporting employee, module, text fields and creation date.
 * ServerLoad copies the first row of the dataset loaded for an id into the eight fields.
 * ServerSave writes them into the empty row from FillEmpty and hands it to SaveDataSet. The
 * properties only expose the fields between these calls, and attachments point back to a report
 * through its id.
 */
using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Hlaseni uradove hotline: co, kdy a kdo nahlasil (SQL objekt cHlUradovaHL).
    /// </summary>
    [Serializable]
    public class cHlUradovaHL : SmallBaseObject
    {
        /// <summary>
        /// Four references held as DBGuid; the first part of each name is the referenced object and
        /// the suffix says its role.
        /// </summary>
        private DBGuid cUzel_id_Organizace;
        private DBGuid cUzivatel_id_Registroval;
        private DBGuid cZamestnanec_id_Nahlasil;
        private DBGuid cModul_id;
        private DBString popis;
        private DBString predmet;
        private DBString verze;
        /// <summary>
        /// ServerSave reads .Value of all eight fields, so every one must be set by ServerLoad or
        /// its property before saving.
        /// </summary>
        private DBDateTime datumVzniku;

        public cHlUradovaHL(DBGuid sId)
            : base(sId)
        {
        }

        public override string SQLObjectName
        {
            get { return "cHlUradovaHL"; }
        }

        public override void ServerLoad(string Guid)
        {
            // Only the first row is read; guids and the date are converted from column text, so a
            // database null arrives as an empty string.
            System.Data.DataSet dataSet = LoadDataset(Guid);
            ID = dataSet.Tables[0].Rows[0]["id"].ToString();
            cUzel_id_Organizace = dataSet.Tables[0].Rows[0]["cUzel_id_Organizace"].ToString();
            cUzivatel_id_Registroval = dataSet.Tables[0].Rows[0]["cUzivatel_id_Registroval"].ToString();
            cZamestnanec_id_Nahlasil = dataSet.Tables[0].Rows[0]["cZamestnanec_id_Nahlasil"].ToString();
            cModul_id = dataSet.Tables[0].Rows[0]["cModul_id"].ToString();
            popis = dataSet.Tables[0].Rows[0]["popis"].ToString();
            predmet = dataSet.Tables[0].Rows[0]["predmet"].ToString();
            verze = dataSet.Tables[0].Rows[0]["verze"].ToString();
            datumVzniku = dataSet.Tables[0].Rows[0]["datumVzniku"].ToString();
        }

        public override void ServerSave()
        {
            // Every field goes to the column of the same name read in ServerLoad; renaming one
            // side alone breaks the round trip.
            Sys.Data.DataSetMain dataSet = FillEmpty();
            System.Data.DataRow row = dataSet.Tables[0].Rows[0];
            row["cUzel_id_Organizace"] = cUzel_id_Organizace.Value;
            row["cUzivatel_id_Registroval"] = cUzivatel_id_Registroval.Value;
            row["cZamestnanec_id_Nahlasil"] = cZamestnanec_id_Nahlasil.Value;
            row["cModul_id"] = cModul_id.Value;
            row["popis"] = popis.Value;
            row["predmet"] = predmet.Value;
            row["verze"] = verze.Value;
            row["datumVzniku"] = datumVzniku.Value;
            SaveDataSet(dataSet);
        }

        public DBGuid CUzel_id_Organizace
        {
            get { return cUzel_id_Organizace; }
            set { cUzel_id_Organizace = value; }
        }

        public DBGuid CUzivatel_id_Registroval
        {
            get { return cUzivatel_id_Registroval; }
            set { cUzivatel_id_Registroval = value; }
        }

        public DBGuid CZamestnanec_id_Nahlasil
        {
            get { return cZamestnanec_id_Nahlasil; }
            set { cZamestnanec_id_Nahlasil = value; }
        }

        public DBGuid CModul_id
        {
            get { return cModul_id; }
            set { cModul_id = value; }
        }

        public DBString Popis
        {
            get { return popis; }
            set { popis = value; }
        }

        public DBString Predmet
        {
            get { return predmet; }
            set { predmet = value; }
        }

        public DBString Verze
        {
            get { return verze; }
            set { verze = value; }
        }

        public DBDateTime DatumVzniku
        {
            get { return datumVzniku; }
            set { datumVzniku = value; }
        }
    }
}
