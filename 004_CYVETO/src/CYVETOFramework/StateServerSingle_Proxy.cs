/*
 * Forwards VymazStateServer in one of two ways. When AvTrace.OnlyOneProxy is true, it goes through
 * CallProcedure.Invoke with the target type and method name. Otherwise it runs directly on a newly
 * created StateServerSingle.
 */
using System.Web.Services.Protocols;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	public class StateServerSingle_Proxy
	{
		public static void VymazStateServer() {
			if(AvTrace.OnlyOneProxy){
				// Calls StateServerSingle in CYVETO.Sys, not a security service type.
				CallProcedure.Invoke(typeof(CYVETO.Sys.StateServerSingle),"VymazStateServer",new object[0]);
			}
			else{
				StateServerSingle _StateServerSingle = new StateServerSingle();
				_StateServerSingle.VymazStateServer();
			}
		
		
		}
	}
}
