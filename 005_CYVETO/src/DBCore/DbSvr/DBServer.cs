/*
 * Wraps one DBServis instance, created in the constructor with a server and database name, and
 * forwards almost every instance member and static member to it. Each data method runs the same
 * cycle: set busy, call dbServ.init with the session id, run the operation, clear the reconnect
 * state on success, update the action time, then clear busy and stamp lastUse. When an exception's
 * message is accepted by reconnect, the method bumps reconnectCount and calls itself again with
 * the same arguments; otherwise it rethrows. Connect, Disconnect and the transaction methods never
 * retry.
 */
using System;
using System.Collections;
using System.Data;

namespace CYVETO.DBCore.DbSvr {

  public class DbServer {
    /// <summary>
    /// DateTime.MinValue means no failure series is open; reconnect sets it on the first failure of
    /// a series.
    /// </summary>
    private DateTime reconnectBeginTime = DateTime.MinValue;
    /// <summary>
    /// Length in seconds of the retry window, compared against TotalSeconds in reconnect.
    /// </summary>
    private int maxReconnectTime = 60;
    /// <summary>
    /// Only stored and exposed through TransactionTimeOut; nothing here enforces it.
    /// </summary>
    private int transactionTimeOut = 180;
    private DBServis dbServ = null;
    /// <summary>
    /// Starts at DateTime.MaxValue, so CasPosledniAkce reports MaxValue until the first method that
    /// calls nastavCasPosledniAkce.
    /// </summary>
    private DateTime casPosledniAkce = DateTime.MaxValue;
    /// <summary>
    /// Counts retries within the current failure series and is compared against
    /// dbServ.MaxPoolCount.
    /// </summary>
    private int reconnectCount = 0;
    /// <summary>
    /// Set during each operation and cleared on every exit path, including before a retry, which
    /// sets it again.
    /// </summary>
    private bool busy = false;
    /// <summary>
    /// Starts at construction time and is restamped whenever an operation finishes or fails.
    /// </summary>
    private DateTime lastUse = System.DateTime.Now;
    private bool stateServer = false;
    /// <summary>
    /// Static, so all DbServer instances share one once-a-minute memory timer, guarded by the lock
    /// on the type.
    /// </summary>
    private static DateTime casPoslednihoVypisuPameti = System.DateTime.Now;

    /// <summary>
    /// Reads the current AvTrace.LogBigQueryLimit on each access; nothing is cached.
    /// </summary>
    public static int PrvniMeznik {
      get { return CYVETO.Sys.AvTrace.LogBigQueryLimit; }
    }

    /// <summary>
    /// Appends one line to a per-hour log file: the time, pocet formatted N2, and every non-null
    /// element of dotaz joined by commas. Every failure, including a null dotaz or a file error, is
    /// written to the console and swallowed.
    /// </summary>
    internal static void logujProGRCServer(string[] dotaz, int pocet) {
      try {
        string adr = CYVETO.Sys.SharedFramework.GetAndCreatePermanentDirectory;
        string cesta;
        string text;
        // The lock makes the check-and-update of the shared memory timer and the file append a
        // single step across threads and instances.
        lock (typeof(DbServer)) {
          // The name uses only the day of month and hour, for example day 5 at 14:xx gives
          // slPoctuAPameti_D5_H14.log. The same day and hour in another month reuses that file and
          // appends to it.
          cesta = System.IO.Path.Combine(adr, string.Format("slPoctuAPameti_D{0}_H{1}.log", DateTime.Now.Day, DateTime.Now.Hour));
          text = System.DateTime.Now.ToString();
          text = text + ", P: " + pocet.ToString("N2");
          foreach (object obj in dotaz) {
            if (obj != null) {
              text = text + "," + obj.ToString();
            }
          }

          TimeSpan cas = DateTime.Now - casPoslednihoVypisuPameti;

          // Adds GC.GetTotalMemory at most once per minute across all callers, not on every line.
          if (cas.TotalMinutes > 1) {
            casPoslednihoVypisuPameti = DateTime.Now;
            text = text + "\r\nMemory: " + System.GC.GetTotalMemory(false).ToString("N2");
          }

          text += "\r\n";
          System.IO.File.AppendAllText(cesta, text);
        }
      }
      catch (Exception exc) {
        System.Console.WriteLine(exc.ToString());
      }
    }

    /// <summary>
    /// Returns true when the failed call should be retried. The message must exactly equal the
    /// general network error text, or IndexOf must find "transport-level error" at a position above
    /// zero. In both cases reconnectCount must still be below MaxPoolCount and no more than
    /// maxReconnectTime seconds may have passed since the series began.
    /// </summary>
    private bool reconnect(string messageText) {
      if (reconnectBeginTime==DateTime.MinValue) reconnectBeginTime=DateTime.Now;
      bool result = false;
      if (messageText== "General network error.  Check your network documentation." && reconnectCount<dbServ.MaxPoolCount) 
        result=true;
      if (messageText.IndexOf("transport-level error")>0 && reconnectCount < dbServ.MaxPoolCount)
        result = true;

      if (result)
      {
        DateTime now = System.DateTime.Now;
        // Example: the first failure at 10:00:00 opens the window. A matching failure at 10:00:59
        // may still retry, but one at 10:01:01 returns false even if reconnectCount is below
        // MaxPoolCount.
        if ((now - reconnectBeginTime).TotalSeconds > maxReconnectTime) {
          result = false;
        }
      }
      // Resetting here makes the next failure start a fresh 60 second window. A successful call
      // resets both the window and reconnectCount, so retries counted against MaxPoolCount add
      // up only within one series of failures.
      if (!result) reconnectBeginTime = System.DateTime.MinValue;
      return result;
    }

    /// <summary>
    /// A successful call ends the current series of failures: the next failure opens a new window
    /// and counts its retries from zero.
    /// </summary>
    private void resetReconnect() {
      reconnectBeginTime = DateTime.MinValue;
      reconnectCount = 0;
    }

    /// <summary>
    /// These static members return DBServis's static values and need no instance.
    /// </summary>
    public static string OddelovacRadkuStringDef {
      get { return DBServis.OddelovacRadkuStringDef; }
    }

    public static string OddelovacSloupcuStringDef {
      get { return DBServis.OddelovacSloupcuStringDef; }
    }

    public static char OddelovacSloupcuCharDef {
      get { return DBServis.OddelovacSloupcuCharDef; }
    }

    public static char OddelovacRadkuCharDef {
      get { return DBServis.OddelovacRadkuCharDef; }
    }

    public static string OddelovacRadku {
      get { return DBServis.OddelovacRadku; }
    }

    public static string OddelovacSloupcu {
      get { return DBServis.OddelovacSloupcu; }
    }

    public static string NullSloupecRadek {
      get { return DBServis.NullSloupecRadek; }
    }

    public static string MaskaProSerializaciDateTimuDef {
      get { return DBServis.MaskaProSerializaciDateTimuDef; }
    }

    /// <summary>
    /// These instance properties read dbServ at call time and hold no copy.
    /// </summary>
    public string DbServerName {
      get { return dbServ.DbServerName; }
    }

    public string DbName {
      get { return dbServ.DbName; }
    }

    public int SqlTransactionCount {
      get { return dbServ.SqlTransactionCount; }
    }

    public string SqlTransactionBegin {
      get { return dbServ.SqlTransactionBegin; }
    }

    public string SqlTransactionEnd {
      get { return dbServ.SqlTransactionEnd; }
    }

    public string SqlTransactionResume {
      get { return dbServ.SqlTransactionResume; }
    }

    public double SqlTransactionTime {
      get { return dbServ.SqlTransactionTime; }
    }

    public string SqlTransactionBeginMax {
      get { return dbServ.SqlTransactionBeginMax; }
    }

    public string SqlTransactionEndMax {
      get { return dbServ.SqlTransactionEndMax; }
    }

    public string SqlTransactionResumeMax {
      get { return dbServ.SqlTransactionResumeMax; }
    }

    public double SqlTransactionTimeMax {
      get { return dbServ.SqlTransactionTimeMax; }
    }

    private void nastavCasPosledniAkce() {
      casPosledniAkce = DateTime.Now;
    }

    /// <summary>
    /// Updated by every method except GetTableRowCountFromSrv and the other callFromClient-aware
    /// methods when callFromClient is true, so client-originated reads leave it unchanged.
    /// </summary>
    public DateTime CasPosledniAkce {
      get {
        return casPosledniAkce;
      }
    }


    /// <summary>
    /// Values below 1 fall back to 180: 0 gives 180, -5 gives 180, and 30 gives 30.
    /// </summary>
    private void nastavTransactionTimeOut(int transTO) {
      if (transTO < 1) transactionTimeOut = 180; else transactionTimeOut = transTO;
    }

    public int TransactionTimeOut {
      get {
        return transactionTimeOut;
      }
    }

    /// <summary>
    /// Publicly settable, so external code can change it independently of the operation cycle.
    /// </summary>
    public bool Busy {
      get {
        return busy;
      }
      set {
        busy = value;
      }
    }

    public DateTime LastUse {
      get {
        return lastUse;
      }
    }

    /// <summary>
    /// Only sets the names on the new DBServis; no connection work happens until init is called by
    /// Connect or an operation.
    /// </summary>
    public DbServer(string dbServerName, string dbName) {
      
      dbServ = new DBServis();
      dbServ.DbServerName = dbServerName;
      dbServ.DbName = dbName;
    }

    /// <summary>
    /// Only clears the reference; it does not call Disconnect on dbServ.
    /// </summary>
    ~DbServer() {
      dbServ = null;
    }

    /// <summary>
    /// A plain flag. Connect takes its own stateServer parameter and does not read or write this
    /// property.
    /// </summary>
    public bool StateServer {
      get {
        return stateServer;
      }
      set {
        stateServer = value;
      }
    }

    /// <summary>
    /// These forward to DBServis static state keyed by session id, so the result is the same
    /// through any DbServer instance.
    /// </summary>
    public static void AddUserCommandMax(string sessionid) {
      DBServis.AddUserCommandMax(sessionid);
    }

    public static object GetUserCommandMax(string sessionid) {
      return DBServis.GetUserCommandMax(sessionid);
    }

    public static double GetUserCommandMaxTime(string sessionid) {
      return DBServis.GetUserCommandMaxTime(sessionid);
    }

    public static string GetUserCommandMaxText(string sessionid) {
        return DBServis.GetUserCommandMaxText(sessionid);
    }

    public static void RemoveUserCommandMax(string sessionid) {
      DBServis.RemoveUserCommandMax(sessionid);
    }

    public static void UkonciSQLProces(string procName, string sId, string provedl, bool vseZaSessionId, bool vseZaVsechnySessionId) {
      
      DBServis.UkonciSQLProces(procName, sId, provedl, vseZaSessionId, vseZaVsechnySessionId);
    }


    /// <summary>
    /// The first argument names the operation for DBServis, and the true argument matches the other
    /// read methods. Compression and splitting are fixed at false, 0 and 0, and pocetRadek is a
    /// local whose value is discarded.
    /// </summary>
    public int GetTableRowCountFromSrv(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, bool callFromClient) {
      int vysledek = -2;
      try {
        busy = true;
        dbServ.init(sessionid);

        int pocetRadek = 0;
        // Unboxing with (int) requires the reader to return a boxed int; any other type or null
        // throws and goes through the reconnect check like any other exception.
        vysledek = (int)dbServ.ProvedSQLOperaciSQLReader("GetTableRowCountFromSrv", true, dataSetName, id, where, additionalParms, false, 0,0, ref pocetRadek);
        resetReconnect();
        if (!callFromClient) nastavCasPosledniAkce();
      }
      catch (Exception exc) {
        // busy and lastUse are reset before reconnect is consulted, so a retry starts from the
        // same state as a fresh call and a rethrow leaves the object idle.
        if (!callFromClient) nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;

        // Each retry is a nested call. The depth is bounded by MaxPoolCount because reconnectCount
        // grows by one per retry and resets only after a success or a refused retry.
        if (reconnect(exc.Message)) {
          reconnectCount++;
          return GetTableRowCountFromSrv(sessionid, dataSetName, id, where, additionalParms, callFromClient);
        }
        else
        {
          throw;
        }
      }


      busy = false;
      lastUse = System.DateTime.Now;
      return vysledek;
    }

    /// <summary>
    /// Passes komprimovat, odJakeVelikosti and rozdelitNaVelikosti straight to DBServis. This class
    /// does not interpret them, and the result must be an object[] or the cast throws.
    /// </summary>
    public object[] GetTableStringFromSrvInArray(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, ref int pocetRadek, bool callFromClient) {
      object[] vysledek = null;

      try {
        busy = true;
        dbServ.init(sessionid);

        vysledek = (object[])dbServ.ProvedSQLOperaciSQLReader("GetTableStringFromSrvInArray", true, dataSetName, id, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek);
        resetReconnect();
        if (!callFromClient) nastavCasPosledniAkce();
      }
      catch (Exception exc) {
        if (!callFromClient) nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;

        if (reconnect(exc.Message)) {
          reconnectCount++;
          // The retry passes the same ref variable, so the caller sees whatever the last attempt
          // wrote to pocetRadek.
          return GetTableStringFromSrvInArray(sessionid, dataSetName, id, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek, callFromClient);
        }
        else
        {
          throw;
        }
      }

      busy = false;
      lastUse = System.DateTime.Now;
      return vysledek;
    }


    /// <summary>
    /// Same cycle as the other readers; the result must cast to DataTable.
    /// </summary>
    public DataTable GetTableFromSrv(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, ref int pocetRadek, bool callFromClient)
    {
      DataTable vysledek = null;
      try
      {
        busy = true;
        dbServ.init(sessionid);

        vysledek = (DataTable)dbServ.ProvedSQLOperaciSQLReader("GetTableFromSrv", true, dataSetName, id, where, additionalParms, false, 0, 0, ref pocetRadek);
        resetReconnect();

        if (!callFromClient) nastavCasPosledniAkce();
      }
      catch (Exception exc)
      {
        if (!callFromClient) nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;

        if (reconnect(exc.Message))
        {
          reconnectCount++;
          return GetTableFromSrv(sessionid, dataSetName, id, where, additionalParms, ref pocetRadek, callFromClient);
        }
        else
        {
          throw;
        }
      }


      busy = false;
      lastUse = System.DateTime.Now;

      return vysledek;
    }



    /// <summary>
    /// Passes "GetDataSetFromSrv" with true; the result must cast to DataSet.
    /// </summary>
    public DataSet GetDataSetFromSrv(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, ref int pocetRadek, bool callFromClient) {
      DataSet vysledek = null;

      try {
        busy = true;
        dbServ.init(sessionid);

        vysledek = (DataSet)dbServ.ProvedSQLOperaciSQLReader("GetDataSetFromSrv", true, dataSetName, id, where, additionalParms, false, 0, 0, ref pocetRadek);
        resetReconnect();

        if (!callFromClient) nastavCasPosledniAkce();
      }
      catch (Exception exc) {
        if (!callFromClient) nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;

        if (reconnect(exc.Message)) {
          reconnectCount++;
          return GetDataSetFromSrv(sessionid, dataSetName, id, where, additionalParms, ref pocetRadek, callFromClient);
        }
        else
        {
          throw;
        }
      }


      busy = false;
      lastUse = System.DateTime.Now;

      return vysledek;
    }

    /// <summary>
    /// Differs from GetDataSetFromSrv only in passing false as the second argument. What that flag
    /// selects is decided inside DBServis.
    /// </summary>
    public DataSet GetExecuteDataSetFromSrv(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, ref int pocetRadek, bool callFromClient) {
      DataSet vysledek = null;

      try {
        busy = true;
        dbServ.init(sessionid);

        vysledek = (DataSet)dbServ.ProvedSQLOperaciSQLReader("GetDataSetFromSrv", false, dataSetName, id, where, additionalParms, false, 0, 0, ref pocetRadek);
        resetReconnect();

        if (!callFromClient) nastavCasPosledniAkce();
      }
      catch (Exception exc) {
        if (!callFromClient) nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;

        if (reconnect(exc.Message)) {
          reconnectCount++;
          return GetExecuteDataSetFromSrv(sessionid, dataSetName, id, where, additionalParms, ref pocetRadek, callFromClient);
        }
        else
        {
          throw;
        }
      }

      busy = false;
      lastUse = System.DateTime.Now;

      return vysledek;
    }

    /// <summary>
    /// The result must be an ArrayList; the size arguments pass through untouched.
    /// </summary>
    public ArrayList GetDataSetStringFromSrvInArray(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, ref int pocetRadek, bool callFromClient) {
      ArrayList vysledek = null;

      try {
        busy = true;
        dbServ.init(sessionid);


        vysledek = (ArrayList)dbServ.ProvedSQLOperaciSQLReader("GetDataSetStringFromSrvInArray", true, dataSetName, id, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek);
        resetReconnect();

        if (!callFromClient) nastavCasPosledniAkce();
      }
      catch (Exception exc) {
        if (!callFromClient) nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;

        if (reconnect(exc.Message)) {
          reconnectCount++;
          return GetDataSetStringFromSrvInArray(sessionid, dataSetName, id, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek, callFromClient);
        }
        else
        {
          throw;
        }
      }

      busy = false;
      lastUse = System.DateTime.Now;
      return vysledek;
    }

    /// <summary>
    /// Same operation name as GetDataSetStringFromSrvInArray with the flag set to false, mirroring
    /// how GetExecuteDataSetFromSrv pairs with GetDataSetFromSrv.
    /// </summary>
    public ArrayList GetExecuteDataSetStringFromSrvInArray(string sessionid, string dataSetName, string id, string where, Hashtable additionalParms, bool komprimovat, int odJakeVelikosti, int rozdelitNaVelikosti, ref int pocetRadek, bool callFromClient) {
      ArrayList vysledek = null;

      try {
        busy = true;
        dbServ.init(sessionid);

        vysledek = (ArrayList)dbServ.ProvedSQLOperaciSQLReader("GetDataSetStringFromSrvInArray", false, dataSetName, id, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek);
        resetReconnect();

        if (!callFromClient) nastavCasPosledniAkce();
      }
      catch (Exception exc) {
        if (!callFromClient) nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;

        if (reconnect(exc.Message)) {
          reconnectCount++;
          return GetExecuteDataSetStringFromSrvInArray(sessionid, dataSetName, id, where, additionalParms, komprimovat, odJakeVelikosti, rozdelitNaVelikosti, ref pocetRadek, callFromClient);
        }
        else
        {
          throw;
        }
      }

      busy = false;
      lastUse = System.DateTime.Now;
      return vysledek;
    }


    /// <summary>
    /// Has no callFromClient parameter, so it always updates the action time. It writes begin and
    /// end trace entries around dbServ.Execute; the end entry appears only on success.
    /// </summary>
    public CYVETO.Sys.Data.DataSetMain Execute(string sessionid, string what, string id, string where, Hashtable additionalParams) {
      CYVETO.Sys.Data.DataSetMain vysledek = null;
      try {
        busy = true;

        dbServ.init(sessionid);
        CYVETO.Sys.AvTrace.WriteToTrace("Begin Execute. (" + what + ") ", this, sessionid);
        vysledek = dbServ.Execute(what, id, where, additionalParams);
        resetReconnect();
        CYVETO.Sys.AvTrace.WriteToTrace("End Execute. (" + what + ") Returning data.... ", this, sessionid);
        nastavCasPosledniAkce();
      }
      catch (Exception exc) {
        nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;

        if (reconnect(exc.Message)) {
          reconnectCount++;
          return Execute(sessionid, what, id, where, additionalParams);
        }
        else
        {
          throw;
        }
      }


      busy = false;
      lastUse = System.DateTime.Now;

      return vysledek;
    }

    /// <summary>
    /// Like Execute, but the action time is updated only when callFromClient is false.
    /// </summary>
    public CYVETO.Sys.Data.DataSetMain Load(string sessionid, string what, string id, string where, Hashtable additionalParams, bool callFromClient) {
      CYVETO.Sys.Data.DataSetMain vysledek = null;
      try {
        busy = true;

        dbServ.init(sessionid);

        CYVETO.Sys.AvTrace.WriteToTrace("Begin Load. (" + what + ") ", this, sessionid);
        vysledek = dbServ.Load(what, id, where, additionalParams);
        resetReconnect();
        CYVETO.Sys.AvTrace.WriteToTrace("End Load. (" + what + ") Returning data.... ", this, sessionid);


        if (!callFromClient) nastavCasPosledniAkce();
      }
      catch (Exception exc) {
        if (!callFromClient) nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;

        if (reconnect(exc.Message)) {
          reconnectCount++;
          return Load(sessionid, what, id, where, additionalParams, callFromClient);
        }
        else
        {
          throw;
        }
      }

      busy = false;
      lastUse = System.DateTime.Now;

      return vysledek;
    }

    /// <summary>
    /// Always updates the action time. A retry repeats the whole dbServ.Delete call with the same
    /// arguments.
    /// </summary>
    public bool Delete(string sessionid, string what, string id) {
      bool vysledek = false;
      try {
        busy = true;

        dbServ.init(sessionid);

        CYVETO.Sys.AvTrace.WriteToTrace("Begin Delete. (" + what + ") ", this, sessionid);
        vysledek = dbServ.Delete(what, id);
        resetReconnect();
        CYVETO.Sys.AvTrace.WriteToTrace("End Delete. (" + what + ")", this, sessionid);
        nastavCasPosledniAkce();
      }
      catch (Exception exc) {
        nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;

        if (reconnect(exc.Message)) {
          reconnectCount++;
          return Delete(sessionid, what, id);
        }
        else
        {
          throw;
        }
      }

      busy = false;
      lastUse = System.DateTime.Now;

      return vysledek;
    }

    /// <summary>
    /// A retry calls dbServ.Save again with the same chDataSet object, so whatever DBServis did to
    /// it during the failed attempt carries into the retry.
    /// </summary>
    public int Save(string sessionid, string what, CYVETO.Sys.Data.DataSetMain chDataSet) {
      int vysledek = 0;
      try {
        busy = true;

        dbServ.init(sessionid);

        CYVETO.Sys.AvTrace.WriteToTrace("Begin Save. (" + what + ") ", this, sessionid);
        vysledek = dbServ.Save(what, chDataSet);
        resetReconnect();
        CYVETO.Sys.AvTrace.WriteToTrace("End Save. (" + what + ")", this, sessionid);
        nastavCasPosledniAkce();
      }
      catch (Exception exc) {
        nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;

        if (reconnect(exc.Message)) {
          reconnectCount++;
          return Save(sessionid, what, chDataSet);
        }
        else
        {
          throw;
        }
      }
      busy = false;
      lastUse = System.DateTime.Now;

      return vysledek;
    }

    /// <summary>
    /// Failures are rethrown immediately; the reconnect logic is not consulted here.
    /// </summary>
    public void Connect(bool stateServer)
    {

      try
      {
        busy = true;

        // The parameter hides the stateServer field, so only init receives the value and the
        // StateServer property stays unchanged.
        dbServ.init("NonSessionInit", stateServer);
        nastavCasPosledniAkce();
      }
      catch (Exception)
      {
        nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;
        throw;
      }


      busy = false;
      lastUse = System.DateTime.Now;


    }


    /// <summary>
    /// Rethrows on failure without retrying and leaves reconnect state untouched.
    /// </summary>
    public void Disconnect()
    {
      try
      {
        busy = true;

        // The null check covers the case where dbServ has already been cleared, as the finalizer
        // does.
        if (dbServ != null) dbServ.Disconnect();


        nastavCasPosledniAkce();
      }
      catch (Exception)
      {
        nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;
        throw;
      }
      finally
      {
      }


      busy = false;
      lastUse = System.DateTime.Now;


    }

    /// <summary>
    /// These four return dbServ's current strings; nothing is stored in this class.
    /// </summary>
    public string TridyKdeVolanoBeginTran {
      get {
        return dbServ.TridyKdeVolanoBeginTran;
      }
    }

    public string ExecutedCommands {
      get {
        return dbServ.ExecutedCommands;
      }
    }

    public string TridyKdeVolanoBeginTranMax {
      get {
        return dbServ.TridyKdeVolanoBeginTranMax;
      }
    }

    public string ExecutedCommandsMax {
      get {
        return dbServ.ExecutedCommandsMax;
      }
    }

    /// <summary>
    /// Uses ReadCommitted isolation. The timeout is stored first, so even a failed init or begin
    /// leaves TransactionTimeOut changed.
    /// </summary>
    public void BeginTransaction(int transactionTimeout, string jmenoTridyZeKtereVolano, string sqlObjectName) {

      try {
        busy = true;
        nastavTransactionTimeOut(transactionTimeout);
        // Initialises with the fixed "NonSessionInit" session id, not a caller's session, and the
        // trace entry is written with a null session.
        dbServ.init("NonSessionInit");

        dbServ.BeginTransaction(System.Data.IsolationLevel.ReadCommitted, jmenoTridyZeKtereVolano, sqlObjectName);
        CYVETO.Sys.AvTrace.WriteToTrace("Begin Transaction.", this, null);
        nastavCasPosledniAkce();
      }
      catch (Exception) {
        nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;
        throw;
      }


      busy = false;
      lastUse = System.DateTime.Now;
    }

    /// <summary>
    /// Same as the overload above, but with the caller's isolation level.
    /// </summary>
    public void BeginTransaction(int transactionTimeout, IsolationLevel iso, string jmenoTridyZeKtereVolano, string sqlObjectName) {

      try {
        busy = true;
        nastavTransactionTimeOut(transactionTimeout);
        dbServ.init("NonSessionInit");

        dbServ.BeginTransaction(iso, jmenoTridyZeKtereVolano, sqlObjectName);
        CYVETO.Sys.AvTrace.WriteToTrace("Begin Transaction.", this, null);
        nastavCasPosledniAkce();
      }
      catch (Exception) {
        nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;
        throw;
      }


      busy = false;
      lastUse = System.DateTime.Now;
    }

    /// <summary>
    /// Does not call init, so it relies on the connection state left by BeginTransaction; failures
    /// rethrow without retry.
    /// </summary>
    public void CommitTransaction(string jmenoTridyZeKtereVolano, string sqlObjectName) {

      try {
        busy = true;

        dbServ.CommitTransaction(jmenoTridyZeKtereVolano, sqlObjectName);
        CYVETO.Sys.AvTrace.WriteToTrace("Commit Transaction.", this, null);
        nastavCasPosledniAkce();
      }
      catch (Exception) {
        nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;
        throw;
      }

      busy = false;
      lastUse = System.DateTime.Now;
    }

    /// <summary>
    /// Like CommitTransaction, no init and no retry; the trace entry is written only if the
    /// rollback returns normally.
    /// </summary>
    public void RollbackTransaction(string jmenoTridyZeKtereVolano, string sqlObjectName) {

      try {
        busy = true;

        dbServ.RollbackTransaction(jmenoTridyZeKtereVolano, sqlObjectName);
        CYVETO.Sys.AvTrace.WriteToTrace("Rollback Transaction.", this, null);
        nastavCasPosledniAkce();
      }
      catch (Exception) {
        nastavCasPosledniAkce();
        busy = false;
        lastUse = System.DateTime.Now;
        throw;
      }

      busy = false;
      lastUse = System.DateTime.Now;
    }

    /// <summary>
    /// Returns element 0 of the object[] stored for the session, or null when there is no entry.
    /// </summary>
    public static string GetLastExecErrorSqlCommand(string sId) {
      string retVal = null;
      try {
        // A null or empty id maps to the fixed key "neprihlasen"; any other id is trimmed and
        // lowercased, so " ABC " looks up "abc".
        if (sId==null || sId=="") sId = "neprihlasen"; else sId = sId.Trim().ToLower();
        if  (DBServis.lastExecErrorSqlCommand!=null && DBServis.lastExecErrorSqlCommand.Contains(sId))
          retVal = ((object[])DBServis.lastExecErrorSqlCommand[sId])[0].ToString();
      }
      catch (Exception exc)  {
        // Any failure, such as an entry that is not an object[] or a null element 0, becomes a
        // returned message string ending in exc.Message instead of an exception.
        retVal = "Nepodařilo se zjistit poslední dotaz do databáze: " + exc.Message;
      }
      return retVal;
    }

    /// <summary>
    /// Removes the session's entry, then always calls DBServis.zkontrolujHTLESC. Both steps swallow
    /// every exception, so the method never throws.
    /// </summary>
    public static void VymazLastExecErrorSqlCommand(string sId) {
      try {
        // Unlike GetLastExecErrorSqlCommand, a null or empty id is not mapped to "neprihlasen", so
        // it removes nothing.
        if (sId!=null && sId!=""){
          sId = sId.Trim().ToLower();
          if  (DBServis.lastExecErrorSqlCommand!=null && DBServis.lastExecErrorSqlCommand.Contains(sId))
            DBServis.lastExecErrorSqlCommand.Remove(sId);
        }
      } 
      catch {
      }
      try {
        // Runs even when nothing was removed or the first block failed, because it sits in its own
        // try.
        DBServis.zkontrolujHTLESC();
      } catch {
      }
    }



  }
}
