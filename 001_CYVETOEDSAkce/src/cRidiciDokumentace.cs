/*
 * Holds one record of the _eRidiciDokumentace object: text fields, two dates, year and order
 * numbers, two flags and four guid references, each behind a property gated by the base class's
 * per-column read and write checks. ServerLoad reads every column from row 0 of the dataset
 * LoadDataset returns. ServerSave writes every field into row 0 of the dataset FillEmpty returns
 * before calling SaveDataSet. After a save it calls CiselnikCacheCislaVerzi_Proxy.ZmenVerzi for
 * "_eKodyRaLimityDD", the same version cBilanceRoky changes. The class has no defaults method of
 * its own and does not override deletion.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS.Akce;
using System.Data;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
    [Serializable()]
    public class cRidiciDokumentace : cIsprofinAkceCommunication
    {
		/// <summary>
		/// This class derives from cIsprofinAkceCommunication, a different base from the
		/// cIsprofinCommunication that cBilanceRoky and cRidiciDokumentaceIndikator extend.
		/// </summary>
		public cRidiciDokumentace(DBGuid sId)
            : base(sId)
        {
        }

        public override string SQLObjectName
        {
            get { return "_eRidiciDokumentace"; }
        }


        #region Properties
        /// <summary>
        /// Each property returns its field only when IsAccessRead passes for the key, otherwise the
        /// AccessDeny value of its own type, and a refused write is dropped without error. Key,
        /// field name and column name are the same string, so a rename must be kept in step across
        /// the property, ServerLoad and ServerSave.
        /// </summary>
        DBString cisloJednaci;
        public DBString CisloJednaci
        {
            get
            {
                if (IsAccessRead("cisloJednaci"))
                    return cisloJednaci;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("cisloJednaci"))
                    cisloJednaci = value;
            }
        }


        /// <summary>
        /// Both datumSchvaleni and datumUlozeni are DBDateTime values, loaded from the column's
        /// string form and saved back through .Value.
        /// </summary>
        DBDateTime datumSchvaleni;
        public DBDateTime DatumSchvaleni
        {
            get
            {
                if (IsAccessRead("datumSchvaleni"))
                    return datumSchvaleni;
                return DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("datumSchvaleni"))
                    datumSchvaleni = value;
            }
        }


        DBDateTime datumUlozeni;
        public DBDateTime DatumUlozeni
        {
            get
            {
                if (IsAccessRead("datumUlozeni"))
                    return datumUlozeni;
                return DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("datumUlozeni"))
                    datumUlozeni = value;
            }
        }


        DBString podminky;
        public DBString Podminky
        {
            get
            {
                if (IsAccessRead("podminky"))
                    return podminky;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("podminky"))
                    podminky = value;
            }
        }


        /// <summary>
        /// poradi and rok are DBInt. Like every field here they are read from the column's text, so
        /// a value stored as a number still passes through a string on load.
        /// </summary>
        DBInt poradi;
        public DBInt Poradi
        {
            get
            {
                if (IsAccessRead("poradi"))
                    return poradi;
                return DBInt.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("poradi"))
                    poradi = value;
            }
        }


        DBString poskytovatel;
        public DBString Poskytovatel
        {
            get
            {
                if (IsAccessRead("poskytovatel"))
                    return poskytovatel;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("poskytovatel"))
                    poskytovatel = value;
            }
        }


        DBInt rok;
        public DBInt Rok
        {
            get
            {
                if (IsAccessRead("rok"))
                    return rok;
                return DBInt.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("rok"))
                    rok = value;
            }
        }


        DBString rozhodnutiHodnoceni;
        public DBString RozhodnutiHodnoceni
        {
            get
            {
                if (IsAccessRead("rozhodnutiHodnoceni"))
                    return rozhodnutiHodnoceni;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("rozhodnutiHodnoceni"))
                    rozhodnutiHodnoceni = value;
            }
        }


        DBString schvalil;
        public DBString Schvalil
        {
            get
            {
                if (IsAccessRead("schvalil"))
                    return schvalil;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("schvalil"))
                    schvalil = value;
            }
        }


        DBString schvalilFunkce;
        public DBString SchvalilFunkce
        {
            get
            {
                if (IsAccessRead("schvalilFunkce"))
                    return schvalilFunkce;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("schvalilFunkce"))
                    schvalilFunkce = value;
            }
        }


        DBString typRD;
        public DBString TypRD
        {
            get
            {
                if (IsAccessRead("typRD"))
                    return typRD;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("typRD"))
                    typRD = value;
            }
        }


        /// <summary>
        /// The four vypracoval fields are separate DBString columns, and nothing in this class
        /// checks their format.
        /// </summary>
        DBString vypracovalUtvar;
        public DBString VypracovalUtvar
        {
            get
            {
                if (IsAccessRead("vypracovalUtvar"))
                    return vypracovalUtvar;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vypracovalUtvar"))
                    vypracovalUtvar = value;
            }
        }


        DBString vypracoval;
        public DBString Vypracoval
        {
            get
            {
                if (IsAccessRead("vypracoval"))
                    return vypracoval;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vypracoval"))
                    vypracoval = value;
            }
        }


        DBString vypracovalEmail;
        public DBString VypracovalEmail
        {
            get
            {
                if (IsAccessRead("vypracovalEmail"))
                    return vypracovalEmail;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vypracovalEmail"))
                    vypracovalEmail = value;
            }
        }


        DBString vypracovalTelefon;
        public DBString VypracovalTelefon
        {
            get
            {
                if (IsAccessRead("vypracovalTelefon"))
                    return vypracovalTelefon;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vypracovalTelefon"))
                    vypracovalTelefon = value;
            }
        }


        /// <summary>
        /// platnyProVyhodnoceni and tiskPodminky are the class's two DBBool flags; loading them
        /// casts the column's string form to DBBool.
        /// </summary>
        DBBool platnyProVyhodnoceni;
        public DBBool PlatnyProVyhodnoceni
        {
            get
            {
                if (IsAccessRead("platnyProVyhodnoceni"))
                    return platnyProVyhodnoceni;
                return DBBool.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("platnyProVyhodnoceni"))
                    platnyProVyhodnoceni = value;
            }
        }


        DBString typFinancovani;
        public DBString TypFinancovani
        {
            get
            {
                if (IsAccessRead("typFinancovani"))
                    return typFinancovani;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("typFinancovani"))
                    typFinancovani = value;
            }
        }


        DBBool tiskPodminky;
        public DBBool TiskPodminky
        {
            get
            {
                if (IsAccessRead("tiskPodminky"))
                    return tiskPodminky;
                return DBBool.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("tiskPodminky"))
                    tiskPodminky = value;
            }
        }

		/// <summary>
		/// From here to the end of the region the getters use an explicit else, which behaves the
		/// same as the plain return used above. The four DBGuid values are stored exactly as given;
		/// nothing here loads or checks what they refer to.
		/// </summary>
		DBGuid cStredisko_id;
		public DBGuid CStredisko_id
		{
			get
			{
				if (IsAccessRead("cStredisko_id"))
					return cStredisko_id;
				else
					return DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("cStredisko_id"))
					cStredisko_id = value;
			}
		}

		DBGuid eKodyPoskytovatel_id;
		public DBGuid EKodyPoskytovatel_id
		{
			get
			{
				if (IsAccessRead("eKodyPoskytovatel_id"))
					return eKodyPoskytovatel_id;
				else
					return DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("eKodyPoskytovatel_id"))
					eKodyPoskytovatel_id = value;
			}
		}

		DBGuid eKodyTypuProjektu_id;
		public DBGuid EKodyTypuProjektu_id
		{
			get
			{
				if (IsAccessRead("eKodyTypuProjektu_id"))
					return eKodyTypuProjektu_id;
				else
					return DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("eKodyTypuProjektu_id"))
					eKodyTypuProjektu_id = value;
			}
		}

		DBGuid eProjekt_id;
		public DBGuid EProjekt_id
		{
			get
			{
				if (IsAccessRead("eProjekt_id"))
					return eProjekt_id;
				else
					return DBGuid.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("eProjekt_id"))
					eProjekt_id = value;
			}
		}
        #endregion

        /// <summary>
        /// Loads the record with the given id without checking the row count. If LoadDataset
        /// returns an empty first table, Rows[0] throws IndexOutOfRangeException before any field,
        /// ID included, is changed.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);

            // ID comes from the row's id column and, unlike in cBilanceRoky.ServerLoad, is not
            // overwritten afterwards with the Guid argument.
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            // Each column goes through ToString before the explicit cast, so every DB value is
            // built from text; for example, a date column becomes its string form before being
            // cast to DBDateTime.
            this.cisloJednaci = (DBString)ds.Tables[0].Rows[0]["cisloJednaci"].ToString();
            this.datumSchvaleni = (DBDateTime)ds.Tables[0].Rows[0]["datumSchvaleni"].ToString();
			this.datumUlozeni = (DBDateTime)ds.Tables[0].Rows[0]["datumUlozeni"].ToString();
            this.podminky = (DBString)ds.Tables[0].Rows[0]["podminky"].ToString();
            this.poradi = (DBInt)ds.Tables[0].Rows[0]["poradi"].ToString();
            this.poskytovatel = (DBString)ds.Tables[0].Rows[0]["poskytovatel"].ToString();
            this.rok = (DBInt)ds.Tables[0].Rows[0]["rok"].ToString();
			this.rozhodnutiHodnoceni = (DBString)ds.Tables[0].Rows[0]["rozhodnutiHodnoceni"].ToString();
			this.schvalil = (DBString)ds.Tables[0].Rows[0]["schvalil"].ToString();
            this.schvalilFunkce = (DBString)ds.Tables[0].Rows[0]["schvalilFunkce"].ToString();
            this.typRD = (DBString)ds.Tables[0].Rows[0]["typRD"].ToString();
			this.vypracovalUtvar = (DBString)ds.Tables[0].Rows[0]["vypracovalUtvar"].ToString();
			this.vypracoval = (DBString)ds.Tables[0].Rows[0]["vypracoval"].ToString();
            this.vypracovalEmail = (DBString)ds.Tables[0].Rows[0]["vypracovalEmail"].ToString();
            this.vypracovalTelefon = (DBString)ds.Tables[0].Rows[0]["vypracovalTelefon"].ToString();
			this.platnyProVyhodnoceni = (DBBool)ds.Tables[0].Rows[0]["platnyProVyhodnoceni"].ToString();
			this.typFinancovani = (DBString)ds.Tables[0].Rows[0]["typFinancovani"].ToString();
            this.tiskPodminky = (DBBool)ds.Tables[0].Rows[0]["tiskPodminky"].ToString();
			// The four guid columns are read last. Only the first row of the first table is ever
			// used, so any further rows are ignored.
			this.cStredisko_id = (DBGuid)ds.Tables[0].Rows[0]["cStredisko_id"].ToString();
			this.eKodyPoskytovatel_id = (DBGuid)ds.Tables[0].Rows[0]["eKodyPoskytovatel_id"].ToString();
			this.eKodyTypuProjektu_id = (DBGuid)ds.Tables[0].Rows[0]["eKodyTypuProjektu_id"].ToString();
			this.eProjekt_id = (DBGuid)ds.Tables[0].Rows[0]["eProjekt_id"].ToString();
        }

        /// <summary>
        /// Copies all twenty-two fields into row 0 of the dataset FillEmpty returns, reading the
        /// fields rather than the access-checked properties. Unlike cBilanceRoky.ServerSave, it
        /// never writes ID into the id column, so the row keeps whatever id FillEmpty supplied.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();

            System.Data.DataRow rw = ds.Tables[0].Rows[0];
            rw["cisloJednaci"] = cisloJednaci.Value;
            rw["datumSchvaleni"] = datumSchvaleni.Value;
			rw["datumUlozeni"] = datumUlozeni.Value;
			rw["podminky"] = podminky.Value;
			rw["poradi"] = poradi.Value;
            rw["poskytovatel"] = poskytovatel.Value;
            rw["rok"] = rok.Value;
			rw["rozhodnutiHodnoceni"] = rozhodnutiHodnoceni.Value;
			rw["schvalil"] = schvalil.Value;
            rw["schvalilFunkce"] = schvalilFunkce.Value;
            rw["typRD"] = typRD.Value;
			rw["vypracovalUtvar"] = vypracovalUtvar.Value;
			rw["vypracoval"] = vypracoval.Value;
            rw["vypracovalEmail"] = vypracovalEmail.Value;
            rw["vypracovalTelefon"] = vypracovalTelefon.Value;
			rw["platnyProVyhodnoceni"] = platnyProVyhodnoceni.Value;
			rw["typFinancovani"] = typFinancovani.Value;
            rw["tiskPodminky"] = tiskPodminky.Value;
			rw["cStredisko_id"] = cStredisko_id.Value;
			rw["eKodyPoskytovatel_id"] = eKodyPoskytovatel_id.Value;
			rw["eKodyTypuProjektu_id"] = eKodyTypuProjektu_id.Value;
			rw["eProjekt_id"] = eProjekt_id.Value;

            // SaveDataSet must finish before the cache version is changed; if it throws, the
            // version stays as it was.
            SaveDataSet(ds);

		    // The name is fully qualified, but the proxy and key are the same as in cBilanceRoky,
		    // so saving either kind of record changes the "_eKodyRaLimityDD" version.
		    CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }
    }
}
