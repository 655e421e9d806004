/*
 * Exception for a failed bulk change. It carries a count, a per-instance identifier, the session
 * the change ran under and the last SQL command that failed in that session. The three-argument
 * constructor wraps an inner exception and pulls that SQL command from the data proxy at the
 * moment the exception is built. The serialization pair stores the SQL command, the count and the
 * session under matching keys.
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Vyjimka pro pripad chyby pri hromadne zmene
    /// </summary>
    [Serializable]
    public class HromadnaZmenaException : Exception
    {
        /// <summary>
        /// Count exposed through PocetOK; it is zero unless a caller sets it.
        /// </summary>
        private int pocetOK;

        /// <summary>
        /// A new GUID string is generated for every instance, including instances rebuilt from
        /// serialization data, because the protected constructor does not read it back.
        /// </summary>
        private string uid = System.Guid.NewGuid().ToString();


        /// <summary>
        /// Starts as a DBGuid converted from a null string until a session is supplied.
        /// </summary>
        private DBGuid sessionID = (DBGuid)(string)null;

        private string lastSqlCommand = null;

        public HromadnaZmenaException()
        {
        }


        public HromadnaZmenaException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The session must be assigned before the proxy call on the next line, because the lookup
        /// of the last failing SQL command is keyed by it.
        /// </summary>
        public HromadnaZmenaException(string message, System.Exception innerException, DBGuid SessionID)
            : base(message, innerException)
        {
            this.sessionID = SessionID;
            this.lastSqlCommand = SQLDataObjectSingl_Proxy.GetLastExecErrorSqlCommand(this.sessionID);
        }


        protected HromadnaZmenaException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Keys must match those added in GetObjectData.
            this.lastSqlCommand = info.GetString("lastSqlCommand");
            this.pocetOK = Convert.ToInt32(info.GetString("pocetOK"));
            this.sessionID = (DBGuid)info.GetString("sessionID");
        }

        public override void GetObjectData
                (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("lastSqlCommand", this.lastSqlCommand);
            info.AddValue("pocetOK", this.pocetOK);
            info.AddValue("sessionID", this.sessionID);
        }


        public int PocetOK
        {
            get { return pocetOK; }
            set { pocetOK = value; }
        }

        public string UID
        {
            get { return uid; }
            set { uid = value; }
        }


        public DBGuid SessionID
        {
            get { return sessionID; }
            set { sessionID = value; }
        }

        /// <summary>
        /// Read-only. Its value comes only from the three-argument constructor or from
        /// serialization data.
        /// </summary>
        public string LastSqlCommand
        {
            get { return this.lastSqlCommand; }
        }
    }
}
