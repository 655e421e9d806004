/*
 * Moves the login and heslo strings of one cPassword record between the object and its dataset.
 * ServerLoad reads the first row of the loaded dataset, and ServerSave writes both fields into the
 * row returned by FillEmpty and saves it.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;

namespace CYVETO.LanbeVan.RegistrZamestnancu
{
	/// <summary>
	/// Heslo uživatele (změna hesla): login a zašifrovaný hash hesla v objektu cPassword.
	/// </summary>
	[Serializable]
	public class cPassword : SmallBaseObject
	{
		private DBString login;
		private DBString heslo;

		public cPassword() { }

		public cPassword(DBGuid sId) : base(sId) { }

		public override string SQLObjectName
		{
			get { return "cPassword"; }
		}

		public override void ServerLoad(string Guid)
		{
			DataSet ds = LoadDataset(Guid);
			// Reads Rows[0] directly, so the loaded dataset must have at least one row.
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			login = ds.Tables[0].Rows[0]["login"].ToString();
			heslo = ds.Tables[0].Rows[0]["heslo"].ToString();
		}

		public override void ServerSave()
		{
			DataSetMain ds = FillEmpty();
			DataRow dr = ds.Tables[0].Rows[0];
			// Stores the Value of each DBString, not the DBString wrapper itself.
			dr["login"] = login.Value;
			dr["heslo"] = heslo.Value;
			SaveDataSet(ds);
		}

		/// <summary>Přihlašovací jméno uživatele.</summary>
		public DBString Login
		{
			get { return login; }
			set { login = value; }
		}

		/// <summary>Zašifrovaný hash hesla.</summary>
		public DBString Heslo
		{
			get { return heslo; }
			set { heslo = value; }
		}
	}
}
