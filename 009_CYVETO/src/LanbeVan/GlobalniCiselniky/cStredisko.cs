/*
 * Represents one cost-centre row with a number, a name and the id of its address, loaded and saved
 * through the SmallHistoricObject helpers. JePrihlasen loads the centre named by the session's
 * CStredisko_id when a PK cash desk is signed in.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.GlobalniCiselniky
{
    /// <summary>
    /// Cost centre (středisko) of the organisation and its address.
    /// </summary>
    [Serializable]
    public class cStredisko : SmallHistoricObject
    {
        private DBString cislo;
        private DBString nazev;
        /// <summary>
        /// Id of the address row; this class does not load the address itself.
        /// </summary>
        private DBGuid cAdresa_id;

        public cStredisko(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cStredisko"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.cislo = row["cislo"].ToString();
            this.nazev = row["nazev"].ToString();
            this.cAdresa_id = row["cAdresa_id"].ToString();
        }

        public override void ServerSave()
        {
            // ServerSave reads the private fields, not the properties, so access rights do not
            // change what gets written. The id column is not set here.
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            row["cislo"] = this.cislo.Value;
            row["nazev"] = this.nazev.Value;
            row["cAdresa_id"] = this.cAdresa_id.Value;
            this.SaveDataSet(ds);
        }

        public DBString Cislo
        {
            get { return IsAccessRead("cislo") ? cislo : DBString.AccessDeny; }
            set { if (IsAccessWrite("cislo")) cislo = value; }
        }

        public DBString Nazev
        {
            get { return IsAccessRead("nazev") ? nazev : DBString.AccessDeny; }
            set { if (IsAccessWrite("nazev")) nazev = value; }
        }

        public DBGuid CAdresa_id
        {
            get { return IsAccessRead("cAdresa_id") ? cAdresa_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cAdresa_id")) cAdresa_id = value; }
        }

    }
}
