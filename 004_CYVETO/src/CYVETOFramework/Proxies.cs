/*
 * Static proxy classes give each method of a set of target classes one static entry point, and
 * choose a dispatch route on every call. When CYVETO.Sys.AvTrace.OnlyOneProxy is true,
 * CallProcedure.Invoke receives the target type, the method name as a string, and the arguments
 * packed into an object array in parameter order, and the returned object is cast back to the
 * declared return type. Otherwise a new instance of the target type is created and the method is
 * called on it directly, so only that route has its signature checked by the compiler. The flag is
 * read on each call, so a change applies from the next call onward. The proxies keep no state of
 * their own between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Forwards to SQLDataObjectSingl. The name strings passed to Invoke must match the target's
	/// method names exactly, because renaming a target method breaks only the direct route at
	/// compile time, not these strings.
	/// </summary>
	public class SQLDataObjectSingl_Proxy {

		/// <summary>
		/// Void target, so whatever Invoke returns is discarded. The array keeps parameter order,
		/// with procName at index 0 and vseZaVsechnySessionId at index 4. Swapping the two trailing
		/// Boolean entries would still compile, so the order has to be kept by hand.
		/// </summary>
		public static void UkonciSQLProces(System.String procName, System.String sId, System.String provedl, System.Boolean vseZaSessionId, System.Boolean vseZaVsechnySessionId) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        CallProcedure.Invoke(typeof(SQLDataObjectSingl), "UkonciSQLProces", new object[]{procName, sId, provedl, vseZaSessionId, vseZaVsechnySessionId});
      else
        new SQLDataObjectSingl().UkonciSQLProces(procName, sId, provedl, vseZaSessionId, vseZaVsechnySessionId);
	}

		/// <summary>
		/// Invoke's result is cast to System.String. A null result passes the cast and reaches the
		/// caller as null, while an object of another type throws InvalidCastException here.
		/// </summary>
		public static System.String GetLastExecErrorSqlCommand(DBGuid sId) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetLastExecErrorSqlCommand", new object[]{sId});
      else
        return new SQLDataObjectSingl().GetLastExecErrorSqlCommand(sId);
		}

		/// <summary>
		/// Eleven arguments travel in the array. The compiler does not compare this array with the
		/// target's parameter list, so adding a parameter to the target means editing both the
		/// signature and this array.
		/// </summary>
		public static NH_ArrayObject_Int GetTableStringFromSrvInArray(System.String uid, System.String SQLObjectName, System.String sessionId, System.String where, System.Collections.Hashtable additionalParms, System.Boolean permanentConnection, System.Boolean komprimovat, System.Int32 odJakeVelikosti, System.Int32 rozdelitNaVelikosti, System.Int32 pocetRadek, System.Boolean callFromClient) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (NH_ArrayObject_Int) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetTableStringFromSrvInArray", new object[]{uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, pocetRadek, callFromClient});
      else
        return new SQLDataObjectSingl().GetTableStringFromSrvInArray(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, pocetRadek, callFromClient);
		}

		/// <summary>
		/// Same order as GetTableStringFromSrvInArray without komprimovat, odJakeVelikosti and
		/// rozdelitNaVelikosti: eight entries, ending with pocetRadek and then callFromClient.
		/// </summary>
		public static NH_DataTable_Int GetTableFromSrv(System.String uid, System.String SQLObjectName, System.String sessionId, System.String where, System.Collections.Hashtable additionalParms, System.Boolean permanentConnection, System.Int32 pocetRadek, System.Boolean callFromClient) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (NH_DataTable_Int) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetTableFromSrv", new object[]{uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, pocetRadek, callFromClient});
      else
        return new SQLDataObjectSingl().GetTableFromSrv(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, pocetRadek, callFromClient);
		}

		/// <summary>
		/// Nine arguments. exec sits between permanentConnection and pocetRadek, the same place it
		/// has in the parameter list, since only position links an array entry to a parameter.
		/// </summary>
		public static NH_DataSet_Int GetDataSetFromSrv(System.String uid, System.String SQLObjectName, System.String sessionId, System.String where, System.Collections.Hashtable additionalParms, System.Boolean permanentConnection, System.Boolean exec, System.Int32 pocetRadek, System.Boolean callFromClient) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (NH_DataSet_Int) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetDataSetFromSrv", new object[]{uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, exec, pocetRadek, callFromClient});
      else
        return new SQLDataObjectSingl().GetDataSetFromSrv(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, exec, pocetRadek, callFromClient);
		}

		/// <summary>
		/// Twelve arguments, the longest array in the file. It holds the three packing values of
		/// GetTableStringFromSrvInArray plus exec, all in parameter order.
		/// </summary>
		public static NH_ArrayList_Int GetDataSetStringFromSrvInArray(System.String uid, System.String SQLObjectName, System.String sessionId, System.String where, System.Collections.Hashtable additionalParms, System.Boolean permanentConnection, System.Boolean komprimovat, System.Int32 odJakeVelikosti, System.Int32 rozdelitNaVelikosti, System.Boolean exec, System.Int32 pocetRadek, System.Boolean callFromClient) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (NH_ArrayList_Int) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetDataSetStringFromSrvInArray", new object[]{uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, exec, pocetRadek, callFromClient});
      else
        return new SQLDataObjectSingl().GetDataSetStringFromSrvInArray(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, exec, pocetRadek, callFromClient);
		}

		/// <summary>
		/// Unlike the neighbouring readers it takes no pocetRadek or exec, so its array has seven
		/// entries.
		/// </summary>
		public static CYVETO.Sys.Data.DataSetMain LoadDataset(System.String uid, System.String SQLObjectName, System.String sessionId, System.String where, System.Collections.Hashtable additionalParms, System.Boolean permanentConnection, System.Boolean callFromClient) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (CYVETO.Sys.Data.DataSetMain) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "LoadDataset", new object[]{uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, callFromClient});
      else
        return new SQLDataObjectSingl().LoadDataset(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, callFromClient);
		}

		/// <summary>
		/// The result is unboxed to System.Int32. On the Invoke route a null result therefore
		/// throws NullReferenceException, and a boxed long throws InvalidCastException instead of
		/// being converted.
		/// </summary>
		public static System.Int32 VratPocetRadku(System.String uid, System.String SQLObjectName, System.String sessionId, System.String where, System.Collections.Hashtable additionalParms, System.Boolean permanentConnection, System.Boolean callFromClient) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.Int32) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "VratPocetRadku", new object[]{uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, callFromClient});
      else
        return new SQLDataObjectSingl().VratPocetRadku(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection, callFromClient);
		}

		/// <summary>
		/// Six arguments. Unlike the other methods here that take uid and SQLObjectName, it passes
		/// no trailing callFromClient.
		/// </summary>
		public static CYVETO.Sys.Data.DataSetMain Execute(System.String uid, System.String SQLObjectName, System.String sessionId, System.String where, System.Collections.Hashtable additionalParms, System.Boolean permanentConnection) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (CYVETO.Sys.Data.DataSetMain) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "Execute", new object[]{uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection});
      else
        return new SQLDataObjectSingl().Execute(uid, SQLObjectName, sessionId, where, additionalParms, permanentConnection);
		}

		/// <summary>
		/// The array follows this method's own order: uid, nazevProcedury, where, addp, sId,
		/// nevraceOddelChary. This differs from the readers above, with no session string and sId
		/// as a DBGuid.
		/// </summary>
		public static System.String VratNastaveniNacitaniServeruZkusProceduru(System.String uid, System.String nazevProcedury, System.String where, System.Collections.Hashtable addp, DBGuid sId, System.Boolean nevraceOddelChary) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "VratNastaveniNacitaniServeruZkusProceduru", new object[]{uid, nazevProcedury, where, addp, sId, nevraceOddelChary});
      else
        return new SQLDataObjectSingl().VratNastaveniNacitaniServeruZkusProceduru(uid, nazevProcedury, where, addp, sId, nevraceOddelChary);
		}

		/// <summary>
		/// Parameterless targets get an empty object array rather than null, so its length matches
		/// the target's zero parameters.
		/// </summary>
		public static System.String GetOddelovacRadkuStringDefBezCache() {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetOddelovacRadkuStringDefBezCache", new object[]{});
      else
        return new SQLDataObjectSingl().GetOddelovacRadkuStringDefBezCache();
		}

		/// <summary>
		/// The direct route builds a new SQLDataObjectSingl on each call, so nothing is held here
		/// between calls and every read goes back to the target.
		/// </summary>
		public static System.String GetOddelovacSloupcuStringDefBezCache() {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetOddelovacSloupcuStringDefBezCache", new object[]{});
      else
        return new SQLDataObjectSingl().GetOddelovacSloupcuStringDefBezCache();
		}

		/// <summary>
		/// Char is a value type, so this cast unboxes. The returned object must be a boxed Char,
		/// and a one-character string would throw InvalidCastException rather than convert.
		/// </summary>
		public static System.Char GetOddelovacRadkuCharDefBezCache() {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.Char) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetOddelovacRadkuCharDefBezCache", new object[]{});
      else
        return new SQLDataObjectSingl().GetOddelovacRadkuCharDefBezCache();
		}

		/// <summary>
		/// Uses the same unboxing cast as the row variant above, so a null from Invoke throws
		/// NullReferenceException here too.
		/// </summary>
		public static System.Char GetOddelovacSloupcuCharDefBezCache() {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.Char) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetOddelovacSloupcuCharDefBezCache", new object[]{});
      else
        return new SQLDataObjectSingl().GetOddelovacSloupcuCharDefBezCache();
		}

		/// <summary>
		/// The string form and the Char form of each separator are separate target methods with
		/// their own name strings. Neither is computed from the other here.
		/// </summary>
		public static System.String GetOddelovacRadkuBezCache() {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetOddelovacRadkuBezCache", new object[]{});
      else
        return new SQLDataObjectSingl().GetOddelovacRadkuBezCache();
		}

		public static System.String GetOddelovacSloupcuBezCache() {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetOddelovacSloupcuBezCache", new object[]{});
      else
        return new SQLDataObjectSingl().GetOddelovacSloupcuBezCache();
		}

		public static System.String GetNullSloupecRadekBezCache() {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetNullSloupecRadekBezCache", new object[]{});
      else
        return new SQLDataObjectSingl().GetNullSloupecRadekBezCache();
		}

		/// <summary>
		/// The mask string is returned exactly as the target produced it. Neither route formats or
		/// validates it.
		/// </summary>
		public static System.String GetMaskaProSerializaciDateTimuDefBezCache() {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetMaskaProSerializaciDateTimuDefBezCache", new object[]{});
      else
        return new SQLDataObjectSingl().GetMaskaProSerializaciDateTimuDefBezCache();
		}

		/// <summary>
		/// Because of the Boolean unboxing cast, a null from Invoke throws NullReferenceException
		/// instead of being read as false.
		/// </summary>
		public static System.Boolean GetPovolitSerializaciDTPodleMaskyServerBezCache() {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.Boolean) CallProcedure.Invoke(typeof(SQLDataObjectSingl), "GetPovolitSerializaciDTPodleMaskyServerBezCache", new object[]{});
      else
        return new SQLDataObjectSingl().GetPovolitSerializaciDTPodleMaskyServerBezCache();
		}
	}

	/// <summary>
	/// Wraps ServerProgressSingl, whose methods are keyed by a System.Guid. The Guid is boxed into
	/// the array on the Invoke route and copied by value on the direct route.
	/// </summary>
	public class ServerProgressSingl_Proxy {

		/// <summary>
		/// This one-argument overload shares its name string with the two-argument overload below.
		/// On the Invoke route only the array length, one entry here, tells the two apart.
		/// </summary>
		public static CYVETO.CYVETOFramework.Interfaces.IProgress ZalozServerProgress(System.Guid prenos_id) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (CYVETO.CYVETOFramework.Interfaces.IProgress) CallProcedure.Invoke(typeof(ServerProgressSingl), "ZalozServerProgress", new object[]{prenos_id});
      else
        return new ServerProgressSingl().ZalozServerProgress(prenos_id);
		}

		/// <summary>
		/// Builds a two-entry array for the overload that also takes an IProgress. A null progress
		/// still yields two entries, since the code fixes the length, not the values.
		/// </summary>
		public static CYVETO.CYVETOFramework.Interfaces.IProgress ZalozServerProgress(System.Guid prenos_id, CYVETO.CYVETOFramework.Interfaces.IProgress progress) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (CYVETO.CYVETOFramework.Interfaces.IProgress) CallProcedure.Invoke(typeof(ServerProgressSingl), "ZalozServerProgress", new object[]{prenos_id, progress});
      else
        return new ServerProgressSingl().ZalozServerProgress(prenos_id, progress);
		}

		/// <summary>
		/// This proxy keeps no instance between calls, so any link between ZalozServerProgress and
		/// VratServerProgress for the same prenos_id cannot be held by it.
		/// </summary>
		public static CYVETO.CYVETOFramework.Interfaces.IProgress VratServerProgress(System.Guid prenos_id) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (CYVETO.CYVETOFramework.Interfaces.IProgress) CallProcedure.Invoke(typeof(ServerProgressSingl), "VratServerProgress", new object[]{prenos_id});
      else
        return new ServerProgressSingl().VratServerProgress(prenos_id);
		}

		/// <summary>
		/// The Invoke result is ignored, so nothing here reports whether a progress for prenos_id
		/// existed.
		/// </summary>
		public static void VyhodServerProgress(System.Guid prenos_id) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        CallProcedure.Invoke(typeof(ServerProgressSingl), "VyhodServerProgress", new object[]{prenos_id});
      else
        new ServerProgressSingl().VyhodServerProgress(prenos_id);
		}
	}

	public class cVersionInfoSingl_Proxy {

		/// <summary>
		/// The cast to System.String[] accepts only a string array. An object[] holding strings
		/// would throw InvalidCastException despite array covariance.
		/// </summary>
		public static System.String[] GetAllVersionInfoInOne(DBGuid sId) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String[]) CallProcedure.Invoke(typeof(cVersionInfoSingl), "GetAllVersionInfoInOne", new object[]{sId});
      else
        return new cVersionInfoSingl().GetAllVersionInfoInOne(sId);
		}
	}

	/// <summary>
	/// The target is written with its full CYVETO.Servis namespace in both typeof and new, so no
	/// using directive is needed for it.
	/// </summary>
	public class cPingPongSingl_Proxy {

		/// <summary>
		/// The byte array becomes a single element, not spread out: a 1000-byte buffer still gives
		/// new object[] of length one.
		/// </summary>
		public static System.Byte[] AJedem(System.Byte[] prenasenePoleBytu) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.Byte[]) CallProcedure.Invoke(typeof(CYVETO.Servis.cPingPongSingl), "AJedem", new object[]{prenasenePoleBytu});
      else
        return new CYVETO.Servis.cPingPongSingl().AJedem(prenasenePoleBytu);
		}
	}

	public class cUcObdobiSingletOnSingl_Proxy {

		/// <summary>
		/// This two-argument overload returns a String, and the three-argument overload below
		/// returns NH_String_DateTime under the same name string. On the Invoke route the array
		/// length, 2 versus 3, separates them.
		/// </summary>
		public static System.String GetObdobi(DBGuid cUcetniRok_id, DBGuid sId) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String) CallProcedure.Invoke(typeof(CYVETO.LanbeVan.PodvojneUcetnictvi.cUcObdobiSingletOnSingl), "GetObdobi", new object[]{cUcetniRok_id, sId});
      else
        return new CYVETO.LanbeVan.PodvojneUcetnictvi.cUcObdobiSingletOnSingl().GetObdobi(cUcetniRok_id, sId);
		}

		/// <summary>
		/// casServeru is a DateTime boxed as the third element. On the direct route it is copied,
		/// so the target cannot change the caller's variable.
		/// </summary>
		public static NH_String_DateTime GetObdobi(DBGuid cUcetniRok_id, DBGuid sId, System.DateTime casServeru) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (NH_String_DateTime) CallProcedure.Invoke(typeof(CYVETO.LanbeVan.PodvojneUcetnictvi.cUcObdobiSingletOnSingl), "GetObdobi", new object[]{cUcetniRok_id, sId, casServeru});
      else
        return new CYVETO.LanbeVan.PodvojneUcetnictvi.cUcObdobiSingletOnSingl().GetObdobi(cUcetniRok_id, sId, casServeru);
		}

		/// <summary>
		/// On the direct route the refresh runs on a newly built instance that is dropped
		/// afterwards, so any effect seen by later GetObdobi calls cannot sit on that instance.
		/// </summary>
		public static void RefreshObdobi() {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        CallProcedure.Invoke(typeof(CYVETO.LanbeVan.PodvojneUcetnictvi.cUcObdobiSingletOnSingl), "RefreshObdobi", new object[]{});
      else
        new CYVETO.LanbeVan.PodvojneUcetnictvi.cUcObdobiSingletOnSingl().RefreshObdobi();
		}
	}

	public class cDBDiagnostikaSingl_Proxy {

		public static System.Boolean ProbihaPregenerovani(DBGuid sId) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.Boolean) CallProcedure.Invoke(typeof(cDBDiagnostikaSingl), "ProbihaPregenerovani", new object[]{sId});
      else
        return new cDBDiagnostikaSingl().ProbihaPregenerovani(sId);
		}

		/// <summary>
		/// Both flags are bool, with pregenerovat second and negenerAuto third, so a swap would
		/// compile on either route and the order must be checked by eye.
		/// </summary>
		public static System.Data.DataTable VratTabulkuDBDiagnostiky(DBGuid sId, System.Boolean pregenerovat, System.Boolean negenerAuto) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.Data.DataTable) CallProcedure.Invoke(typeof(cDBDiagnostikaSingl), "VratTabulkuDBDiagnostiky", new object[]{sId, pregenerovat, negenerAuto});
      else
        return new cDBDiagnostikaSingl().VratTabulkuDBDiagnostiky(sId, pregenerovat, negenerAuto);
		}
	}

	public class DBF_worker_Proxy {

		/// <summary>
		/// _kodovani is forwarded even when vzitKodovaniZHlavicky is true. The proxy passes every
		/// argument unchanged and leaves that choice to the target.
		/// </summary>
		public static System.Data.DataTable VratTabulkuZDBF(System.String _fileName, System.Boolean vzitKodovaniZHlavicky, System.Text.Encoding _kodovani, System.Boolean nacistISmazaneZaznamy) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.Data.DataTable) CallProcedure.Invoke(typeof(DBF_worker), "VratTabulkuZDBF", new object[]{_fileName, vzitKodovaniZHlavicky, _kodovani, nacistISmazaneZaznamy});
      else
        return new DBF_worker().VratTabulkuZDBF(_fileName, vzitKodovaniZHlavicky, _kodovani, nacistISmazaneZaznamy);
		}

		/// <summary>
		/// Void on both routes, so the written file is the only outcome. The
		/// List&lt;FieldDescription&gt; travels as one array element like any other reference.
		/// </summary>
		public static void VytvorSoubor(System.Data.DataTable _dt_import, System.String _nazev, System.String _adresar, System.Collections.Generic.List<FieldDescription> _list_FieldDescription, System.Text.Encoding _kodovani) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        CallProcedure.Invoke(typeof(DBF_worker), "VytvorSoubor", new object[]{_dt_import, _nazev, _adresar, _list_FieldDescription, _kodovani});
      else
        new DBF_worker().VytvorSoubor(_dt_import, _nazev, _adresar, _list_FieldDescription, _kodovani);
		}
	}

	public class cTempTabulkaSingl_Proxy {

		/// <summary>
		/// sData is one element of the outer object array, not expanded into it, so a zero-length
		/// sData still yields six entries.
		/// </summary>
		public static void NaplnTempTabulku(DBGuid sId, System.String[] sData, System.String sField, System.Boolean vymazatPredNaplnenim, System.String znacka, System.Boolean vymazatJenZnacku) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        CallProcedure.Invoke(typeof(cTempTabulkaSingl), "NaplnTempTabulku", new object[]{sId, sData, sField, vymazatPredNaplnenim, znacka, vymazatJenZnacku});
      else
        new cTempTabulkaSingl().NaplnTempTabulku(sId, sData, sField, vymazatPredNaplnenim, znacka, vymazatJenZnacku);
		}
	}

	public class cUcetniRokSingl_Proxy {

		/// <summary>
		/// Seven arguments, with sId last after poznamka. The DataTable and the id strings are
		/// passed through as references, unchanged by the proxy.
		/// </summary>
		public static System.String KopirovatAgendu(System.String novyRok, System.Boolean kopirovatUcetniOsnovu, System.Data.DataTable tabulkaSAkcema, System.String ciselnikUcetniRokKey, System.String cUzivatel_id, System.String poznamka, DBGuid sId) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String) CallProcedure.Invoke(typeof(cUcetniRokSingl), "KopirovatAgendu", new object[]{novyRok, kopirovatUcetniOsnovu, tabulkaSAkcema, ciselnikUcetniRokKey, cUzivatel_id, poznamka, sId});
      else
        return new cUcetniRokSingl().KopirovatAgendu(novyRok, kopirovatUcetniOsnovu, tabulkaSAkcema, ciselnikUcetniRokKey, cUzivatel_id, poznamka, sId);
		}

		/// <summary>
		/// On the Invoke route the cast requires the returned object to be a cUcetniRok, or it
		/// throws.
		/// </summary>
		public static cUcetniRok PrepnoutNa(cUcetniRok rok, System.String NewUcRok_id) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (cUcetniRok) CallProcedure.Invoke(typeof(cUcetniRokSingl), "PrepnoutNa", new object[]{rok, NewUcRok_id});
      else
        return new cUcetniRokSingl().PrepnoutNa(rok, NewUcRok_id);
		}

		/// <summary>
		/// The proxy never assigns the returned cUcetniRok to the caller's rok, so the two remain
		/// separate values here.
		/// </summary>
		public static cUcetniRok SchvalitUzaverku(cUcetniRok rok, System.Boolean ulozitRok) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (cUcetniRok) CallProcedure.Invoke(typeof(cUcetniRokSingl), "SchvalitUzaverku", new object[]{rok, ulozitRok});
      else
        return new cUcetniRokSingl().SchvalitUzaverku(rok, ulozitRok);
		}
	}

	public class cParametrSingl_Proxy {

		/// <summary>
		/// organizace, modul and klic all share one type, so their order, followed by sId, is all
		/// that tells them apart on either route.
		/// </summary>
		public static System.String DejHodnotu(System.String organizace, System.String modul, System.String klic, DBGuid sId) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.String) CallProcedure.Invoke(typeof(cParametrSingl), "DejHodnotu", new object[]{organizace, modul, klic, sId});
      else
        return new cParametrSingl().DejHodnotu(organizace, modul, klic, sId);
		}
	}

	public class CiselnikCacheCislaVerzi_Proxy {

		/// <summary>
		/// posledniKontrolniSoucet is boxed as the only element. The DataTable cast lets a null
		/// from the target come back as null.
		/// </summary>
		public static System.Data.DataTable GetSeznamObjektu(System.Int32 posledniKontrolniSoucet) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        return (System.Data.DataTable) CallProcedure.Invoke(typeof(CiselnikCacheCislaVerzi), "GetSeznamObjektu", new object[]{posledniKontrolniSoucet});
      else
        return new CiselnikCacheCislaVerzi().GetSeznamObjektu(posledniKontrolniSoucet);
		}

		/// <summary>
		/// Parameterless void call: an empty array goes to Invoke and its result is dropped.
		/// </summary>
		public static void ZmenVsechnyVerze() {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        CallProcedure.Invoke(typeof(CiselnikCacheCislaVerzi), "ZmenVsechnyVerze", new object[]{});
      else
        new CiselnikCacheCislaVerzi().ZmenVsechnyVerze();
		}

		/// <summary>
		/// objektID is forwarded as given. A null is not checked here and reaches the target on
		/// either route.
		/// </summary>
		public static void ZmenVerzi(System.String objektID) {
      if (CYVETO.Sys.AvTrace.OnlyOneProxy)
        CallProcedure.Invoke(typeof(CiselnikCacheCislaVerzi), "ZmenVerzi", new object[]{objektID});
      else
        new CiselnikCacheCislaVerzi().ZmenVerzi(objektID);
		}
	}
}
