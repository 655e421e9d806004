/*
 * Holds several server-side framework pieces: data objects that map fields to database columns
 * behind per-column read and write checks, a routine that renders a timed report from a stored
 * template and registers the output, progress objects kept in a shared table by GUID, a bounded
 * singleton store of small results, an exception collection keyed by string, and an abstract
 * document header base. The data objects load from row 0 of a dataset that the base class returns.
 * They save by filling a blank dataset row and handing it back to the base. The report routine
 * chains lookups from the template row to its query row to the query's timing SQL, whose result
 * feeds the report generator. Progress objects are added, fetched and removed through static
 * methods that share one lock, and the result store drops its oldest key once its ring of slots
 * wraps.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CYVETO.LanbeVan.GeneratorSestav;
using CYVETO.CYVETOFramework.Attribute;
using JalveVex.Reporting.Components;
using System.Windows.Forms;


namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Persisted record of the five fields below; ServerLoad and ServerSave move them between the
    /// object and a single dataset row, and every public property checks column access first.
    /// </summary>
    [Serializable()]
    public class cMaxPrikaz : SmallBaseObject
    {
        #region definice členských proměnných
        DBString login;
        DBDecimal delkaTransakce;
        /// <summary>
        /// Stored in the column zkracenyP, not in a column named after the field; the load, the
        /// save and both access checks all use zkracenyP.
        /// </summary>
        DBString prikaz;
        DBDecimal delkaPrikazu;
        DBDateTime casZapisu;
        #endregion

        public cMaxPrikaz(DBGuid sId)
            : base(sId)
        { }
        #region Implementace základních metod, které je nutno ve třídě přepsat

        /// <summary>
        /// The same string as the class name; it is returned to the base class as the name of the
        /// SQL object this record maps to.
        /// </summary>
        public override string SQLObjectName
        {
            get
            {
                return "cMaxPrikaz";
            }
        }

        /// <summary>
        /// Fills every field from row 0 of the dataset loaded for the given id, so an empty result
        /// throws when row 0 is read. Each value goes through ToString before the cast to its DB
        /// wrapper type, so a database null arrives as an empty string.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            System.Data.DataSet ses = base.LoadDataset(Guid);
            this.ID = ses.Tables[0].Rows[0]["id"].ToString();
            this.login = (DBString)ses.Tables[0].Rows[0]["login"].ToString();
            this.delkaTransakce = (DBDecimal)ses.Tables[0].Rows[0]["delkaTransakce"].ToString();
            this.prikaz = (DBString)ses.Tables[0].Rows[0]["zkracenyP"].ToString();
            this.delkaPrikazu = (DBDecimal)ses.Tables[0].Rows[0]["delkaPrikazu"].ToString();
            this.casZapisu = (DBDateTime)ses.Tables[0].Rows[0]["casZapisu"].ToString()
            ;
        }

        /// <summary>
        /// Asks FillEmpty for a dataset with one blank row, marks its idNull column read-only,
        /// copies the raw Value of each field into the row and passes the set to SaveDataSet.
        /// </summary>
        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain ds = this.FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];
            ds.Tables[0].Columns["idNull"].ReadOnly = true;
            dr["login"] = this.login.Value;
            dr["delkaTransakce"] = this.delkaTransakce.Value;
            dr["zkracenyP"] = this.prikaz.Value;
            dr["delkaPrikazu"] = this.delkaPrikazu.Value;
            dr["casZapisu"] = this.casZapisu.Value;

            base.SaveDataSet(ds);
        }
        #endregion

        #region Public property

        /// <summary>
        /// The getter returns the field only when IsAccessRead allows the column, otherwise the
        /// shared AccessDeny value; a setter without write access drops the value without any
        /// error. The four properties below follow the same pattern.
        /// </summary>
        public DBString Login
        {
            get
            {
                if (IsAccessRead("login"))
                    return login;
                else
                    return (DBString)DBString.AccessDeny;

            }
            set
            {
                if (IsAccessWrite("login"))
                    login = value;
            }
        }

        public DBDecimal DelkaTransakce
        {
            get
            {
                if (IsAccessRead("delkaTransakce"))
                    return delkaTransakce;
                else
                    return (DBDecimal)DBDecimal.AccessDeny;

            }
            set
            {
                if (IsAccessWrite("delkaTransakce"))
                    delkaTransakce = value;
            }
        }

        public DBString Prikaz
        {
            get
            {
                if (IsAccessRead("zkracenyP"))
                    return prikaz;
                else
                    return (DBString)DBString.AccessDeny;

            }
            set
            {
                if (IsAccessWrite("zkracenyP"))
                    prikaz = value;
            }
        }

        public DBDecimal DelkaPrikazu
        {
            get
            {
                if (IsAccessRead("delkaPrikazu"))
                    return delkaPrikazu;
                else
                    return (DBDecimal)DBDecimal.AccessDeny;

            }
            set
            {
                if (IsAccessWrite("delkaPrikazu"))
                    delkaPrikazu = value;
            }
        }

        public DBDateTime CasZapisu
        {
            get
            {
                if (IsAccessRead("casZapisu"))
                    return casZapisu;
                else
                    return (DBDateTime)DBDateTime.AccessDeny;

            }
            set
            {
                if (IsAccessWrite("casZapisu"))
                    casZapisu = value;
            }
        }

        #endregion


    }

    /// <summary>
    /// Static holder for the timed report run; it keeps no state between calls.
    /// </summary>
    public class cCasovac
    {
        /// <summary>
        /// Vytvoří sestavu na základě předané šablony pomocí JalveVex,
        /// uloží ji do souboru a založí pro ni záznam nové sestavy.
        /// </summary>
        /// <param name="cGSSablona_id">Šablona pro vytvoření sestavy</param>
        /// <param name="datSpusteni">Datum časovaného spuštění - podle něj jsou pojmenovány exportované sestavy stejného typu</param>
        /// <param name="session_id">Session, pod kterou se sestava vytváří</param>
        public static bool ExecSablonaGS(string cGSSablona_id, DateTime datSpusteni,DBGuid session_id)
        {
            // Result is never set to false; any failure leaves the method through an exception,
            // after the finally block has released the tables and the generator.
            bool Result = true;
            DataTable dtGSSablona = null;
            DataTable dtDotazData = null;
            DataTable dtDotaz = null;
            DataSet dsSrc = null;
            ReportGenerator reportGenerator1 = null;

            try
            {
                // The dataset is named Data, and the query result added to it is renamed Data as
                // well.
                dsSrc = new DataSet("Data");

                // Each lookup reads the row with the given id from the named SQL object; an empty
                // result stops the run with an exception, which names the report once nazev is
                // known.
                dtGSSablona = cBaseDataCommunication.VratTabulkuZSQL(cGSSablona_id, "cGSSablona", session_id);
                if (dtGSSablona.Rows.Count == 0)
                    throw new Exception("Nenalezena šablona pro vybranou sestavu.");
                string sDotaz_id = dtGSSablona.Rows[0]["cGSDotaz_id"].ToString();
                string sortGroup = dtGSSablona.Rows[0]["sortGroup"].ToString();
                string sablonaPath = dtGSSablona.Rows[0]["path"].ToString();
                string nazev = dtGSSablona.Rows[0]["nazev"].ToString();
                dtDotaz = cBaseDataCommunication.VratTabulkuZSQL(sDotaz_id, "cGSDotaz", session_id);
                if (dtDotaz.Rows.Count == 0)
                    throw new Exception("Nenalezen sql příkaz pro vybranou sestavu " + nazev);
                string cGSSkupina_id = dtDotaz.Rows[0]["cGSSkupina_id"].ToString();
                string sortQuery = null;

                // The timing definition is found by a filter on cGSDotaz_id; doubling single
                // quotes keeps an id that contains a quote inside one string literal. Only the
                // first matching row is used.
                DataTable dtDotazCasovani = cBaseDataCommunication.VratTabulkuZSQL("cGSDotazCasovani", session_id,string.Format("cGSDotaz_id='{0}'", sDotaz_id.Replace("'", "''")));
                if (dtDotazCasovani.Rows.Count == 0)
                    throw new Exception("Nenalezena definice sql příkazu  pro vybranou sestavu " + nazev);
                if (dtDotazCasovani.Rows[0]["SQLText"].ToString() == null)
                    throw new Exception("Definice sql příkazu  pro vybranou sestavu " + nazev + " je prázdná");
                // The definition's SQL text is passed to the cGsDataProvider object under the key
                // select, and the returned table becomes the report data.
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                ht.Add("select", dtDotazCasovani.Rows[0]["SQLText"].ToString());
                dtDotazData = cBaseDataCommunication.VratTabulkuZSQL("cGsDataProvider", session_id, null, ht);
                dtDotazData.TableName = "Data";
                ht = null;
                // The timing table is cleared and disposed at once, because only its SQL text was
                // needed.
                dtDotazCasovani.Clear();
                dtDotazCasovani.Dispose();
                dtDotazCasovani = null;


                if (dtDotazData == null)
                    throw new Exception("Nelze vytvořit datovou tabulku pro vybranou sestavu " + nazev);
                // Adding a copy keeps dsSrc independent of dtDotazData, which the finally block
                // clears and disposes.
                dsSrc.Tables.Add(dtDotazData.Copy());
                if (sortGroup != null)
                {
                    string strFinalSortOrder = null;
                    if (sortQuery != null)
                    {
                        if (sortQuery.ToUpper().IndexOf("ORDER BY") > -1)
                        {
                            string sortCols = sortQuery.Substring(sortQuery.ToUpper().IndexOf("ORDER BY"));
                            sortCols = sortCols.Replace("\r\n", "");
                            sortCols = sortCols.Replace("ORDER BY", "");
                            string[] arrCols = sortCols.Split(System.Convert.ToChar(","));

                            foreach (string col in arrCols)
                            {
                                string[] arrSortCols = col.Split(System.Convert.ToChar("["));
                                if (arrSortCols.Length == 2)
                                {
                                    if (strFinalSortOrder == null)
                                        strFinalSortOrder = strFinalSortOrder + "[" + arrSortCols[1].Trim();
                                    else
                                        strFinalSortOrder = strFinalSortOrder + ",[" + arrSortCols[1].Trim(); ;
                                }
                            }
                        }
                    }
                    string sortValue = null;
                    if (strFinalSortOrder == null)
                        sortValue = sortGroup;
                    else
                        sortValue = sortGroup + "," + strFinalSortOrder;


                    // Rebuilds the data as a fresh table with the same column names and types,
                    // importing rows in the order of a DataView sorted by sortValue, so the report
                    // gets rows already sorted. The view lists only rows whose state counts as
                    // OriginalRows.
                    DataSet tmpds = new DataSet(dsSrc.DataSetName);
                    DataTable dt = new DataTable(dsSrc.Tables[0].TableName);
                    foreach (DataColumn dc in dsSrc.Tables[0].Columns)
                    {
                        dt.Columns.Add(dc.ColumnName, dc.DataType);
                    }
                    DataView dvTable1 = new DataView(dsSrc.Tables[0], null, sortValue, DataViewRowState.OriginalRows);
                    foreach (DataRowView row in dvTable1)
                    {
                        dt.ImportRow(row.Row);
                    }
                    // In every Single, Decimal or Double column a DBNull becomes 0, so the report
                    // sees numbers there; columns of other types keep their nulls.
                    foreach (DataRow row in dt.Rows)
                    {
                        foreach (DataColumn dc in dt.Columns)
                        {
                            if (dc.DataType.ToString().Equals("System.Single") || dc.DataType.ToString().Equals("System.Decimal") || dc.DataType.ToString().Equals("System.Double"))
                            {
                                if (row[dc.ColumnName] == DBNull.Value)
                                {
                                    row[dc.ColumnName] = 0;
                                }
                            }
                        }
                    }
                    // The sorted set replaces dsSrc, so the finally block disposes this new set
                    // and the earlier one is simply dropped.
                    tmpds.Tables.Add(dt);
                    dsSrc = tmpds;

                }

                // The template is looked for under SablonyRPT\GeneratorSestav in the application
                // path, joined with the relative path from the template row; a missing file stops
                // the run, and the message gives both the full path and the report name.
                string sablonaFileFull = Enviroment.GetAppPath() + @"\SablonyRPT\GeneratorSestav\" + sablonaPath;
                if (!File.Exists(sablonaFileFull))
                    throw new Exception(string.Format("Nenalezena šablona [{0}] pro vybranou sestavu [{1}]", sablonaFileFull, nazev));

                // The generator gets the data set under the source name DataSource, loads the
                // template and renders it; nothing is saved or registered unless IsPrepared is
                // true after RenderDocument.
                reportGenerator1 = new JalveVex.Reporting.Components.ReportGenerator();
                reportGenerator1.DataSources = new JalveVex.Reporting.Components.ObjectPointerCollection(
                    new string[] { "DataSource" }, new object[] { dsSrc });
                reportGenerator1.ModalProgressForm = true;
                reportGenerator1.LoadTemplate(sablonaFileFull);
                reportGenerator1.RenderDocument();
                if ((reportGenerator1.IsPrepared))
                {
                    // Output name: the template path with .rst removed, then an underscore, the
                    // run date in DDMMRRRR form and the .rsd extension, in the template's own
                    // folder. Two runs with the same run date therefore write to the same file
                    // name.
                    string fileName = sablonaFileFull.Replace(".rst", "");
                    fileName = fileName + "_" + UserFunction.DateTimeFormat(datSpusteni, "DDMMRRRR") + ".rsd";

                    reportGenerator1.SaveDocument(fileName);

                    // The new report record links the file to the group from the query row and
                    // stores only the file name, without the folder. Its name carries the date as
                    // DDMMRR; in the description {0} is the date, {1} the template name and {2}
                    // the time as HH.MM. Reset is called after the save.
                    cGSSestava NewSestava = new cGSSestava(session_id);
                    NewSestava.CGSSkupina_id = (DBGuid)cGSSkupina_id;
                    NewSestava.Path = (DBString)Path.GetFileName(fileName);
                    NewSestava.Nazev = (DBString)(nazev + " " + UserFunction.DateTimeFormat(datSpusteni, "DDMMRR"));
                    NewSestava.Popis = (DBString)string.Format("Sestava byla dne {0} v {2} automaticky vytvořena ze šablony {1}",
                        UserFunction.DateTimeFormat(datSpusteni, "DD.MM.RRRR"), nazev,UserFunction.DateTimeFormat(datSpusteni,"HH.MM"));

                    NewSestava.ServerSave();
                    NewSestava.Reset();
                    NewSestava = null;
                }

            }
            catch
            {
                throw;
            }
            finally
            {
                // Cleanup runs on success and on failure; each reference is checked for null
                // because an exception can come before it was assigned.
                if (dtGSSablona != null)
                {
                    dtGSSablona.Clear();
                    dtGSSablona = null;
                }

                if (dtDotaz != null)
                {
                    dtDotaz.Clear();
                    dtDotaz = null;
                }
                if (dtDotazData != null)
                {
                    dtDotazData.Clear();
                    dtDotazData.Dispose();
                    dtDotazData = null;
                }

                if (dsSrc != null)
                {
                    dsSrc.Dispose();
                    dsSrc = null;
                }
                if (reportGenerator1 != null)
                {
                    reportGenerator1.Dispose();
                    reportGenerator1 = null;
                }
            }
            return Result;
        }
       
    }

    /// <summary>
    /// Plain progress state for a multi-step job: a step counter and an item counter within the
    /// current step, both turned into percentages, plus two free text fields. A new instance gets a
    /// fresh GUID, which registration in ServerProgressSingl overwrites with the caller's id.
    /// </summary>
    [Serializable()]
    public class ServerProgress : CYVETO.CYVETOFramework.Interfaces.IProgress
    {
        private System.Guid progress_id = System.Guid.NewGuid();
        public virtual System.Guid Progress_id
        {
            get { return progress_id; }
            set { progress_id = value; }
        }

        private int maxCountSteps = 0;
        public virtual int MaxCountSteps
        {
            get { return maxCountSteps; }
            set { maxCountSteps = value; }
        }

        private int currentStep = 0;
        public virtual int CurrentStep
        {
            get { return currentStep; }
            // Moving to a different step resets the item position to 0, so PercentDoneItems starts
            // again for the new step; assigning the same step keeps the position.
            set { if (currentStep != value) { currentStep = value; currentPosition = 0; } }
        }

        /// <summary>
        /// Each finished step counts 100/maxCountSteps, and the current step adds its item
        /// percentage divided by the step count, all in integer division. Example: 4 steps, step 1,
        /// items at 50%: 100*1/4 = 25, then 50/4 = 12, giving 37. With no step count set it returns
        /// 0.
        /// </summary>
        public virtual int PercentDoneSteps
        {
            get
            {
                int ret = 0;
                if (maxCountSteps != 0) //nemůže se dělit nulou
                {
                    ret = (100 * currentStep) / maxCountSteps;
                    ret += (this.PercentDoneItems) / maxCountSteps; // musím započítvat i to, jak je hotov celý krok
                }
                return ret;
            }
        }

        private int maxCountItems = 0;
        public virtual int MaxCountItems
        {
            get { return maxCountItems ; }
            set { maxCountItems  = value; }
        }

        private int currentPosition = 0;
        public virtual int CurrentPosition
        {
            get { return currentPosition; }
            set { currentPosition = value; }
        }

        /// <summary>
        /// Integer percentage of items done in the current step, e.g. position 3 of 8 gives 300/8 =
        /// 37; it is 0 when no item count is set.
        /// </summary>
        public virtual int PercentDoneItems
        {
            get
            {
                if (maxCountItems == 0)
                    return 0;
                else
                    return (100 * currentPosition) / maxCountItems;
            }
        }

        private string currentProgressItemText = null;
        public virtual string CurrentProgressItemText
        {
            get { return currentProgressItemText; }
            set { currentProgressItemText = value; }
        }

        private string currentActionText = null;
        public virtual string CurrentActionText
        {
            get { return currentActionText; }
            set { currentActionText = value; }
        }
    }

    /// <summary>
    /// Server-side access point to a static table of progress objects keyed by GUID and shared by
    /// all instances; the public methods only forward to the internal static ones.
    /// </summary>
    [ServerSideAttribute(ServerMode.Server)]
    internal class ServerProgressSingl : cBaseForSingl
    {
        private static System.Collections.Hashtable htPrenosyImportProgresses = null;
        private static readonly object progressesLock = new object();

        #region vnitrni implementace

        /// <summary>
        /// Stores the progress under the given id, first writing that id into the progress, and
        /// replaces any progress already stored under it. An empty id or a null progress stores
        /// nothing, and the progress passed in is returned in every case.
        /// </summary>
        internal static CYVETO.CYVETOFramework.Interfaces.IProgress prihodProgressDoKolekce(System.Guid progress_id, CYVETO.CYVETOFramework.Interfaces.IProgress progress)
        {
            if (progress_id != System.Guid.Empty && progress != null)
            {
                progress.Progress_id = progress_id;

                // The table is created lazily and set back to null when it empties, so each
                // operation checks for null while holding a shared lock.
                lock (progressesLock)
                {
                    if (htPrenosyImportProgresses == null)
                        htPrenosyImportProgresses = new System.Collections.Hashtable();
                    htPrenosyImportProgresses[progress_id] = progress;
                }
            }
            return progress;
        }

        /// <summary>
        /// Returns the progress stored under the id, or null when the table is absent or has no
        /// such key. The unlocked null test only avoids taking the lock; the test is repeated under
        /// the lock because the table can be dropped in between.
        /// </summary>
        internal static CYVETO.CYVETOFramework.Interfaces.IProgress vratProgressZKolekce(System.Guid progress_id)
        {
            CYVETO.CYVETOFramework.Interfaces.IProgress progress = null;
            if (htPrenosyImportProgresses != null)
            {
                lock (progressesLock)
                {
                    if (htPrenosyImportProgresses != null && htPrenosyImportProgresses.Contains(progress_id))
                        progress = (CYVETO.CYVETOFramework.Interfaces.IProgress)htPrenosyImportProgresses[progress_id];
                }
            }
            return progress;
        }

        /// <summary>
        /// Removes the id if present; an unknown id, or a table that is already gone, leaves
        /// nothing to do.
        /// </summary>
        internal static void vyhodProgressZKolekce(System.Guid progress_id)
        {
            if (htPrenosyImportProgresses != null)
            {
                lock (progressesLock)
                {
                    if (htPrenosyImportProgresses != null && htPrenosyImportProgresses.Contains(progress_id))
                        htPrenosyImportProgresses.Remove(progress_id);

                    // Dropping the table when it becomes empty means the next registration creates
                    // a new one. The shared lock object stays the same, so all callers still
                    // exclude each other.
                    if (htPrenosyImportProgresses != null && htPrenosyImportProgresses.Count == 0)
                        htPrenosyImportProgresses = null;
                }
            }
        }

        #endregion


        /// <summary>
        /// Creates a new ServerProgress and stores it under prenos_id, returning it to the caller.
        /// </summary>
        [MethodSinglAttribute]
        public CYVETO.CYVETOFramework.Interfaces.IProgress ZalozServerProgress(System.Guid prenos_id)
        {
            return ZalozServerProgress(prenos_id, new ServerProgress());
        }

        /// <summary>
        /// A caller-supplied progress is stored as given; with Guid.Empty nothing is stored, but
        /// the progress is still returned.
        /// </summary>
        [MethodSinglAttribute]
        public CYVETO.CYVETOFramework.Interfaces.IProgress ZalozServerProgress(System.Guid prenos_id, CYVETO.CYVETOFramework.Interfaces.IProgress progress)
        {
            return prihodProgressDoKolekce(prenos_id, progress);
        }

        [MethodSinglAttribute]
        public CYVETO.CYVETOFramework.Interfaces.IProgress VratServerProgress(System.Guid prenos_id)
        {
            return vratProgressZKolekce(prenos_id);
        }

        [MethodSinglAttribute]
        public void VyhodServerProgress(System.Guid prenos_id)
        {
            vyhodProgressZKolekce(prenos_id);
        }

    }

    /// <summary>
    /// Singleton holding results by string key in a fixed ring of slots, 1000 by default. Each
    /// write takes the next slot and evicts the key last written there, so the oldest writes drop
    /// out first.
    /// </summary>
    internal class RetKolekce : cBaseForSingltOn
    {
        //            wwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwww
        //                       M  A  I  N     I  M  P  L  E  M  E  N  T  A  T  I  O  N
        //            wwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwwww

        #region Staticka cast

        private static RetKolekce instance;

        /// <summary>
        /// Double-checked lazy creation: the outer test skips the lock once the instance exists,
        /// and the inner test stops two threads that both saw null from each creating an instance.
        /// </summary>
        public static RetKolekce Instance
        {
            get
            {
                if (instance == null)
                    lock (typeof(RetKolekce))
                    {
                        if (instance == null)
                        {
                            instance = new RetKolekce();
                        }
                    }
                return instance;
            }
        }

        #endregion Staticka cast

        #region Instancni cast

        private System.Collections.Hashtable innerHashT;
        private string[] poradiGuidu;

        /// <summary>
        /// Passes -1, which leaves the capacity at 1000 because only a positive capacity replaces
        /// the default.
        /// </summary>
        private RetKolekce() : this(-1)
        {
        }

        private int aktualniIndex = default(int);

        private int maxItemsCount = 1000;

        /// <summary>
        /// poradiGuidu records which key sits in each slot and has one entry per slot of capacity;
        /// aktualniIndex is the slot the next write takes.
        /// </summary>
        private RetKolekce(int kapacita)
        {
            if (kapacita > 0)
                maxItemsCount = kapacita;

            innerHashT = new System.Collections.Hashtable();
            poradiGuidu = new string[maxItemsCount];
            aktualniIndex = 0;
        }

        public int MaxItemsCount
        {
            get { return maxItemsCount; }
        }

        /// <summary>
        /// Reading returns null for an unknown or evicted key. Reads and writes both lock
        /// innerHashT, so the slot bookkeeping and the table change together.
        /// </summary>
        public object this[string uid]
        {
            get
            {
                System.Object objResult = null;
                lock (innerHashT)
                {
                    if (innerHashT.Contains(uid))
                        objResult = innerHashT[uid];
                    return objResult;
                }
            }
            set
            {
                // Only a string, int, decimal, DateTime, bool or MetodaBylaZavolana is stored as
                // given; a string of 1024 or more characters, a null, or any other type is stored
                // as default(NepodporovanyResult) instead.
                if ((value is string && (!string.IsNullOrEmpty((string)value) && ((string)value).Length >= 1024))
                    || (!(value is string) && !(value is int) && !(value is decimal) &&
                    !(value is System.DateTime) && !(value is bool) && !(value is MetodaBylaZavolana)))
                    value = default(NepodporovanyResult);

                string smazUid;
                lock (innerHashT)
                {
                    // Evicts the key that last used this slot before writing. Example with
                    // capacity 1000: writes 1 to 1000 fill slots 0 to 999, the index wraps to 0,
                    // and write 1001 removes the key from write 1.
                    smazUid = poradiGuidu[aktualniIndex];
                    if (!string.IsNullOrEmpty(smazUid))
                        if (innerHashT.Contains(smazUid))
                            innerHashT.Remove(smazUid);

                    innerHashT[uid] = value;
                    poradiGuidu[aktualniIndex] = uid;

                    aktualniIndex++;
                    if (aktualniIndex >= maxItemsCount)
                        aktualniIndex = 0;
                }
            }
        }

        #endregion Instancni cast
    }
}

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Objekt, který obsahuje kolekci exceptionů
    /// </summary>
    [Serializable()]
    public class ExceptionCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// Exceptions are kept in a Hashtable keyed by string. Hashtable order is not insertion
        /// order, so the positions used by the int indexer and by Remove(int) follow the table's
        /// enumeration order.
        /// </summary>
        private System.Collections.Hashtable table = new System.Collections.Hashtable();

		/// <summary>
		/// Operator, který vrací exception podle zadaného klíče
		/// </summary>
		public System.Exception this[string key]
		{
			// A missing key throws IndexOutOfRangeException instead of returning null.
			get
			{
                if (table[key] == null)
                    throw new System.IndexOutOfRangeException();

				return (System.Exception)table[key];
			}
            // Setting goes through Add(key, value), so a value that is not an Exception throws
            // InvalidCastException and an existing key is replaced.
            set
            {
                Add(key, value);
            }
		}

        private object pomocnyObject = null;
        /// <summary>
		/// Objekt, ktery je pouzit pro nastaveni popisků
		/// </summary>
		public object PomocnyObject
		{
            get { return pomocnyObject; }
            set { pomocnyObject = value; }
        }

        private string popis = null;
        /// <summary>
        /// Popis exception na UI
        /// </summary>
        public string Popis
        {
            get { return popis; }
            set { popis = value; }
        }

        private string polozka = null;
        /// <summary>
        /// Popis položky, ke které se chyba vrátí
        /// </summary>
        public string Polozka
        {
            get { return polozka; }
            set { polozka = value; }
        }
		
		/// <summary>
		/// Operator, který vrací počet exceptionů
		/// </summary>
		public int Count
		{
			get { return table.Count; }
		}

        public void Clear()
        {
            table.Clear();
        }

		/// <summary>
		/// Operator, který vrací exception podle zadaného index (0 - n-1)
		/// </summary>
		public System.Exception this[int index]
		{
			// Walks the enumerator to the requested position. An index at or past Count throws,
			// while a negative index matches no position and returns null.
			get
			{
                if (table.Count <= index)
                    throw new System.IndexOutOfRangeException();
                
                int tmpindex = 0;
                System.Exception ex = null;
                System.Collections.IDictionaryEnumerator enumerator = table.GetEnumerator();

                while (enumerator.MoveNext())
                {
                    if (tmpindex == index)
                    {
                        ex = (System.Exception)enumerator.Value;
                        break;
                    }
                    tmpindex++;
                }

				return ex;

			}
        }

		/// <summary>
		/// Přidá do kolekce exception
		/// </summary>
		public void Add(object o)
		{
            // The key is the UID of a HromadnaZmenaException, so any other object fails the cast.
            // Hashtable.Add throws when that UID is already present, unlike Add(key, o), which
            // replaces the entry.
            table.Add(((CYVETO.CYVETOFramework.Exceptions.HromadnaZmenaException)o).UID , o);
		}

        /// <summary>
        /// Přidá do kolekce exception
        /// </summary>
        public void Add(string key, object o)
        {
            if (o is System.Exception)
            {
                if (table[key] != null) table.Remove(key);
                table.Add(key, o);
            }
            else
                throw new System.InvalidCastException();
        }

		/// <summary>
		/// Vymaže exception z kolekce
		/// </summary>
		public void Remove(int index)
		{
            // Walks the enumeration and removes the entry at the given position, leaving the loop
            // right away so the enumerator is not advanced after the table changed. Example: with
            // Count 3 and index 5 the loop ends with tmpindex 3, and 5 > 3 throws below.
            int tmpindex = 0;
            System.Collections.IDictionaryEnumerator enumerator = table.GetEnumerator();

            while (enumerator.MoveNext())
            {
                if (tmpindex == index)
                {
                    table.Remove(enumerator.Key);
                    break;
                }
                tmpindex++;
            }
            if (index > tmpindex) throw new System.IndexOutOfRangeException();            
		}

        /// <summary>
        /// Vymaže exception z kolekce
        /// </summary>
        public void Remove(string key)
        {
            // A missing key throws IndexOutOfRangeException rather than being ignored.
            if (table[key] != null) table.Remove(key);
            else throw new System.IndexOutOfRangeException();
        }
		
		/// <summary>
		/// Metoda, která implementuje IEnumerator 
		/// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            // Yields the table's DictionaryEntry items, key and exception together, rather than
            // the exceptions alone.
            return table.GetEnumerator();
        }
	}

    /// <summary>
    /// Objekt, který ukládá vybrané účty pro generátor sestav
    /// </summary>
    [ServerSideAttribute(ServerMode.Server)]
    internal class cUcetVyberSingl: cBaseForSingl
    {
        #region Tvorba

        public cUcetVyberSingl()
        { }

        #endregion

        #region Metody

        #region Uložení obsahu grid do tabulky pro generátor sestav

        /// <summary>
        /// uložení obsahu grid do tabulky pro generátor sestav
        /// </summary>
        [MethodSinglAttribute()]
        public void SaveSelectedUcet(DBGuid sId, System.Data.DataTable tmpDataTable, string sestava, bool ok)
        {
            // Runs dsp_cUcetVyberObj_delete with the session id and sestava before the ok check,
            // so the procedure runs whether or not rows are saved afterwards.
            cBaseDataCommunication.SpustSQLProceduru("dsp_cUcetVyberObj_delete", sId, sestava);

            try
            {
                if (ok == true)
                {
                    // One cUcetVyber object is refilled for every row from the columns sestava,
                    // nazev, cislo, cUcet_id and cUzivatel_id, then saved, and Reset is called
                    // before the next row; a row missing any of these columns throws.
                    cUcetVyber obj = new cUcetVyber(sId);
                    foreach (System.Data.DataRow dr in tmpDataTable.Rows)
                    {
                        obj.Sestava = (DBString)dr["sestava"].ToString();
                        obj.Nazev = (DBString)dr["nazev"].ToString();
                        obj.Cislo = (DBString)dr["cislo"].ToString();
                        obj.CUcet_id = (DBGuid)dr["cUcet_id"].ToString();
                        obj.CUzivatel_id = (DBGuid)dr["cUzivatel_id"].ToString();
                        obj.ServerSave();
                        obj.Reset();
                    }
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Samostatně stojící objekt udržující informace o účetním období
    /// </summary>
    [Serializable()]
    public class cUcetniRokParametr : SmallBaseObject
    {
        #region definice členských proměnných
        DBGuid cUcetniRok_id;
        DBString klic;
        DBString hodnota;
        #endregion

        #region konstruktory objektu
        public cUcetniRokParametr(DBGuid sId)
            : base(sId)
        { }
        #endregion

        #region Implementace základních metod, které je nutno ve třídě přepsat

        public override string SQLObjectName
        {
            get
            {
                return "cUcetniRokParametr";
            }
        }

        /// <summary>
        /// Reads row 0 only, so a missing record throws; values pass through ToString, which turns
        /// a database null into an empty string.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            System.Data.DataSet ses = base.LoadDataset(Guid);
            this.ID = ses.Tables[0].Rows[0]["id"].ToString();
            
            this.cUcetniRok_id = (DBGuid)ses.Tables[0].Rows[0]["cUcetniRok_id"].ToString();
            this.klic = (DBString)ses.Tables[0].Rows[0]["klic"].ToString();
            this.hodnota = (DBString)ses.Tables[0].Rows[0]["hodnota"].ToString();

        }

        /// <summary>
        /// Fills the blank row from FillEmpty with the three fields and saves it; unlike
        /// cMaxPrikaz.ServerSave, this save does not mark the idNull column read-only.
        /// </summary>
        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain ds = this.FillEmpty();
            System.Data.DataRow dr = ds.Tables[0].Rows[0];
            
            dr["cUcetniRok_id"] = this.cUcetniRok_id.Value;
            dr["klic"] = this.klic.Value;
            dr["hodnota"] = this.hodnota.Value;
            

            this.SaveDataSet(ds);
        }

        #endregion

        #region Rodič
        /// <summary>
        /// Same access pattern as the other properties: a denied read returns AccessDeny and a
        /// denied write is dropped; Klic and Hodnota below do the same.
        /// </summary>
        public DBGuid CUcetniRok_id
        {
            get
            {
                if (IsAccessRead("cUcetniRok_id"))
                    return cUcetniRok_id;
                else
                    return (DBGuid)DBGuid.AccessDeny;

            }
            set
            {
                if (IsAccessWrite("cUcetniRok_id"))
                    cUcetniRok_id = value;
            }
        }
        #endregion

        #region Public property - klic
        public DBString Klic
        {
            get
            {
                if (IsAccessRead("klic"))
                    return klic;
                else
                    return (DBString)DBString.AccessDeny;

            }
            set
            {
                if (IsAccessWrite("klic"))
                    klic = value;
            }
        }
        #endregion

        #region Public property - hodnota
        public DBString Hodnota
        {
            get
            {
                if (IsAccessRead("hodnota"))
                    return hodnota;
                else
                    return (DBString)DBString.AccessDeny;

            }
            set
            {
                if (IsAccessWrite("hodnota"))
                    hodnota = value;
            }
        }
        #endregion
    }
}



namespace CYVETO.Servis
{
    [ServerSideAttribute(ServerMode.Server)]
    internal class cPingPongSingl : CYVETO.CYVETOFramework.cBaseForSingl
    {
        public cPingPongSingl()
        { }

        /// <summary>
        /// Returns the array it received, unchanged; the method does no work of its own.
        /// </summary>
        [CYVETO.CYVETOFramework.MethodSinglAttribute()]
        public byte[] AJedem(byte[] prenasenePoleBytu)
        {
            return prenasenePoleBytu;
        }

    }

}

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Základní objekt pro hlavičku dokladu, který je samostatným objektem. 
    /// Jsou v něm obsažené základní property těhlé hlavičky.
    /// Mezi další metody patří například SaveAll nebo metody pro vytvoření nové hlavičky inicializací
    /// z rádku dokladu.
    /// Pro každý jeden doklad by měl existovat jeden objekt - hlavička a jeden objekt - rádek dokladu.
    /// </summary>
    [Serializable()]
    public abstract class cHlavickaDokladuSmall : SmallHistoricObject
    {
        /// <summary>
        /// Vyrobí příslušný objekt řádku pro daný doklad
        /// </summary>
        /// <param name="radek"></param>
        public abstract void VratRadek(out cRadekDokladuSmall radek);

        /// <summary>
        /// Defaults: objects are prepared before the transaction, and row numbering starts at 1;
        /// both values can be changed through their public properties.
        /// </summary>
        private bool pripravSiObjektyDoPolePredTransakci = true;
        private int incCisloRadku = 1;

        public cHlavickaDokladuSmall(DBGuid sId)
            : base(sId)
        {
        }

        public virtual void BeforeTransactionSave()
        {
            // Neprovede nic, jen se zavola predtim nez aplikace spusti aplikacni transakci
            // Pokud chceme pripravit sis objekty musime tuto metodu implementovat a v druhe implementaci nastavit v konstruktoru, 
            // ze si sis objekty chceme pripravit
            // metoda se uplatni u aplikacnich a internich aplikacnich tansakci
        }

		public virtual void BeforeTransactionCommit()
		{
			// Neprovede nic, jen se zavola predtim nez aplikace spusti aplikacni transakci
            // metoda se uplatni jen u aplikacnich transakci            
		}


		/// <summary>
		/// Konvence je takova to, že v metode SaveAll jako jediny parametr predáváme data table s rádky dokladu 
        /// a ve vlastnosti  ve vlastnosti HlavickaDat SmallHistoryObjektu je hlavicka daneho dokladu . 
		/// </summary>
		/// <returns></returns>
		public virtual string SaveAll(System.Data.DataTable dt)
		{
            //chreni pred vkladanim tabulek, na ktere neim pravo!!!
            return cHlavickaDokladuSingle_Proxy.SaveAll(this, dt);
		}


        /// <summary>
        /// Počet průchodů cyklu v metodě SaveAll
        /// </summary>
        public virtual int PocetCykluVSaveAll
        {
            get { return 1; }
        }

		public bool PripravSiObjektyDoPolePredTransakci
		{
			get { return pripravSiObjektyDoPolePredTransakci; }
			set { pripravSiObjektyDoPolePredTransakci = value; }
		}

        public virtual bool JeDuplicitaHlavicky(System.Data.SqlClient.SqlException ex)
        {
            // SQL Server error 2601 is a duplicate key row in a unique index, so only that error
            // counts as a duplicate header; any other SqlException number gives false.
            return ex.Number == 2601;  
        }

		public override void ServerDelete(string guid)
		{
			// Every delete of a header goes through the hard delete.
			ServerHardDelete(guid);
        }

        public override void ServerHardDelete(string guid)
        {
            // Deletes the rows through the proxy and then the header in one transaction, so a
            // failure in either step rolls both back; the exception is rethrown after the
            // rollback.
            this.BeginTransaction();
            try
			{
				cHlavickaDokladuSingle_Proxy.HardDeleteRadky(this, guid);
                base.ServerHardDelete(guid);
                this.CommitTransaction();
			}
			catch(Exception)
			{
                this.RollbackTransaction();
                throw;
			}
        }

		/// <summary>
		/// Metoda, ktera vrati pole s id zaznamu odpovidajici hlavicce aktualniho dokladu (cProhlidkaD, cPrevodD, ...)
		/// </summary>
		/// <returns>Pole s id.</returns>
		public virtual string[] VratPoleIDRadkuzDB()
		{
			// The row object is created only for its SQLObjectName, which names the table queried
			// for the rows.
			cRadekDokladuSmall rADEK;
			VratRadek(out rADEK);
			string nazevRadkuObjektu = rADEK.SQLObjectName;

			string[] pole = new string[0];

			// Without an ID the empty array is returned and the database is not queried. The
			// filter compares the OdkazHlavicka column with the ID and doubles single quotes so
			// the ID stays one string literal.
			if (ID != null && ID.Length > 0)
			{
				string Filter = OdkazHlavicka + " = '" + this.ID.Replace("'", "''") + "'";

				System.Data.DataTable dt = cBaseDataCommunication.VratTabulkuZSQL(nazevRadkuObjektu, SessionId, Filter);

				pole = new string[dt.Rows.Count];
				if (dt.Rows.Count > 0)
				{
					int i = 0;
					foreach(System.Data.DataRow dr in dt.Rows)
					{
						pole[i] = dr["id"].ToString();
						i++;
					}
				}
			}
			return pole;
		}

        /// <summary>
        /// Název sloupce pomocné hlavičky
        /// Př. z.hlavicka_id => OdkazHlavicka = hlavicka_id
        /// Předpokládáme, že bude název sloupce pomocné hlavičky jako
        /// název hlavičkového přidán _id
        /// </summary>
        public virtual string OdkazHlavicka
        {
            // Example: a header whose SQLObjectName is abc refers to its rows through the column
            // abc_id.
            get { return this.SQLObjectName + "_id"; }
        }

        public int IncCisloRadku
        {
            get { return incCisloRadku; }
            set { incCisloRadku = value; }
        }
    }
}
