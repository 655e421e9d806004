/*
 * Holds one record of the cZamestnanecLog object named by SQLObjectName as nine typed fields,
 * loaded and saved through the SmallHistoricObject base. ServerLoadMDA reads the first row of the
 * dataset the base returns for a Guid. ServerSaveMDA fills the first row of an empty dataset from
 * the fields and hands it back to the base for saving. Every public property checks the base's
 * per-column access rights by column name, so field names, column names and access keys must
 * match.
 */
namespace CYVETO.CYVETOFramework
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;

    /// <summary>
    /// Serializable marks the type for BinaryFormatter, which CallProcedure uses for arguments and
    /// results on the web-service route.
    /// </summary>
    [Serializable]
    public class cZamestnanecLog : SmallHistoricObject
    {
        private DBDateTime casOdhlaseni;
        private DBGuid cZamestnanec_id;
        private DBString domena;
        private DBString ip;
        private DBDecimal korekce;
        private DBString nazevPocitace;
        private DBString poznamka;
        private DBDateTime posledniAktivita;
        private DBDateTime prvniPrihlaseni;

        /// <summary>
        /// Passes the identifier straight to SmallHistoricObject. No fields are set here, so they
        /// stay unset until ServerLoadMDA runs or a setter assigns them.
        /// </summary>
        public cZamestnanecLog(DBGuid sId) : base(sId)
        {
        }

        /// <summary>
        /// Assumes the dataset has at least one table with at least one row; an empty result makes
        /// Rows[0] throw IndexOutOfRangeException. Each column goes through ToString before the
        /// explicit conversion to its DB type, so a database null arrives as an empty string,
        /// because DBNull.ToString returns an empty string.
        /// </summary>
        protected override void ServerLoadMDA(string Guid)
        {
            DataSet set = base.LoadDataset(Guid);
            DataRow row = set.Tables[0].Rows[0];
            base.ID = row["id"].ToString();
            this.cZamestnanec_id = (DBGuid) row["cZamestnanec_id"].ToString();
            this.prvniPrihlaseni = (DBDateTime) row["prvniPrihlaseni"].ToString();
            this.posledniAktivita = (DBDateTime) row["posledniAktivita"].ToString();
            this.ip = (DBString) row["ip"].ToString();
            this.domena = (DBString) row["domena"].ToString();
            this.nazevPocitace = (DBString) row["nazevPocitace"].ToString();
            this.casOdhlaseni = (DBDateTime) row["casOdhlaseni"].ToString();
            this.korekce = (DBDecimal) row["korekce"].ToString();
            this.poznamka = (DBString) row["poznamka"].ToString();
        }

        /// <summary>
        /// Writes the Value of each field into the first row of the dataset from FillEmpty, using
        /// the same column names ServerLoadMDA reads, then hands the dataset to SaveDataSet. A
        /// field added to the class needs a line here, a line in ServerLoadMDA and a property.
        /// </summary>
        protected override void ServerSaveMDA()
        {
            Sys.Data.DataSetMain main = base.FillEmpty();
            DataRow row = main.Tables[0].Rows[0];
            row["cZamestnanec_id"] = this.cZamestnanec_id.Value;
            row["prvniPrihlaseni"] = this.prvniPrihlaseni.Value;
            row["posledniAktivita"] = this.posledniAktivita.Value;
            row["ip"] = this.ip.Value;
            row["domena"] = this.domena.Value;
            row["nazevPocitace"] = this.nazevPocitace.Value;
            row["casOdhlaseni"] = this.casOdhlaseni.Value;
            row["korekce"] = this.korekce.Value;
            row["poznamka"] = this.poznamka.Value;
            base.SaveDataSet(main);
        }

        /// <summary>
        /// When reading is not allowed, each getter returns the type's AccessDeny value cast to the
        /// property type, so callers get a placeholder instead of an exception. When writing is not
        /// allowed, each setter drops the value without any signal.
        /// </summary>
        public DBDateTime CasOdhlaseni
        {
            get
            {
                if (!base.IsAccessRead("casOdhlaseni"))
                {
                    return (DBDateTime) DBDateTime.AccessDeny;
                }
                return this.casOdhlaseni;
            }
            set
            {
                if (base.IsAccessWrite("casOdhlaseni"))
                {
                    this.casOdhlaseni = value;
                }
            }
        }

        public DBGuid CZamestnanec_id
        {
            get
            {
                if (!base.IsAccessRead("cZamestnanec_id"))
                {
                    return (DBGuid) DBGuid.AccessDeny;
                }
                return this.cZamestnanec_id;
            }
            set
            {
                if (base.IsAccessWrite("cZamestnanec_id"))
                {
                    this.cZamestnanec_id = value;
                }
            }
        }

        public DBString Domena
        {
            get
            {
                if (!base.IsAccessRead("domena"))
                {
                    return (DBString) DBString.AccessDeny;
                }
                return this.domena;
            }
            set
            {
                if (base.IsAccessWrite("domena"))
                {
                    this.domena = value;
                }
            }
        }

        public DBString Ip
        {
            get
            {
                if (!base.IsAccessRead("ip"))
                {
                    return (DBString) DBString.AccessDeny;
                }
                return this.ip;
            }
            set
            {
                if (base.IsAccessWrite("ip"))
                {
                    this.ip = value;
                }
            }
        }

        public DBDecimal Korekce
        {
            get
            {
                if (!base.IsAccessRead("korekce"))
                {
                    return (DBDecimal) DBDecimal.AccessDeny;
                }
                return this.korekce;
            }
            set
            {
                if (base.IsAccessWrite("korekce"))
                {
                    this.korekce = value;
                }
            }
        }

        public DBString NazevPocitace
        {
            get
            {
                if (!base.IsAccessRead("nazevPocitace"))
                {
                    return (DBString) DBString.AccessDeny;
                }
                return this.nazevPocitace;
            }
            set
            {
                if (base.IsAccessWrite("nazevPocitace"))
                {
                    this.nazevPocitace = value;
                }
            }
        }

        public DBString Poznamka
        {
            get
            {
                if (!base.IsAccessRead("poznamka"))
                {
                    return (DBString) DBString.AccessDeny;
                }
                return this.poznamka;
            }
            set
            {
                if (base.IsAccessWrite("poznamka"))
                {
                    this.poznamka = value;
                }
            }
        }

        public DBDateTime PosledniAktivita
        {
            get
            {
                if (!base.IsAccessRead("posledniAktivita"))
                {
                    return (DBDateTime) DBDateTime.AccessDeny;
                }
                return this.posledniAktivita;
            }
            set
            {
                if (base.IsAccessWrite("posledniAktivita"))
                {
                    this.posledniAktivita = value;
                }
            }
        }

        public DBDateTime PrvniPrihlaseni
        {
            get
            {
                if (!base.IsAccessRead("prvniPrihlaseni"))
                {
                    return (DBDateTime) DBDateTime.AccessDeny;
                }
                return this.prvniPrihlaseni;
            }
            set
            {
                if (base.IsAccessWrite("prvniPrihlaseni"))
                {
                    this.prvniPrihlaseni = value;
                }
            }
        }

        /// <summary>
        /// Name of the database object the base works with for this class; it is the same string as
        /// the class name.
        /// </summary>
        public override string SQLObjectName
        {
            get
            {
                return "cZamestnanecLog";
            }
        }
    }
}
