/*
 * Static pass-throughs to cBilanceGridSingle that load, create and save balance table data. Each
 * method checks AvTrace.OnlyOneProxy. When it is set, the call goes by type and method name
 * through CallProcedure.Invoke. Otherwise a new cBilanceGridSingle is made for that one call, so
 * no state carries over between calls.
 */
using System;
using System.Data;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;


namespace CYVETO.EDS.Akce
{
	public class cBilanceGridSingle_Proxy
	{
		

		public static NH_DT_DT_Int_Int_Int_Int NactiData(DBGuid SessionId, string eProjekt_ID, string eBilance_ID, Int32 rokProPrazdnouBilanci)
		{
			
			// The method name string and the order of the object array must match the target
			// method's parameters, because the Invoke path only sees them by name and position.
			if(AvTrace.OnlyOneProxy) return (NH_DT_DT_Int_Int_Int_Int)CallProcedure.Invoke(typeof(cBilanceGridSingle), "NactiData", new object[] {SessionId,eProjekt_ID,eBilance_ID,rokProPrazdnouBilanci});
			cBilanceGridSingle zdroj = new cBilanceGridSingle();
			return zdroj.NactiData (SessionId,eProjekt_ID,eBilance_ID,rokProPrazdnouBilanci);
		}
		public static DataTable VytvorPrazdnouTabulku(Int32 aktualniRok)
		{
			if(AvTrace.OnlyOneProxy) return (DataTable)CallProcedure.Invoke(typeof(cBilanceGridSingle), "VytvorPrazdnouTabulku", new object[] {aktualniRok});
			cBilanceGridSingle zdroj = new cBilanceGridSingle();
			return zdroj.VytvorPrazdnouTabulku (aktualniRok);
		}

		/// <summary>
		/// The void variant still returns right after Invoke so that the direct call below does not
		/// run a second time.
		/// </summary>
		public static void UlozData(DBGuid SessionId, DBGuid ceProjekt_ID, DataTable zdroj, Int32 ai_minRok, Int32 ai_maxRok)
		{
			if(AvTrace.OnlyOneProxy) { CallProcedure.Invoke(typeof(cBilanceGridSingle), "UlozData", new object[] {SessionId,ceProjekt_ID,zdroj,ai_minRok,ai_maxRok}); return; }
			// The name zdroj2 is needed here because the parameter already uses zdroj.
			cBilanceGridSingle zdroj2 = new cBilanceGridSingle();
			zdroj2.UlozData (SessionId,ceProjekt_ID,zdroj,ai_minRok,ai_maxRok);
		}

	}
}
