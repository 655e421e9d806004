/*
 * Answers server-side queries about the application server: the current time, the install path,
 * database connection details, memory and processor readings from Windows performance counters,
 * and a combined record of server GUID and time. Database details come from a new Sys.Obj.DBInfo
 * on each call. Results with several values are packed into small holder objects. The performance
 * readings accept a name in server or server\instance form, which is split into a machine name and
 * a SQL Server instance.
 */
using System;
using System.Collections;
using System.Data;

namespace CYVETO.CYVETOFramework
{
    [CYVETO.CYVETOFramework.Attribute.ServerSideAttribute(CYVETO.CYVETOFramework.Attribute.ServerMode.StandardServer)]
	class cServerInfo : cBaseForSingl
	{

		public cServerInfo()
		{
		}

		~cServerInfo()
		{
		}

		[MethodSinglAttribute()]
		public DateTime GetNow()
		{
			return DateTime.Now;
		}

		[MethodSinglAttribute()]
		public string GetServerPath()
		{
			return Enviroment.GetAppPath();
		}

		[MethodSinglAttribute()]
		public Hashtable GetDbCollection()
		{
			return getDbCollection();
		}

		private Hashtable getDbCollection()
		{
			Sys.Obj.DBInfo di = new Sys.Obj.DBInfo();
			Hashtable ht = di.GetDbCollection();
			di = null;
			return ht;
		}

		private void getUserDbInfo(DBGuid sessionid, ref string dbServerName, ref string dbName)
		{
			Sys.Obj.DBInfo di = new Sys.Obj.DBInfo();
			di.GetUserDbInfo(sessionid.ToString(), ref dbServerName, ref dbName);
			di = null;
		}

		[MethodSinglAttribute()]
		public NH_DBString_DBString_ServerDBName GetUserDbInfo(DBGuid sessionid)
		{
			string dbName = null;
			string dbServerName = null;
			// DBInfo fills the server and database through ref parameters; both stay null if it
			// sets neither.
			getUserDbInfo(sessionid, ref dbServerName, ref dbName);
			NH_DBString_DBString_ServerDBName ret = new NH_DBString_DBString_ServerDBName();
			ret.DBName = dbName;
			ret.DBServerName = dbServerName;
			return ret;
		}

		private string getDefaultDbInfo(ref string dbServerName, ref string dbName)
		{
			string defConn = null;
			Sys.Obj.DBInfo di = new Sys.Obj.DBInfo();
			defConn =  di.GetDefaultDbInfo(ref dbServerName, ref dbName);
			di = null;
			return defConn;
		}

		[MethodSinglAttribute()]
		public NH_String_String_String_ServerDBName GetDefaultDbInfo()
		{
			string dbServerName = null;
			string dbName = null;
			NH_String_String_String_ServerDBName reDef = new NH_String_String_String_ServerDBName();
			// Packs DBInfo's return value together with the server and database it filled by ref.
			reDef.RetValue = getDefaultDbInfo(ref dbServerName, ref dbName);
			reDef.DBServerName = dbServerName;
			reDef.DBName = dbName;
			return reDef;
		}


		/// <summary>
		/// Vraci velisot volneho RAM serveru
		/// </summary>
		/// <returns></returns>
		[MethodSinglAttribute()]
		public string GetMemoryAvailableRAMServer()
		{
			return cServerInfoC.GetMemoryRAMStatic();
		}

		/// <summary>
		/// Vraci celkove obsazene RAM serverem
		/// </summary>
		/// <returns></returns>
		[MethodSinglAttribute()]
		public string GetMemoryGCGetTotalMemory()
		{
			return cServerInfoC.GetMemoryGCGetTotalMemoryStatic();
		}

		private static string getServerName(string compName)
		{
			string serverName = compName;
			// Keeps the part before the first backslash, so SRV\SQL01 gives SRV. A name without a
			// backslash, or one that starts with it, is returned whole.
			int number = compName.IndexOf(@"\", 0);
			if (number > 0)
					serverName = compName.Substring(0, number);
			return serverName;
		}
		[MethodSinglAttribute()]
		public string GetMemoryRAMStatic(string compName)
		{
			return getMemoryRAMStatic(compName);
		}
		public static string getMemoryRAMStatic(string compName)
		{
			string ret = "---";
			try
			{	
				compName = getServerName(compName);
				// Reads the available memory of the given machine; any failure is returned as the
				// exception message instead of a value.
				System.Diagnostics.PerformanceCounter am = new System.Diagnostics.PerformanceCounter("Memory","Available MBytes",null,compName);
				ret = am.NextValue().ToString() + "MB";
			}
			catch (Exception e)
			{
				ret = e.Message;
			}
			return ret;
		}

		
		
		[MethodSinglAttribute()]
		public string GetMemorySQLUsedRAMStatic(string compName)
		{
			return getMemorySQLUsedRAMStatic(compName);
		}
		private static string getInstName(string compName)
		{
			
			int position = compName.IndexOf(@"\"); 
			string instName = "";
			// Takes the text after the first backslash, so SRV\SQL01 gives SQL01; a name without a
			// backslash gives an empty instance.
			if (position > -1)
				instName = compName.Substring(position+1);
			return instName;
		}
		public static string getMemorySQLUsedRAMStatic(string compName)
		{
			string instName = getInstName(compName);	
			System.Diagnostics.PerformanceCounter am;
			compName = getServerName(compName);			
			try
			{
				am = new System.Diagnostics.PerformanceCounter("SQLServer:Memory Manager","Total Server Memory (KB)",null,compName);
				//if instName is diz, this will thruw exeption and in catch is new try below
			}
			catch (Exception)
			{
				// If the default-instance category cannot be opened, the named-instance category
				// is used instead, e.g. MSSQL$SQL01:Memory Manager for SRV\SQL01.
				am = new System.Diagnostics.PerformanceCounter("MSSQL$" + instName + ":Memory Manager","Total Server Memory (KB)",null,compName);
			}
			// The counter reports kilobytes; dividing by 1024 gives megabytes, so 2097152 KB
			// becomes 2048MB, rounded to a whole number by Convert.ToInt32.
			return Convert.ToInt32((float)am.NextValue()/(1024)).ToString()+"MB";
		}

		
		
		[MethodSinglAttribute()]
		public string GetProcessorTotalTimeStatic(string compName)
		{
			return getProcessorTotalTimeStatic(compName);
		}
		public static string getProcessorTotalTimeStatic(string compName)
		{
			compName = getServerName(compName);
			System.Diagnostics.PerformanceCounter am;
			am = new System.Diagnostics.PerformanceCounter("Processor","% Processor Time","_Total",compName);
			float number = 0;
			// The first NextValue of a new counter returns 0, so sampling repeats until a nonzero
			// reading arrives.
			while (number == 0)
			{
				number = am.NextValue();
			}
			return number + "%";
		}

		[MethodSinglAttribute()]
		public DataTable GetSystemInfoServer()
		{
			return cServerInfoC.GetSystemInfo("S");
		}

		#region AvPerformanceCounter

		[MethodSinglAttribute()]
		public AvPerformanceCounter GetAvPerformanceCounter(Int32 index)
		{
			return AvPerformanceCounterCategory.GetAvPerformanceCounter(index);
		}
		[MethodSinglAttribute()]
		public Int32 GetAvPerformanceCounterLength()
		{
			return AvPerformanceCounterCategory.GetAvPerformanceCounterLength();
		}
		#endregion

        [MethodSinglAttribute()]
        public KumulativniServerInfo VratServerInfo()
        {
            return vratServerInfo();
        }

		private KumulativniServerInfo vratServerInfo()
		{
			KumulativniServerInfo info = new KumulativniServerInfo();
			// Combines the GUID obtained through cServerGuid_Proxy with this server's current
			// time.
			info.ServerGuid = cServerGuid_Proxy.GetCurrentID();
			info.ServerTime = DateTime.Now;
			return info;
		}
	}

	/// <summary>
	/// Serializable, so the GUID and the time travel together as one object returned by
	/// VratServerInfo.
	/// </summary>
	[Serializable()]
	public class KumulativniServerInfo
	{
		public KumulativniServerInfo()
		{
		}

		private DateTime serverTime;
		public DateTime ServerTime
		{
			get
			{
				return this.serverTime;
			}
			set
			{
				this.serverTime = value;
			}
		}

		private string serverGuid;
		public string ServerGuid
		{
			get
			{
				return this.serverGuid;
			}
			set
			{
				this.serverGuid = value;
			}
		}
	}
}
