/*
 * Resolves a named profile from the AL configuration into a user, database server, database name
 * and password, and turns it into either a description of the target database or a live session.
 * GetActionInfo and Login both re-read the configuration on every call and look the alias up the
 * same way. Login then writes a new cLogin row through DBOService and uses the id that comes back
 * as the session id. Logout deletes the cLogin record by that same session id.
 */
using System;
using System.Data;
using CYVETO.Sys.Data;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Obsahuje metody umoznujici logovani
    /// profilu na zaklade Environment
    /// </summary>
    public class AutoLogin
    {
        /// <summary>
        /// Vrati informace o databazi pro
        /// definovany uzivatelsky profil
        /// (vyuziva se v GenNamespaceCreator
        /// pro ziskani informaci o databazi)
        /// </summary>
        /// <param name="actionAlias">zadane jmeno profilu</param>
        /// <returns>informace o databazi</returns>
        public static ActionInfo GetActionInfo(string actionAlias)
        {
            // Stays null when the profile has no user name, so callers must check for null rather
            // than for empty fields.
            ActionInfo info = null;

            CYVETO.Sys.Obj.ConfigALContainer cont = new CYVETO.Sys.Obj.ConfigALContainer();
            CYVETO.Sys.Obj.ALConfig alConfig = new CYVETO.Sys.Obj.ALConfig(cont);
            // The profile lookup runs on ConfigCollection as it stands after Read, not on the
            // freshly constructed container.
            alConfig.Read();
            cont = alConfig.ConfigCollection;

            string DbServer = null;
            string DbName = null;
            string Password = null;
            // The password comes back through the last out parameter but is not copied into
            // ActionInfo, which carries only user, server and database.
            string userName = cont.GetUserProfile(actionAlias
                , out DbServer, out DbName, out Password);



            if (userName != null && userName != string.Empty)
            {
                info = new ActionInfo();
                info.UserName = userName;
                info.DbServer = DbServer;
                info.DbName = DbName;
            }

            return info;
        }   // GetActionInfo

        /// <summary>
        /// Provede login do aplikace na
        /// zaklade udaju z Environment profilu
        /// </summary>
        /// <param name="userAlias">aliasu pro example50.EXE</param>
        /// <returns>sessionid</returns>
        public static string Login(string userAlias)
        {
            string sessionid = null;

            string DbServer = string.Empty;
            string DbName = string.Empty;
            string hash = string.Empty;
            string login = string.Empty;

            CYVETO.Sys.Obj.ConfigALContainer cont = new CYVETO.Sys.Obj.ConfigALContainer();
            CYVETO.Sys.Obj.ALConfig alConfig = new CYVETO.Sys.Obj.ALConfig(cont);
            alConfig.Read();
            cont = alConfig.ConfigCollection;

            login = cont.GetUserProfile(userAlias, out DbServer, out DbName, out hash);
            
            if (login != null && login != string.Empty)
            {
                // An empty stored password is replaced by a fixed marker before hashing, so a
                // profile without a password still produces a hash.
                if (hash == string.Empty) hash = "EmptyPH";
                Security.Password lp = new Security.Password(hash);
                hash = lp.Hash.ToString();

                Security.PasswordTools pt = new Security.PasswordTools();
                // The password is hashed in two steps: first through Security.Password, then
                // PasswordTools.GetHash combines that result with the login, and the heslo column
                // receives this second value.
                hash = pt.GetHash(hash, login);

                DataSetMain ds;

                CYVETO.Sys.Obj.DBOService dbs = new CYVETO.Sys.Obj.DBOService(false);
                // Loads the cLogin table with no session and a fresh random GUID; the login row
                // below is added to its first table.
                ds = dbs.LoginLoad(sessionid, "cLogin", Guid.NewGuid().ToString(), DbServer, DbName, false);
                dbs = null;

                DataRow row = ds.Tables[0].NewRow();
                DBString hassh = hash;
                DBString log = login;
                row["login"] = log.Value;
                row["heslo"] = hassh.Value;
                row["hesloOld"] = DBNull.Value;
                row["trusted"] = false;
                row["lastLogin"] = DateTime.Now;
                row["lastActivity"] = DateTime.Now;
                row["ldapRoles"] = DBNull.Value;
                ds.Tables[0].Rows.Add(row);

                bool bSave = true;
                // provadeni loginu zkusim realnym zapisem
                DateTime start;
                try
                {
                    start = DateTime.Now;
                    CYVETO.Sys.AvTrace.WriteToTrace("Begin Save AutoLogincLogin)");
                    dbs = new CYVETO.Sys.Obj.DBOService(false);
                    dbs.LoginSave(null, "cLogin", ref ds, DbServer, DbName);
                    dbs = null;
                }
                catch (Exception)
                {
                    bSave = false;
                    // Any save failure is rethrown, so a failed login reaches the caller as an
                    // exception rather than as a null session id.
                    throw;
                }

                if (bSave)
                {
                    // The id read from Rows[0] after the save becomes the session id, and a
                    // connection is then opened for that session on the profile's server and
                    // database.
                    sessionid = ds.Tables[0].Rows[0]["id"].ToString();
                    dbs = new CYVETO.Sys.Obj.DBOService(true);
                    dbs.Connect(sessionid, DbServer, DbName);
                }       
            }


            // Null when the alias yields no user name.
            return sessionid;
        }   // Login

        /// <summary>
        /// Deletes the cLogin record whose id equals the session id and returns the result of that
        /// delete.
        /// </summary>
        public static bool Logout(string sessionid)
        {
            CYVETO.Sys.Obj.DBOService dbs = new CYVETO.Sys.Obj.DBOService(false);
            bool b = dbs.Delete(sessionid, "cLogin", sessionid);
            dbs = null;
            
            return b;
        }   // Logout

        /// <summary>
        /// Obsahuje informaci o databazi
        /// </summary>
        public class ActionInfo
        {
            public ActionInfo()
            {

            }
            public string UserName = null;
            public string DbServer = null;
            public string DbName = null;
        }    // ActionInfo

    }
}
