/*
 * Wraps four UserFunctionSingl methods as static calls, and each one picks its route from
 * AvTrace.OnlyOneProxy. When the flag is true, CallProcedure.Invoke gets the target type, the
 * method name as a string and the arguments packed into an object array, and the object it returns
 * is cast back. When the flag is false, each call builds a new UserFunctionSingl and runs the
 * method on it directly. The proxy itself keeps no state between calls.
 */
using System;
using System.Collections;
using System.Web.Services.Protocols;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	public class UserFunctionSingl_Proxy
	{
		public static String GetConnectionPort() {
			if(AvTrace.OnlyOneProxy){
				return (String)CallProcedure.Invoke(typeof(UserFunctionSingl),"GetConnectionPort",new object[0]);
			}
			else{
				UserFunctionSingl _UserFunctionSingl = new UserFunctionSingl();
				return _UserFunctionSingl.GetConnectionPort();
			}
		
		
		}
		public static Hashtable LoadParameters(Hashtable parametrs,DBGuid Session_ID) {
			if(AvTrace.OnlyOneProxy){
				return (Hashtable)CallProcedure.Invoke(typeof(UserFunctionSingl),"LoadParameters",new object[]{parametrs,Session_ID});
			}
			else{
				UserFunctionSingl _UserFunctionSingl = new UserFunctionSingl();
				return _UserFunctionSingl.LoadParameters(parametrs,Session_ID);
			}
		
		
		}
		public static void SaveParameters(Hashtable parametrs,DBGuid Session_ID) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(UserFunctionSingl),"SaveParameters",new object[]{parametrs,Session_ID});
			}
			else{
				UserFunctionSingl _UserFunctionSingl = new UserFunctionSingl();
				_UserFunctionSingl.SaveParameters(parametrs,Session_ID);
			}
		
		
		}
		/// <summary>
		/// The Int32 cast unboxes, so the invoked result must be a boxed Int32. A null result
		/// throws here instead of giving zero.
		/// </summary>
		public static Int32 GetYearFromUcetniRok(DBGuid _cUcetniRok_id,DBGuid _Session_ID) {
			if(AvTrace.OnlyOneProxy){
				return (Int32)CallProcedure.Invoke(typeof(UserFunctionSingl),"GetYearFromUcetniRok",new object[]{_cUcetniRok_id,_Session_ID});
			}
			else{
				UserFunctionSingl _UserFunctionSingl = new UserFunctionSingl();
				return _UserFunctionSingl.GetYearFromUcetniRok(_cUcetniRok_id,_Session_ID);
			}
		
		
		}
	}
}
