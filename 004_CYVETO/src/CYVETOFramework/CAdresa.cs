/*
 * Holds one address record and moves it between typed fields and a DataSet row through the
 * SmallHistoricObject base, which supplies LoadDataset, FillEmpty and SaveDataSet and is given
 * cAdresaHistorie as the history object name. ServerLoad copies the first row of the loaded set
 * into the fields, or nulls every field when no row comes back. ServerSave writes the fields into
 * the single row from FillEmpty and passes the set on to be saved. Each public property checks
 * IsAccessRead or IsAccessWrite with its column name, so a denied read yields the AccessDeny value
 * and a denied write is ignored. Two helpers test whether the address is filled in enough.
 */
using System;
using System.Data;

using CYVETO.CYVETOFramework.Exceptions;


namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Marked [Serializable], so every field type it holds, the DB wrappers and procName included,
    /// must be serializable as well for serialization of an instance to succeed.
    /// </summary>
    [Serializable()]
    public class cAdresa : SmallHistoricObject
    {
        /// <summary>
        /// The private fields hold the raw values; code inside the class that reads them directly,
        /// as ServerSave does, bypasses the access checks the public properties apply.
        /// </summary>
        DBString typ;
        /// <summary>
        /// zakladni is the only protected field, so subclasses can read or set it without going
        /// through the Zakladni access check.
        /// </summary>
        protected DBBool zakladni;
        DBString ulice;
        DBString cisloDomovni;
        DBString cisloOrientacni;

        DBString castObce;
        DBString posta;
        DBString okres;
        DBString obec;
        DBString psc;
        /// <summary>
        /// stat is loaded together with cStat_id, but ServerSave writes back only cStat_id, and
        /// SetReadonlyColumns marks the stat column read-only.
        /// </summary>
        DBString stat;
        DBGuid cStat_id;

        DBString druhCislaDomovniho;
        DBString cisloEvidencni;
        DBString mestskaCast;

        DBString cObject_name;
        DBGuid cObject_id;


        /// <summary>
        /// SQLObjectName returns this value, so setting ProcName changes the SQL object name the
        /// class reports; it starts as "cAdresa".
        /// </summary>
        private String procName = "cAdresa";
        public cAdresa(DBGuid sId)
            : base(sId)
        {
        }

        public String ProcName
        {
            get
            {
                return procName;
            }
            set
            {
                procName = value;
            }
        }

        public override string SQLObjectNameOfHistory
        {
            get
            {
                // The history object name stays fixed even when ProcName changes the main SQL
                // object name.
                return "cAdresaHistorie";
            }
        }
        public override string SQLObjectName
        {
            get
            {
                return procName;
            }
        }

        /// <summary>
        /// Only the first row of the first table is read and any further rows are ignored. Every
        /// cell goes through ToString before the conversion to a DB wrapper, so the wrappers are
        /// built from text; a DBNull cell becomes an empty string at that point.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // ID is taken from the loaded row, not from the Guid argument.
                ID = ds.Tables[0].Rows[0]["id"].ToString();
                ulice = (DBString)ds.Tables[0].Rows[0]["ulice"].ToString();
                cisloDomovni = (DBString)ds.Tables[0].Rows[0]["cisloDomovni"].ToString();
                cisloOrientacni = (DBString)ds.Tables[0].Rows[0]["cisloOrientacni"].ToString();
                castObce = (DBString)ds.Tables[0].Rows[0]["castObce"].ToString();
                posta = (DBString)ds.Tables[0].Rows[0]["posta"].ToString();
                okres = (DBString)ds.Tables[0].Rows[0]["okres"].ToString();
                obec = (DBString)ds.Tables[0].Rows[0]["obec"].ToString();
                psc = (DBString)ds.Tables[0].Rows[0]["psc"].ToString();
                cObject_id = (DBGuid)ds.Tables[0].Rows[0]["cObject_id"].ToString();
                cObject_name = (DBString)ds.Tables[0].Rows[0]["cObject_name"].ToString();
                cStat_id = (DBGuid)ds.Tables[0].Rows[0]["cStat_id"].ToString();
                stat = (DBString)ds.Tables[0].Rows[0]["stat"].ToString();
                druhCislaDomovniho = (DBString)ds.Tables[0].Rows[0]["druhCislaDomovniho"].ToString();
                cisloEvidencni = (DBString)ds.Tables[0].Rows[0]["cisloEvidencni"].ToString();
                mestskaCast = (DBString)ds.Tables[0].Rows[0]["mestskaCast"].ToString();
                // The boolean cell is turned into text first, for example True becomes "True", and
                // DBBool is built from that string.
                zakladni = (DBBool)ds.Tables[0].Rows[0]["zakladni"].ToString();
                typ = (DBString)ds.Tables[0].Rows[0]["typ"].ToString();
            }
            else
            {
                // With no row, every field, ID included, is reset to a null value, so an instance
                // that is loaded again keeps nothing from an earlier load.
                ID = null;
                ulice = (DBString)(string)null;
                cisloDomovni = (DBString)(string)null;
                cisloOrientacni = (DBString)(string)null;
                castObce = (DBString)(string)null;
                posta = (DBString)(string)null;
                okres = (DBString)(string)null;
                obec = (DBString)(string)null;
                psc = (DBString)(string)null;
                cStat_id = (DBGuid)(string)null;
                cObject_name = (DBString)(string)null;
                cObject_id = (DBGuid)(string)null;
                stat = (DBString)(string)null;
                druhCislaDomovniho = (DBString)(string)null;
                cisloEvidencni = (DBString)(string)null;
                mestskaCast = (DBString)(string)null;
                zakladni = (DBBool)(string)null;
                typ = (DBString)(string)null;
            }

        }

        /// <summary>
        /// Writes the Value of every field except stat into the first row of the set from
        /// FillEmpty; ID is not written here. Fields are read directly, so access rights do not
        /// filter what is saved.
        /// </summary>
        public override void ServerSave()
        {
            CYVETO.Sys.Data.DataSetMain ds = this.FillEmpty();

            DataRow adresa = ds.Tables[0].Rows[0];
            adresa["ulice"] = ulice.Value;
            adresa["cisloDomovni"] = cisloDomovni.Value;
            adresa["cisloOrientacni"] = cisloOrientacni.Value;
            adresa["castObce"] = castObce.Value;
            adresa["posta"] = posta.Value;
            adresa["okres"] = okres.Value;
            adresa["obec"] = obec.Value;
            adresa["psc"] = psc.Value;
            adresa["cStat_id"] = cStat_id.Value;
            adresa["druhCislaDomovniho"] = druhCislaDomovniho.Value;
            adresa["cisloEvidencni"] = cisloEvidencni.Value;
            adresa["mestskaCast"] = mestskaCast.Value;
            adresa["cObject_id"] = cObject_id.Value;
            adresa["cObject_name"] = cObject_name.Value;
            adresa["zakladni"] = zakladni.Value;
            adresa["typ"] = typ.Value;

            base.SaveDataSet(ds);
        }

        /// <summary>
        /// Calls the base first so its read-only columns stay set, then adds stat, which ServerSave
        /// never writes.
        /// </summary>
        protected override void SetReadonlyColumns(DataSet ObjDataSet)
        {
            base.SetReadonlyColumns(ObjDataSet);
            ObjDataSet.Tables[0].Columns["stat"].ReadOnly = true;
        }

        /// <summary>
        /// Returns true when at least one of Psc, Obec, Ulice and CisloDomovni is non-null, and
        /// false only when all four are null. Example: with only Obec set the conjunction is false,
        /// so the method returns true. Values are read through the properties, so their access
        /// checks apply.
        /// </summary>
        public Boolean JeZakladAdresyVyplneny()
        {
            Boolean jeVyplnena = false;

            jeVyplnena =
                this.Psc.IsNull &&
                this.Obec.IsNull &&
                this.Ulice.IsNull &&
                this.CisloDomovni.IsNull;

            return !jeVyplnena;
        }

        /// <summary>
        /// Either throws OnlyMessageBoxException or returns true; it never returns false. Psc, Obec
        /// and CisloDomovni are required, Ulice is not.
        /// </summary>
        public Boolean ZkontrolujAdresu()
        {
            Boolean jsouUdajeOk = true;
            if ((this.Psc.IsNull
                || this.Obec.IsNull) || this.CisloDomovni.IsNull)
                throw new OnlyMessageBoxException("Adresa je neúplná.");
            // Length is checked on the ToString text: a PSČ of 5 characters passes, one of 6
            // characters throws.
            if (this.Psc.ToString().Length > 5)
                throw new OnlyMessageBoxException("Nepovolená délka PSČ v adrese.");
            // Likewise a house number of up to 4 characters passes, while 5 or more throws.
            if (this.CisloDomovni.ToString().Length > 4)
                throw new OnlyMessageBoxException("Nepovolená délka č.p. v adrese.");

            return jsouUdajeOk;
        }


        /// <summary>
        /// Every property below follows one pattern: a read needs IsAccessRead and otherwise
        /// returns the AccessDeny value cast to the property type; a write needs IsAccessWrite, and
        /// a denied write leaves the field unchanged without any signal.
        /// </summary>
        public DBString Typ
        {
            get
            {
                if (this.IsAccessRead("typ"))
                    return typ;
                return (DBString)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("typ"))
                    typ = value;
            }
        }
        public DBBool Zakladni
        {
            get
            {
                if (this.IsAccessRead("zakladni"))
                    return zakladni;
                return (DBBool)DBBool.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("zakladni"))
                    zakladni = value;
            }
        }
        public DBString Ulice
        {
            get
            {
                if (this.IsAccessRead("ulice"))
                    return ulice;
                return (DBString)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("ulice"))
                    ulice = value;
            }
        }
        public DBString CisloDomovni
        {
            get
            {
                if (this.IsAccessRead("cisloDomovni"))
                    return cisloDomovni;
                return (DBString)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("cisloDomovni"))
                    cisloDomovni = value;
            }
        }
        public DBString CisloOrientacni
        {
            get
            {
                if (this.IsAccessRead("cisloOrientacni"))
                    return cisloOrientacni;
                return (DBString)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("cisloOrientacni"))
                    cisloOrientacni = value;
            }
        }
        public DBString CastObce
        {
            get
            {
                if (this.IsAccessRead("castObce"))
                    return castObce;
                return (DBString)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("castObce"))
                    castObce = value;
            }
        }

        public DBString Posta
        {
            get
            {
                if (this.IsAccessRead("posta"))
                    return posta;
                return (DBString)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("posta"))
                    posta = value;
            }
        }

        public DBString Okres
        {
            get
            {
                if (this.IsAccessRead("okres"))
                    return okres;
                return (DBString)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("okres"))
                    okres = value;
            }
        }
        public DBString Obec
        {
            get
            {
                if (this.IsAccessRead("obec"))
                    return obec;
                return (DBString)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("obec"))
                    obec = value;
            }
        }
        public DBString Psc
        {
            get
            {
                if (this.IsAccessRead("psc"))
                    return psc;
                return (DBString)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("psc"))
                    psc = value;
            }
        }
        /// <summary>
        /// The setter changes the field, but the value is not persisted because ServerSave skips
        /// stat.
        /// </summary>
        public DBString Stat
        {
            get
            {
                if (this.IsAccessRead("stat"))
                    return stat;
                return (DBString)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("stat"))
                    stat = value;
            }
        }

        public DBGuid CStat_id
        {
            get
            {
                if (this.IsAccessRead("cStat_id"))
                    return cStat_id;
                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("cStat_id"))
                    cStat_id = value;
            }
        }

        public DBString DruhCislaDomovniho
        {
            get
            {
                if (this.IsAccessRead("druhCislaDomovniho"))
                    return druhCislaDomovniho;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("druhCislaDomovniho"))
                    druhCislaDomovniho = value;
            }
        }
        public DBString CisloEvidencni
        {
            get
            {
                if (this.IsAccessRead("cisloEvidencni"))
                    return cisloEvidencni;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("cisloEvidencni"))
                    cisloEvidencni = value;
            }
        }
        public DBString MestskaCast
        {
            get
            {
                if (this.IsAccessRead("mestskaCast"))
                    return mestskaCast;
                return (DBString)DBString.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("mestskaCast"))
                    mestskaCast = value;
            }
        }


        public DBString CObject_name
        {
            get
            {
                if (this.IsAccessRead("cObject_name"))
                    return cObject_name;
                return (DBString)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("cObject_name"))
                    cObject_name = value;
            }
        }
        public DBGuid CObject_id
        {
            get
            {
                if (this.IsAccessRead("cObject_id"))
                    return cObject_id;
                return (DBGuid)DBGuid.AccessDeny;
            }
            set
            {
                if (this.IsAccessWrite("cObject_id"))
                    cObject_id = value;
            }
        }



    }

}
