/*
 * Caches per-session user data on the server in one static DataTable keyed by the session Guid.
 * getInfo adds the columns on first use and looks the row up; on a miss it points Session.Current
 * at that id, with Session.Current's server-side check suppressed, copies the user, centre, node
 * and accounting-year values into a new row and returns it. The Get methods read one column of
 * that row and return a null DB value if getInfo fails; the first three instead read
 * Session.Current directly on a client running client-server. SetUcetniRok changes the year in a
 * cached row and Delete drops it, and exceptions are logged, not passed on.
 */
using System;
using CYVETO.Sys;
using System.Collections.Generic;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;
using System.Security;

namespace CYVETO.CYVETOFramework
{
    public sealed class ServerSession
    {
        /// <summary>
        /// Shared by every caller in the process; getInfo serializes its access by locking
        /// typeof(Session).
        /// </summary>
        static DataTable dt = new DataTable("ServerSessionInfo");
        /// <summary>
        /// True until initialize has added the columns, so they are added only once.
        /// </summary>
        static bool init = true;

        private static void zkontrolujOpravnenost()
        {
        }

        private static void initialize()
        {
            if (init)
            {
                dt.Columns.Add("id", typeof(Guid));
                dt.Columns.Add("UserID", typeof(Guid));
                dt.Columns.Add("UserLoginName", typeof(String));
                dt.Columns.Add("UserStrediskoID", typeof(Guid));
                dt.Columns.Add("UserUtvarID", typeof(Guid));
                dt.Columns.Add("UserStrediskoCislo", typeof(String));
                dt.Columns.Add("UzelID", typeof(Guid));
                dt.Columns.Add("CisUzlu", typeof(String));
                dt.Columns.Add("HlavniStredisko_id", typeof(Guid));
                dt.Columns.Add("UcetniRok_id", typeof(Guid));
                dt.Columns.Add("UcetniRok", typeof(String));
                dt.Columns.Add("CZamestnanec_id", typeof(Guid));

                // The primary key on id is what Rows.Find needs to look rows up by Guid.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["id"] };
                init = false;
            }
        }

        private static DataRow getInfo(string sessionid)
        {
            DataRow toReturn;

            // A session id equal to CloneGuid is swapped for the id of Session.Current; the flag
            // is raised around the read so Session.Current does not throw its server-side misuse
            // exception.
            if (cBaseDataCommunication.CloneGuid == (DBGuid)sessionid) {
                Session.potlacitChybuNaCurrent = true;
                sessionid = Session.Current.ID.ToString();
                Session.potlacitChybuNaCurrent = false;
            }

            zkontrolujOpravnenost();

            try
            {
                lock (typeof(Session))
                {
                initialize();
                toReturn = null;
                // A sessionid that is not a valid Guid makes this constructor throw; the catch
                // below logs it and getInfo returns null.
                Guid id = new Guid(sessionid);
                toReturn = dt.Rows.Find(id);

                if (toReturn == null)
                {
                    // This inner lock on the same object is simply re-entered by the thread that
                    // already holds the outer one.
                    lock (typeof(Session))
                    {
						InnerSession pp = new InnerSession();

                        Session.potlacitChybuNaCurrent = true;
                        // The current session gets the requested id before its properties are
                        // read, so the values copied below are what Session.Current reports for
                        // that id.
                        Session.Current.NastavSiNoveSessionID((DBGuid)id, "CYVETO.CYVETOFramework.ServerSession.getInfo");

                        DBGuid UserID = Session.Current.CUzivatel_id;
                        DBGuid UserStrediskoID = Session.Current.CStredisko_id;
                        DBGuid UserUtvarID = Session.Current.CUtvar_id;
                        DBString UserStrediskoCislo = Session.Current.CisloStrediska;
                        DBGuid UzelID = Session.Current.CUzel_id;
                        DBString CisUzlu = Session.Current.CisUzlu;
                        DBGuid HlavniStredisko_id = Session.Current.HlavniStredisko_id;
                        DBGuid UcetniRok_id = Session.Current.CUcetniRok_id;
                        DBString UcetniRok = Session.Current.UcetniRok;
                        DBGuid CZamestnanec_id = Session.Current.CZamestnanec_id;
                        DBString UserLoginName = Session.Current.LoginName;

                        Session.potlacitChybuNaCurrent = false;

                        DataRow dr = dt.NewRow();
                        dr["id"] = id;
                        dr["UserID"] = UserID.Value;
                        dr["UserLoginName"] = UserLoginName.Value;
                        dr["UserStrediskoID"] = UserStrediskoID.Value;
                        dr["UserUtvarID"] = UserUtvarID.Value;
                        dr["UserStrediskoCislo"] = UserStrediskoCislo.Value;
                        dr["UzelID"] = UzelID.Value;
                        dr["CisUzlu"] = CisUzlu.Value;
                        dr["HlavniStredisko_id"] = HlavniStredisko_id.Value;
                        dr["UcetniRok_id"] = UcetniRok_id.Value;
                        dr["UcetniRok"] = UcetniRok.Value;
                        dr["CZamestnanec_id"] = CZamestnanec_id.Value;

                        dt.Rows.Add(dr);
                        // AcceptChanges marks the new row unchanged, and the row is returned;
                        // later Get calls for the same id find it without touching
                        // Session.Current.
                        dt.AcceptChanges();
                        toReturn = dr;
                    }
                }
                }
            }
            catch (Exception e)
            {
                // Newlines in the exception text are replaced by | so the trace entry stays on one
                // line.
                AvTrace.WriteToTrace("ETACU:" + e.ToString().Replace(System.Environment.NewLine, "|") + "-" +
                    e.Message.Replace(System.Environment.NewLine, "|"), "Session.cs", AvTrace.TraceType.ERROR, sessionid);
                CYVETOError.UserErrors(new OnlyErrorLogException("Metoda getInfo: " + e.ToString()));
                toReturn = null;
            }

            return toReturn;
        }

        /// <summary>
        /// On a client running client-server the value comes straight from Session.Current and id
        /// is ignored; otherwise it comes from the cached row, or is a null DBGuid if getInfo
        /// returned null.
        /// </summary>
        public static DBGuid GetUserID(DBGuid id)
        {
			DBGuid toReturn = (DBGuid)(string)null;
			if (Session.IsClient && Enviroment.BezimClientServer) {
				toReturn = Session.Current.CUzivatel_id;
			} else {
				DataRow dr = getInfo(id.ToString());
				if (dr != null)
				{ toReturn = dr["UserID"].ToString(); }
			}
            return toReturn;
        }

        public static DBString GetUserLoginName(DBGuid id)
        {
			DBString toReturn = (DBString)(string)null;
			if (Session.IsClient && Enviroment.BezimClientServer)
			{
				
				toReturn = Session.Current.LoginName; 
			}
			else
			{
				DataRow dr = getInfo(id.ToString());
				if (dr != null)
				{ toReturn = dr["UserLoginName"].ToString(); }
			}
            return toReturn;
        }

        public static DBGuid GetUserStrediskoID(DBGuid id)
        {
			DBGuid toReturn = (DBGuid)(string)null;
			if (Session.IsClient && Enviroment.BezimClientServer)
			{
				toReturn = Session.Current.CStredisko_id;
				
			}
			else
			{
				DataRow dr = getInfo(id.ToString());
				if (dr != null)
				{ toReturn = dr["UserStrediskoID"].ToString(); }
			}
            return toReturn;
        }

        /// <summary>
        /// From here on the getters have no client branch and always go through getInfo.
        /// </summary>
        public static DBGuid GetUserUtvarID(DBGuid id)
        {
            DataRow dr = getInfo(id.ToString());
            DBGuid toReturn = (DBGuid)(string)null;
            if (dr != null)
            { toReturn = dr["UserUtvarID"].ToString(); }
            return toReturn;
        }

        public static DBString GetUserStrediskoCislo(DBGuid id)
        {
            DataRow dr = getInfo(id.ToString());
            DBString toReturn = (DBString)(string)null;
            if (dr != null)
            { toReturn = dr["UserStrediskoCislo"].ToString(); }
            return toReturn;
        }

        public static DBGuid GetUzelID(DBGuid id)
        {
            DataRow dr = getInfo(id.ToString());
            DBGuid toReturn = (DBGuid)(string)null;
            if (dr != null)
            { toReturn = dr["UzelID"].ToString(); }
            return toReturn;
        }

        public static DBString GetCisUzlu(DBGuid id)
        {
            DataRow dr = getInfo(id.ToString());
            DBString toReturn = (DBString)(string)null;
            if (dr != null)
            { toReturn = dr["CisUzlu"].ToString(); }
            return toReturn;
        }

        public static DBGuid GetHlavniStredisko_id(DBGuid id)
        {
            DataRow dr = getInfo(id.ToString());
            DBGuid toReturn = (DBGuid)(string)null;
            if (dr != null)
            { toReturn = dr["HlavniStredisko_id"].ToString(); }
            return toReturn;
        }

        public static DBGuid GetUcetniRok_id(DBGuid id)
        {
            DataRow dr = getInfo(id.ToString());
            DBGuid toReturn = (DBGuid)(string)null;
            if (dr != null)
            { toReturn = dr["UcetniRok_id"].ToString(); }
            return toReturn;
        }
        public static DBString GetUcetniRok(DBGuid id)
        {
            DataRow dr = getInfo(id.ToString());
            DBString toReturn = (DBString)(string)null;
            if (dr != null)
            { toReturn = dr["UcetniRok"].ToString(); }
            return toReturn;
        }
        public static DBGuid GetCZamestnanec_id(DBGuid id)
        {
            DataRow dr = getInfo(id.ToString());
            DBGuid toReturn = (DBGuid)(string)null;
            if (dr != null)
            { toReturn = dr["CZamestnanec_id"].ToString(); }
            return toReturn;
        }

        /// <summary>
        /// getInfo may first create the row from Session.Current, after which the two year columns
        /// are overwritten; when no row comes back nothing changes.
        /// </summary>
        public static void SetUcetniRok(string sessionid, DBString ucetniRok, DBGuid ucetniRok_id)
        {
            try
            {

                DataRow dr = getInfo(sessionid);
                if (dr != null)
                {
                    dr["UcetniRok"] = ucetniRok.Value;
                    dr["UcetniRok_id"] = ucetniRok_id.Value;
                    dt.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                AvTrace.WriteToTrace("ETACU:" + e.ToString().Replace(System.Environment.NewLine, "|") + "-" +
                    e.Message.Replace(System.Environment.NewLine, "|"), "Session.cs", AvTrace.TraceType.ERROR, sessionid);
            }
        }

        /// <summary>
        /// Calls initialize itself so Find does not fail for lack of a primary key on a table never
        /// used before. An unknown id is ignored; a malformed one is logged through both
        /// CYVETOError and AvTrace and not rethrown.
        /// </summary>
        public static void Delete(string sessionid)
        {
            try
            {
                initialize();
                DataRow dr = null;
                Guid id = new Guid(sessionid);
                dr = dt.Rows.Find(id);
                if (dr != null)
                {
                    dt.Rows.Remove(dr);
                    dt.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                CYVETOError.ZalogujExceptionANikdyNespadni(e);

                AvTrace.WriteToTrace("ETACU:" + e.ToString().Replace(System.Environment.NewLine, "|") + "-" +
                    e.Message.Replace(System.Environment.NewLine, "|"), "Session.cs", AvTrace.TraceType.ERROR, sessionid);
            }
        }
    }
}
