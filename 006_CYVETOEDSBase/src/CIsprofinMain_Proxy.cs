/*
 * Static proxy giving callers eight entry points into cIsprofinMain. Each method checks
 * AvTrace.OnlyOneProxy. When it is set, the method passes the server type, the method name and the
 * argument array to CallProcedure.Invoke and unboxes the returned object. Otherwise it creates a
 * new cIsprofinMain and calls the same-named [MethodSingl] method directly. No state is kept
 * between calls, so every direct call builds its own server instance.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Base
{
	public class cIsprofinMain_Proxy
	{
		public static int vratRok(DBGuid sID)
		{
            // The name string passed to Invoke must match the server method exactly. The returned
            // object must box an int, or the cast throws.
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {
                return (int)CallProcedure.Invoke(typeof(cIsprofinMain), "vratRok", new object[] { sID });
            }

            cIsprofinMain server = new cIsprofinMain();
			return server.vratRok(sID);
		}
		
		
		public static int vratRokLimitky(DBGuid sID)
		{
			if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {
                return (int)CallProcedure.Invoke(typeof(cIsprofinMain), "vratRokLimitky", new object[] { sID });
            }

			cIsprofinMain server = new cIsprofinMain();
			return server.vratRokLimitky(sID);
		}

		
		/// <summary>
		/// Guid results come back boxed through Invoke and are unboxed here, so a null result would
		/// throw on the cast.
		/// </summary>
		public static Guid vratDefaultStat(DBGuid sID)
		{
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {
                return (Guid)CallProcedure.Invoke(typeof(cIsprofinMain), "vratDefaultStat", new object[] { sID });
            }

			cIsprofinMain server = new cIsprofinMain();
			return server.vratDefaultStat(sID);
		}

		public static Guid vratDefaultMena(DBGuid sID)
		{
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {
                return (Guid)CallProcedure.Invoke(typeof(cIsprofinMain), "vratDefaultMena", new object[] { sID });
            }

			cIsprofinMain server = new cIsprofinMain();
			return server.vratDefaultMena(sID);
		}
		
		/// <summary>
		/// The four Existuje methods forward the session and action ID unchanged. The server method
		/// chooses the table name for its shared existence query.
		/// </summary>
		public static bool ExistujeBilance(DBGuid sessionId, string is_Akce_ID)
		{
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {
                return (bool)CallProcedure.Invoke(typeof(cIsprofinMain), "ExistujeBilance", new object[] { sessionId, is_Akce_ID });
            }

			cIsprofinMain server = new cIsprofinMain();
			return server.ExistujeBilance(sessionId, is_Akce_ID);
		}
		
		public static bool ExistujeRozpocet(DBGuid sessionId, string is_Akce_ID)
		{
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {
                return (bool)CallProcedure.Invoke(typeof(cIsprofinMain), "ExistujeRozpocet", new object[] { sessionId, is_Akce_ID });
            }

			cIsprofinMain server = new cIsprofinMain();
			return server.ExistujeRozpocet(sessionId, is_Akce_ID);
		}

		public static bool ExistujePrgBilance(DBGuid sessionId, string is_Akce_ID)
		{
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {
                return (bool)CallProcedure.Invoke(typeof(cIsprofinMain), "ExistujePrgBilance", new object[] { sessionId, is_Akce_ID });
            }

			cIsprofinMain server = new cIsprofinMain();
			return server.ExistujePrgBilance(sessionId, is_Akce_ID);
		}
		
		public static bool ExistujePrgRozpocet(DBGuid sessionId, string is_Akce_ID)
		{
            if (CYVETO.Sys.AvTrace.OnlyOneProxy)
            {
                return (bool)CallProcedure.Invoke(typeof(cIsprofinMain), "ExistujePrgRozpocet", new object[] { sessionId, is_Akce_ID });
            }

			cIsprofinMain server = new cIsprofinMain();
			return server.ExistujePrgRozpocet(sessionId, is_Akce_ID);
		}
	}
}
