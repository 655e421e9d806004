/*
 * Static forwarders for report retrieval. Each ReturnReportObject overload checks the
 * Sys.AvTrace.OnlyOneProxy flag at call time. When the flag is set, it passes the type
 * cReturnReportFromServer, the method name as a string and the arguments in an object array to
 * CallProcedure.Invoke. Otherwise it creates a new cReturnReportFromServer and calls the same
 * method directly. Both paths yield an NH_Object_String_Bool; on the Invoke path it is cast from
 * object.
 */
using System;
using System.Xml.Serialization;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing.Printing;
using System.Data;

using CYVETO;
using CYVETO.Sestavy;

using CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.CYVETOFramework {
	public class cReturnReportFromServer_Proxy {
		public static CYVETO.Sestavy.NH_Object_String_Bool ReturnReportObject(CYVETO.Sestavy.DefiniceSestavy definiceSestavy, System.String paperSize, System.Boolean isFilterOnReport) {
			if (Sys.AvTrace.OnlyOneProxy) {
				return (CYVETO.Sestavy.NH_Object_String_Bool)CallProcedure.Invoke(typeof(CYVETO.Sestavy.cReturnReportFromServer), "ReturnReportObject", new object[]{definiceSestavy, paperSize, isFilterOnReport});
			}
			else {
				CYVETO.Sestavy.cReturnReportFromServer proc = new CYVETO.Sestavy.cReturnReportFromServer();
				return proc.ReturnReportObject(definiceSestavy, paperSize, isFilterOnReport);
			}
		}
		/// <summary>
		/// This overload differs from the one above only by the DataSet appended as the fourth
		/// array element. The method name string is identical, so on the Invoke path the argument
		/// array is the only difference between the two calls.
		/// </summary>
		public static CYVETO.Sestavy.NH_Object_String_Bool ReturnReportObject(CYVETO.Sestavy.DefiniceSestavy definiceSestavy, System.String paperSize, System.Boolean isFilterOnReport, System.Data.DataSet dataSource) {
			if (Sys.AvTrace.OnlyOneProxy) {
				return (CYVETO.Sestavy.NH_Object_String_Bool)CallProcedure.Invoke(typeof(CYVETO.Sestavy.cReturnReportFromServer), "ReturnReportObject", new object[]{definiceSestavy, paperSize, isFilterOnReport, dataSource});
			}
			else {
				CYVETO.Sestavy.cReturnReportFromServer proc = new CYVETO.Sestavy.cReturnReportFromServer();
				return proc.ReturnReportObject(definiceSestavy, paperSize, isFilterOnReport, dataSource);
			}
		}
	}
}
