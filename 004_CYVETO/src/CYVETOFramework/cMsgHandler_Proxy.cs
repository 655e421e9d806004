/*
 * Forwards three cMsgHandler methods from CYVETO.Servis, each taking a cUzivatel_id string. They
 * go through CallProcedure.Invoke when AvTrace.OnlyOneProxy is true, or through a newly created
 * cMsgHandler otherwise. On the direct route each call gets its own instance, so
 * PridejNovouZpravuNonStatic and JeZpravaNonStatic can only see each other's effects through state
 * outside that instance.
 */
using System;
using System.Web.Services.Protocols;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	public class cMsgHandler_Proxy
	{
		public static Boolean JeZpravaNonStatic(String cUzivatel_id) {
			if(AvTrace.OnlyOneProxy){
				return (Boolean)CallProcedure.Invoke(typeof(CYVETO.Servis.cMsgHandler),"JeZpravaNonStatic",new object[]{cUzivatel_id});
			}
			else{
				CYVETO.Servis.cMsgHandler _cMsgHandler = new CYVETO.Servis.cMsgHandler();
				return _cMsgHandler.JeZpravaNonStatic(cUzivatel_id);
			}
		
		
		}
		public static void OdregistrujNonStatic(String cUzivatel_id) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(CYVETO.Servis.cMsgHandler),"OdregistrujNonStatic",new object[]{cUzivatel_id});
			}
			else{
				CYVETO.Servis.cMsgHandler _cMsgHandler = new CYVETO.Servis.cMsgHandler();
				_cMsgHandler.OdregistrujNonStatic(cUzivatel_id);
			}
		
		
		}
		public static void PridejNovouZpravuNonStatic(String cUzivatel_id) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(CYVETO.Servis.cMsgHandler),"PridejNovouZpravuNonStatic",new object[]{cUzivatel_id});
			}
			else{
				CYVETO.Servis.cMsgHandler _cMsgHandler = new CYVETO.Servis.cMsgHandler();
				_cMsgHandler.PridejNovouZpravuNonStatic(cUzivatel_id);
			}
		
		
		}
	}
}
