/*
 * Holds one cGSDotazCasovani record, made of SQL text, a parameter string and a cGSDotaz_id
 * reference, for the SmallBaseObject data layer. ServerLoad reads the first row that LoadDataset
 * returns, and ServerSave writes the fields into the row from FillEmpty before calling
 * SaveDataSet. Properties go through IsAccessRead and IsAccessWrite: a refused read gives
 * AccessDeny, and a refused write is dropped.
 */
namespace CYVETO.LanbeVan.GeneratorSestav
{
				using System;
				using Microsoft.Win32;
				using System.Windows.Forms;
				using System.Data;
				using System.Data.SqlClient;
				using CYVETO.Sys;
				using CYVETO.Sys.Data;
				using CYVETO.CYVETOFramework.Exceptions;
				using CYVETO.CYVETOFramework;
			
	public class cGSDotazCasovani : SmallBaseObject
	{
		private	 DBGuid cGSDotaz_id;
		private	 DBString parametry;
		private	 DBString sQLText;
		public cGSDotazCasovani(DBGuid sId) : base(sId){}

		public override string SQLObjectName
		{
			get
			{
				return "cGSDotazCasovani";
			}
		}


		public override void ServerLoad(string Guid)
		{
			DataSet ds=LoadDataset(Guid);
			this.ID=ds.Tables[0].Rows[0]["id"].ToString();
			// The column is named SQLText, while the field and its access key use the spelling
			// sQLText.
			sQLText=ds.Tables[0].Rows[0]["SQLText"].ToString();
			parametry=ds.Tables[0].Rows[0]["parametry"].ToString();
			cGSDotaz_id=ds.Tables[0].Rows[0]["cGSDotaz_id"].ToString();
		}

		public override void ServerSave()
		{
			DataSetMain ds=this.FillEmpty();
			DataRow dr=ds.Tables[0].Rows[0];
			// Values go into the single row that FillEmpty prepares; the ID is not set here.
			dr["SQLText"]=this.sQLText.Value;
			dr["parametry"]=this.parametry.Value;
			dr["cGSDotaz_id"]=this.cGSDotaz_id.Value;
			base.SaveDataSet(ds);
		}

		
		
		public DBGuid CGSDotaz_id
		{
			get
			{

				if (IsAccessRead("cGSDotaz_id"))
				{
					return cGSDotaz_id;
				}
				else
				{
					return DBGuid.AccessDeny;
				}


			}
			set
			{

				if (IsAccessWrite("cGSDotaz_id"))
				{
					this.cGSDotaz_id=value;
				}

			}
		}

		
		public DBString Parametry
		{
			get
			{

				if (IsAccessRead("parametry"))
				{
					return parametry;
				}
				else
				{
					return DBString.AccessDeny;
				}


			}
			set
			{

				if (IsAccessWrite("parametry"))
				{
					this.parametry=value;
				}

			}
		}

		
		public DBString SQLText
		{
			get
			{

				// The access check uses the field name sQLText, not the column name SQLText.
				if (IsAccessRead("sQLText"))
				{
					return sQLText;
				}
				else
				{
					return DBString.AccessDeny;
				}


			}
			set
			{

				if (IsAccessWrite("sQLText"))
				{
					this.sQLText=value;
				}

			}
		}

		
	}
}
