/*
 * Holds one user's login session and writes it to the database through DBOService. ServerSave
 * decrypts the login and password supplied by the client and hashes the password with the login.
 * For trusted Windows logins it first authenticates the Windows identity against the domain and
 * normalises the stored user name. After a successful save it opens a permanent background
 * connection for the new ID. ServerLoad reads the stored row back by session guid, and
 * ServerDelete drops the session's access rights, deletes the row and closes that background
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO.Sys.Obj;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;
using System.Security.Cryptography;
using System.Data.OleDb;
using System.Xml.Serialization;

namespace CYVETO.Rights
{
	/// <summary>
	/// Informac o prihlaseni do systemwu
	/// </summary>
	[Serializable]
	public class cLogin : SmallBaseObject
	{
		private DBString login;
		/// <summary>
		/// ServerSave decrypts this value, so it must hold ciphertext when saving; ServerLoad fills
		/// it with the stored hash instead.
		/// </summary>
		private DBString heslo;
		private DBString hesloOld;
		private DBDateTime lastLogin;
		private DBDateTime lastActivity;
		private DBBool trusted;
		private DBString dbServerName;

        /// <summary>
        /// Windows identity used only for the domain checks in ServerSave; it is not written to the
        /// row.
        /// </summary>
        private string wndIdentity;

		private DBString dbName;
        private DBString ldapRoles;
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Konstruktor
		/// </summary>
		public cLogin()
		{
			this.WriteDeletedRecordToDB = false;
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Jmeno objektu v DB
		/// </summary>
		public override string SQLObjectName
		{
			get { return "cLogin"; }
		}

		/// <summary>
		/// False for the load and save DBOService calls; the background connection and its
		/// disconnect use a DBOService built with true.
		/// </summary>
		protected override bool permanentConnection
		{
			get { return false; }
		}

		//--------------------------------------------------------------------------------
		/// <summary>
		/// Nacte data z db
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			this.SessionId = Guid;
            DataSet dset = LoadDataset(Guid);
			// With no row for the session the fields keep their previous values; dbServerName and
			// dbName are not read from the row.
			if (dset.Tables[0].Rows.Count>0)
			{
				this.ID = dset.Tables[0].Rows[0]["id"].ToString();
				this.login = dset.Tables[0].Rows[0]["login"].ToString();
				this.heslo = dset.Tables[0].Rows[0]["heslo"].ToString();
				this.hesloOld = dset.Tables[0].Rows[0]["hesloOld"].ToString();
				this.lastLogin = dset.Tables[0].Rows[0]["lastLogin"].ToString();
				this.trusted = dset.Tables[0].Rows[0]["trusted"].ToString();
				this.lastActivity = dset.Tables[0].Rows[0]["lastActivity"].ToString();
                this.ldapRoles = dset.Tables[0].Rows[0]["ldapRoles"].ToString();
			}
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Ulozi data do db
		/// </summary>
		public override void ServerSave()
		{
			DataSetMain dataSet = null;
			try
			{
				// If FillEmpty fails for any reason, an empty dataset is fetched through LoginLoad
				// under a fresh guid and one new row is added, so row 0 exists either way below.
				dataSet = FillEmpty();
			}
			catch (Exception)
			{
				DBOService dbo = new DBOService(permanentConnection);
				dataSet=dbo.LoginLoad(SessionId.ToString(),SQLObjectName, Guid.NewGuid().ToString(),dbServerName.ToString(),dbName.ToString(),false);
                dbo = null;
				DataRow r =dataSet.Tables[0].NewRow();
				dataSet.Tables[0].Rows.Add(r);
			}
			DataRow row =dataSet.Tables[0].Rows[0];

			Cipher cipher = new Cipher();
			DBString base64HashPass = null;
			DBString hash =null;
			DBString valueFin = null;

			base64HashPass = (DBString)cipher.Decrypt(this.heslo.ToString());
			valueFin = (DBString)cipher.Decrypt(this.login.ToString());

			PasswordTools pt = new PasswordTools();
			// The hash is salted with the decrypted login, including any domain prefix, before the
			// trusted-login stripping below changes valueFin.
			hash=(DBString)pt.GetHash(base64HashPass.ToString(),valueFin.ToString());
            
            if (trusted.IsTrue)
            { 
                var slash = @"\";
                var curentDomain = valueFin.ToString().Split(slash.ToCharArray());
                var curentWindowsDomain = System.Security.Principal.WindowsIdentity.GetCurrent().Name.Split(slash.ToCharArray());                

                if (curentDomain.Length == 2)
                {
                    var loginDomain = curentDomain[0].ToString();
                    var currentProcessDomain = curentWindowsDomain[0].ToString();

                    var login = curentDomain[1].ToString();// unikátní jméno

                    // Authentication and the lockout and expired-password checks use wndIdentity,
                    // not the typed login; any other account flag passes.
                    if (!cOverHesloSingl_Proxy.Authenticate(wndIdentity))
                        throw (new Exception("Uživatele nelze ověřit oproti doménovému serveru."));

                    switch (cOverHesloSingl_Proxy.GetUserAccountFlagStatus(wndIdentity))
                    {
                        case UserAccountControlFlags.LOCKOUT: throw (new Exception("Uživatelský účet je uzamčen administrátorem."));
                        case UserAccountControlFlags.PASSWORD_EXPIRED: throw (new Exception("Vaše heslo vypršelo."));
                    }          
                }
                else
                    throw (new Exception("Nelze získat informace o aktuálně používané doméně."));
            }

            if (trusted.IsTrue)
            {
                var domainLogin = valueFin.ToString();
                char[] delimiter = @"\".ToCharArray();
                // Splits at the first backslash only, so for example DOMAIN\a12345 yields a12345.
                var userNames = domainLogin.Split(delimiter, 2);

                if (userNames.GetLength(0) == 2)
                    valueFin = userNames[1];
                
                var strLogin = valueFin.ToString();// unikátní jméno
                // Continuing the example, a12345 starts with a letter and the rest are digits, so
                // the stored login becomes 12345. A name such as ab123 is kept as is, a single
                // letter becomes empty, and an empty user part makes Char.IsLetter throw.
                bool startsWithLetter = Char.IsLetter(strLogin, 0);
                int i = 1;
                bool restIsNumbers = true;
                for (i = 1; i < strLogin.Length; i++)
                {
                    if (!Char.IsNumber(strLogin, i))
                        restIsNumbers = false;
                }
                if (startsWithLetter && restIsNumbers)
                    valueFin = strLogin.Remove(0,1);              
            }

            // The stored login is the stripped name for trusted logins. Heslo holds the hash; the
            // decrypted value is not stored.
            row["login"] = valueFin.Value;
            row["heslo"] = hash.Value;
            // The previous password column is cleared on every save, and both timestamps take the
            // server's local time.
            row["hesloOld"] = DBNull.Value;
            row["trusted"] = trusted.Value;
            row["lastLogin"] = DateTime.Now;
            row["lastActivity"] = DateTime.Now;
            row["ldapRoles"] = ldapRoles.Value;

			bool startBackgroundConnection = true;
			try
			{
                DateTime before = DateTime.Now;
                AvTrace.WriteToTrace("Begin Save Login"+SQLObjectName.ToString()+")");
				DBOService dbo = new DBOService(permanentConnection);
                // LoginSave receives the dataset by ref, and the id read just below comes from
                // what it returns.
                dbo.LoginSave(SessionId.ToString(), SQLObjectName, ref dataSet,dbServerName.ToString(),dbName.ToString());
                dbo = null;				

            }
			catch (Exception)
			{
				// The rethrow means a failed save never reaches the background connection.
				startBackgroundConnection=false;
				throw;
			}

            this.ID = dataSet.Tables[0].Rows[0]["id"].ToString();

			// The background connection is keyed by the new login ID with the same server and
			// database names.
			if (startBackgroundConnection)
			{
				DBOService dbo = new DBOService(true);
                dbo.Connect(this.ID, dbServerName.ToString(), dbName.ToString());
			}
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Smaze data z db
		/// </summary>
		public override void ServerDelete(string guid)
		{
			this.SessionId=guid;
			// Access rights for the session are dropped before the row is deleted, then the
			// permanent connection opened in ServerSave is closed for the same guid.
			AccessRightsStack.RemoveAccessRights(guid);
			
			base.ServerDelete (guid);
			DBOService dbo = new DBOService(true);
			dbo.Disconnect(guid);
		}

		/// <summary>
		/// Uzivatelske jmeno
		/// </summary>
		public DBString Login
		{
			get { return login; }
			set { login = value; }
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Heslo uzivatele
		/// </summary>
		public DBString Heslo
		{
			get { return heslo; }
			set { heslo = value; }
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Posledni prihlaseni uzivatele
		/// </summary>
		public DBDateTime LastLogin
		{
			get { return lastLogin; }
			set { lastLogin = value; }
		}
		/// <summary>
		/// Posledni aktivita uzivatele
		/// </summary>
		public DBDateTime LastActivity
		{
			get { return lastActivity; }
			set { lastActivity = value; }
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Vyuzivani Win credentialu k prihlaseni
		/// </summary>
		public DBBool Trusted
		{
			get { return trusted; }
			set { trusted = value; }
		}
		//--------------------------------------------------------------------------------
		/// <summary>
		/// Jmeno apliakce bezici oproti DB
		/// </summary>
		public DBString DbServerName
		{
			get { return dbServerName; }
			set { dbServerName = value; }
		}
		//--------------------------------------------------------------------------------
        /// <summary>
        /// Windows identita uzivatele
        /// </summary>
        public string Identity
        {
            get { return wndIdentity; }
            set { wndIdentity = value; }
        }
		/// <summary>
		/// Jmeno DB
		/// </summary>
		public DBString DbName
		{
			get { return dbName; }
			set { dbName = value; }
		}
        /// <summary>
        /// Nazvy LDAP rolí, ke kterým uživatel leží, oddělené středníkem
        /// </summary>
        public DBString LDAPRoles
        {
            get { return ldapRoles; }
            set { ldapRoles = value; }
        }
	}
}
