/*
 * Holds one indicator record of an action and moves it between typed in-memory fields and the
 * server object "_eIndikator", using dataset helpers from the base class. ServerLoad copies a
 * single returned row into the fields by converting each column to text. ServerSave fills an empty
 * dataset row from the fields' values and passes it to SaveDataSet. The public properties wrap
 * every field with a per-column access check named after the database column. Reads are answered
 * with an AccessDeny value when refused, and writes are dropped without notice.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// Indikator akce.
	/// </summary>
	[Serializable]
    //Start Genezio - Designer, don't touch
	public class cIndikator : cIsprofinPodAkceCommunication
	{
        #region Element variables

        /// <summary>
        /// Backing values for one row; each is assigned from a string in ServerLoad, so each DB
        /// type must accept an implicit conversion from string.
        /// </summary>
        private DBString cislo;
        private DBInt poradoveCislo;
        private DBString indikator;
        private DBString typIndikatoru;
        private DBString zdroj;
        private DBString jednotka;
        private DBDecimal vychoziHodnota;
        private DBDecimal cilovaHodnota;
        private DBDateTime datumCile;
        private DBString zavaznost;
        private DBDecimal minHodnota;
        private DBDecimal maxHodnota;
        private DBDecimal jednotkovaCena;
        /// <summary>
        /// Read from and written to the "lastVersion" column like any other field; nothing in this
        /// class changes it on save.
        /// </summary>
        private DBInt lastVersion;

		#endregion
                
        /// <summary>
        /// Only forwards the id to the base class; all fields stay unassigned until ServerLoad or a
        /// setter fills them.
        /// </summary>
        public cIndikator(DBGuid sId)
            : base(sId)
        {
        }

        // Nazev SQL objektu na serveru
        public override string SQLObjectName
        {
            get { return "_eIndikator"; }
        }
        
        #region ObjectInternalCommunication
				
        public override void ServerLoad(string Guid)
        {			    
            // LoadDataset comes from the base class; only its first table is read here.
            DataSet set = this.LoadDataset(Guid);            
            
            // Exactly one row is required: with zero or several rows no field is touched, and the
            // object keeps whatever values it had before, though ID is still set below.
            if(set.Tables[0].Rows.Count == 1)
            {
                 // Each column goes through ToString, so a database null becomes an empty string
                 // before conversion to the field's DB type.
                 cislo = set.Tables[0].Rows[0]["cislo"].ToString();
                 poradoveCislo = set.Tables[0].Rows[0]["poradoveCislo"].ToString();
                 indikator = set.Tables[0].Rows[0]["indikator"].ToString();
                 typIndikatoru = set.Tables[0].Rows[0]["typIndikatoru"].ToString();
                 zdroj = set.Tables[0].Rows[0]["zdroj"].ToString();
                 jednotka = set.Tables[0].Rows[0]["jednotka"].ToString();
                 vychoziHodnota = set.Tables[0].Rows[0]["vychoziHodnota"].ToString();
                 cilovaHodnota = set.Tables[0].Rows[0]["cilovaHodnota"].ToString();
                 zavaznost = set.Tables[0].Rows[0]["zavaznost"].ToString();
                 minHodnota = set.Tables[0].Rows[0]["minHodnota"].ToString();
                 maxHodnota = set.Tables[0].Rows[0]["maxHodnota"].ToString();              
                 datumCile = set.Tables[0].Rows[0]["datumCile"].ToString();
                 // This id is replaced a few lines below by the Guid argument, so the argument
                 // always decides the final ID.
                 this.ID = set.Tables[0].Rows[0]["id"].ToString();
                 // EProjekt_ID belongs to the base class and is loaded together with this class's
                 // own fields.
                 this.EProjekt_ID = set.Tables[0].Rows[0]["eProjekt_ID"].ToString();
                 jednotkovaCena = set.Tables[0].Rows[0]["jednotkovaCena"].ToString();
                 lastVersion = set.Tables[0].Rows[0]["lastVersion"].ToString();
            }

            // Runs whether or not a row was found, so a missing record still leaves the object
            // carrying the requested Guid.
            this.ID = Guid;                        
        }
		
        //************************************
        public override void ServerSave()
        {
            DataSetMain ds;
            DataRow row;

            // The row at index 0 is used directly, so FillEmpty must return a first table that
            // already holds one row.
            ds = this.FillEmpty(); //Prazdny datataset
            row = ds.Tables[0].Rows[0];

            // Column names here must match those read in ServerLoad; the id column is not assigned
            // in this method.
            row["cislo"] = cislo.Value;
            row["poradoveCislo"] = poradoveCislo.Value; 
            row["indikator"] = indikator.Value; 
            row["typIndikatoru"] = typIndikatoru.Value;
            row["zdroj"] = zdroj.Value;
            row["jednotka"] = jednotka.Value;
            row["vychoziHodnota"] = vychoziHodnota.Value ;
            row["cilovaHodnota"] = cilovaHodnota.Value; 
            row["datumCile"] = datumCile.Value;
            row["zavaznost"] = zavaznost.Value; 
            row["minHodnota"] = minHodnota.Value;
            row["maxHodnota"] = maxHodnota.Value;
            // Taken from the base-class property, so a project link set there is saved along with
            // the indicator fields.
            row["eProjekt_ID"] = EProjekt_ID.Value;
            row["jednotkovaCena"] = jednotkovaCena.Value;
            // Only the fields' Value parts are written; the access checks in the properties below
            // are not consulted on save.
            row["lastVersion"] = lastVersion.Value;         


			// Ulozeni na server
            this.SaveDataSet(ds);
        }
        #endregion		
        #region Design
        /// <summary>
        /// Every property follows one pattern: without write access for the column name the
        /// assignment is ignored, and without read access the getter returns the type's AccessDeny
        /// value in place of the stored field.
        /// </summary>
        public DBString Cislo
        {
            set
            {
                if (IsAccessWrite("cislo")) cislo = value;
            }
            get
            {
                if (IsAccessRead("cislo")) return this.cislo;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Same pattern with DBInt.AccessDeny as the refused-read result.
        /// </summary>
        public DBInt PoradoveCislo
        {
            set
            {
                if (IsAccessWrite("poradoveCislo")) poradoveCislo = value;
            }
            get
            {
                if (IsAccessRead("poradoveCislo")) return this.poradoveCislo;
                else return DBInt.AccessDeny;
            }
        }
        public DBString Indikator
        {
            set
            {
                if (IsAccessWrite("indikator")) indikator = value;
            }
            get
            {
                if (IsAccessRead("indikator")) return this.indikator;
                else return DBString.AccessDeny;
            }
        }
        public DBString TypIndikatoru
        {
            set
            {
                if (IsAccessWrite("typIndikatoru")) typIndikatoru = value;
            }
            get
            {
                if (IsAccessRead("typIndikatoru")) return this.typIndikatoru;
                else return DBString.AccessDeny;
            }
        }
        public DBString Zdroj
        {
            set
            {
                if (IsAccessWrite("zdroj")) zdroj = value;
            }
            get
            {
                if (IsAccessRead("zdroj")) return this.zdroj;
                else return DBString.AccessDeny;
            }
        }
        public DBString Jednotka
        {
            set
            {
                if (IsAccessWrite("jednotka")) jednotka = value;
            }
            get
            {
                if (IsAccessRead("jednotka")) return this.jednotka;
                else return DBString.AccessDeny;
            }
        }
        /// <summary>
        /// Decimal fields use DBDecimal.AccessDeny when reading is refused; a caller cannot tell a
        /// refused write from a successful one.
        /// </summary>
        public DBDecimal VychoziHodnota
        {
            set
            {
                if (IsAccessWrite("vychoziHodnota")) vychoziHodnota = value;
            }
            get
            {
                if (IsAccessRead("vychoziHodnota")) return this.vychoziHodnota;
                else return DBDecimal.AccessDeny;
            }
        }
        public DBDecimal CilovaHodnota
        {
            set
            {
                if (IsAccessWrite("cilovaHodnota")) cilovaHodnota = value;
            }
            get
            {
                if (IsAccessRead("cilovaHodnota")) return this.cilovaHodnota;
                else return DBDecimal.AccessDeny;
            }
        }
        /// <summary>
        /// The target date field falls back to DBDateTime.AccessDeny when reading is refused.
        /// </summary>
        public DBDateTime DatumCile
        {
            set
            {
                if (IsAccessWrite("datumCile")) datumCile = value;
            }
            get
            {
                if (IsAccessRead("datumCile")) return this.datumCile;
                else return DBDateTime.AccessDeny;
            }
        }
        public DBString Zavaznost
        {
            set
            {
                if (IsAccessWrite("zavaznost")) zavaznost = value;
            }
            get
            {
                if (IsAccessRead("zavaznost")) return this.zavaznost;
                else return DBString.AccessDeny;
            }
        }
        public DBDecimal MinHodnota
        {
            set
            {
                if (IsAccessWrite("minHodnota")) minHodnota = value;
            }
            get
            {
                if (IsAccessRead("minHodnota")) return this.minHodnota;
                else return DBDecimal.AccessDeny;
            }
        }
        public DBDecimal MaxHodnota
        {
            set
            {
                if (IsAccessWrite("maxHodnota")) maxHodnota = value;
            }
            get
            {
                if (IsAccessRead("maxHodnota")) return this.maxHodnota;
                else return DBDecimal.AccessDeny;
            }
        }

         /// <summary>
         /// Checked under the column name "jednotkovaCena", which is the same key used when loading
         /// and saving.
         /// </summary>
         public DBDecimal JednotkovaCena
        {
            set
            {
                if (IsAccessWrite("jednotkovaCena")) jednotkovaCena = value;
            }
            get
            {
                if (IsAccessRead("jednotkovaCena")) return this.jednotkovaCena;
                else return DBDecimal.AccessDeny;
            }
        }

         /// <summary>
         /// Uses DBInt.AccessDeny like PoradoveCislo; a refused write keeps the loaded version
         /// value.
         /// </summary>
         public DBInt LastVersion
         {
             set
             {
                 if (IsAccessWrite("lastVersion")) lastVersion = value;
             }
             get
             {
                 if (IsAccessRead("lastVersion")) return this.lastVersion;
                 else return DBInt.AccessDeny;
             }
         }

        #endregion   					
	}
   //End Genezio - don't touch   
}
