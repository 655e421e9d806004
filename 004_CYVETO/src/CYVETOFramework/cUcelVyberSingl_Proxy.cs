/*
 * Single static forwarder for SaveSelectedUcel. It goes through CallProcedure.Invoke when
 * Sys.AvTrace.OnlyOneProxy is set, otherwise to a new cUcelVyberSingl instance, with the four
 * arguments in the same order on both paths.
 */
using CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.CYVETOFramework {
	public class cUcelVyberSingl_Proxy {
		public static void SaveSelectedUcel(DBGuid sId, System.Data.DataTable tmpDataTable, string sestava, bool ok) {
			if (Sys.AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(CYVETOFramework.cUcelVyberSingl), "SaveSelectedUcel", new object[]{sId, tmpDataTable, sestava, ok});
			}
			else {
				CYVETOFramework.cUcelVyberSingl proc = new CYVETOFramework.cUcelVyberSingl();
				proc.SaveSelectedUcel(sId, tmpDataTable, sestava, ok);
			}
		}
	}
}
