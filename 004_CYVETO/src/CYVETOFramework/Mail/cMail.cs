/*
 * Persistent mail record that maps one database row to thirteen string and date fields, with
 * access checked per field. ServerLoad fills the fields from the first row that LoadDataset
 * returns. ServerSave copies them back into a row from FillEmpty before SaveDataSet stores it, so
 * the column names used in the two methods must stay paired. Every public property sends reads and
 * writes through IsAccessRead and IsAccessWrite, keyed by the field's name. A denied write is
 * dropped without error, and a denied read yields the type's AccessDeny value instead of the
 * stored one.
 */
using System;
using System.Data;

namespace CYVETO.CYVETOFramework.Mail
{
    [Serializable]
    public class cMail : SmallHistoricObject
    {
        #region Atributy
        /// <summary>MessageID</summary>
        private DBString message_ID;
        /// <summary>Adresa odesilatele</summary>
        private DBString from;	 
        /// <summary>Adresa prijemce</summary>
        private DBString to;	 
        /// <summary>Predmet</summary>
        private DBString subject;	 
        /// <summary>
        /// Message body, loaded from and saved to the Body column; its access key is "body".
        /// </summary>
        private DBString body;
        /// <summary>Format (HTML, text)</summary>
        private DBString format;
        /// <summary>Zda email obsahuje podpis</summary>
        private DBString signatureIncluded;
        /// <summary>Podpis</summary>	 
        private DBString signatureValid;
        /// <summary>Certifikat</summary>	 
        private DBString certificateValid;
        /// <summary>
        /// Certificate subject text, mapped to the certificateSubject column, with the same name as
        /// its access key.
        /// </summary>
        private DBString certificateSubject;
        /// <summary>
        /// Certificate issuer text, mapped to the certificateIssuer column, with the same name as
        /// its access key.
        /// </summary>
        private DBString certificateIssuer;
        /// <summary>Cas zobrazeni v agende</summary>	 
        private DBDateTime cas;
        /// <summary>Cas zpracovani emailu v CYVETO</summary>
        private DBDateTime zpracovano; 
        #endregion

        #region konstruktor
        /// <summary>
        /// Only hands the identifier to the base class; the fields are filled later by ServerLoad
        /// or through the properties.
        /// </summary>
        public cMail(DBGuid sId)
            : base(sId)
        {
        } 
	    #endregion

        #region Abstraktni metody
        public override string SQLObjectName
        {
            get { return "cMail"; }
        }

        /// <summary>
        /// Expects LoadDataset to return at least one row in its first table; an empty result makes
        /// Rows[0] throw. Each column is turned into a string first, so a DBNull column becomes an
        /// empty string before the conversion to DBString or DBDateTime.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            DataRow dr = ds.Tables[0].Rows[0];
            // ID is taken from the row rather than from the Guid argument, so the object carries
            // whatever id the database returned.
            this.ID = dr["id"].ToString();		
			message_ID = (DBString)(dr["Message_ID"].ToString());
            // The columns _From, _To and _format carry an underscore prefix that the fields lack;
            // ServerSave writes to the same names.
            from = (DBString)(dr["_From"].ToString());
            to = (DBString)(dr["_To"].ToString());
            subject = (DBString)(dr["Subject"].ToString());
            body = (DBString)dr["Body"].ToString();
            format = (DBString)dr["_format"].ToString();
            signatureIncluded = (DBString)dr["signatureIncluded"].ToString();
            signatureValid = (DBString)(dr["signatureValid"].ToString());
            certificateValid = (DBString)(dr["certificateValid"].ToString());
            certificateSubject = (DBString)(dr["certificateSubject"].ToString());
            certificateIssuer = (DBString)(dr["certificateIssuer"].ToString());
            // Both date columns also go through ToString, so the DBDateTime conversion receives
            // the date as text in the current culture's format.
            cas = (DBDateTime)dr["cas"].ToString();
            zpracovano = (DBDateTime)dr["zpracovano"].ToString();
        }	
     
        /// <summary>
        /// Builds a fresh row through FillEmpty instead of editing a loaded one, then writes every
        /// field's Value into it; the three Bool columns are not written here.
        /// </summary>
        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
            DataRow dr = ds.Tables[0].Rows[0];
            dr["Message_ID"] = message_ID.Value;			
            dr["_From"] = from.Value;
	        dr["_To"] = to.Value;	
            dr["Subject"] = subject.Value;
            dr["Body"] = body.Value;
            dr["_format"] = format.Value;
            dr["signatureIncluded"] = signatureIncluded.Value;
            dr["signatureValid"] = signatureValid.Value;
            dr["certificateValid"] = certificateValid.Value;
            dr["certificateSubject"] = certificateSubject.Value;
            dr["certificateIssuer"] = certificateIssuer.Value;
            dr["cas"] = cas.Value;
            dr["zpracovano"] = zpracovano.Value;
            // When ID is null or empty, the id column is left as FillEmpty prepared it; otherwise
            // the row carries this object's ID into SaveDataSet.
            if (!string.IsNullOrEmpty(ID)) dr["id"] = ID;
            SaveDataSet(ds);
        }
        
        #region ReadOnly columns
        /// <summary>
        /// Calls the base first so its read-only columns stay marked, then locks the three Bool
        /// columns, which no field maps to. A dataset lacking any of those columns makes the name
        /// indexer return null, and the assignment then throws.
        /// </summary>
        protected override void SetReadonlyColumns(DataSet ObjDataSet)
        {
            base.SetReadonlyColumns(ObjDataSet);
            ObjDataSet.Tables[0].Columns["signatureValidBool"].ReadOnly = true;
            ObjDataSet.Tables[0].Columns["certificateValidBool"].ReadOnly = true;
            ObjDataSet.Tables[0].Columns["signatureIncludedBool"].ReadOnly = true;
        } 
        #endregion

        #endregion Abstraktni metody 
     
        #region Property   
        /// <summary>
        /// MessageID
        /// </summary>
        public DBString Message_ID
        {
            // Write gate: when IsAccessWrite refuses the key, the assignment is silently
            // discarded, so a caller cannot tell a denied write from a successful one by the
            // setter alone.
            set
            {
                if (IsAccessWrite("message_ID")) message_ID = value;
            }
            // Read gate: a refused read returns DBString.AccessDeny rather than throwing, so
            // callers must compare against that value to detect denial; the other properties
            // follow the same pattern with their own keys.
            get
            {
                if (IsAccessRead("message_ID")) return message_ID;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Adresa odesilatele
        /// </summary>
        public DBString From
        {
            set
            {
                if (IsAccessWrite("from")) from = value;
            }
            get
            {
                if (IsAccessRead("from")) return from;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Adresa prijemce
        /// </summary>
        public DBString To
        {
            set
            {
                if (IsAccessWrite("to")) to = value;
            }
            get
            {
                if (IsAccessRead("to")) return to;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Predmet
        /// </summary>
        public DBString Subject
        {
            set
            {
                if (IsAccessWrite("subject")) subject = value;
            }
            get
            {
                if (IsAccessRead("subject")) return subject;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Telo
        /// </summary>
        public DBString Body
        {
            set
            {
                if (IsAccessWrite("body")) body = value;
            }
            get
            {
                if (IsAccessRead("body")) return body;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Format (HTML, text)
        /// </summary>
        public DBString Format
        {
            set
            {
                if (IsAccessWrite("format")) format = value;
            }
            get
            {
                if (IsAccessRead("format")) return format;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Zda email obsahuje podpis
        /// </summary>
        public DBString SignatureIncluded
        {
            // Kept as a string, like the signature and certificate validity values below; the
            // matching Bool columns in the dataset are set read-only by SetReadonlyColumns.
            set
            {
                if (IsAccessWrite("signatureIncluded")) signatureIncluded = value;
            }
            get
            {
                if (IsAccessRead("signatureIncluded")) return signatureIncluded;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Podpis emailu
        /// </summary>
        public DBString SignatureValid
        {
            set
            {
                if (IsAccessWrite("signatureValid")) signatureValid = value;
            }
            get
            {
                if (IsAccessRead("signatureValid")) return signatureValid;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Certifikat emailu
        /// </summary>
        public DBString CertificateValid
        {
            set
            {
                if (IsAccessWrite("certificateValid")) certificateValid = value;
            }
            get
            {
                if (IsAccessRead("certificateValid")) return certificateValid;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Certifikat 
        /// </summary>
        public DBString CertificateSubject
        {
            set
            {
                if (IsAccessWrite("certificateSubject")) certificateSubject = value;
            }
            get
            {
                if (IsAccessRead("certificateSubject")) return certificateSubject;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Vydavatel certifikatu
        /// </summary>
        public DBString CertificateIssuer
        {
            set
            {
                if (IsAccessWrite("certificateIssuer")) certificateIssuer = value;
            }
            get
            {
                if (IsAccessRead("certificateIssuer")) return certificateIssuer;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Cas zobrazeni v agende
        /// </summary>
        public DBDateTime Cas
        {
            set
            {
                if (IsAccessWrite("cas")) cas = value;
            }
            // The date properties return DBDateTime.AccessDeny instead of the string value when
            // reading is refused.
            get
            {
                if (IsAccessRead("cas")) return cas;
                else return DBDateTime.AccessDeny;
            }
        }
        /// <summary>
        /// Cas zpracovani v CYVETO
        /// </summary>
        public DBDateTime Zpracovano
        {
            set
            {
                // Same silent-drop rule as the string setters: a denied write leaves the previous
                // processing time in place.
                if (IsAccessWrite("zpracovano")) zpracovano = value;
            }
            get
            {
                if (IsAccessRead("zpracovano")) return zpracovano;
                else return DBDateTime.AccessDeny;
            }
        }
        #endregion  
    }
}
