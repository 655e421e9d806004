/*
 * Exposes five operations of CYVETO.CYVETOFramework.Security.cAccessLog, each keyed by a session
 * id string that is passed through unchanged. Every method checks AvTrace.OnlyOneProxy. If it is
 * true, the call is dispatched by type and method name through CallProcedure.Invoke and any result
 * is cast. Otherwise a fresh cAccessLog is created and the method is called on it.
 */
using System;
using System.Collections;
using System.Web.Services.Protocols;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	public class cAccessLog_Proxy
	{
		/// <summary>
		/// A null result from Invoke throws on the Boolean unbox.
		/// </summary>
		public static Boolean Logging(String sessionid) {
			if(AvTrace.OnlyOneProxy){
				return (Boolean)CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.Security.cAccessLog),"Logging",new object[]{sessionid});
			}
			else{
				CYVETO.CYVETOFramework.Security.cAccessLog _cAccessLog = new CYVETO.CYVETOFramework.Security.cAccessLog();
				return _cAccessLog.Logging(sessionid);
			}
		
		
		}
		public static ArrayList GetLog(String sessionid) {
			if(AvTrace.OnlyOneProxy){
				return (ArrayList)CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.Security.cAccessLog),"GetLog",new object[]{sessionid});
			}
			else{
				CYVETO.CYVETOFramework.Security.cAccessLog _cAccessLog = new CYVETO.CYVETOFramework.Security.cAccessLog();
				return _cAccessLog.GetLog(sessionid);
			}
		
		
		}
		public static void ClearLog(String sessionid) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.Security.cAccessLog),"ClearLog",new object[]{sessionid});
			}
			else{
				CYVETO.CYVETOFramework.Security.cAccessLog _cAccessLog = new CYVETO.CYVETOFramework.Security.cAccessLog();
				_cAccessLog.ClearLog(sessionid);
			}
		
		
		}
		/// <summary>
		/// The direct branch creates a new cAccessLog on every call, so StartLogging and a later
		/// StopLogging or GetLog never share an instance here. Any state that links them has to
		/// live outside the instance.
		/// </summary>
		public static void StartLogging(String sessionid) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.Security.cAccessLog),"StartLogging",new object[]{sessionid});
			}
			else{
				CYVETO.CYVETOFramework.Security.cAccessLog _cAccessLog = new CYVETO.CYVETOFramework.Security.cAccessLog();
				_cAccessLog.StartLogging(sessionid);
			}
		
		
		}
		public static void StopLogging(String sessionid) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(CYVETO.CYVETOFramework.Security.cAccessLog),"StopLogging",new object[]{sessionid});
			}
			else{
				CYVETO.CYVETOFramework.Security.cAccessLog _cAccessLog = new CYVETO.CYVETOFramework.Security.cAccessLog();
				_cAccessLog.StopLogging(sessionid);
			}
		
		
		}
	}
}
