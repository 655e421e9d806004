/*
 * Stores one pairing of a PK cash operation id with a PK cash document kind id, loaded by id and
 * saved through the SmallHistoricObject helpers. Each pairing is a separate row, so an operation
 * with several allowed kinds has several such objects.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.PKPokladna
{
    /// <summary>
    /// Link of a PK cash operation to a kind of PK cash document allowed for it.
    /// </summary>
    [Serializable]
    public class cPKOperacePKDokladDruh : SmallHistoricObject
    {
        /// <summary>
        /// Only the two ids are kept; neither side is loaded, and nothing here prevents the same
        /// pair from being saved twice.
        /// </summary>
        private DBGuid cPKOperace_id;
        private DBGuid cPKDokladDruh_id;

        public cPKOperacePKDokladDruh(DBGuid sId) : base(sId) { }

        public override string SQLObjectName { get { return "cPKOperacePKDokladDruh"; } }

        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow row = ds.Tables[0].Rows[0];
            this.ID = row["id"].ToString();
            this.cPKOperace_id = row["cPKOperace_id"].ToString();
            this.cPKDokladDruh_id = row["cPKDokladDruh_id"].ToString();
        }

        public override void ServerSave()
        {
            DataSetMain ds = this.FillEmpty();
            DataRow row = ds.Tables[0].Rows[0];
            // Both ids are written from the private fields, bypassing the property access checks.
            row["cPKOperace_id"] = this.cPKOperace_id.Value;
            row["cPKDokladDruh_id"] = this.cPKDokladDruh_id.Value;
            this.SaveDataSet(ds);
        }

        public DBGuid CPKOperace_id
        {
            get { return IsAccessRead("cPKOperace_id") ? cPKOperace_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPKOperace_id")) cPKOperace_id = value; }
        }

        public DBGuid CPKDokladDruh_id
        {
            get { return IsAccessRead("cPKDokladDruh_id") ? cPKDokladDruh_id : DBGuid.AccessDeny; }
            set { if (IsAccessWrite("cPKDokladDruh_id")) cPKDokladDruh_id = value; }
        }

    }
}
