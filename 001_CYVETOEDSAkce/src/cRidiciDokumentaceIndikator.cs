/*
 * Holds one record of the _eRidiciDokumentaceIndikator object: five DBString fields, two DBDecimal
 * values, one DBDateTime and the DBGuid eRidiciDokumentace_id, each behind a property gated by the
 * base class's per-column read and write checks. ServerLoad reads them from row 0 of the loaded
 * dataset. ServerSave writes them into row 0 of the FillEmpty dataset before calling SaveDataSet,
 * and unlike the other two savers in this document it changes no cache version afterwards.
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
    public class cRidiciDokumentaceIndikator : cIsprofinCommunication
    {
		public cRidiciDokumentaceIndikator(DBGuid sId)
            : base(sId)
        {
        }

        public override string SQLObjectName
        {
            get { return "_eRidiciDokumentaceIndikator"; }
        }


        #region Properties
        /// <summary>
        /// Getters return the field only when IsAccessRead passes for the key, otherwise the type's
        /// AccessDeny value, and setters silently drop refused values. Each key equals both the
        /// field name and the column name, so all three must change together.
        /// </summary>
        DBString kodRadku;
        public DBString KodRadku
        {
            get
            {
                if (IsAccessRead("kodRadku"))
                    return kodRadku;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("kodRadku"))
                    kodRadku = value;
            }
        }


        DBString indikatorNazev;
        public DBString IndikatorNazev
        {
            get
            {
                if (IsAccessRead("indikatorNazev"))
                    return indikatorNazev;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("indikatorNazev"))
                    indikatorNazev = value;
            }
        }


        DBString indikatorTyp;
        public DBString IndikatorTyp
        {
            get
            {
                if (IsAccessRead("indikatorTyp"))
                    return indikatorTyp;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("indikatorTyp"))
                    indikatorTyp = value;
            }
        }


        DBString mernaJednotka;
        public DBString MernaJednotka
        {
            get
            {
                if (IsAccessRead("mernaJednotka"))
                    return mernaJednotka;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("mernaJednotka"))
                    mernaJednotka = value;
            }
        }


        DBString zdroj;
        public DBString Zdroj
        {
            get
            {
                if (IsAccessRead("zdroj"))
                    return zdroj;
                return DBString.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("zdroj"))
                    zdroj = value;
            }
        }


        /// <summary>
        /// vychoziHodnota and cilovaHodnota are DBDecimal. This class has no defaults method, so
        /// neither starts at 0 the way the amounts in cBilanceRoky do.
        /// </summary>
        DBDecimal vychoziHodnota;
        public DBDecimal VychoziHodnota
        {
            get
            {
                if (IsAccessRead("vychoziHodnota"))
                    return vychoziHodnota;
                return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("vychoziHodnota"))
                    vychoziHodnota = value;
            }
        }


        DBDecimal cilovaHodnota;
        public DBDecimal CilovaHodnota
        {
            get
            {
                if (IsAccessRead("cilovaHodnota"))
                    return cilovaHodnota;
                return DBDecimal.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("cilovaHodnota"))
                    cilovaHodnota = value;
            }
        }


        DBDateTime datumCiloveHodnoty;
        public DBDateTime DatumCiloveHodnoty
        {
            get
            {
                if (IsAccessRead("datumCiloveHodnoty"))
                    return datumCiloveHodnoty;
                return DBDateTime.AccessDeny;
            }
            set
            {
                if (IsAccessWrite("datumCiloveHodnoty"))
                    datumCiloveHodnoty = value;
            }
        }


        /// <summary>
        /// Stored exactly as given. Its column name echoes the SQL object name of
        /// cRidiciDokumentace, yet nothing in this class checks that the guid refers to such a
        /// record.
        /// </summary>
        DBGuid eRidiciDokumentace_id;
        public DBGuid ERidiciDokumentace_id
        {
            get
            {
                if( IsAccessRead( "eRidiciDokumentace_id" ) )
                    return eRidiciDokumentace_id;
                else
                    return DBGuid.AccessDeny;
            }
            set
            {
                if( IsAccessWrite( "eRidiciDokumentace_id" ) )
                    eRidiciDokumentace_id = value;
            }
        }
        #endregion

        /// <summary>
        /// Reads row 0 of the first table without checking the row count, so an id that returns no
        /// rows makes the Rows[0] lookup throw IndexOutOfRangeException before ID is set.
        /// </summary>
        public override void ServerLoad(string Guid)
        {
            DataSet ds = LoadDataset(Guid);

            // ID is taken from the row; each later column is converted to text and then cast to
            // its DB type.
            ID = ds.Tables[0].Rows[0]["id"].ToString();
            this.kodRadku = (DBString)ds.Tables[0].Rows[0]["kodRadku"].ToString();
            this.indikatorNazev = (DBString)ds.Tables[0].Rows[0]["indikatorNazev"].ToString();
            this.indikatorTyp = (DBString)ds.Tables[0].Rows[0]["indikatorTyp"].ToString();
			this.mernaJednotka = (DBString)ds.Tables[0].Rows[0]["mernaJednotka"].ToString();
            this.zdroj = (DBString)ds.Tables[0].Rows[0]["zdroj"].ToString();
            this.vychoziHodnota = (DBDecimal)ds.Tables[0].Rows[0]["vychoziHodnota"].ToString();
			this.cilovaHodnota = (DBDecimal)ds.Tables[0].Rows[0]["cilovaHodnota"].ToString();
			this.datumCiloveHodnoty = (DBDateTime)ds.Tables[0].Rows[0]["datumCiloveHodnoty"].ToString();
			this.eRidiciDokumentace_id = (DBGuid)ds.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
        }

        /// <summary>
        /// Writes the nine fields directly into row 0 of the FillEmpty dataset without assigning
        /// the id column, so the id in the saved row is whatever FillEmpty set.
        /// </summary>
        public override void ServerSave()
        {
            DataSetMain ds = FillEmpty();

            System.Data.DataRow rw = ds.Tables[0].Rows[0];
			rw["kodRadku"] = kodRadku.Value;
            rw["indikatorNazev"] = indikatorNazev.Value;
            rw["indikatorTyp"] = indikatorTyp.Value;
			rw["mernaJednotka"] = mernaJednotka.Value;
            rw["zdroj"] = zdroj.Value;
            rw["vychoziHodnota"] = vychoziHodnota.Value;
			rw["cilovaHodnota"] = cilovaHodnota.Value;
			rw["datumCiloveHodnoty"] = datumCiloveHodnoty.Value;
			rw["eRidiciDokumentace_id"] = eRidiciDokumentace_id.Value;
            
            // The save is the final step; no cache version is changed after it.
            this.SaveDataSet(ds);
        }
    }
}
