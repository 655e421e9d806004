/*
 * Holds one row of the "_eRidiciDokumentaceTerminy" database object in typed fields: four dates
 * (zahajeni, zahajeniSkutecne, dokonceni, dokonceniSkutecne), four string flags that go with them,
 * a kodHarmonogram code, a popisHarmonogram description and a guid in eRidiciDokumentace_id.
 * ServerLoad fills every field from the first row that LoadDataset returns for a guid. ServerSave
 * copies the same fields into the single row from FillEmpty and hands it to SaveDataSet. The
 * public properties check read and write access per column name. Load and save read the private
 * fields directly, so they bypass those checks.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using System.Data;
using System.Data.SqlClient;

namespace CYVETO.EDS.Akce
{
    /// <summary>
    /// Marked Serializable so the runtime formatters can serialize instances, together with every
    /// private field declared below.
    /// </summary>
    [Serializable()]
    public class cRidiciDokumentaceTerminy : cIsprofinCommunication
    {
        /// <summary>
        /// These fields are the state shared by the property layer and the load and save pair; each
        /// is named after the database column it maps to.
        /// </summary>
        private CYVETO.CYVETOFramework.DBDateTime zahajeni;
        private CYVETO.CYVETOFramework.DBDateTime zahajeniSkutecne;
        private CYVETO.CYVETOFramework.DBString zahajeniZavaznost;
        private CYVETO.CYVETOFramework.DBString zahajeniVyhovuje;
        private CYVETO.CYVETOFramework.DBDateTime dokonceni;
        private CYVETO.CYVETOFramework.DBDateTime dokonceniSkutecne;
        private CYVETO.CYVETOFramework.DBString dokonceniZavaznost;
        private CYVETO.CYVETOFramework.DBString dokonceniVyhovuje;
        private CYVETO.CYVETOFramework.DBString kodHarmonogram;
        private CYVETO.CYVETOFramework.DBString popisHarmonogram;
        /// <summary>
        /// Written to and read from the eRidiciDokumentace_id column as a guid, unlike the other
        /// fields, which are dates or strings.
        /// </summary>
        private CYVETO.CYVETOFramework.DBGuid eRidiciDokumentace_id;

        /// <summary>
        /// Only hands sId to the base constructor; no data is loaded here, so ServerLoad must run
        /// before the fields hold stored values.
        /// </summary>
        public cRidiciDokumentaceTerminy(CYVETO.CYVETOFramework.DBGuid sId) : base(sId) { }

        #region "Objektove zalezitosti"
        /// <summary>
        /// Returns the fixed name of the database object this class maps to; every column named in
        /// ServerLoad and ServerSave must exist on it.
        /// </summary>
        public override string SQLObjectName
        {
            get
            {
                return "_eRidiciDokumentaceTerminy";
            }
        }
        #endregion

        #region "Nacteni a ulozeni"
        /// <summary>
        /// Reads only row 0 of table 0 of the dataset. If no row matches the guid, the Rows[0]
        /// indexer throws IndexOutOfRangeException. Each column goes through ToString, so a DBNull
        /// value arrives as an empty string before it is assigned to the wrapper type.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);
            // ID is taken from the row's id column, not from the Guid argument.
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            zahajeni = ds.Tables[0].Rows[0]["zahajeni"].ToString();
            zahajeniSkutecne = ds.Tables[0].Rows[0]["zahajeniSkutecne"].ToString();
            zahajeniZavaznost = ds.Tables[0].Rows[0]["zahajeniZavaznost"].ToString();
            zahajeniVyhovuje = ds.Tables[0].Rows[0]["zahajeniVyhovuje"].ToString();
            dokonceni = ds.Tables[0].Rows[0]["dokonceni"].ToString();
            dokonceniSkutecne = ds.Tables[0].Rows[0]["dokonceniSkutecne"].ToString();
            dokonceniZavaznost = ds.Tables[0].Rows[0]["dokonceniZavaznost"].ToString();
            dokonceniVyhovuje = ds.Tables[0].Rows[0]["dokonceniVyhovuje"].ToString();
            kodHarmonogram = ds.Tables[0].Rows[0]["kodHarmonogram"].ToString();
            popisHarmonogram = ds.Tables[0].Rows[0]["popisHarmonogram"].ToString();
            eRidiciDokumentace_id = ds.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
        }

        /// <summary>
        /// Writes every mapped column except id into the single row that FillEmpty provides. The
        /// values come straight from the fields, so write permissions checked in the setters are
        /// not applied again here.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();
            DataRow r = ds.Tables[0].Rows[0];
            // Each wrapper's Value is stored in the row; the order of the assignments does not
            // matter, because each one targets its own column.
            r["zahajeni"] = zahajeni.Value;
            r["zahajeniSkutecne"] = zahajeniSkutecne.Value;
            r["zahajeniZavaznost"] = zahajeniZavaznost.Value;
            r["zahajeniVyhovuje"] = zahajeniVyhovuje.Value;
            r["dokonceni"] = dokonceni.Value;
            r["dokonceniSkutecne"] = dokonceniSkutecne.Value;
            r["dokonceniZavaznost"] = dokonceniZavaznost.Value;
            r["dokonceniVyhovuje"] = dokonceniVyhovuje.Value;
            r["kodHarmonogram"] = kodHarmonogram.Value;
            r["popisHarmonogram"] = popisHarmonogram.Value;
            r["eRidiciDokumentace_id"] = eRidiciDokumentace_id.Value;

            // Persists the filled dataset; nothing is saved before this call.
            SaveDataSet(ds);
        }
        #endregion

        #region "Databazove atributy"
        /// <summary>
        /// Zahajeni
        /// </summary>
        public CYVETO.CYVETOFramework.DBDateTime Zahajeni
        {
            get
            {
                // The access check is keyed by the column-name string, which has to match the name
                // used in ServerLoad and ServerSave.
                if (IsAccessRead("zahajeni"))
                    return zahajeni;
                else
                    return DBDateTime.AccessDeny;
            }
            // A write without permission is dropped silently: no exception is thrown and the old
            // value stays.
            set
            {
                if (IsAccessWrite("zahajeni"))
                    zahajeni = value;
            }
        }

        /// <summary>
        /// ZahajeniSkutecne
        /// </summary>
        public CYVETO.CYVETOFramework.DBDateTime ZahajeniSkutecne
        {
            get
            {
                // When reading is denied, callers get the DBDateTime.AccessDeny value instead of
                // the stored date, so they should compare against it rather than assume real data.
                if (IsAccessRead("zahajeniSkutecne"))
                    return zahajeniSkutecne;
                else
                    return DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("zahajeniSkutecne"))
                    zahajeniSkutecne = value;
            }
        }

        /// <summary>
        /// ZahajeniZavaznost
        /// </summary>
        public CYVETO.CYVETOFramework.DBString ZahajeniZavaznost
        {
            get
            {
                // String columns use DBString.AccessDeny for a denied read, matching the other
                // DBString properties.
                if (IsAccessRead("zahajeniZavaznost"))
                    return zahajeniZavaznost;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("zahajeniZavaznost"))
                    zahajeniZavaznost = value;
            }
        }

        /// <summary>
        /// ZahajeniVyhovuje
        /// </summary>
        public CYVETO.CYVETOFramework.DBString ZahajeniVyhovuje
        {
            get
            {
                if (IsAccessRead("zahajeniVyhovuje"))
                    return zahajeniVyhovuje;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                // Same silent-drop rule as the other setters; callers cannot tell from the setter
                // whether the value was taken.
                if (IsAccessWrite("zahajeniVyhovuje"))
                    zahajeniVyhovuje = value;
            }
        }

        /// <summary>
        /// Dokonceni
        /// </summary>
        public CYVETO.CYVETOFramework.DBDateTime Dokonceni
        {
            get
            {
                // Read access for dokonceni is checked separately from zahajeni, so one date can
                // be visible while another is denied.
                if (IsAccessRead("dokonceni"))
                    return dokonceni;
                else
                    return DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("dokonceni"))
                    dokonceni = value;
            }
        }

        /// <summary>
        /// DokonceniSkutecne
        /// </summary>
        public CYVETO.CYVETOFramework.DBDateTime DokonceniSkutecne
        {
            get
            {
                if (IsAccessRead("dokonceniSkutecne"))
                    return dokonceniSkutecne;
                else
                    return DBDateTime.AccessDeny;
            }
            set
            {
                // Setting dokonceniSkutecne only changes the field; nothing reaches the database
                // until ServerSave runs.
                if (IsAccessWrite("dokonceniSkutecne"))
                    dokonceniSkutecne = value;
            }
        }

        /// <summary>
        /// DokonceniZavaznost
        /// </summary>
        public CYVETO.CYVETOFramework.DBString DokonceniZavaznost
        {
            get
            {
                if (IsAccessRead("dokonceniZavaznost"))
                    return dokonceniZavaznost;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("dokonceniZavaznost"))
                    dokonceniZavaznost = value;
            }
        }

        /// <summary>
        /// DokonceniVyhovuje
        /// </summary>
        public CYVETO.CYVETOFramework.DBString DokonceniVyhovuje
        {
            get
            {
                // Denied reads return DBString.AccessDeny rather than null, so callers can test
                // for it without a null check.
                if (IsAccessRead("dokonceniVyhovuje"))
                    return dokonceniVyhovuje;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("dokonceniVyhovuje"))
                    dokonceniVyhovuje = value;
            }
        }

        /// <summary>
        /// KodHarmonogram
        /// </summary>
        public CYVETO.CYVETOFramework.DBString KodHarmonogram
        {
            get
            {
                if (IsAccessRead("kodHarmonogram"))
                    return kodHarmonogram;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                // The permission key is the lower-case column name kodHarmonogram, not the
                // property name.
                if (IsAccessWrite("kodHarmonogram"))
                    kodHarmonogram = value;
            }
        }

        /// <summary>
        /// PopisHarmonogram
        /// </summary>
        public CYVETO.CYVETOFramework.DBString PopisHarmonogram
        {
            get
            {
                // The popisHarmonogram read is gated like every other column; a denied caller sees
                // DBString.AccessDeny.
                if (IsAccessRead("popisHarmonogram"))
                    return popisHarmonogram;
                else
                    return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("popisHarmonogram"))
                    popisHarmonogram = value;
            }
        }

        /// <summary>
        /// ERidiciDokumentace_id
        /// </summary>
        public CYVETO.CYVETOFramework.DBGuid ERidiciDokumentace_id
        {
            get
            {
                // The guid property falls back to DBGuid.AccessDeny, the sentinel of its own
                // wrapper type.
                if (IsAccessRead("eRidiciDokumentace_id"))
                    return eRidiciDokumentace_id;
                else
                    return DBGuid.AccessDeny;
            }
            set
            {
                // A denied write leaves the guid unchanged, so ServerSave would store the previous
                // value.
                if (IsAccessWrite("eRidiciDokumentace_id"))
                    eRidiciDokumentace_id = value;
            }
        }
        #endregion
    }
}
