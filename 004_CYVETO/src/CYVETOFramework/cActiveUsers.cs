/*
 * Exposes the registry of active user sessions and open database transactions as server-side
 * methods. Each public method marked MethodSingl forwards to a private counterpart, which in turn
 * calls cActiveUsersStack or ConnectionStack. The state therefore lives in those stacks and not in
 * this class. The transaction listings do more: they take the table from ConnectionStack and fill
 * the user columns of each row from the active-user data, keyed by that row's session id.
 */
using System;
using System.Data;
using CYVETO.Sys.Obj;

namespace CYVETO.CYVETOFramework
{
	[CYVETO.CYVETOFramework.Attribute.ServerSideAttribute(CYVETO.CYVETOFramework.Attribute.ServerMode.StandardServer)]
	class cActiveUsers : cBaseForSingl
	{

		private void newUser(string sessionid, string login, string userid,
			string zamestnanec, string stredisko, string nazevStrediska, string domain,
			string computer, string username)
		{
			cActiveUsersStack.NewUser(sessionid, login, userid, zamestnanec, stredisko,
				nazevStrediska, domain, computer, username);
		}

		[MethodSinglAttribute()]
		public void NewUser(string sessionid, string login, string userid,
			string zamestnanec, string stredisko, string nazevStrediska, string domain, string computer, string username)
		{
			newUser(sessionid, login, userid, zamestnanec, stredisko,
				nazevStrediska, domain, computer, username);
		}


		private void deleteUser(string sessionid)
		{
			cActiveUsersStack.DeleteUser(sessionid);
		}

		[MethodSinglAttribute()]
		public void DeleteUser(string sessionid)
		{
			deleteUser(sessionid);
		}


		private void akcePriDeleteKillUser(string sessionid) 
		{
			cActiveUsersStack.AkcePriDeleteKillUser(sessionid);
		}

		[MethodSinglAttribute()]
		public void AkcePriDeleteKillUser(string sessionid) 
		{
			akcePriDeleteKillUser(sessionid);
		}

		
		private void killUser(string sessionid)
		{
			cActiveUsersStack.KillUser(sessionid);
		}

		[MethodSinglAttribute()]
		public void KillUser(string sessionid)
		{
			killUser(sessionid);
		}


		/// <summary>
		/// Returns the server's current time taken after the stack update.
		/// </summary>
		private DateTime updateUser(string sessionid)
		{
			cActiveUsersStack.UpdateUser(sessionid);
			return DateTime.Now;
		}

		[MethodSinglAttribute()]
		public DateTime UpdateUser(string sessionid)
		{
			return updateUser(sessionid);
		}


		private DataTable getDataTable()
		{
			return cActiveUsersStack.GetActiveUsers();
		}

		[MethodSinglAttribute()]
		public DataTable GetDataTable()
		{
			return getDataTable();
		}

		private DataTable getDataTable(string sessionid)
		{
			return cActiveUsersStack.GetActiveUser(sessionid);
		}

		[MethodSinglAttribute()]
		public DataTable GetDataTable(string sessionid)
		{
			return getDataTable(sessionid);
		}

		private bool getUserInfo(string sessionid, out string login, out string username, 
			out string zamestnanec, out string computer, out string domain)
		{
			// All outputs start null because the stack fills them by ref. If the stack reports no
			// entry for the session, every field becomes the placeholder Nezjištěno and false is
			// returned.
			login = username = zamestnanec = computer = domain = null;
			if (!cActiveUsersStack.GetUserInfo(sessionid, ref login, ref username, 
				ref zamestnanec, ref computer, ref domain))
			{
				username = "Nezjištěno";
				computer = "Nezjištěno";
				zamestnanec = "Nezjištěno";

				login = "Nezjištěno";
				domain = "Nezjištěno";
				return false;
			}
			else
				return true;

		}

		private DataTable getUserTransactions()
		{
			// Rows are changed in place, so the table must already contain username, computer,
			// zamestnanec, login and domain columns besides sessionid.
			DataTable dt = ConnectionStack.GetTransations();
			
			int ii = 0;
			for (ii = 0; ii < dt.Rows.Count; ii++)
			{
				string sessionid = dt.Rows[ii]["sessionid"].ToString();
				
				string username = "Nezjištěno";;
				string computer = "Nezjištěno";;
				string zamestnanec = "Nezjištěno";;

				string login = "Nezjištěno";;
				string domain = "Nezjištěno";;

				// The return value is ignored: an unknown session still receives the placeholder
				// values, so every row ends up filled.
				this.getUserInfo(sessionid, out login, out username, out zamestnanec, out computer, out domain);

				dt.Rows[ii]["username"] = username;
				
				dt.Rows[ii]["computer"] = computer;
				
				dt.Rows[ii]["zamestnanec"] = zamestnanec;


				dt.Rows[ii]["login"] = login;
				
				dt.Rows[ii]["domain"] = domain;
				
			}			
		
			return dt;
		}

		private DataTable getUserTransactions(string sessionid)
		{
			
			// Performs the same enrichment as the parameterless version, but on the transactions
			// ConnectionStack returns for this session; each row is still looked up by its own
			// sessionid column.
			DataTable dt = ConnectionStack.GetTransations(sessionid);

			int ii = 0;
			for (ii = 0; ii < dt.Rows.Count; ii++)
			{
				string sessionid2 = dt.Rows[ii]["sessionid"].ToString();
				
				string username = "Nezjištěno";;
				string computer = "Nezjištěno";;
				string zamestnanec = "Nezjištěno";;

				string login = "Nezjištěno";;
				string domain = "Nezjištěno";;

				this.getUserInfo(sessionid2, out login, out username, 
					out zamestnanec, out computer, out domain);

				dt.Rows[ii]["username"] = username;
				
				dt.Rows[ii]["computer"] = computer;
				
				dt.Rows[ii]["zamestnanec"] = zamestnanec;


				dt.Rows[ii]["login"] = login;
				
				dt.Rows[ii]["domain"] = domain;
				
			}			
		
			return dt;
		}

		[MethodSinglAttribute()]
		public DataTable GetUserTransactions()
		{
			return getUserTransactions();
		}

        [MethodSinglAttribute()]
        public DataTable GetUserTransactions(string sessionid)
        {
            return getUserTransactions(sessionid);
        }

		[MethodSinglAttribute()]
		public void RollbackniNasilneTransakci(string sessionId)
		{
			rollbackniNasilneTransakci(sessionId);
		}

		private void rollbackniNasilneTransakci(string sessionId)
		{
			ConnectionStack.RollbackniNasilneTransakci(sessionId);
		}

		public cActiveUsers()
		{
		}

		~cActiveUsers()
		{
		}
	}


}
