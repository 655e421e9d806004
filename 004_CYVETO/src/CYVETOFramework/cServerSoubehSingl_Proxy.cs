/*
 * Static forwarders for the three cServerSoubehSingl methods. Each call goes through
 * CallProcedure.Invoke by type and method name when Sys.AvTrace.OnlyOneProxy is set. Otherwise it
 * goes to a freshly created cServerSoubehSingl instance, so that instance keeps no state between
 * calls.
 */
using System;
using System.Data;

using CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.CYVETOFramework {
	public class cServerSoubehSingl_Proxy {
		public static System.String PridejZaznam(System.String objektID, System.String loginName) {
			if (Sys.AvTrace.OnlyOneProxy) {
				// The method name is a string literal, so the compiler does not check it. Renaming
				// PridejZaznam on cServerSoubehSingl needs this string changed to match.
				return (string)CallProcedure.Invoke(typeof(CYVETOFramework.cServerSoubehSingl), "PridejZaznam", new object[]{objektID, loginName});
			}
			else {
				CYVETOFramework.cServerSoubehSingl proc = new CYVETOFramework.cServerSoubehSingl();
				return proc.PridejZaznam(objektID, loginName);
			}
		}
		public static void OdeberZaznam(System.String uid) {
			if (Sys.AvTrace.OnlyOneProxy) {
				// OdeberZaznam returns nothing, so the object returned by Invoke is discarded.
				CallProcedure.Invoke(typeof(CYVETOFramework.cServerSoubehSingl), "OdeberZaznam", new object[]{uid});
			}
			else {
				CYVETOFramework.cServerSoubehSingl proc = new CYVETOFramework.cServerSoubehSingl();
				proc.OdeberZaznam(uid);
			}
		}
		public static System.Data.DataTable SeznamSoubehu(System.String objektID) {
			if (Sys.AvTrace.OnlyOneProxy) {
				return (DataTable)CallProcedure.Invoke(typeof(CYVETOFramework.cServerSoubehSingl), "SeznamSoubehu", new object[]{objektID});
			}
			else {
				CYVETOFramework.cServerSoubehSingl proc = new CYVETOFramework.cServerSoubehSingl();
				return proc.SeznamSoubehu(objektID);
			}
		}
	}
}
