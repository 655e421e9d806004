/*
 * Holds one cParametryObject record: a parameter id, an object id, the object's name and a value,
 * loaded from and saved to the database through the base class's dataset methods. ServerLoad
 * copies the first row of LoadDataset's first table into the fields. ServerSave writes them into
 * the row from FillEmpty and passes the dataset to SaveDataSet. Each property checks read or write
 * access for its column name; a denied read returns AccessDeny and a denied write leaves the field
 * unchanged.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
    [Serializable]
    public class cParametryObject : SmallHistoricObject
    {
        #region fields
        /// <summary>
        /// Each field maps to the dataset column of the same name. ServerSave reads .Value from all
        /// four, so each must be set by ServerLoad or a setter before saving.
        /// </summary>
        private DBGuid cParametry_id;
        private DBGuid cObject_id;
        private DBString cObject_name;
        private DBString hodnota;
        #endregion

        /// <summary>
        /// Konstruktor objektu
        /// </summary>
        /// <param name="sId">id objektu</param>
        public cParametryObject(DBGuid sId)
            : base(sId)
        {
        }

        #region abstraktni a virtualni property
        /// <summary>
        /// vrati navov SQL objektu, atributu cTO
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        public override string SQLObjectName
        {
            get { return "cParametryObject"; }
        }

        #endregion

        #region SS Load/Save Operations
        /// <summary>
        ///  Nacitanie cParametryObject z databazy
        /// </summary>
        /// <param name="Guid">Id nacitaneho cParametryObject</param>
        public override void ServerLoad(string Guid)
        {
            // Only the first row of the first table is used, so the id must match a row; ToString
            // on each cell turns a DBNull into an empty string before it is wrapped.
            DataSet ds = base.LoadDataset(Guid);
            // Nacitanie id 
            this.ID = ds.Tables[0].Rows[0]["id"].ToString();
            this.cParametry_id = new DBGuid(ds.Tables[0].Rows[0]["cParametry_id"].ToString());
            this.cObject_id = new DBGuid(ds.Tables[0].Rows[0]["cObject_id"].ToString());
            this.cObject_name = new DBString(ds.Tables[0].Rows[0]["cObject_name"].ToString());
            this.hodnota = new DBString(ds.Tables[0].Rows[0]["hodnota"].ToString());
        }

        /// <summary>
        /// Ukladanie cParametryObject ..., FillEmpty predstavuje naplnenie dat zo serveru + uvolnenie download limitu
        /// </summary>
        public override void ServerSave()
        {
            // The row from FillEmpty is overwritten from the fields with the same column names
            // ServerLoad reads, and the whole dataset goes to SaveDataSet.
            DataSetMain ds = base.FillEmpty();
            // Ulozenie pouzijem zakaznikovske premenne
            DataRow dr = ds.Tables[0].Rows[0];
            dr["cParametry_id"] = this.cParametry_id.Value;
            dr["cObject_id"] = this.cObject_id.Value;
            dr["cObject_name"] = this.cObject_name.Value;
            dr["hodnota"] = this.hodnota.Value;

            base.SaveDataSet(ds);
        }


        #endregion

        #region SS Properties
        /// <summary>
        /// The access check uses the column name, not the property name; a setter without write
        /// access does nothing and raises no error.
        /// </summary>
        public DBGuid CParametry_id
        {
            get
            {
                if (this.IsAccessRead("cParametry_id")) return this.cParametry_id;
                else return DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("cParametry_id")) this.cParametry_id = value;
            }
        }
        public DBGuid CObject_id
        {
            get
            {
                if (this.IsAccessRead("cObject_id")) return this.cObject_id;
                else return DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("cObject_id")) this.cObject_id = value;
            }
        }
        public DBString CObject_name
        {
            get
            {
                if (this.IsAccessRead("cObject_name")) return this.cObject_name;
                else return DBString.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("cObject_name")) this.cObject_name = value;
            }
        }
        public DBString Hodnota
        {
            get
            {
                if (this.IsAccessRead("hodnota")) return this.hodnota;
                else return DBString.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("hodnota")) this.hodnota = value;
            }
        }
        #endregion
    }
}
