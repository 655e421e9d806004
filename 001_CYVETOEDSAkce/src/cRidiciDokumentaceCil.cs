/*
 * Maps one "_eRidiciDokumentaceCil" record, with two strings and one Guid reference, loaded and
 * saved through the base class; unlike cBilance and cLimitPrikazRadek it makes no cache call after
 * saving and does not override hard delete.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS;
using CYVETO.EDS.Base;




namespace CYVETO.EDS.Akce
{
	[Serializable()]
	public class cRidiciDokumentaceCil : cIsprofinCommunication
	{

	    //pro pouziti kodu na serveru	
	#region deklarace

		private DBString cil;
        private DBString splnen; //probehla, jaky je stav y/n
        private DBGuid eRidiciDokumentace_id;

	#endregion

	#region public konstruktor a dekonstruktor

		public cRidiciDokumentaceCil(DBGuid sId) : base(sId) {}

	#endregion

	#region override

		public override string SQLObjectName
		{
			get { return "_eRidiciDokumentaceCil"; }
		}

		/// <summary>
		/// Reads the first row without checking the count, so an empty result throws at Rows[0]; ID
		/// is taken from the row.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			DataSet ds;
	 
			ds= LoadDataset(Guid);
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();

			cil = ds.Tables[0].Rows[0]["cil"].ToString();
			splnen = ds.Tables[0].Rows[0]["splnen"].ToString();
            eRidiciDokumentace_id = ds.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
        }

		/// <summary>
		/// Writes the three fields but no "id" column into the row from FillEmpty and saves it.
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain ds=FillEmpty();
		    DataRow dr=ds.Tables[0].Rows[0];

            dr["cil"] = cil.Value;
            dr["splnen"] = splnen.Value;
            dr["eRidiciDokumentace_id"] = eRidiciDokumentace_id.Value;
            
            SaveDataSet(ds);
		}
	#endregion

	#region get,set

		/// <summary>
		/// Same access pattern as the other classes: denied reads return DBString.AccessDeny, and
		/// denied writes are dropped.
		/// </summary>
		public DBString Cil
		{
			get{if (IsAccessRead("cil")) return cil; else return DBString.AccessDeny;}
			set{if (IsAccessWrite("cil")) cil=value;}
		}

        public DBString Splnen
        {
            get { if (IsAccessRead("splnen")) return splnen; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("splnen")) splnen = value; }
        }

        public DBGuid ERidiciDokumentace_id
        {
            get { if (IsAccessRead("eRidiciDokumentace_id")) return eRidiciDokumentace_id; else return DBGuid.AccessDeny; }
            set { if (IsAccessWrite("eRidiciDokumentace_id")) eRidiciDokumentace_id = value; }
        }
    #endregion

	}
}
