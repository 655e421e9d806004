/*
 * Static pass-throughs to cProjektSingle for file export data, connection testing, state lookup
 * and saving a project with its participant and tables. Every method chooses between two routes.
 * If AvTrace.OnlyOneProxy is set, it calls CallProcedure.Invoke with typeof(cProjektSingle), the
 * method name as a string and the arguments packed in call order. Otherwise it creates a new
 * cProjektSingle and calls the method directly. Because each call makes its own instance, callers
 * must pass in everything the target needs.
 */
using System;
using System.Data;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;


namespace CYVETO.EDS.Akce
{
	public class cProjektSingle_Proxy
	{
		

		public static NH_DataTable GetDataProUlozeniDoSouboru(EDS.Base.cIsprofinAkceCommunication  vzor)
		{
			
			// The result of Invoke is cast to NH_DataTable, so the target must return that type or
			// the cast throws InvalidCastException.
			if(AvTrace.OnlyOneProxy) return (NH_DataTable)CallProcedure.Invoke(typeof(cProjektSingle), "GetDataProUlozeniDoSouboru", new object[] {vzor});
			cProjektSingle zdroj = new cProjektSingle();
			return zdroj.GetDataProUlozeniDoSouboru (vzor);
		}

		public static string TestSpojeni() { 			
			// An empty object array is passed because TestSpojeni takes no arguments.
			if(AvTrace.OnlyOneProxy) return (string)CallProcedure.Invoke(typeof(cProjektSingle), "TestSpojeni", new object[] {});
			cProjektSingle zdroj = new cProjektSingle();
			return zdroj.TestSpojeni (); 
		}
		public static string DejStav(DBGuid SessionId, string ID, bool vratitPlnyText) { 			
			// SessionId, ID and vratitPlnyText go in the same order as the parameters of DejStav.
			if(AvTrace.OnlyOneProxy) return (string)CallProcedure.Invoke(typeof(cProjektSingle), "DejStav", new object[] {SessionId,ID,vratitPlnyText});
			cProjektSingle zdroj = new cProjektSingle();
			return zdroj.DejStav (SessionId,ID,vratitPlnyText); 
		}

		public static NH_Projekt UlozDataZWebu(DBGuid SessionId, DBGuid eProjekt_ID, cProjekt projekt, cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, Int32 ai_minRokI, Int32 ai_maxRokI, Int32 ai_minRokN, Int32 ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable)
		{
			// The fifteen arguments are packed in parameter order. A change to the signature of
			// cProjektSingle.UlozDataZWebu needs the same change in this array, because the
			// string-based call is not checked when the code is built.
			if(AvTrace.OnlyOneProxy) return (NH_Projekt)CallProcedure.Invoke(typeof(cProjektSingle), "UlozDataZWebu", new object[] {SessionId,eProjekt_ID,projekt,ucastnik,investTable,neinvestTable,ai_minRokI,ai_maxRokI,ai_minRokN,ai_maxRokN,harmonogramTable,parametryTable,cileTable,indikatoryTable,poznamkyTable});
			cProjektSingle zdroj = new cProjektSingle();
			return zdroj.UlozDataZWebu (SessionId,eProjekt_ID,projekt,ucastnik,investTable,neinvestTable,ai_minRokI,ai_maxRokI,ai_minRokN,ai_maxRokN,harmonogramTable,parametryTable,cileTable,indikatoryTable,poznamkyTable);
		}
		/// <summary>
		/// This overload and the next one share the name string "UlozData" and differ only in the
		/// trailing bool, so on the Invoke path only the number and types of the packed arguments
		/// tell them apart.
		/// </summary>
		public static string UlozData(DBGuid SessionId, DBGuid eProjekt_ID, cProjekt projekt, cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, Int32 ai_minRokI, Int32 ai_maxRokI, Int32 ai_minRokN, Int32 ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable)
		{
			if(AvTrace.OnlyOneProxy) return (string)CallProcedure.Invoke(typeof(cProjektSingle), "UlozData", new object[] {SessionId,eProjekt_ID,projekt,ucastnik,investTable,neinvestTable,ai_minRokI,ai_maxRokI,ai_minRokN,ai_maxRokN,harmonogramTable,parametryTable,cileTable,indikatoryTable,poznamkyTable});
			cProjektSingle zdroj = new cProjektSingle();
			return zdroj.UlozData (SessionId,eProjekt_ID,projekt,ucastnik,investTable,neinvestTable,ai_minRokI,ai_maxRokI,ai_minRokN,ai_maxRokN,harmonogramTable,parametryTable,cileTable,indikatoryTable,poznamkyTable);
		}
		public static string UlozData(DBGuid SessionId, DBGuid eProjekt_ID, cProjekt projekt, cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, Int32 ai_minRokI, Int32 ai_maxRokI, Int32 ai_minRokN, Int32 ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable, bool ulozVsechno)
		{
			// ulozVsechno is appended last, which gives sixteen elements against the fifteen of
			// the overload above.
			if(AvTrace.OnlyOneProxy) return (string)CallProcedure.Invoke(typeof(cProjektSingle), "UlozData", new object[] {SessionId,eProjekt_ID,projekt,ucastnik,investTable,neinvestTable,ai_minRokI,ai_maxRokI,ai_minRokN,ai_maxRokN,harmonogramTable,parametryTable,cileTable,indikatoryTable,poznamkyTable,ulozVsechno});
			cProjektSingle zdroj = new cProjektSingle();
			return zdroj.UlozData (SessionId,eProjekt_ID,projekt,ucastnik,investTable,neinvestTable,ai_minRokI,ai_maxRokI,ai_minRokN,ai_maxRokN,harmonogramTable,parametryTable,cileTable,indikatoryTable,poznamkyTable,ulozVsechno);
		}
		

	}
}
