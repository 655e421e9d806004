/*
 * Holds one cUcetVyber record, made of the cislo, nazev and sestava strings and two guid
 * references, for the SmallBaseObject data layer. ServerLoad fills the fields from the first row
 * that LoadDataset returns for a guid. ServerSave copies them into the one-row dataset from
 * FillEmpty and hands it to SaveDataSet. Each property checks IsAccessRead or IsAccessWrite with
 * the field's name: a refused read returns AccessDeny, and a refused write is dropped without
 * error.
 */
namespace CYVETO.CYVETOFramework
{
				using System;
				using Microsoft.Win32;
				using System.Windows.Forms;
				using System.Data;
				using System.Data.SqlClient;
				using CYVETO.Sys;
				using CYVETO.Sys.Data;
				using CYVETO.CYVETOFramework.Exceptions;
			
	[Serializable]
	public class cUcetVyber : SmallBaseObject
	{
		private	 DBString cislo;
		private	 DBString nazev;
		private	 DBString sestava;
		private	 DBGuid cUcet_id;
		private	 DBGuid cUzivatel_id;
		public cUcetVyber(DBGuid sId) : base(sId){}

		public override string SQLObjectName
		{
			get
			{
				// Database object name that the base class uses for loading and saving.
				return "cUcetVyberObj";
			}
		}


		public override void ServerLoad(string Guid)
		{
			DataSet ds=LoadDataset(Guid);
			// Only the first row of the first table is read, so the load expects at least one row;
			// strings are assigned through the DBString and DBGuid conversions from string.
			this.ID=ds.Tables[0].Rows[0]["id"].ToString();
			cislo=ds.Tables[0].Rows[0]["cislo"].ToString();
			nazev=ds.Tables[0].Rows[0]["nazev"].ToString();
			cUcet_id=ds.Tables[0].Rows[0]["cUcet_id"].ToString();
			cUzivatel_id=ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
			sestava=ds.Tables[0].Rows[0]["sestava"].ToString();
		}

		public override void ServerSave()
		{
			DataSetMain ds=this.FillEmpty();
			DataRow dr=ds.Tables[0].Rows[0];
			// The .Value of each field is stored; the ID is not written here.
			dr["cislo"]=this.cislo.Value;
			dr["nazev"]=this.nazev.Value;
			dr["cUcet_id"]=this.cUcet_id.Value;
			dr["cUzivatel_id"]=this.cUzivatel_id.Value;
			dr["sestava"]=this.sestava.Value;
			base.SaveDataSet(ds);
		}

		
		
		public DBString Cislo
		{
			get
			{

				if (IsAccessRead("cislo"))
				{
					return cislo;
				}
				else
				{
					// A read without permission yields the AccessDeny marker rather than the
					// stored value, so callers must not treat the result as real data.
					return DBString.AccessDeny;
				}


			}
			set
			{

				// A write without permission is ignored without error, so the old value stays.
				if (IsAccessWrite("cislo"))
				{
					this.cislo=value;
				}

			}
		}

		
		public DBString Nazev
		{
			get
			{

				if (IsAccessRead("nazev"))
				{
					return nazev;
				}
				else
				{
					return DBString.AccessDeny;
				}


			}
			set
			{

				if (IsAccessWrite("nazev"))
				{
					this.nazev=value;
				}

			}
		}

		
		public DBString Sestava
		{
			get
			{

				if (IsAccessRead("sestava"))
				{
					return sestava;
				}
				else
				{
					return DBString.AccessDeny;
				}


			}
			set
			{

				if (IsAccessWrite("sestava"))
				{
					this.sestava=value;
				}

			}
		}

		
		public DBGuid CUcet_id
		{
			get
			{

				if (IsAccessRead("cUcet_id"))
				{
					return cUcet_id;
				}
				else
				{
					return DBGuid.AccessDeny;
				}


			}
			set
			{

				if (IsAccessWrite("cUcet_id"))
				{
					this.cUcet_id=value;
				}

			}
		}

		
		public DBGuid CUzivatel_id
		{
			get
			{

				if (IsAccessRead("cUzivatel_id"))
				{
					return cUzivatel_id;
				}
				else
				{
					return DBGuid.AccessDeny;
				}


			}
			set
			{

				if (IsAccessWrite("cUzivatel_id"))
				{
					this.cUzivatel_id=value;
				}

			}
		}

		
	}
}
