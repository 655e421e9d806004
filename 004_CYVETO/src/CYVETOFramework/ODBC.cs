/*
 * Creates, changes or removes a SQL Server system data source through the ODBC installer function
 * SQLConfigDataSource. Each method builds the attribute string as key=value pairs separated by
 * null characters, with a closing null. It passes no parent window, so no dialog is shown, and
 * returns the function's success flag.
 */
using System;
using System.Runtime.InteropServices;

namespace CYVETO.CYVETOFramework
{
    public class ODBC
    {
        [DllImport("ODBCCP32.dll", EntryPoint = "SQLConfigDataSource")]
        private static extern bool SQLConfigDataSource(IntPtr parent, int request, string driver, string attributes);

        public static bool AddSystemDSN_SQLServer(string DSName, string description, string serverName, string dbName, bool trustedConn)
        {
            //request datasorce create
            int nRequestType = 4;
            string cDriver = "SQL Server";
            IntPtr iParentHwnd = IntPtr.Zero;
            // For DSN Sales, server Srv, database Db and trusted off, this yields
            // DSN=Sales\0Description=...\0Trusted_Connection=no\0Server=Srv\0Database=Db\0.
            string cDsnStr = "DSN=" + DSName + "\0Description=" + description + "\0Trusted_Connection=" + (trustedConn ? "yes" : "no") + "\0Server=" + serverName + "\0Database=" + dbName + "\0";
            return SQLConfigDataSource(iParentHwnd, nRequestType, cDriver, cDsnStr);
        }

        public static bool EditSystemDSN_SQLServer(string DSName, string description, string serverName, string dbName, bool trustedConn)
        {
            int nRequestType = 5;
            string cDriver = "SQL Server";
            IntPtr iParentHwnd = IntPtr.Zero;
            string cDsnStr = "DSN=" + DSName + "\0Description=" + description + "\0Trusted_Connection=" + (trustedConn ? "yes" : "no") + "\0Server=" + serverName + "\0Database=" + dbName + "\0";
            return SQLConfigDataSource(iParentHwnd, nRequestType, cDriver, cDsnStr);
        }

        public static bool RemoveSystemDSN_SQLServer(string DSName)
        {
            int nRequestType = 6;
            string cDriver = "SQL Server";
            IntPtr iParentHwnd = IntPtr.Zero;
            // Removal needs only the DSN name.
            string cDsnStr = "DSN=" + DSName + "\0";

            return SQLConfigDataSource(iParentHwnd, nRequestType, cDriver, cDsnStr);
        }

    }
}
