/*
 * A message record with its text, creation, send and expiry times and target user id, plus sender
 * login, first name and surname read from the data set but never saved. ServerLoad fills all eight
 * fields from row 0. ServerSave writes only the five stored fields. Properties apply the base read
 * and write checks per column.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.Servis
{ 
	[Serializable()]
	public class cZpravaInfo : SmallBaseObject
	{
		private DBString telo;
		private DBString odlogin;
		private DBString odjmeno;
		private DBString odprijmeni;
		private DBDateTime vytvoreno;
		private DBDateTime odeslano;
		private DBDateTime platnostdo;
		private DBGuid cUzivatel_id;
		

        public cZpravaInfo(DBGuid sId)
            : base(sId)
        {
		}
        
	    public override string SQLObjectName
	    {
	        get {return "cZpravaInfo";}
	    }
	
	    public override void ServerLoad(string Guid)
		{
			System.Data.DataSet ds = this.LoadDataset(Guid); 
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();
			this.telo= ds.Tables[0].Rows[0]["telo"].ToString(); 
			// String values go into the DB types by implicit conversion, with no explicit cast.
			this.vytvoreno= ds.Tables[0].Rows[0]["vytvoreno"].ToString(); 
			this.odeslano= ds.Tables[0].Rows[0]["odeslano"].ToString(); 
			this.platnostdo= ds.Tables[0].Rows[0]["platnostdo"].ToString();
            this.cUzivatel_id = ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
			//non sql
			this.odlogin= ds.Tables[0].Rows[0]["odlogin"].ToString();
			this.odjmeno= ds.Tables[0].Rows[0]["odjmeno"].ToString();
			this.odprijmeni= ds.Tables[0].Rows[0]["odprijmeni"].ToString();
		}

		public override void ServerSave()
		{
			DataSetMain ds = this.FillEmpty();
			//non sql
            ds.Tables[0].Columns["odlogin"].ReadOnly = true;
            ds.Tables[0].Columns["odjmeno"].ReadOnly = true;
            ds.Tables[0].Columns["odprijmeni"].ReadOnly = true;
			System.Data.DataRow newRow = ds.Tables[0].Rows[0];
                        newRow["telo"]= this.telo.Value; 
						newRow["vytvoreno"]= this.vytvoreno.Value;
						newRow["odeslano"]= this.odeslano.Value;
						newRow["platnostdo"]= this.platnostdo.Value;
                        newRow["cUzivatel_id"] = this.cUzivatel_id.Value;
			this.SaveDataSet(ds);
		}

        #region DBProperty

        /// <summary>
        /// Denied reads return AccessDeny; denied writes are ignored.
        /// </summary>
        public DBString Telo
		{
			get{ if (this.IsAccessRead("telo")) return this.telo; else return DBString.AccessDeny;}
			set{ if (this.IsAccessWrite("telo")) this.telo= value;}
		}

		public DBString Odlogin
		{
			get{ if (this.IsAccessRead("odlogin")) return this.odlogin; else return DBString.AccessDeny;}
			set{ if (this.IsAccessWrite("odlogin")) this.odlogin= value;}
		}

		public DBString Odjmeno
		{
			get{ if (this.IsAccessRead("odjmeno")) return this.odjmeno; else return DBString.AccessDeny;}
			set{ if (this.IsAccessWrite("odjmeno")) this.odjmeno= value;}
		}

		public DBString Odprijmeni
		{
			get{ if (this.IsAccessRead("odprijmeni")) return this.odprijmeni; else return DBString.AccessDeny;}
			set{ if (this.IsAccessWrite("odprijmeni")) this.odprijmeni= value;}
		}

		public DBDateTime Vytvoreno
		{
			get{ if (this.IsAccessRead("vytvoreno")) return this.vytvoreno; else return DBDateTime.AccessDeny;}
			set{ if (this.IsAccessWrite("vytvoreno")) this.vytvoreno= value;}
		}

		public DBDateTime Odeslano
		{
			get{ if (this.IsAccessRead("odeslano")) return this.odeslano; else return DBDateTime.AccessDeny;}
			set{ if (this.IsAccessWrite("odeslano")) this.odeslano= value;}
		}

		public DBDateTime Platnostdo
		{
			get{ if (this.IsAccessRead("platnostdo")) return this.platnostdo; else return DBDateTime.AccessDeny;}
			set{ if (this.IsAccessWrite("platnostdo")) this.platnostdo= value;}
		}

        public DBGuid CUzivatel_id
        {
            get { if (this.IsAccessRead("cUzivatel_id")) return this.cUzivatel_id; else return DBGuid.AccessDeny; }
            set { if (this.IsAccessWrite("cUzivatel_id")) this.cUzivatel_id = value; }
        }
        #endregion
	}
}
