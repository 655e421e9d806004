/*
 * Keeps one year's row of decimal amounts for the _eBilanceRoky object in private fields, each
 * exposed through a property that consults the base class's per-column read and write checks.
 * ServerLoad fills the fields from the dataset LoadDataset returns. ServerSave copies them into
 * the first row of the dataset FillEmpty returns and hands it to SaveDataSet. of_DataVychozi
 * zeroes the amounts. Saving and hard deletion both end by calling
 * CiselnikCacheCislaVerzi_Proxy.ZmenVerzi for "_eKodyRaLimityDD", so that version changes only
 * after the base write returns without throwing.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using System.Data;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
    [Serializable()]
    public class cBilanceRoky : cIsprofinCommunication
    {
        public cBilanceRoky(DBGuid sId)
            : base(sId)
        {
        }

        public override string SQLObjectName
        {
            get { return "_eBilanceRoky"; }
        }


        #region Properties
        /// <summary>
        /// Every property below follows one pattern: the getter returns the field only when
        /// IsAccessRead allows the key, otherwise the type's AccessDeny value, and the setter
        /// silently drops the value when IsAccessWrite refuses. The key string equals both the
        /// field name and the column name used in ServerLoad and ServerSave, so a rename must touch
        /// all three places.
        /// </summary>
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


        DBDecimal schvaleny;
        public DBDecimal Schvaleny
        {
            get
            {
                if (IsAccessRead("schvaleny"))
                    return schvaleny;
                return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("schvaleny"))
                    schvaleny = value;
            }
        }


        DBDecimal upraveny;
        public DBDecimal Upraveny
        {
            get
            {
                if (IsAccessRead("upraveny"))
                    return upraveny;
                return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("upraveny"))
                    upraveny = value;
            }
        }


        DBDecimal dokumentace;
        public DBDecimal Dokumentace
        {
            get
            {
                if (IsAccessRead("dokumentace"))
                    return dokumentace;
                return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("dokumentace"))
                    dokumentace = value;
            }
        }


        DBDecimal castka;
        public DBDecimal Castka
        {
            get
            {
                if (IsAccessRead("castka"))
                    return castka;
                return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("castka"))
                    castka = value;
            }
        }


        DBDecimal skutecnost;
        public DBDecimal Skutecnost
        {
            get
            {
                if (IsAccessRead("skutecnost"))
                    return skutecnost;
                return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("skutecnost"))
                    skutecnost = value;
            }
        }


        DBDecimal rezerva1;
        public DBDecimal Rezerva1
        {
            get
            {
                if (IsAccessRead("rezerva1"))
                    return rezerva1;
                return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("rezerva1"))
                    rezerva1 = value;
            }
        }


        DBDecimal rezerva2;
        public DBDecimal Rezerva2
        {
            get
            {
                if (IsAccessRead("rezerva2"))
                    return rezerva2;
                return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("rezerva2"))
                    rezerva2 = value;
            }
        }


        /// <summary>
        /// Unlike the decimal amounts, rok, eBilance_ID and lastVersion get no default in
        /// of_DataVychozi.
        /// </summary>
        DBGuid eBilance_ID;
        public DBGuid EBilance_ID
        {
            get
            {
                if (IsAccessRead("eBilance_ID"))
                    return eBilance_ID;
                return DBGuid.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("eBilance_ID"))
                    eBilance_ID = value;
            }
        }


        DBInt lastVersion;
        public DBInt LastVersion
        {
            get
            {
                if (IsAccessRead("lastVersion"))
                    return lastVersion;
                return DBInt.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("lastVersion"))
                    lastVersion = value;
            }
        }
        #endregion

        /// <summary>
        /// Reads the record with the given id. Every column is first turned into its string form
        /// and then cast to the matching DB type, so the conversion rules of those casts decide how
        /// empty and formatted values are read.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);

            // The fields are copied only when exactly one row comes back; with zero or several
            // rows they keep whatever they held before.
            if (ds.Tables[0].Rows.Count == 1)
            {
                DataRow row = ds.Tables[0].Rows[0];
                ID = row["id"].ToString();
                this.rok = (DBInt)row["rok"].ToString();
                this.schvaleny = (DBDecimal)row["schvaleny"].ToString();
                this.upraveny = (DBDecimal)row["upraveny"].ToString();
                this.dokumentace = (DBDecimal)row["dokumentace"].ToString();
                this.castka = (DBDecimal)row["castka"].ToString();
                this.skutecnost = (DBDecimal)row["skutecnost"].ToString();
                this.rezerva1 = (DBDecimal)row["rezerva1"].ToString();
                this.rezerva2 = (DBDecimal)row["rezerva2"].ToString();
                this.eBilance_ID = (DBGuid)row["eBilance_ID"].ToString();
                // Kamarad_id is a base-class member, loaded here together with this class's own
                // fields.
                Kamarad_id = (DBGuid)row["kamarad_id"].ToString();
                this.lastVersion = (DBInt)row["lastVersion"].ToString();
            }
            // Runs even when no row was found and replaces the id read from the row, so after the
            // call ID always equals the requested Guid string.
            ID = Guid;
        }

        /// <summary>
        /// Writes the current field values into row 0 of the dataset FillEmpty returns, reading the
        /// fields directly rather than through the access-checked properties, then saves that
        /// dataset.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();

            System.Data.DataRow rw = ds.Tables[0].Rows[0];
            rw["rok"] = rok.Value;
            rw["schvaleny"] = schvaleny.Value;
            rw["upraveny"] = upraveny.Value;
            rw["dokumentace"] = dokumentace.Value;
            rw["castka"] = castka.Value;
            rw["skutecnost"] = skutecnost.Value;
            rw["rezerva1"] = rezerva1.Value;
            rw["rezerva2"] = rezerva2.Value;
            rw["eBilance_ID"] = eBilance_ID.Value;
            rw["kamarad_id"] = Kamarad_id.Value;
            rw["lastVersion"] = lastVersion.Value;
            // The id column is set only for an object that already has an ID; with a null or empty
            // ID the row keeps whatever id FillEmpty put there.
            if (!string.IsNullOrEmpty(ID))
                rw["id"] = ID;

            SaveDataSet(ds);

            // Runs only after SaveDataSet returns; if the save throws, the "_eKodyRaLimityDD"
            // version is not changed.
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }

        /// <summary>
        /// Applies the base defaults first, then starts the seven decimal amounts at 0. All of them
        /// except Skutecnost are assigned straight to their fields. Skutecnost goes through its
        /// property, so it is set only when IsAccessWrite("skutecnost") allows it.
        /// </summary>
        protected override void of_DataVychozi()
        {
            base.of_DataVychozi();
            castka = (DBDecimal)0;
            schvaleny = (DBDecimal)0;
            Skutecnost = (DBDecimal)0;
            dokumentace = (DBDecimal)0;
            upraveny = (DBDecimal)0;
            rezerva1 = (DBDecimal)0;
            rezerva2 = (DBDecimal)0;
        }

        /// <summary>
        /// Deletes through the base class first, then changes the same cache version that
        /// ServerSave changes.
        /// </summary>
        public override void ServerHardDelete(string guid)
        {
            base.ServerHardDelete(guid);
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }
    }
}
