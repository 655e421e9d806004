/*
 * Business object for one user's entry for an administrator info message, holding the user id, the
 * message id and the read time. ServerLoad fills the fields from the first row of the dataset
 * loaded for an id. ServerSave copies them into the row of an empty dataset and saves it. Each
 * field is reached through a property that checks column access first.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.Servis
{
	/// <summary>
	/// Zprávy Info od administrátora pro uživatele
	/// </summary>
	[Serializable()]
	public class cZpravaInfoUzivatel : SmallBaseObject
	{
		#region VARIABLES

		private DBGuid cUzivatel_id;
		private DBGuid cZpravaInfo_id;
		private DBDateTime precteno;

		#endregion

		#region .: INIT&FINAL :.

		public cZpravaInfoUzivatel(DBGuid sId) : base (sId) {}

		#endregion

		#region SERVER ONLY

		public override string SQLObjectName
		{
			get { return "cZpravaInfoUzivatel";	}
		}

		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);

			// Rows[0] assumes the load found a row, so an empty result throws here. Columns pass
			// through ToString, so a null value arrives as an empty string before conversion to
			// the DB type.
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			
			cUzivatel_id = ds.Tables[0].Rows[0]["cUzivatel_id"].ToString();
			cZpravaInfo_id = ds.Tables[0].Rows[0]["cZpravaInfo_id"].ToString();
			precteno = ds.Tables[0].Rows[0]["precteno"].ToString();

		}

		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow drObject = ds.Tables[0].Rows[0];

			drObject["cUzivatel_id"] = cUzivatel_id.Value;
			drObject["cZpravaInfo_id"] = cZpravaInfo_id.Value;
			drObject["precteno"] = precteno.Value;

			SaveDataSet(ds);
		}

		#region INTERFACING

		public DBGuid CUzivatel_id
		{
			get
			{
				// A denied read returns the type's AccessDeny value instead of throwing. A denied
				// write is dropped silently, so the field keeps its earlier value.
				if (IsAccessRead("cUzivatel_id")) return cUzivatel_id;
				else return DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("cUzivatel_id")) cUzivatel_id = value;
			}
		}

		public DBGuid CZpravaInfo_id
		{
			get
			{
				if (IsAccessRead("cZpravaInfo_id")) return cZpravaInfo_id;
				else return DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("cZpravaInfo_id")) cZpravaInfo_id = value;
			}
		}

		public DBDateTime Precteno
		{
			get
			{
				if (IsAccessRead("precteno")) return precteno;
				else return DBDateTime.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("precteno")) precteno = value;
			}
		}

		#endregion

		#endregion

	}
}
