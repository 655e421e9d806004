/*
 * Reads the lock state of a program (titul) through the _eProgramZamek query and turns the first
 * row found into a message for the user. An empty string means the current user may edit. "Zamek"
 * means no row was found. Any other text says who holds the lock or which navrh holds the title.
 * JeZamceno checks navrh ownership only when NavrhyPovoleny allows it for the session, while
 * JeZamcenoNavrhem reports any navrh number.
 */
using System;
using System.Data;
using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Security;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Summary description for cZamekProgram.
	/// </summary>
	public class cZamekProgram: IsDataComunication
	{
		public const string NeniVNavrhu = " není v žádném návrhu.";
		public cZamekProgram()
		{
			
		}
	
		public static string JeZamceno(string eProgram_ID)
		{
			// Uses the current session's ID when the caller gives none.
			return JeZamceno(eProgram_ID, Session.Current.ID);
		}

		public static string JeZamceno(string eProgram_ID, DBGuid sessionId)
		{
			string param = "_eProgramZamek";
			// Each row is a name and value pair, and GetTable turns every row with a non-null name
			// into a query parameter.
			string[,] podminky = new string[1, 2];
			podminky[0, 0] = "eProgram_ID";
			podminky[0, 1] = eProgram_ID;

			return vratUzivatele(param, podminky, sessionId);
		}

		private static string vratUzivatele(string param, string[,] podminky, DBGuid sessionId)
		{
			DataTable dt = GetTable(param, sessionId, podminky);

			// Only the first returned row is read.
			if (dt.Rows.Count > 0)
			{

				// param is always _eProgramZamek here, so this branch depends on NavrhyPovoleny
				// alone.
				if (param == "_eProgramZamek" && cIsprofinMain.NavrhyPovoleny(sessionId))
				{
					// An empty login means the title is in no navrh.
					if (dt.Rows[0]["login"].Equals(""))
						return ". Titul " + dt.Rows[0]["kodFunkceStatu"].ToString().Trim() + NeniVNavrhu;
					else
						if (dt.Rows[0]["login"].ToString().ToLower().Trim() == 
							cIsprofinMain.ZamknoutSchvalenaAkceUctem(sessionId).ToLower().Trim())
					{
						// A login equal to the ZamknoutSchvalenaAkceUctem account, compared
						// trimmed and case-insensitively, means the title must be edited in navrh
						// cislo.
						return ". Titul " + dt.Rows[0]["kodFunkceStatu"].ToString().Trim() + 							
							" editujte v návrhu " + dt.Rows[0]["cislo"].ToString().Trim() + ".";
					}
					else
					{
						// A lock held by the current user gives "", so editing is allowed.
						if(dt.Rows[0]["zamklUzivatel_ID"].ToString() == ServerSession.GetUserID(sessionId).ToString())
							return "";
						else
							return " Titul zamknut uživatelem " + dt.Rows[0]["login"].ToString().Trim() + ".";
					}

				}
				else
				{
					string zamek =  dt.Rows[0]["zamklUzivatel_ID"].ToString();
					if (zamek == null || zamek == "" || zamek == ServerSession.GetUserID(sessionId).ToString())
						return "";
					else
						return " Titul zamknut uživatelem " + dt.Rows[0]["login"].ToString().Trim() + ".";
				}
			}
			else
				return "Zamek";
		}

		public static string JeZamcenoNavrhem(string eProgram_ID)
		{
			return "";
		}
			
		/// <summary>
		/// when the title is not locked by another user and is in no navrh return = ""
		///  when it is locked by another user - return = " Titul zamknuta uživatelem login."
		///  when it is in a navrh then return = " Nelze editovat, je v návrhu cislo."
		///  when no record is found return = "Zamek"
		/// </summary>
		public static string JeZamcenoNavrhem(string eProgram_ID, DBGuid sessionId)
		{
			string param = "_eProgramZamek";
			string[,] podminky = new string[1, 2];
			podminky[0, 0] = "eProgram_ID";
			podminky[0, 1] = eProgram_ID;
			
			DataTable dt = GetTable(param, sessionId, podminky);	
				
			if(dt.Rows.Count > 0) 	
			{				
				string cislo = dt.Rows[0]["cislo"].ToString().Trim();				
				string zamek =  dt.Rows[0]["zamklUzivatel_ID"].ToString();	

				// Only an unlocked title, or one locked by this user, that is in no navrh returns
				// "".
				if(zamek == null || zamek == "" || zamek == ServerSession.GetUserID(sessionId).ToString())
				{
					if(cislo.Equals(""))
						return "";			
				}
					
				// A navrh number blocks editing even for the lock owner, while a lock held by
				// another user without a navrh reports that user's login.
				if(cislo.Equals(""))
					return " Titul zamknuta uživatelem " + dt.Rows[0]["login"].ToString().Trim() + ".";					
				else
					return " Nelze editovat, je v návrhu " + cislo + ".";
			}
			else
				return "Zamek";
		}
	}
}
