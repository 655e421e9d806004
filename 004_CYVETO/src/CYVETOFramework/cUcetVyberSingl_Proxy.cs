/*
 * Forwards SaveSelectedUcet with its DBGuid, DataTable, String and Boolean arguments. It goes
 * through CallProcedure.Invoke when AvTrace.OnlyOneProxy is true, or through a new cUcetVyberSingl
 * otherwise.
 */
using System;
using System.Web.Services.Protocols;
using System.Data;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	public class cUcetVyberSingl_Proxy
	{
		public static void SaveSelectedUcet(DBGuid sId,DataTable tmpDataTable,String sestava,Boolean ok) {
			if(AvTrace.OnlyOneProxy){
				CallProcedure.Invoke(typeof(cUcetVyberSingl),"SaveSelectedUcet",new object[]{sId,tmpDataTable,sestava,ok});
			}
			else{
				cUcetVyberSingl _cUcetVyberSingl = new cUcetVyberSingl();
				_cUcetVyberSingl.SaveSelectedUcet(sId,tmpDataTable,sestava,ok);
			}
		
		
		}
	}
}
