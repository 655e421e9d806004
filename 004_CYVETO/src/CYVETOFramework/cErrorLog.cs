/*
 * Error-log record persisted through its base class. ServerLoad reads the first row of the dataset
 * loaded for a GUID into typed fields, converting each column from its string form. ServerSave
 * fills the single row of an empty dataset from the fields' Value members and saves it. Both use
 * the same column names. Most properties are gated per field. A read without access returns the
 * type's AccessDeny value instead of the data. A write without access is silently ignored, with no
 * exception.
 */
using System;
using System.Data;
using System.Security.AccessControl;
using System.Web;

namespace CYVETO.CYVETOFramework
{
    [Serializable()]
    public class cErrorLog : SmallBaseObject
    {
    
        /// <summary>
        /// Backing fields, one per column. The names used in ServerLoad and ServerSave must match
        /// these column names exactly.
        /// </summary>
        DBGuid		session_id;
        DBDateTime	errorDateTime;
        DBString	pcName;
        DBString	userName;
        DBString	agenda;
        DBString	className;
        DBString	procName;
        DBInt		line;
        DBString	sqlCommand;
        DBString	hlUradovaHL;
        DBString	errorType;
        DBString	osVersion;
        DBString	errorMessage;
        DBString	callStack;
        DBInt		sqlMessageNumber;
        DBInt		spid;
        DBString	port;
        DBString 	sqlServer;
        DBString	sqlProcName;
        /// <summary>
        /// Only passes the session to the base class. All fields stay at their defaults until
        /// ServerLoad or the setters fill them.
        /// </summary>
        public cErrorLog(DBGuid sId)
        : base(sId)
        {
            
        }
        /// <summary>
        /// A constant, so every instance reports the same SQL object name, "cErrorLog".
        /// </summary>
        public override string SQLObjectName
        {
            get {return "cErrorLog";}
        }
        /// <summary>
        /// Expects at least one row in the first table, because Rows[0] throws on an empty result.
        /// Every column goes through ToString before the explicit conversion, so a DBNull arrives
        /// as "" rather than null. ID is assigned as a plain string.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            ID					= ds.Tables[0].Rows[0]["ID"].ToString();
            errorDateTime		= (DBDateTime)ds.Tables[0].Rows[0]["errorDateTime"].ToString();
            pcName				= (DBString)ds.Tables[0].Rows[0]["pcName"].ToString();
            userName			= (DBString)ds.Tables[0].Rows[0]["userName"].ToString();
            agenda				= (DBString)ds.Tables[0].Rows[0]["agenda"].ToString();
            className			= (DBString)ds.Tables[0].Rows[0]["className"].ToString();
            procName			= (DBString)ds.Tables[0].Rows[0]["procName"].ToString();
            line				= (DBInt)ds.Tables[0].Rows[0]["line"].ToString();
            errorType			= (DBString)ds.Tables[0].Rows[0]["errorType"].ToString();
            errorMessage		= (DBString)ds.Tables[0].Rows[0]["errorMessage"].ToString();
            callStack			= (DBString)ds.Tables[0].Rows[0]["callStack"].ToString();
            sqlMessageNumber	= (DBInt)ds.Tables[0].Rows[0]["sqlMessageNumber"].ToString();
            sqlServer			= (DBString)ds.Tables[0].Rows[0]["sqlServer"].ToString();
            port				= (DBString)ds.Tables[0].Rows[0]["port"].ToString();
            sqlProcName			= (DBString)ds.Tables[0].Rows[0]["sqlProcName"].ToString();
            session_id			= (DBGuid)ds.Tables[0].Rows[0]["session_id"].ToString();
            spid				= (DBInt)ds.Tables[0].Rows[0]["spid"].ToString();
            sqlCommand			= (DBString)ds.Tables[0].Rows[0]["sqlCommand"].ToString();
            osVersion			= (DBString)ds.Tables[0].Rows[0]["osVersion"].ToString();
            hlUradovaHL			= (DBString)ds.Tables[0].Rows[0]["hlUradovaHL"].ToString();

        }
        /// <summary>
        /// FillEmpty must return a dataset whose first table already holds one row, since Rows[0]
        /// is indexed directly. ID is not written here. Access rules are not checked, because the
        /// fields are read directly rather than through the properties.
        /// </summary>
        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
            DataRow dRow             = ds.Tables[0].Rows[0];

            dRow["errorDateTime"]    = errorDateTime.Value;
            dRow["pcName"]           = pcName.Value;
            dRow["userName"]         = userName.Value;
            dRow["agenda"]           = agenda.Value;
            dRow["className"]        = className.Value;
            dRow["procName"]         = procName.Value;
            dRow["line"]             = line.Value;
            dRow["errorType"]        = errorType.Value;
            dRow["errorMessage"]     = errorMessage.Value;
            dRow["callStack"]        = callStack.Value;
            dRow["sqlMessageNumber"] = sqlMessageNumber.Value;
            dRow["sqlServer"]        = sqlServer.Value;
            dRow["port"]             = port.Value;
            dRow["sqlProcName"]      = sqlProcName.Value;
            dRow["session_id"]       = session_id.Value;
            dRow["spid"]             = spid.Value;
            dRow["sqlCommand"]       = sqlCommand.Value;
            dRow["osVersion"]        = osVersion.Value;
            dRow["hlUradovaHL"]      = hlUradovaHL.Value;
            this.SaveDataSet(ds);

        }
        /// <summary>
        /// Not gated by IsAccessRead or IsAccessWrite, unlike most properties here, so it is always
        /// readable and writable.
        /// </summary>
        public DBGuid Session_ID
        {
            get { return session_id; }
            set { session_id = value; }
        }
        /// <summary>
        /// Pattern shared by the gated properties: the column name passed to the access check is
        /// the backing field's name. A denied read yields DBDateTime.AccessDeny instead of the
        /// stored time.
        /// </summary>
        public DBDateTime ErrorDateTime
        {
            get { if (this.IsAccessRead("errorDateTime")) return errorDateTime; else return (DBDateTime)DBDateTime.AccessDeny; }
            // Without write access the assignment is dropped and the old value stays.
            set { if (this.IsAccessWrite("errorDateTime")) errorDateTime = value; }
        }
        public DBString PCName
        {
            get { if (this.IsAccessRead("pcName")) return pcName; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("pcName"))  pcName = value; }
        }
        public DBString UserName
        {
            get { if (this.IsAccessRead("userName")) return userName; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("userName")) userName = value; }
        }
        public DBString Agenda
        {
            get { if (this.IsAccessRead("agenda")) return agenda; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("agenda")) agenda = value; }
        }
        public DBString ClassName
        {
            get { if (this.IsAccessRead("className")) return className; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("className")) className = value; }
        }
        public DBString ProcName
        {
            get { if (this.IsAccessRead("procName")) return procName; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("procName")) procName = value; }
        }
        public DBInt Line
        {
            // A denied read yields DBInt.AccessDeny instead of the stored line number.
            get { if (this.IsAccessRead("line")) return line; else return (DBInt)DBInt.AccessDeny; }
            set { if (this.IsAccessWrite("line")) line = value; }
        }
        public DBString SqlCommand
        {
            get { if (this.IsAccessRead("sqlCommand")) return sqlCommand; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("sqlCommand")) sqlCommand = value; }
        }
        public DBString HlUradovaHL
        {
            get { if (this.IsAccessRead("hlUradovaHL")) return hlUradovaHL; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("hlUradovaHL")) hlUradovaHL = value; }
        }
        public DBString ErrorType
        {
            get { if (this.IsAccessRead("errorType")) return errorType; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("errorType")) errorType = value; }
        }
        public DBString OsVersion
        {
            get { if (this.IsAccessRead("osVersion")) return osVersion; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("osVersion")) osVersion = value; }
        }
        public DBString ErrorMessage
        {
            get { if (this.IsAccessRead("errorMessage")) return errorMessage; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("errorMessage")) errorMessage = value; }
        }
        public DBString CallStack
        {
            get { if (this.IsAccessRead("callStack")) return callStack; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("callStack")) callStack = value; }
        }
        public DBInt SqlMessageNumber
        {
            get { if (this.IsAccessRead("sqlMessageNumber")) return sqlMessageNumber; else return (DBInt)DBInt.AccessDeny; }
            set { if (this.IsAccessWrite("sqlMessageNumber")) sqlMessageNumber = value; }
        }
        /// <summary>
        /// Like Session_ID, it bypasses the access checks entirely.
        /// </summary>
        public DBInt SPID
        {
            get { return spid; }
            set { spid = value; }
        }
        public DBString Port
        {
            get { if (this.IsAccessRead("port")) return port; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("port")) port = value; }
        }
        public DBString SqlServer
        {
            get { if (this.IsAccessRead("sqlServer")) return sqlServer; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("sqlServer")) sqlServer = value; }
        }
        /// <summary>
        /// Last gated property. Its column name matches the "sqlProcName" key used in ServerLoad
        /// and ServerSave.
        /// </summary>
        public DBString SqlProcName
        {
            get { if (this.IsAccessRead("sqlProcName")) return sqlProcName; else return (DBString)DBString.AccessDeny; }
            set { if (this.IsAccessWrite("sqlProcName")) sqlProcName = value; }
        }
    }
}
