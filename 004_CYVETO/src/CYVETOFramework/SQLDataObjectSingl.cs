/*
 * Serves server-side requests that load, execute or count rows of named SQL objects through
 * DBOService for a caller's session, returning the result with a row count in NH_* wrapper
 * objects. Each MethodSingl public method forwards to a private twin. That twin may first check
 * the session's transaction state, then checks access rights from AccessRightsStack, creates a
 * DBOService, calls it, and writes begin and end trace entries whose level depends on elapsed
 * time. A diagnostic method calls the private string-array loaders directly, with and without
 * compression, and builds a text report of what came back together with configuration and
 * separator settings. The remaining methods pass DBOService separator, null-marker and date-mask
 * settings straight through.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Security;
using CYVETO.CYVETOFramework.Exceptions;

using CYVETO.Sys;
using CYVETO.Sys.Data;
using CYVETO.Sys.Obj;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Marked for singleton server mode; instances hold no fields, so every call works only from
	/// its parameters and static services such as DBOService, AccessRightsStack and AvTrace.
	/// </summary>
	[ServerSideAttribute(ServerMode.Singleton)]
	internal class SQLDataObjectSingl :
		cBaseForSingltOn
	{

		/// <summary>
		/// Empty constructor; the class keeps no per-instance state to set up.
		/// </summary>
		public SQLDataObjectSingl()
		{
		}

		#region UkonciSQLProces

		/// <summary>
		/// Public entry point; it only forwards to the private method, which adds trace logging
		/// around the DBOService call.
		/// </summary>
		[MethodSingl]
		public void UkonciSQLProces(string procName, string sId, string provedl, bool vseZaSessionId, bool vseZaVsechnySessionId)
		{
			this.ukonciSQLProces(procName, sId, provedl, vseZaSessionId, vseZaVsechnySessionId);
		}

		/// <summary>
		/// Calls DBOService.UkonciSQLProces and logs the outcome to the trace without a session id.
		/// The two flags widen the scope from one session id to all of it or to all session ids,
		/// and are passed through unchanged.
		/// </summary>
		private void ukonciSQLProces(string procName, string sId, string provedl, bool vseZaSessionId, bool vseZaVsechnySessionId)
		{
			try
			{
				// The success trace is written only after the DBOService call returns, so a failed
				// call leaves only the error entry below.
				DBOService.UkonciSQLProces(procName, sId, provedl, vseZaSessionId, vseZaVsechnySessionId);
                AvTrace.WriteToTrace("UkonciSQLProces, provedl: " + provedl + ", procedura: " + procName + ", za session ID: " + sId + ", vše za session ID: " + vseZaSessionId.ToString() + ", vše za všechny session ID: " + vseZaVsechnySessionId.ToString(), null, (string)null);
			}
			catch (Exception ex)
			{
                // The error entry repeats every input value plus the exception message, so a
                // failed call can be matched to its arguments in the trace.
                AvTrace.WriteToTrace("UkonciSQLProces ERROR, provedl: " + provedl + ", procedura: " + procName + ", za session ID: " + sId + ", vše za session ID: " + vseZaSessionId.ToString() + ", vše za všechny session ID: " + vseZaVsechnySessionId.ToString() + ", ERROR: " + ex.Message, null, (string)null);
				// A bare throw rethrows the original exception with its stack, so the caller still
				// sees the failure after it has been logged.
				throw;
			}
		}

		#endregion


		#region GetLastExecErrorSqlCommand

		/// <summary>
		/// Takes a DBGuid and converts it to a string, so callers on this path pass a typed session
		/// id rather than a raw string.
		/// </summary>
		[MethodSingl]
		public string GetLastExecErrorSqlCommand(DBGuid sId)
		{
			return this.getLastExecErrorSqlCommand(sId.ToString());
		}

		/// <summary>
		/// The result comes straight from DBOService, with no access check or tracing.
		/// </summary>
		private string getLastExecErrorSqlCommand(string sId)
		{
			return DBOService.GetLastExecErrorSqlCommand(sId);
		}

		#endregion


		#region zjistit jsme v transakci long

		/// <summary>
		/// Runs the transaction and last-action check for a session through a server-only helper of
		/// cBaseDataCommunication; an exception thrown there propagates to the caller before any
		/// data is loaded.
		/// </summary>
		private void zjistiJestliJeVTranACasOdPoslAkceAVyvChybu(string sessionId)
		{
			cBaseDataCommunication.ZjistiJeVTranACasOdPoslAkceAVyvChybu_ServerOnly(sessionId);
		}

		#endregion

		#region GetTableStringFromSrvInArray

		/// <summary>
		/// Public wrapper; every argument, including pocetRadek, is passed unchanged to the private
		/// implementation.
		/// </summary>
		[MethodSingl]
		public NH_ArrayObject_Int GetTableStringFromSrvInArray(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, int pocetRadek, bool callFromClient)
		{
			return this.getTableStringFromSrvInArray(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, pocetRadek, callFromClient);
		}

		/// <summary>
		/// Loads a SQL object as an array of serialized, optionally compressed strings. The steps
		/// run in a fixed order: session check, begin trace, access check, DBOService call, end
		/// trace. pocetRadek goes by ref into DBOService, and the value it holds afterwards is
		/// returned in PocetRadek next to the data.
		/// </summary>
		private NH_ArrayObject_Int getTableStringFromSrvInArray(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, int pocetRadek, bool callFromClient)
		{
			// The session check runs for calls marked as coming from a client, or for every call
			// when not running client/server; a server-internal call in client/server mode skips
			// it.
			if (callFromClient || !Enviroment.BezimClientServer)
				zjistiJestliJeVTranACasOdPoslAkceAVyvChybu(sessionId);

			object[] o = null;

			// Start time for the elapsed-tick measurement used to pick the level of the end trace
			// entry.
			DateTime dt1 = DateTime.Now;

			try
			{
				// The id is written into the trace only when present, so a null uid is logged as
				// the text id=null.
				if (uid != null)
					AvTrace.WriteToTrace("Begin GetTableStringFromSrv(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, sessionId);
				else
					AvTrace.WriteToTrace("Begin GetTableStringFromSrv(id=null, sqlObjectName=" + SQLObjectName + ")", null, sessionId);

				// The two rights objects are loaded without a rights check, so fetching the rights
				// themselves does not depend on rights already being loaded.
				if (SQLObjectName != "cUserRightsForObject" && SQLObjectName != "cUserRights")
				{
					AccessRights r = AccessRightsStack.GetRights(sessionId, SQLObjectName);
					// Loading is checked against the right named after the object plus the suffix
					// _load; for example an object named X is checked as X_load.
					if (r.IsAccessDeny(SQLObjectName + "_load"))
						throw new AccessDeniedException("Chyba: Přístup odmítnut (" + SQLObjectName + ").");
				}

                // A chunk size below 1 is replaced by int.MaxValue before DBOService sees it, so 0
                // or -5 both arrive as int.MaxValue.
                if(rozdelitNaVelikosti < 1)
                    rozdelitNaVelikosti = int.MaxValue;

				// A fresh DBOService is created per call; permanentConnection is handed to its
				// constructor unchanged.
				DBOService dbo = new DBOService(permanentConnection);
				// pocetRadek is passed by ref, so DBOService can overwrite the value the caller
				// supplied, and that updated value is what goes into the returned wrapper.
				o = dbo.GetTableStringFromSrvInArray(sessionId, SQLObjectName, uid, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek, callFromClient);
				dbo = null;

				// Elapsed time in ticks, compared below against multiples of
				// cBaseDataCommunication.ZTickNaSec.
				long tr = System.DateTime.Now.Ticks - dt1.Ticks;
				if (uid != null)
				{
					// A call with a uid gets tighter thresholds: above 0.5 times ZTickNaSec it is
					// Zvetseny, and the next line raises it to Pomaly above 1 times. Elapsed 0.7
					// times ZTickNaSec therefore gives Zvetseny, and 1.2 times gives Pomaly.
					AvTrace.TraceType type = (tr > (long)(0.5 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
					type = (tr > (long)(1 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
					AvTrace.WriteToTrace("End GetTableStringFromSrv(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
				}
				else
				{
					// Without a uid the thresholds are looser, 2 and 10 times ZTickNaSec, so an
					// elapsed time of 3 times gives Zvetseny and 12 times gives Pomaly.
					AvTrace.TraceType type = (tr > (long)(2 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
					type = (tr > (long)(10 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
					AvTrace.WriteToTrace("End GetTableStringFromSrv(id=null, sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
				}
			}
			catch (Exception)
			{
				// The exception is rethrown unchanged, so no wrapper is built and the end trace
				// entry is not written for a failed load.
				o = null;
				throw;
			}

			// The wrapper carries both the data and the row count as updated by DBOService.
			NH_ArrayObject_Int ret = new NH_ArrayObject_Int();
			ret.Data = o;
			ret.PocetRadek = pocetRadek;

			return ret;
		}

		#endregion

		#region GetTableFromSrv

		/// <summary>
		/// Public wrapper that forwards to the DataTable variant.
		/// </summary>
		[MethodSingl]
		public NH_DataTable_Int GetTableFromSrv(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, int pocetRadek, bool callFromClient)
		{
			return this.getTableFromSrv(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, pocetRadek, callFromClient);
		}

		/// <summary>
		/// Follows the same order as the string-array loader: session check, trace, access check,
		/// DBOService.GetTableFromSrv, then timed trace. It returns a DataTable instead of
		/// serialized strings and does not adjust any chunk size.
		/// </summary>
		private NH_DataTable_Int getTableFromSrv(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, int pocetRadek, bool callFromClient)
		{
			if (callFromClient || !Enviroment.BezimClientServer)
				zjistiJestliJeVTranACasOdPoslAkceAVyvChybu(sessionId);

			DataTable dt = null;

			DateTime dt1 = DateTime.Now;

			try
			{
				if (uid != null)
					AvTrace.WriteToTrace("Begin GetTableFromSrv(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, sessionId);
				else
					AvTrace.WriteToTrace("Begin GetTableFromSrv(id=null, sqlObjectName=" + SQLObjectName + ")", null, sessionId);

				// Same exemption and _load right check as the other loaders.
				if (SQLObjectName != "cUserRightsForObject" && SQLObjectName != "cUserRights")
				{
					AccessRights r = AccessRightsStack.GetRights(sessionId, SQLObjectName);
					if (r.IsAccessDeny(SQLObjectName + "_load"))
						throw new AccessDeniedException("Chyba: Přístup odmítnut (" + SQLObjectName + ").");
				}

				DBOService dbo = new DBOService(permanentConnection);
				// pocetRadek goes by ref here too, so the returned PocetRadek reflects what
				// DBOService set.
				dt = dbo.GetTableFromSrv(sessionId, SQLObjectName, uid, where, additionalParms, ref pocetRadek, callFromClient);
				dbo = null;

				long tr = System.DateTime.Now.Ticks - dt1.Ticks;
				if (uid != null)
				{
					AvTrace.TraceType type = (tr > (long)(0.5 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
					type = (tr > (long)(1 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
					AvTrace.WriteToTrace("End GetTableFromSrv(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
				}
				else
				{
					AvTrace.TraceType type = (tr > (long)(2 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
					type = (tr > (long)(10 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
					AvTrace.WriteToTrace("End GetTableFromSrv(id=null, sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
				}
			}
			catch (Exception)
			{
				dt = null;
				throw;
			}

			NH_DataTable_Int ret = new NH_DataTable_Int();
			ret.Data = dt;
			ret.PocetRadek = pocetRadek;

			return ret;
		}

		#endregion

		#region GetDataSetFromSrv,  GetDataSetStringFromSrvInArray, GetExecuteDataSet...

		/// <summary>
		/// Public wrapper; exec selects between a plain dataset load and an executed one.
		/// </summary>
		[MethodSingl]
		public NH_DataSet_Int GetDataSetFromSrv(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, bool exec, int pocetRadek, bool callFromClient)
		{
			return this.getDataSetFromSrv(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, exec, pocetRadek, callFromClient);
		}

		/// <summary>
		/// Returns a DataSet. The exec flag picks GetExecuteDataSetFromSrv or GetDataSetFromSrv on
		/// DBOService, but both paths require the same _load right, not the plain right that
		/// execute checks.
		/// </summary>
		private NH_DataSet_Int getDataSetFromSrv(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, bool exec, int pocetRadek, bool callFromClient)
		{
			if (callFromClient || !Enviroment.BezimClientServer)
				zjistiJestliJeVTranACasOdPoslAkceAVyvChybu(sessionId);

			DataSet ds = null;

			DateTime dt1 = DateTime.Now;

			try
			{
				if (uid != null)
					AvTrace.WriteToTrace("Begin GetDataSetFromSrv(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, sessionId);
				else
					AvTrace.WriteToTrace("Begin GetDataSetFromSrv(id=null, sqlObjectName=" + SQLObjectName + ")", null, sessionId);

				if (SQLObjectName != "cUserRightsForObject" && SQLObjectName != "cUserRights")
				{
					AccessRights r = AccessRightsStack.GetRights(sessionId, SQLObjectName);
					if (r.IsAccessDeny(SQLObjectName + "_load"))
						throw new AccessDeniedException("Chyba: Přístup odmítnut (" + SQLObjectName + ").");
				}

				DBOService dbo = new DBOService(permanentConnection);
				// Only the DBOService method differs between the two branches; the parameters, the
				// ref row count and the tracing are identical.
				if (exec)
					ds = dbo.GetExecuteDataSetFromSrv(sessionId, SQLObjectName, uid, where, additionalParms, ref pocetRadek, callFromClient);
				else
					ds = dbo.GetDataSetFromSrv(sessionId, SQLObjectName, uid, where, additionalParms, ref pocetRadek, callFromClient);
				dbo = null;

				long tr = System.DateTime.Now.Ticks - dt1.Ticks;
				if (uid != null)
				{
					AvTrace.TraceType type = (tr > (long)(0.5 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
					type = (tr > (long)(1 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
					AvTrace.WriteToTrace("End GetDataSetFromSrv(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
				}
				else
				{
					AvTrace.TraceType type = (tr > (long)(2 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
					type = (tr > (long)(10 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
					AvTrace.WriteToTrace("End GetDataSetFromSrv(id=null, sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
				}
			}
			catch (Exception)
			{
				ds = null;
				throw;
			}

			NH_DataSet_Int ret = new NH_DataSet_Int();
			ret.Data = ds;
			ret.PocetRadek = pocetRadek;

			return ret;
		}

		/// <summary>
		/// Public wrapper for the dataset loader that returns serialized strings in an ArrayList.
		/// </summary>
		[MethodSingl]
		public NH_ArrayList_Int GetDataSetStringFromSrvInArray(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, bool exec, int pocetRadek, bool callFromClient)
		{
			return this.getDataSetStringFromSrvInArray(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, exec, pocetRadek, callFromClient);
		}

		/// <summary>
		/// Combines the string serialization options of the array loader with the exec choice of
		/// the dataset loader. Unlike getTableStringFromSrvInArray, rozdelitNaVelikosti is passed
		/// through without the below-1 replacement.
		/// </summary>
		private NH_ArrayList_Int getDataSetStringFromSrvInArray(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, bool exec, int pocetRadek, bool callFromClient)
		{
			if (callFromClient || !Enviroment.BezimClientServer)
				zjistiJestliJeVTranACasOdPoslAkceAVyvChybu(sessionId);

			ArrayList al = null;

			DateTime dt1 = DateTime.Now;

			try
			{
				if (uid != null)
					AvTrace.WriteToTrace("Begin GetDataSetStringFromSrvInArray(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, sessionId);
				else
					AvTrace.WriteToTrace("Begin GetDataSetStringFromSrvInArray(id=null, sqlObjectName=" + SQLObjectName + ")", null, sessionId);

				if (SQLObjectName != "cUserRightsForObject" && SQLObjectName != "cUserRights")
				{
					AccessRights r = AccessRightsStack.GetRights(sessionId, SQLObjectName);
					if (r.IsAccessDeny(SQLObjectName + "_load"))
						throw new AccessDeniedException("Chyba: !!!!! Přístup odmítnut (" + SQLObjectName + ").");
				}

				DBOService dbo = new DBOService(permanentConnection);
				// exec true uses GetExecuteDataSetStringFromSrvInArray; either way komprimovat,
				// odJakeVelikosti and rozdelitNaVelikosti go to DBOService unchanged.
				if (exec)
					al = dbo.GetExecuteDataSetStringFromSrvInArray(sessionId, SQLObjectName, uid, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek, callFromClient);
				else
					al = dbo.GetDataSetStringFromSrvInArray(sessionId, SQLObjectName, uid, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek, callFromClient);
				dbo = null;

				long tr = System.DateTime.Now.Ticks - dt1.Ticks;
				if (uid != null)
				{
					AvTrace.TraceType type = (tr > (long)(0.5 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
					type = (tr > (long)(1 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
					AvTrace.WriteToTrace("End GetDataSetStringFromSrvInArray(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
				}
				else
				{
					AvTrace.TraceType type = (tr > (long)(2 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
					type = (tr > (long)(10 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
					AvTrace.WriteToTrace("End GetDataSetStringFromSrvInArray(id=null, sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
				}
			}
			catch (Exception)
			{
				al = null;
				throw;
			}

			// The ArrayList from DBOService is returned as is, together with the row count it set.
			NH_ArrayList_Int ret = new NH_ArrayList_Int();
			ret.Data = al;
			ret.PocetRadek = pocetRadek;
			

			return ret;
		}

		#endregion

		#region Load,  Execute,  VratPocetRadku

		/// <summary>
		/// Public wrapper that returns a DataSetMain.
		/// </summary>
		[MethodSingl]
		public DataSetMain LoadDataset(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, bool callFromClient)
		{
			return this.loadDataset(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, callFromClient);
		}

		/// <summary>
		/// Has no try block and no session check; it runs the access check, DBOService.Load and the
		/// timed trace. An exception from any step propagates directly, and the end trace entry is
		/// then not written.
		/// </summary>
		private DataSetMain loadDataset(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, bool callFromClient)
		{
			DateTime dt1 = DateTime.Now;

			if (uid != null)
				AvTrace.WriteToTrace("Begin LoadDataSet(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, sessionId);
			else
				AvTrace.WriteToTrace("Begin LoadDataSet(id=null, sqlObjectName=" + SQLObjectName + ")", null, sessionId);

			if (SQLObjectName != "cUserRightsForObject" && SQLObjectName != "cUserRights")
			{
				AccessRights r = AccessRightsStack.GetRights(sessionId, SQLObjectName);
				if (r.IsAccessDeny(SQLObjectName + "_load"))
					throw new AccessDeniedException("Chyba: Přístup odmítnut (" + SQLObjectName + ").");
			}

			DBOService dbo = new DBOService(permanentConnection);
			// callFromClient is passed on to DBOService here, even though this method itself does
			// not use it for the session check.
			DataSetMain dsm = dbo.Load(sessionId, SQLObjectName, uid, where, additionalParms, callFromClient);
			dbo = null;

			long tr = System.DateTime.Now.Ticks - dt1.Ticks;
			if (uid != null)
			{
				AvTrace.TraceType type = (tr > (long)(0.5 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
				type = (tr > (long)(1 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
				AvTrace.WriteToTrace("End LoadDataSet(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
			}
			else
			{
				AvTrace.TraceType type = (tr > (long)(2 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
				type = (tr > (long)(10 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
				AvTrace.WriteToTrace("End LoadDataSet(id=null, sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
			}

			return dsm;
		}

		/// <summary>
		/// Public wrapper that returns only the number of rows.
		/// </summary>
		[MethodSingl]
		public int VratPocetRadku(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, bool callFromClient)
		{
			return this.vratPocetRadku(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, callFromClient);
		}

		/// <summary>
		/// Runs the session check and the _load right check like the loaders, then asks
		/// DBOService.GetTableRowCountFromSrv for a count instead of data; the trace entries use
		/// the name GetTableRowCountFromSrv.
		/// </summary>
		private int vratPocetRadku(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection, bool callFromClient)
		{
			if (callFromClient || !Enviroment.BezimClientServer)
				zjistiJestliJeVTranACasOdPoslAkceAVyvChybu(sessionId);

			DateTime dt1 = DateTime.Now;

			if (uid != null)
				AvTrace.WriteToTrace("Begin GetTableRowCountFromSrv(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, sessionId);
			else
				AvTrace.WriteToTrace("Begin GetTableRowCountFromSrv(id=null, sqlObjectName=" + SQLObjectName + ")", null, sessionId);

			if (SQLObjectName != "cUserRightsForObject" && SQLObjectName != "cUserRights")
			{
				AccessRights r = AccessRightsStack.GetRights(sessionId, SQLObjectName);
				if (r.IsAccessDeny(SQLObjectName + "_load"))
					throw new AccessDeniedException("Chyba: Přístup odmítnut (" + SQLObjectName + ").");
			}

			DBOService dbo = new DBOService(permanentConnection);
			// The count is the return value here rather than a ref parameter, so no wrapper object
			// is built.
			int pocet = dbo.GetTableRowCountFromSrv(sessionId, SQLObjectName, uid, where, additionalParms, callFromClient);
			dbo = null;

			long tr = System.DateTime.Now.Ticks - dt1.Ticks;
			if (uid != null)
			{
				AvTrace.TraceType type = (tr > (long)(0.5 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
				type = (tr > (long)(1 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
				AvTrace.WriteToTrace("End GetTableRowCountFromSrv(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
			}
			else
			{
				AvTrace.TraceType type = (tr > (long)(2 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
				type = (tr > (long)(10 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
				AvTrace.WriteToTrace("End GetTableRowCountFromSrv(id=null, sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
			}

			return pocet;
		}

		/// <summary>
		/// Public wrapper for running a SQL object; it takes no callFromClient or row-count
		/// argument.
		/// </summary>
		[MethodSingl]
		public DataSetMain Execute(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection)
		{
			return this.execute(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection);
		}

		/// <summary>
		/// Has no session check and no try block. It differs from the load paths in the right it
		/// checks and in calling DBOService.Execute.
		/// </summary>
		private DataSetMain execute(string uid, string SQLObjectName, string sessionId, string where, Hashtable additionalParms, bool permanentConnection)
		{
			DateTime dt1 = DateTime.Now;

			if (uid != null)
				AvTrace.WriteToTrace("Begin Execute(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, sessionId);
			else
				AvTrace.WriteToTrace("Begin Execute(id=null, sqlObjectName=" + SQLObjectName + ")", null, sessionId);

			if (SQLObjectName != "cUserRightsForObject" && SQLObjectName != "cUserRights")
			{
				AccessRights r = AccessRightsStack.GetRights(sessionId, SQLObjectName);
				// Execution is checked against the right named after the object itself, without
				// the _load suffix that the load methods use.
				if (r.IsAccessDeny(SQLObjectName))
					throw new AccessDeniedException("Chyba: Přístup odmítnut (" + SQLObjectName + ").");
			}

			DBOService dbo = new DBOService(permanentConnection);
			DataSetMain dsm = dbo.Execute(sessionId, SQLObjectName, uid, where, additionalParms);
			dbo = null;

			long tr = System.DateTime.Now.Ticks - dt1.Ticks;
			if (uid != null)
			{
				AvTrace.TraceType type = (tr > (long)(0.5 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
				type = (tr > (long)(1 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
				AvTrace.WriteToTrace("End Execute(id=" + uid + ", sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
			}
			else
			{
				AvTrace.TraceType type = (tr > (long)(2 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Zvetseny : AvTrace.TraceType.Obycejny;
				type = (tr > (long)(10 * cBaseDataCommunication.ZTickNaSec)) ? AvTrace.TraceType.Pomaly : type;
				AvTrace.WriteToTrace("End Execute(id=null, sqlObjectName=" + SQLObjectName + ")", null, type, sessionId);
			}

			return dsm;
		}

		#endregion


		#region zkus nacist data ze serveru   Zkus...

		/// <summary>
		/// Public wrapper; returns a multi-line text report rather than data.
		/// </summary>
		[MethodSingl]
		public string VratNastaveniNacitaniServeruZkusProceduru(string uid, string nazevProcedury, string where, Hashtable addp, DBGuid sId, bool nevraceOddelChary)
		{
			return this.vratNastaveniNacitaniServeruZkusProceduru(uid, nazevProcedury, where, addp, sId, nevraceOddelChary);
		}


		/// <summary>
		/// Builds a diagnostic text by calling getTableStringFromSrvInArray and
		/// getDataSetStringFromSrvInArray directly, skipping the public wrappers. Each failure is
		/// written into the text instead of being thrown, so the method returns a report even when
		/// loading fails. After that it adds configuration values, separator definitions and, on
		/// request, replaces separator characters with readable markers.
		/// </summary>
		private string vratNastaveniNacitaniServeruZkusProceduru(string uid, string nazevProcedury, string where, Hashtable addp, DBGuid sId, bool nevraceOddelChary)
		{
			string odp = null;
			try
			{
				// With a null session id no load is attempted and the report carries only a
				// message; the configuration and separator sections below are still added.
				if (!sId.IsNull)
				{
					int pocetRadek = 0;
					odp = "Procedura: " + nazevProcedury;
					// Two passes: i = 0 loads without compression and i = 1 with compression, so
					// each loader is exercised both ways.
					for (int i = 0; i < 2; i++)
					{
						object[] o = null;
						try
						{
                            // Fixed arguments for the test: no permanent connection,
                            // odJakeVelikosti 0, chunk size 12000000 and Session.IsClient as the
                            // client flag. The row count returned by one call becomes the input of
                            // the next.
                            NH_ArrayObject_Int nh = this.getTableStringFromSrvInArray(uid, nazevProcedury, sId.ToString(), where, addp, false, (i == 0 ? false : true), 0, 12000000, pocetRadek, Session.IsClient);
							o = nh.Data;
							pocetRadek = nh.PocetRadek;

							// Records the runtime type and element count of the returned array, or
							// null, before each element is inspected.
							odp += "\r\n\r\ngetTableStringFromSrvInArray: " + ((o != null) ? o.ToString() + ", count: " + o.Length.ToString() : "null");
							odp += "\r\nkomprimovat: " + ((i == 0 ? "false" : "true")) + "\r\n____________________________________________________________________________________________________________________________";

							if (o != null)
							{
								int q = 0;
								// Each element is described through prozkoumejObjekt with q as its
								// index in the label. An exception for one element is added to the
								// text and the loop moves on to the next.
								foreach (object ooo in o)
								{
									try
									{
										this.prozkoumejObjekt(ooo, "object[" + q.ToString() + "]", ref odp, true, false);
									}
									catch (Exception ex)
									{
										odp += "\r\n\r\nNačítání z DB: \r\n\r\n" + ex.Message;
									}
									odp += "\r\n____________________________________________________________________________________________________________________________";
									q++;
								}
							}
						}
						catch (Exception ex)
						{
							// A failure in the array call is recorded with the compression flag of
							// the pass, and the ArrayList call below is still attempted.
							odp = odp + "\r\n\r\nNačítání z DB (getTableStringFromSrvInArray, komprimovat: " + ((i == 0 ? "false" : "true")) + "): \r\n\r\n" + ex.Message;
						}

						try
						{
                            // Same arguments as the array call above, with exec false, so the
                            // plain dataset path is tested.
                            NH_ArrayList_Int nhal = this.getDataSetStringFromSrvInArray(uid, nazevProcedury, sId.ToString(), where, addp, false, (i == 0 ? false : true), 0, 12000000, false, pocetRadek, Session.IsClient);
							pocetRadek = nhal.PocetRadek;
							ArrayList al = nhal.Data;

							odp += "\r\n\r\ngetDataSetStringFromSrvInArray: " + ((al != null) ? al.ToString() + ", count: " + al.Count.ToString() : "null");
							odp += "\r\nkomprimovat: " + ((i == 0 ? "false" : "true")) + "\r\n____________________________________________________________________________________________________________________________";

							// Only the first ArrayList element is inspected, and only when it is
							// an object[]; any other type is noted with a fixed message.
							if (al != null && al.Count > 0)
							{
								odp += "\r\n\r\nArrayList[0]: " + al[0].ToString();
								odp += "\r\n____________________________________________________________________________________________________________________________";

								// Inner elements are passed with odsadit true, so they are
								// indented one tab deeper in the report than those of the array
								// call.
								if (al[0] is object[])
								{
									o = (object[])al[0];
									int q = 0;
									foreach (object ooo in o)
									{
										try
										{
											this.prozkoumejObjekt(ooo, "object[" + q.ToString() + "]", ref odp, true, true);
										}
										catch (Exception ex)
										{
											odp += "\r\n\r\nNačítání z DB: \r\n\r\n" + ex.Message;
										}
										odp += "\r\n____________________________________________________________________________________________________________________________";
										q++;
									}
								}
								else
									odp += "\r\n\r\nArrayList[0] neobsahuje očekávané object[].";
							}
						}
						catch (Exception ex)
						{
							odp = odp + "\r\n\r\nNačítání z DB (getDataSetStringFromSrvInArray, komprimovat: " + ((i == 0 ? "false" : "true")) + "): \r\n\r\n" + ex.Message;
						}
					}
				}
				else
					odp += "\r\n\r\nPřipojení do DB a otestování načtení dat je možné až po přihlášení.";
			}
			catch (Exception ex)
			{
				// Catches anything not caught inside the passes, for example from sId, so the
				// report continues with the next sections.
				odp += "\r\n\r\n\r\nNačítání z DB: \r\n\r\n" + ex.Message;
			}

			// nastaveni v config
			try
			{
				// Configuration section: the values marked server are read from AvTrace in this
				// process, each as its ToString text.
				odp += "\r\n\r\nNastavení v client/server.config:";
				odp += "\r\n\tTypNacitaniDat (klient): CYVETO.Sys.AvTrace.TypNacitaniDat.ToString()";
				odp += "\r\n\tTypNacitaniDat (server): " + AvTrace.TypNacitaniDat.ToString();
				odp += "\r\n\tTypSerializaceNactenychDatServer (server): " + AvTrace.TypSerializaceNactenychDatServer.ToString();
				odp += "\r\n\tOddelovacRadkuSloupcuSerializaceServer (server): " + AvTrace.OddelovacRadkuSloupcuSerializaceServer.ToString();
				odp += "\r\n\tPovolitSerializaciDTPodleMasky (server): " + AvTrace.PovolitSerializaciDTPodleMasky.ToString();
				odp += "\r\n\tPovolitSqlCommandCancelServer (server): " + AvTrace.PovolitSqlCommandCancelServer.ToString();
				odp += "\r\n\tTimeOutSqlDataReader (server): " + AvTrace.TimeOutSqlDataReader.ToString();

				odp += "\r\n\tTimeoutUncommTran (klient): CYVETO.Sys.AvTrace.TimeoutUncommTran.ToString()";
				odp += "\r\n\tDeleteUserMinutes (server): " + AvTrace.DeleteUserMinutes.ToString();

				odp += "\r\n\tCompress (klient): CYVETO.Sys.AvTrace.Compress.Komprimovat.ToString(), od CYVETO.Sys.AvTrace.Compress.OdJakeVelikosti.ToString()";
				odp += "\r\n\tCompressSink (klient): CYVETO.Sys.AvTrace.CompressSink.ToString()";
				odp += "\r\n\tCompressSink (server): " + AvTrace.CompressSink.ToString();

				odp += "\r\n\tUserType (klient): CYVETO.Sys.AvTrace.UserType.ToString()";
				odp += "\r\n\tUserType (server): " + AvTrace.UserType.ToString();

				odp += "\r\n\tTraceZapnut (klient): CYVETO.Sys.AvTrace.TraceZapnut.ToString()";
				odp += "\r\n\tTraceZapnut (server): " + AvTrace.TraceZapnut.ToString();
			}
			catch (Exception ex)
			{
				odp += "\r\n\r\n\r\nNastavení AvTrace: \r\n\r\n" + ex.Message;
			}

			// definice oddelovacu
			try
			{
				odp += "\r\n\r\nDefinice oddělovačů atd.:";
				// When a separator is a single character, its numeric code is added as char(n) by
				// casting the char to byte, so invisible separators can still be identified.
				odp += "\r\n\tOddelovacRadku (server): " + DBOService.GetOddelovacRadku() + ((DBOService.GetOddelovacRadku().Length == 1) ? " char(" + ((byte)DBOService.GetOddelovacRadku()[0]).ToString() + ")" : "");
				odp += "\r\n\tOddelovacSloupcu (server): " + DBOService.GetOddelovacSloupcu() + ((DBOService.GetOddelovacSloupcu().Length == 1) ? " char(" + ((byte)DBOService.GetOddelovacSloupcu()[0]).ToString() + ")" : "");
				// The char definitions always get the char(n) suffix, since they are single
				// characters by type.
				odp += "\r\n\tOddelovacRadkuCharDef (server): " + DBOService.GetOddelovacRadkuCharDef().ToString() + " char(" + ((byte)DBOService.GetOddelovacRadkuCharDef()).ToString() + ")";
				odp += "\r\n\tOddelovacRadkuStringDef (server): " + DBOService.GetOddelovacRadkuStringDef();
				odp += "\r\n\tOddelovacSloupcuCharDef (server): " + DBOService.GetOddelovacSloupcuCharDef().ToString() + " char(" + ((byte)DBOService.GetOddelovacSloupcuCharDef()).ToString() + ")";
				odp += "\r\n\tOddelovacSloupcuStringDef (server): " + DBOService.GetOddelovacSloupcuStringDef();
				odp += "\r\n\tMaskaProSerializaciDateTimuDef (server): " + DBOService.GetMaskaProSerializaciDateTimuDef();
				odp += "\r\n\tNullSloupecRadek (server): " + DBOService.GetNullSloupecRadek();
			}
			catch (Exception ex)
			{
				odp += "\r\n\r\nNastavení DBOService: \r\n\r\n" + ex.Message;
			}

			// nahrazeni oddelovacu
			try
			{
				// With nevraceOddelChary true, every occurrence of the row and column separator
				// characters anywhere in the report, including loaded data, is replaced by a
				// |char(n)| marker.
				if (nevraceOddelChary)
				{
					odp = odp.Replace(DBOService.GetOddelovacRadkuCharDef().ToString(), "|char(" + ((byte)DBOService.GetOddelovacRadkuCharDef()).ToString() + ")|");
					odp = odp.Replace(DBOService.GetOddelovacSloupcuCharDef().ToString(), "|char(" + ((byte)DBOService.GetOddelovacSloupcuCharDef()).ToString() + ")|");
				}
			}
			catch (Exception ex)
			{
				odp += "\r\n\r\nNahrazení oddělovačů: \r\n\r\n" + ex.Message;
			}

			// A non-empty report gets two trailing line breaks.
			if (odp != null && odp != "")
				odp += "\r\n\r\n";
			return odp;
		}

		/// <summary>
		/// Appends to ret a description of o: its type, an element count for byte[], ArrayList and
		/// object[], and a readable form of the content. It recurses once into the first ArrayList
		/// element, and only the first element of any collection is looked at.
		/// </summary>
		private void prozkoumejObjekt(object o, string nazev, ref string ret, bool newLine, bool odsadit)
		{
			// newLine false is used for the recursive call, which places the nested description
			// directly after the parent line.
			if (newLine)
				ret += "\r\n\r\n";

			string o2 = "";
			// odsadit adds one tab of indentation in front of the label.
			if (odsadit)
				o2 = "\t";

			ret += o2 + nazev + ": " + ((o != null) ? o.GetType().ToString() : "null");
			// For nested calls one more tab is added to the content lines, so a nested value is
			// indented deeper than its label line.
			if (!newLine)
				o2 += "\t";

			string oo = "";
			if (o != null)
			{
				oo += "\r\n\r\n" + o2 + nazev + ": ";

				// The header with type and count goes straight into ret, while the content is
				// collected in oo and appended at the end, so the count sits on the header line
				// before any content.
				if (o is byte[])
				{
					try
					{
						ret += ", count: " + ((byte[])o).Length.ToString();
						// byte[] contents are converted to text through
						// SQLDataObject.prevedPoleBNaStringJakoNaAppServeru; a conversion error is
						// written into the text instead of being thrown.
						oo += SQLDataObject.prevedPoleBNaStringJakoNaAppServeru((byte[])o);
					}
					catch (Exception ex)
					{
						oo += "\r\n\r\nproblém při převádění byte[] na string: " + ex.Message;
					}
				}
				else
				if (o is ArrayList)
				{
					try
					{
						ret += ", count: " + ((ArrayList)o).Count.ToString();
						if (((ArrayList)o).Count > 0)
						{
							// Recursion into the first element only, writing into oo, so its
							// output ends up after this object's header.
							this.prozkoumejObjekt(((ArrayList)o)[0], "ArrayList[0]", ref oo, false, odsadit);
						}
					}
					catch (Exception ex)
					{
						oo += "\r\n\r\nproblém při procházení ArrayListu: " + ex.Message;
					}
				}
				else
					if (o is object[])
					{
						// For object[] the first element is assumed to be a compressed byte[]; if
						// the cast or decompression fails, the message is added and the rest of
						// the report is unaffected.
						try
						{
							ret += ", count: " + ((object[])o).Length.ToString();
							if (((object[])o).Length > 0)
							{
								oo += ", object[0]: " + ((object[])o)[0].GetType().ToString();
								try
								{
									// Casting the first element to byte[] throws when it holds
									// another type, which lands in the catch below.
									oo += ", count: " + ((byte[])((object[])o)[0]).Length.ToString();
									// Compression.TextDecompress turns the compressed bytes back
									// into the text that goes into the report.
									oo += "\r\n\r\n" + o2 + "object[0]: " + Compression.TextDecompress((byte[])((object[])o)[0]);
								}
								catch (Exception ex)
								{
									oo += "\r\n\r\nproblém při převádění komprimovaného stringu (byte[]) zpět na původní string: " + ex.Message;
								}
							}
						}
						catch (Exception ex)
						{
							oo += "\r\n\r\nproblém při procházení object[]: " + ex.Message;
						}
					}
					else
						oo += o.ToString();
			}
			// Any other non-null type is shown through its ToString, and a null value adds only
			// the word null in the header.
			ret += oo;
			oo = "";
			oo = null;
		}

		#endregion


		#region cesko

		/// <summary>
		/// The methods from here on each forward to one static DBOService getter and return its
		/// value directly, so callers get the value as DBOService reports it at call time.
		/// </summary>
		[MethodSingl]
		public string GetOddelovacRadkuStringDefBezCache()
		{
			return this.getOddelovacRadkuStringDefBezCache();
		}

		private string getOddelovacRadkuStringDefBezCache()
		{
			return DBOService.GetOddelovacRadkuStringDef();
		}

		[MethodSingl]
		public string GetOddelovacSloupcuStringDefBezCache()
		{
			return this.getOddelovacSloupcuStringDefBezCache();
		}

		private string getOddelovacSloupcuStringDefBezCache()
		{
			return DBOService.GetOddelovacSloupcuStringDef();
		}

		/// <summary>
		/// Returns the row separator as a single char; the string variants above may hold more than
		/// one character.
		/// </summary>
		[MethodSingl]
		public char GetOddelovacRadkuCharDefBezCache()
		{
			return this.getOddelovacRadkuCharDefBezCache();
		}

		private char getOddelovacRadkuCharDefBezCache()
		{
			return DBOService.GetOddelovacRadkuCharDef();
		}

		[MethodSingl]
		public char GetOddelovacSloupcuCharDefBezCache()
		{
			return this.getOddelovacSloupcuCharDefBezCache();
		}

		private char getOddelovacSloupcuCharDefBezCache()
		{
			return DBOService.GetOddelovacSloupcuCharDef();
		}

		[MethodSingl]
		public string GetOddelovacRadkuBezCache()
		{
			return this.getOddelovacRadkuBezCache();
		}

		private string getOddelovacRadkuBezCache()
		{
			return DBOService.GetOddelovacRadku();
		}

		[MethodSingl]
		public string GetOddelovacSloupcuBezCache()
		{
			return this.getOddelovacSloupcuBezCache();
		}

		private string getOddelovacSloupcuBezCache()
		{
			return DBOService.GetOddelovacSloupcu();
		}

		/// <summary>
		/// Returns the marker DBOService uses for a null column or row, as a string.
		/// </summary>
		[MethodSingl]
		public string GetNullSloupecRadekBezCache()
		{
			return this.getNullSloupecRadekBezCache();
		}

		private string getNullSloupecRadekBezCache()
		{
			return DBOService.GetNullSloupecRadek();
		}

		[MethodSingl]
		public string GetMaskaProSerializaciDateTimuDefBezCache()
		{
			return this.getMaskaProSerializaciDateTimuDefBezCache();
		}

		private string getMaskaProSerializaciDateTimuDefBezCache()
		{
			return DBOService.GetMaskaProSerializaciDateTimuDef();
		}

		/// <summary>
		/// This last one reads AvTrace.PovolitSerializaciDTPodleMasky instead of a DBOService
		/// setting, the same value the diagnostic report lists as a server setting.
		/// </summary>
		[MethodSingl]
		public bool GetPovolitSerializaciDTPodleMaskyServerBezCache()
		{
			return this.getPovolitSerializaciDTPodleMaskyServerBezCache();
		}

		private bool getPovolitSerializaciDTPodleMaskyServerBezCache()
		{
			return AvTrace.PovolitSerializaciDTPodleMasky;
		}
		#endregion
	}
}
