/*
 * Routes calls to a set of server-side classes through static pass-through methods, either by a
 * named dispatcher or by direct local calls. Every method reads AvTrace.OnlyOneProxy. When it is
 * true, the call goes to CallProcedure.Invoke with the target type, the method name as a string
 * and the arguments packed into an object array, and the result is cast back to the declared type.
 * When it is false, a new instance of the target class is created and the same-named method is
 * called on it. No proxy class has fields, and the flag is read on every call, so a change to it
 * takes effect on the next call.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.DirectoryServices;
using CYVETO.Rights;
using CYVETO.Sys;
using CYVETO.Servis;
using CYVETO.Sestavy;
namespace CYVETO.CYVETOFramework {
	/// <summary>
	/// Every cServerInfo member here returns a value, so each dispatched branch returns directly.
	/// The object from Invoke is cast to the declared return type, and a result of another type
	/// throws InvalidCastException.
	/// </summary>
	public class cServerInfo_Proxy {
		/// <summary>
		/// DateTime is a value type, so the dispatched cast unboxes. A null result from
		/// CallProcedure.Invoke would throw NullReferenceException rather than give a default date.
		/// </summary>
		public static DateTime GetNow() {
			if (AvTrace.OnlyOneProxy) {
				// The empty object array stands for a parameterless call. The name string is not
				// checked by the compiler, so it must match the cServerInfo member exactly or the
				// dispatch cannot find it.
				return (DateTime)CallProcedure.Invoke(typeof(cServerInfo), "GetNow", new object[] {});
			}
			// On the local path a fresh cServerInfo is built for this call alone and dropped
			// afterwards, so no per-instance state it keeps survives between proxy calls.
			cServerInfo _Object = new cServerInfo();
			return _Object.GetNow();
		}
		public static String GetServerPath() {
			if (AvTrace.OnlyOneProxy) {
				return (String)CallProcedure.Invoke(typeof(cServerInfo), "GetServerPath", new object[] {});
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetServerPath();
		}
		public static Hashtable GetDbCollection() {
			if (AvTrace.OnlyOneProxy) {
				return (Hashtable)CallProcedure.Invoke(typeof(cServerInfo), "GetDbCollection", new object[] {});
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetDbCollection();
		}
		public static NH_DBString_DBString_ServerDBName GetUserDbInfo(DBGuid sessionid) {
			if (AvTrace.OnlyOneProxy) {
				// The argument array holds the single DBGuid in the target's parameter position.
				// The same value goes unchanged to the local call below.
				return (NH_DBString_DBString_ServerDBName)CallProcedure.Invoke(typeof(cServerInfo), "GetUserDbInfo", new object[] { (DBGuid)sessionid });
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetUserDbInfo(sessionid);
		}
		public static NH_String_String_String_ServerDBName GetDefaultDbInfo() {
			if (AvTrace.OnlyOneProxy) {
				return (NH_String_String_String_ServerDBName)CallProcedure.Invoke(typeof(cServerInfo), "GetDefaultDbInfo", new object[] {});
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetDefaultDbInfo();
		}
		public static string GetMemoryAvailableRAMServer() {
			if (AvTrace.OnlyOneProxy) {
				return (string)CallProcedure.Invoke(typeof(cServerInfo), "GetMemoryAvailableRAMServer", new object[] {});
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetMemoryAvailableRAMServer();
		}
		public static string GetMemoryGCGetTotalMemory() {
			if (AvTrace.OnlyOneProxy) {
				return (string)CallProcedure.Invoke(typeof(cServerInfo), "GetMemoryGCGetTotalMemory", new object[] {});
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetMemoryGCGetTotalMemory();
		}
		/// <summary>
		/// compName passes through unchanged on both paths. A null value reaches the target as
		/// null, because the proxy adds no checks of its own.
		/// </summary>
		public static string GetMemoryRAMStatic(string compName) {
			if (AvTrace.OnlyOneProxy) {
				return (string)CallProcedure.Invoke(typeof(cServerInfo), "GetMemoryRAMStatic", new object[] { (string)compName });
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetMemoryRAMStatic(compName);
		}
		public static string GetMemorySQLUsedRAMStatic(string compName) {
			if (AvTrace.OnlyOneProxy) {
				return (string)CallProcedure.Invoke(typeof(cServerInfo), "GetMemorySQLUsedRAMStatic", new object[] { (string)compName });
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetMemorySQLUsedRAMStatic(compName);
		}
		public static string GetProcessorTotalTimeStatic(string compName) {
			if (AvTrace.OnlyOneProxy) {
				return (string)CallProcedure.Invoke(typeof(cServerInfo), "GetProcessorTotalTimeStatic", new object[] { (string)compName });
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetProcessorTotalTimeStatic(compName);
		}
		public static System.Data.DataTable GetSystemInfoServer() {
			if (AvTrace.OnlyOneProxy) {
				return (System.Data.DataTable)CallProcedure.Invoke(typeof(cServerInfo), "GetSystemInfoServer", new object[] {});
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetSystemInfoServer();
		}
		/// <summary>
		/// This count and each indexed counter come from separate proxy calls, each with its own
		/// dispatch or new cServerInfo. Nothing in the proxy ties an index to the count returned
		/// earlier, so any range check is left to the target.
		/// </summary>
		public static AvPerformanceCounter GetAvPerformanceCounter(int index) {
			if (AvTrace.OnlyOneProxy) {
				return (AvPerformanceCounter)CallProcedure.Invoke(typeof(cServerInfo), "GetAvPerformanceCounter", new object[] { (int)index });
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetAvPerformanceCounter(index);
		}
		public static int GetAvPerformanceCounterLength() {
			if (AvTrace.OnlyOneProxy) {
				// The int cast unboxes, so the dispatcher must hand back a boxed int. A null would
				// throw NullReferenceException.
				return (int)CallProcedure.Invoke(typeof(cServerInfo), "GetAvPerformanceCounterLength", new object[] {});
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.GetAvPerformanceCounterLength();
		}
		public static KumulativniServerInfo VratServerInfo() {
			if (AvTrace.OnlyOneProxy) {
				return (KumulativniServerInfo)CallProcedure.Invoke(typeof(cServerInfo), "VratServerInfo", new object[] {});
			}
			cServerInfo _Object = new cServerInfo();
			return _Object.VratServerInfo();
		}
	}
	/// <summary>
	/// Mixes void members with value-returning ones. The void members call Invoke, ignore its
	/// result and return early; the others cast what Invoke returns.
	/// </summary>
	public class cActiveUsers_Proxy {
		public static void NewUser(string sessionid, string login, string userid, string zamestnanec, string stredisko, string nazevStrediska, string domain, string computer, string username) {
			if (AvTrace.OnlyOneProxy) {
				// Nine strings go into the array in parameter order. Two swapped entries would
				// still compile because all share the type string, so this order must stay in step
				// with cActiveUsers.NewUser.
				CallProcedure.Invoke(typeof(cActiveUsers), "NewUser", new object[] { (string)sessionid, (string)login, (string)userid, (string)zamestnanec, (string)stredisko, (string)nazevStrediska, (string)domain, (string)computer, (string)username });
				// Without this return the method would fall through and run NewUser a second time
				// on a local cActiveUsers after the dispatched call.
				return;
			}
			cActiveUsers _Object = new cActiveUsers();
			_Object.NewUser(sessionid, login, userid, zamestnanec, stredisko, nazevStrediska, domain, computer, username);
		}
		public static void DeleteUser(string sessionid) {
			if (AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(cActiveUsers), "DeleteUser", new object[] { (string)sessionid });
				return;
			}
			cActiveUsers _Object = new cActiveUsers();
			_Object.DeleteUser(sessionid);
		}
		public static void AkcePriDeleteKillUser(string sessionid) {
			if (AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(cActiveUsers), "AkcePriDeleteKillUser", new object[] { (string)sessionid });
				return;
			}
			cActiveUsers _Object = new cActiveUsers();
			_Object.AkcePriDeleteKillUser(sessionid);
		}
		public static void KillUser(string sessionid) {
			if (AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(cActiveUsers), "KillUser", new object[] { (string)sessionid });
				return;
			}
			cActiveUsers _Object = new cActiveUsers();
			_Object.KillUser(sessionid);
		}
		public static DateTime UpdateUser(string sessionid) {
			if (AvTrace.OnlyOneProxy) {
				// UpdateUser hands back a DateTime. As with GetNow, the dispatched cast unboxes,
				// and a null would throw instead of producing a default value.
				return (DateTime)CallProcedure.Invoke(typeof(cActiveUsers), "UpdateUser", new object[] { (string)sessionid });
			}
			cActiveUsers _Object = new cActiveUsers();
			return _Object.UpdateUser(sessionid);
		}
		public static System.Data.DataTable GetDataTable() {
			if (AvTrace.OnlyOneProxy) {
				return (System.Data.DataTable)CallProcedure.Invoke(typeof(cActiveUsers), "GetDataTable", new object[] {});
			}
			cActiveUsers _Object = new cActiveUsers();
			return _Object.GetDataTable();
		}
		public static System.Data.DataTable GetDataTable(string sessionid) {
			if (AvTrace.OnlyOneProxy) {
				// This passes the same name string as the parameterless overload above. The two
				// dispatched calls differ only in the argument array, which has one element here
				// and none there.
				return (System.Data.DataTable)CallProcedure.Invoke(typeof(cActiveUsers), "GetDataTable", new object[] { (string)sessionid });
			}
			cActiveUsers _Object = new cActiveUsers();
			return _Object.GetDataTable(sessionid);
		}
		public static System.Data.DataTable GetUserTransactions() {
			if (AvTrace.OnlyOneProxy) {
				return (System.Data.DataTable)CallProcedure.Invoke(typeof(cActiveUsers), "GetUserTransactions", new object[] {});
			}
			cActiveUsers _Object = new cActiveUsers();
			return _Object.GetUserTransactions();
		}
		public static System.Data.DataTable GetUserTransactions(string sessionid) {
			if (AvTrace.OnlyOneProxy) {
				// This overload also shares its name string with the parameterless
				// GetUserTransactions. Only the one-element array separates the two dispatched
				// calls.
				return (System.Data.DataTable)CallProcedure.Invoke(typeof(cActiveUsers), "GetUserTransactions", new object[] { (string)sessionid });
			}
			cActiveUsers _Object = new cActiveUsers();
			return _Object.GetUserTransactions(sessionid);
		}
		public static void RollbackniNasilneTransakci(string sessionId) {
			if (AvTrace.OnlyOneProxy) {
				// The parameter is spelled sessionId here and sessionid elsewhere in this class;
				// both are placed in the array by position, so the spelling has no effect on
				// dispatch.
				CallProcedure.Invoke(typeof(cActiveUsers), "RollbackniNasilneTransakci", new object[] { (string)sessionId });
				return;
			}
			cActiveUsers _Object = new cActiveUsers();
			_Object.RollbackniNasilneTransakci(sessionId);
		}
	}
	/// <summary>
	/// Each local call builds a new innerStateServerSingl. Table data written by InitializeTable or
	/// SetValue and read back by GetDataRow can persist between calls only if the target keeps it
	/// outside its instances, since the proxy keeps none.
	/// </summary>
	public class innerStateServerSingl_Proxy {
		public static void InitializeTable(string tableName) {
			if (AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(innerStateServerSingl), "InitializeTable", new object[] { (string)tableName });
				return;
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			_Object.InitializeTable(tableName);
		}
		public static DataSet GetDataRow(string tableName, object klic) {
			if (AvTrace.OnlyOneProxy) {
				// klic is typed object, so a value-type key is boxed into the array and reaches
				// the target as object on both paths.
				return (DataSet)CallProcedure.Invoke(typeof(innerStateServerSingl), "GetDataRow", new object[] { (string)tableName, (object)klic });
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			return _Object.GetDataRow(tableName, klic);
		}
		public static DataSet GetDataRow(string tableName, object klic, bool new_row) {
			if (AvTrace.OnlyOneProxy) {
				// This uses the same method name as the two-argument overload. The extra bool,
				// boxed as a third array element, is all that separates the two dispatched calls.
				return (DataSet)CallProcedure.Invoke(typeof(innerStateServerSingl), "GetDataRow", new object[] { (string)tableName, (object)klic, (bool)new_row });
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			return _Object.GetDataRow(tableName, klic, new_row);
		}
		public static void SetValue(string tableName, string columnName, object klic, object value) {
			if (AvTrace.OnlyOneProxy) {
				// The four arguments go in as table, column, key and value. klic and value are
				// both object, so a swapped pair would still compile and must be kept in order by
				// hand.
				CallProcedure.Invoke(typeof(innerStateServerSingl), "SetValue", new object[] { (string)tableName, (string)columnName, (object)klic, (object)value });
				return;
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			_Object.SetValue(tableName, columnName, klic, value);
		}
		public static void InsertUpdateDataRow(string tableName, System.Data.DataSet ds) {
			if (AvTrace.OnlyOneProxy) {
				// The DataSet reference goes into the array as the second element. The local path
				// passes the same reference straight to InsertUpdateDataRow.
				CallProcedure.Invoke(typeof(innerStateServerSingl), "InsertUpdateDataRow", new object[] { (string)tableName, (System.Data.DataSet)ds });
				return;
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			_Object.InsertUpdateDataRow(tableName, ds);
		}
		public static void DeleteDataRow(string tableName, object _id) {
			if (AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(innerStateServerSingl), "DeleteDataRow", new object[] { (string)tableName, (object)_id });
				return;
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			_Object.DeleteDataRow(tableName, _id);
		}
		public static System.Data.DataSet GetDataTableCopy(string tableName) {
			if (AvTrace.OnlyOneProxy) {
				return (System.Data.DataSet)CallProcedure.Invoke(typeof(innerStateServerSingl), "GetDataTableCopy", new object[] { (string)tableName });
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			return _Object.GetDataTableCopy(tableName);
		}
		public static void DeletAllTables() {
			if (AvTrace.OnlyOneProxy) {
				// An empty array marks the parameterless call, and the early return below keeps
				// DeletAllTables from also running on a local instance.
				CallProcedure.Invoke(typeof(innerStateServerSingl), "DeletAllTables", new object[] {});
				return;
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			_Object.DeletAllTables();
		}
		public static Boolean NastavSemafor(CYVETO.Sys.StateServer.SemaforKey key, CYVETO.Sys.StateServer.SemaforState state, CYVETO.Sys.StateServer.SemaforState currenState, System.TimeSpan lifetime) {
			if (AvTrace.OnlyOneProxy) {
				// Returns Boolean, so a null from the dispatcher would throw on unboxing. key,
				// both states and lifetime are boxed in parameter order, and state and currenState
				// share a type, so swapping them would compile unnoticed.
				return (Boolean)CallProcedure.Invoke(typeof(innerStateServerSingl), "NastavSemafor", new object[] { (CYVETO.Sys.StateServer.SemaforKey)key, (CYVETO.Sys.StateServer.SemaforState)state, (CYVETO.Sys.StateServer.SemaforState)currenState, (System.TimeSpan)lifetime });
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			return _Object.NastavSemafor(key, state, currenState, lifetime);
		}
		public static CYVETO.Sys.StateServer.SemaforState NastavSemaforVizPuvodni(CYVETO.Sys.StateServer.SemaforKey key, CYVETO.Sys.StateServer.SemaforState state, CYVETO.Sys.StateServer.SemaforState currenState, System.TimeSpan lifetime) {
			if (AvTrace.OnlyOneProxy) {
				// This takes the same inputs as NastavSemafor but returns a SemaforState. The cast
				// unboxes to that enum type, so the dispatcher must return a boxed SemaforState.
				return (CYVETO.Sys.StateServer.SemaforState)CallProcedure.Invoke(typeof(innerStateServerSingl), "NastavSemaforVizPuvodni", new object[] { (CYVETO.Sys.StateServer.SemaforKey)key, (CYVETO.Sys.StateServer.SemaforState)state, (CYVETO.Sys.StateServer.SemaforState)currenState, (System.TimeSpan)lifetime });
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			return _Object.NastavSemaforVizPuvodni(key, state, currenState, lifetime);
		}
		public static CYVETO.Sys.StateServer.SemaforState ZjistiSemafor(CYVETO.Sys.StateServer.SemaforKey key) {
			if (AvTrace.OnlyOneProxy) {
				// Only the key goes out. The state that comes back is unboxed from the
				// dispatcher's result, as in the two calls above.
				return (CYVETO.Sys.StateServer.SemaforState)CallProcedure.Invoke(typeof(innerStateServerSingl), "ZjistiSemafor", new object[] { (CYVETO.Sys.StateServer.SemaforKey)key });
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			return _Object.ZjistiSemafor(key);
		}
		public static String TestRychlosti(String retezec) {
			if (AvTrace.OnlyOneProxy) {
				// A string goes out and a string comes back. A null result passes through the
				// reference cast as null.
				return (String)CallProcedure.Invoke(typeof(innerStateServerSingl), "TestRychlosti", new object[] { (String)retezec });
			}
			innerStateServerSingl _Object = new innerStateServerSingl();
			return _Object.TestRychlosti(retezec);
		}
	}
	/// <summary>
	/// A single-member wrapper for AgendyXMLFile, using the same flag check and the same choice
	/// between dispatch and a new instance.
	/// </summary>
	public class AgendyXMLFile_Proxy {
		public static string SeznamAgend(string appIdentifier) {
			if (AvTrace.OnlyOneProxy) {
				return (string)CallProcedure.Invoke(typeof(AgendyXMLFile), "SeznamAgend", new object[] { (string)appIdentifier });
			}
			AgendyXMLFile _Object = new AgendyXMLFile();
			return _Object.SeznamAgend(appIdentifier);
		}
	}
	public class cHlUradovaHLSingl_Proxy {
		public static void DeleteHotline(cHlUradovaHL _cHlUradovaHL, string uid) {
			if (AvTrace.OnlyOneProxy) {
				// The cHlUradovaHL object and uid are packed in parameter order, and the return
				// below keeps DeleteHotline from running a second time locally.
				CallProcedure.Invoke(typeof(cHlUradovaHLSingl), "DeleteHotline", new object[] { (cHlUradovaHL)_cHlUradovaHL, (string)uid });
				return;
			}
			cHlUradovaHLSingl _Object = new cHlUradovaHLSingl();
			_Object.DeleteHotline(_cHlUradovaHL, uid);
		}
	}
	public class cStrediskaVyberSingl_Proxy {
		public static void SaveSelectedStred(DBGuid sId, System.Data.DataTable tmpDataTable, string sestava, bool ok) {
			if (AvTrace.OnlyOneProxy) {
				// sId, the table, sestava and ok are packed in parameter order, with ok boxed as a
				// bool. Nothing is returned, so the branch ends with an early return.
				CallProcedure.Invoke(typeof(cStrediskaVyberSingl), "SaveSelectedStred", new object[] { (DBGuid)sId, (System.Data.DataTable)tmpDataTable, (string)sestava, (bool)ok });
				return;
			}
			cStrediskaVyberSingl _Object = new cStrediskaVyberSingl();
			_Object.SaveSelectedStred(sId, tmpDataTable, sestava, ok);
		}
	}
	public class cDefiniceSestavySingl_Proxy {
		public static CYVETO.Sestavy.DefiniceSestavy VratDefiniciSestavyZID(string id, DBGuid sId) {
			if (AvTrace.OnlyOneProxy) {
				// Shares its name string with the four-argument overload below. The dispatched
				// calls differ only in the argument array, which has two elements here and four
				// there.
				return (CYVETO.Sestavy.DefiniceSestavy)CallProcedure.Invoke(typeof(cDefiniceSestavySingl), "VratDefiniciSestavyZID", new object[] { (string)id, (DBGuid)sId });
			}
			cDefiniceSestavySingl _Object = new cDefiniceSestavySingl();
			return _Object.VratDefiniciSestavyZID(id, sId);
		}
		public static DefiniceSestavy VratDefiniciSestavyZID(string id, DBGuid sId, DBGuid user_id, string machineName) {
			if (AvTrace.OnlyOneProxy) {
				// The four-element array carries id, sId, user_id and machineName in that order.
				// It is the only thing that separates this dispatch from the two-argument one.
				return (DefiniceSestavy)CallProcedure.Invoke(typeof(cDefiniceSestavySingl), "VratDefiniciSestavyZID", new object[] { (string)id, (DBGuid)sId, (DBGuid)user_id, (string)machineName });
			}
			cDefiniceSestavySingl _Object = new cDefiniceSestavySingl();
			return _Object.VratDefiniciSestavyZID(id, sId, user_id, machineName);
		}
		public static DefiniceSestavy LoadDefiniciSestavyZIDProc(DefiniceSestavy definice, string IDProc) {
			if (AvTrace.OnlyOneProxy) {
				// Takes a definition object and returns a value of the same declared type. The
				// proxy passes on whatever the target returns, whether or not it is the object
				// passed in.
				return (DefiniceSestavy)CallProcedure.Invoke(typeof(cDefiniceSestavySingl), "LoadDefiniciSestavyZIDProc", new object[] { (DefiniceSestavy)definice, (string)IDProc });
			}
			cDefiniceSestavySingl _Object = new cDefiniceSestavySingl();
			return _Object.LoadDefiniciSestavyZIDProc(definice, IDProc);
		}
		public static DefiniceSestavy LoadDefiniciSestavyZID(DefiniceSestavy definice, string id) {
			if (AvTrace.OnlyOneProxy) {
				return (DefiniceSestavy)CallProcedure.Invoke(typeof(cDefiniceSestavySingl), "LoadDefiniciSestavyZID", new object[] { (DefiniceSestavy)definice, (string)id });
			}
			cDefiniceSestavySingl _Object = new cDefiniceSestavySingl();
			return _Object.LoadDefiniciSestavyZID(definice, id);
		}
		public static CYVETO.Sestavy.IDoplnSestavu VratObjektIDoplnSestavu(CYVETO.Sestavy.DefiniceSestavy definice) {
			if (AvTrace.OnlyOneProxy) {
				// The result is cast to the IDoplnSestavu interface, so any returned object that
				// implements it passes, and a null passes as null.
				return (CYVETO.Sestavy.IDoplnSestavu)CallProcedure.Invoke(typeof(cDefiniceSestavySingl), "VratObjektIDoplnSestavu", new object[] { (CYVETO.Sestavy.DefiniceSestavy)definice });
			}
			cDefiniceSestavySingl _Object = new cDefiniceSestavySingl();
			return _Object.VratObjektIDoplnSestavu(definice);
		}
	}
	/// <summary>
	/// Load, Save, UlozDataZTabulky, Delete and HardDelete all take the object as ILoadSave. The
	/// array therefore carries it under that interface type on the dispatched path.
	/// </summary>
	public class cBaseDataCommunicationSingle_Proxy {
		/// <summary>
		/// The string parameter named Guid shadows the System.Guid type name inside this method, so
		/// System.Guid would need its full name here.
		/// </summary>
		public static ILoadSave Load(ILoadSave obLoad, string Guid) {
			if (AvTrace.OnlyOneProxy) {
				return (ILoadSave)CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "Load", new object[] { (ILoadSave)obLoad, (string)Guid });
			}
			cBaseDataCommunicationSingle _Object = new cBaseDataCommunicationSingle();
			return _Object.Load(obLoad, Guid);
		}
		public static string Save(ILoadSave obSave) {
			if (AvTrace.OnlyOneProxy) {
				// Save returns a string from the target by a reference cast, so a null result
				// comes through as null.
				return (string)CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "Save", new object[] { (ILoadSave)obSave });
			}
			cBaseDataCommunicationSingle _Object = new cBaseDataCommunicationSingle();
			return _Object.Save(obSave);
		}
		public static void UlozDataZTabulky(ILoadSave obSave, System.Data.DataTable tabulka) {
			if (AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "UlozDataZTabulky", new object[] { (ILoadSave)obSave, (System.Data.DataTable)tabulka });
				return;
			}
			cBaseDataCommunicationSingle _Object = new cBaseDataCommunicationSingle();
			_Object.UlozDataZTabulky(obSave, tabulka);
		}
		public static void Delete(ILoadSave obSave) {
			if (AvTrace.OnlyOneProxy) {
				// Delete and HardDelete below follow the same void pattern. Each one needs its
				// early return so the operation does not also run on a local
				// cBaseDataCommunicationSingle.
				CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "Delete", new object[] { (ILoadSave)obSave });
				return;
			}
			cBaseDataCommunicationSingle _Object = new cBaseDataCommunicationSingle();
			_Object.Delete(obSave);
		}
		public static void HardDelete(ILoadSave obSave) {
			if (AvTrace.OnlyOneProxy) {
				CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "HardDelete", new object[] { (ILoadSave)obSave });
				return;
			}
			cBaseDataCommunicationSingle _Object = new cBaseDataCommunicationSingle();
			_Object.HardDelete(obSave);
		}
		public static System.Data.DataTable VratTabulkuZDBFNaServeru(string DBFFileName, string sloupce) {
			if (AvTrace.OnlyOneProxy) {
				// Both strings go through unchanged. The proxy does not check that the file name
				// or the column list is non-empty.
				return (System.Data.DataTable)CallProcedure.Invoke(typeof(cBaseDataCommunicationSingle), "VratTabulkuZDBFNaServeru", new object[] { (string)DBFFileName, (string)sloupce });
			}
			cBaseDataCommunicationSingle _Object = new cBaseDataCommunicationSingle();
			return _Object.VratTabulkuZDBFNaServeru(DBFFileName, sloupce);
		}
	}
	/// <summary>
	/// Wraps cTestProcesoruSingl. The three parameterless or int-taking members return strings, and
	/// TestSpojeniDoDatabaze returns a DataTable.
	/// </summary>
	public class cTestProcesoruSingl_Proxy {
		public static string provedNarocnouAkci(int pocetOpakovaniSQL) {
			if (AvTrace.OnlyOneProxy) {
				// pocetOpakovaniSQL is boxed as an int into the array. No lower or upper bound is
				// applied before the call reaches the target.
				return (string)CallProcedure.Invoke(typeof(cTestProcesoruSingl), "provedNarocnouAkci", new object[] { (int)pocetOpakovaniSQL });
			}
			cTestProcesoruSingl _Object = new cTestProcesoruSingl();
			return _Object.provedNarocnouAkci(pocetOpakovaniSQL);
		}
		public static string provedCyvetoFibonacci() {
			if (AvTrace.OnlyOneProxy) {
				return (string)CallProcedure.Invoke(typeof(cTestProcesoruSingl), "provedCyvetoFibonacci", new object[] {});
			}
			cTestProcesoruSingl _Object = new cTestProcesoruSingl();
			return _Object.provedCyvetoFibonacci();
		}
		public static string provedCyvetoPrimes() {
			if (AvTrace.OnlyOneProxy) {
				return (string)CallProcedure.Invoke(typeof(cTestProcesoruSingl), "provedCyvetoPrimes", new object[] {});
			}
			cTestProcesoruSingl _Object = new cTestProcesoruSingl();
			return _Object.provedCyvetoPrimes();
		}
		public static System.Data.DataTable TestSpojeniDoDatabaze(DBGuid sId, int pocetOpakovaniSQL, int pocetOpakovaniSS) {
			if (AvTrace.OnlyOneProxy) {
				// The two ints sit side by side, so swapping pocetOpakovaniSQL and
				// pocetOpakovaniSS would still compile. The array order must match the target's
				// parameters.
				return (System.Data.DataTable)CallProcedure.Invoke(typeof(cTestProcesoruSingl), "TestSpojeniDoDatabaze", new object[] { (DBGuid)sId, (int)pocetOpakovaniSQL, (int)pocetOpakovaniSS });
			}
			cTestProcesoruSingl _Object = new cTestProcesoruSingl();
			return _Object.TestSpojeniDoDatabaze(sId, pocetOpakovaniSQL, pocetOpakovaniSS);
		}
	}
}
