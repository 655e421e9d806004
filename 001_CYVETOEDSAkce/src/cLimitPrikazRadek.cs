/*
 * Maps one record of the SQL object "_eLimitPrikazRadek" to typed fields: fourteen value columns
 * and three Guid references. ServerLoad copies each column of the first row into the fields.
 * ServerSave copies the fields into the row from FillEmpty and saves it. Saving and
 * ServerHardDelete both finish with the CiselnikCacheCislaVerzi_Proxy.ZmenVerzi call for
 * "_eKodyRaLimityDD" that cBilance also makes. Properties wrap each field in the base class read
 * and write checks, and the class holds no child list.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using CYVETO.EDS;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// LoadDataset, FillEmpty, SaveDataSet, ID and the access checks used below come through
	/// cIsprofinAkceCommunication, which is a different base from the one cBilance uses.
	/// </summary>
	[Serializable()]
	public class cLimitPrikazRadek : cIsprofinAkceCommunication
	{
	    //pro pouziti kodu na serveru	
	#region deklarace

        private DBString kodRadku;
        private DBString nazevRadku;
        private DBString kodZdrojFin;
        private DBString nazevZdrojFin;
        private DBString formRadku;
        private DBString rpd;
        private DBString spolufinancovani;
        private DBString ucelovyZnak;
        /// <summary>
        /// Castka, Uvolneno and Celkem are stored as given; no code here keeps Celkem or Uvolneno
        /// consistent with Castka.
        /// </summary>
        private DBDecimal castka;
        private DBDateTime cerpatDo;
        private DBDecimal uvolneno;
        private DBDecimal celkem;
        private DBString poznamka;
        private DBInt poradiCerpani;
        
        /// <summary>
        /// Guid references held in columns of the same names and filled from each column's string
        /// form.
        /// </summary>
        private DBGuid eLimitPrikaz_id;
        private DBGuid eKodyRadku_id;
        private DBGuid eRidiciDokumentaceBilance_id;

	#endregion

	#region public konstruktor a dekonstruktor

        /// <summary>
        /// Passes the id to the base constructor; nothing is read until ServerLoad runs.
        /// </summary>
        public cLimitPrikazRadek(DBGuid sId) : base(sId) {}

	
	#endregion

	#region override

		public override string SQLObjectName
		{
			get { return "_eLimitPrikazRadek"; }
		}

		/// <summary>
		/// Expects at least one row: with an empty table Rows[0] throws, and with several rows only
		/// the first is read, unlike the exactly-one check in cBilance.
		/// </summary>
		public override void ServerLoad(string Guid) //ziskani obsahu z bd
		{
			DataSet ds;

            ds = LoadDataset(Guid);
			// ID comes from the row's "id" column here, not from the Guid argument as in cBilance.
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();

            // ToString turns a DBNull column into an empty string, and that string is what each DB
            // type's conversion receives, including the DBDecimal, DBDateTime and DBInt fields.
            kodRadku = ds.Tables[0].Rows[0]["kodRadku"].ToString();
            nazevRadku = ds.Tables[0].Rows[0]["nazevRadku"].ToString();
            kodZdrojFin = ds.Tables[0].Rows[0]["kodZdrojFin"].ToString();
            nazevZdrojFin = ds.Tables[0].Rows[0]["nazevZdrojFin"].ToString();
            formRadku = ds.Tables[0].Rows[0]["formRadku"].ToString();
            rpd = ds.Tables[0].Rows[0]["rpd"].ToString();
            spolufinancovani = ds.Tables[0].Rows[0]["spolufinancovani"].ToString();
            ucelovyZnak = ds.Tables[0].Rows[0]["ucelovyZnak"].ToString();
            castka = ds.Tables[0].Rows[0]["castka"].ToString();
            cerpatDo = ds.Tables[0].Rows[0]["cerpatDo"].ToString();
            uvolneno = ds.Tables[0].Rows[0]["uvolneno"].ToString();
            celkem = ds.Tables[0].Rows[0]["celkem"].ToString();
            poznamka = ds.Tables[0].Rows[0]["poznamka"].ToString();
            poradiCerpani = ds.Tables[0].Rows[0]["poradiCerpani"].ToString();
            eLimitPrikaz_id = ds.Tables[0].Rows[0]["eLimitPrikaz_id"].ToString();
            eKodyRadku_id = ds.Tables[0].Rows[0]["eKodyRadku_id"].ToString();
            eRidiciDokumentaceBilance_id = ds.Tables[0].Rows[0]["eRidiciDokumentaceBilance_id"].ToString();
		}

		/// <summary>
		/// Copies the raw fields into the row from FillEmpty; unlike cBilance it writes no "id"
		/// column and leaves that column to the prepared row.
		/// </summary>
		public override void ServerSave() //ulozeni do bd
		{
			DataSetMain ds=FillEmpty();
			DataRow dr=ds.Tables[0].Rows[0];

            dr["kodRadku"] = kodRadku.Value;
            dr["nazevRadku"] = nazevRadku.Value;
            dr["kodZdrojFin"] = kodZdrojFin.Value;
            dr["nazevZdrojFin"] = nazevZdrojFin.Value;
            dr["formRadku"] = formRadku.Value;
            dr["rpd"] = rpd.Value;
            dr["spolufinancovani"] = spolufinancovani.Value;
            dr["ucelovyZnak"] = ucelovyZnak.Value;
            dr["castka"] = castka.Value;
            dr["cerpatDo"] = cerpatDo.Value;
            dr["uvolneno"] = uvolneno.Value;
            dr["celkem"] = celkem.Value;
            dr["poznamka"] = poznamka.Value;
            dr["poradiCerpani"] = poradiCerpani.Value;
            dr["eLimitPrikaz_id"] = eLimitPrikaz_id.Value;
            dr["eKodyRadku_id"] = eKodyRadku_id.Value;
            dr["eRidiciDokumentaceBilance_id"] = eRidiciDokumentaceBilance_id.Value;

            SaveDataSet(ds);
            // The cache call comes only after SaveDataSet returns, so a save that throws skips it.
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
		}

        /// <summary>
        /// Hard delete through the base class followed by the same ZmenVerzi call, so saving and
        /// deleting a row both reach it.
        /// </summary>
        public override void ServerHardDelete(string guid)
        {
            base.ServerHardDelete(guid);
            CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
        }
	   
	#endregion

	#region get,set

        /// <summary>
        /// Each property returns the field on an allowed read and the type's AccessDeny value
        /// otherwise; a refused write is ignored without an exception, while ServerSave still
        /// stores the field as it stands.
        /// </summary>
        public DBString KodRadku
        {
            get { if (IsAccessRead("kodRadku")) return kodRadku; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("kodRadku")) kodRadku = value; }
        }

        public DBString NazevRadku
        {
            get { if (IsAccessRead("nazevRadku")) return nazevRadku; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("nazevRadku")) nazevRadku = value; }
        }

        public DBString KodZdrojFin
        {
            get { if (IsAccessRead("kodZdrojFin")) return kodZdrojFin; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("kodZdrojFin")) kodZdrojFin = value; }
        }

        public DBString NazevZdrojFin
        {
            get { if (IsAccessRead("nazevZdrojFin")) return nazevZdrojFin; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("nazevZdrojFin")) nazevZdrojFin = value; }
        }

        public DBString FormRadku
        {
            get { if (IsAccessRead("formRadku")) return formRadku; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("formRadku")) formRadku = value; }
        }

        public DBString Rpd
        {
            get { if (IsAccessRead("rpd")) return rpd; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("rpd")) rpd = value; }
        }

        public DBString Spolufinancovani
        {
            get { if (IsAccessRead("spolufinancovani")) return spolufinancovani; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("spolufinancovani")) spolufinancovani = value; }
        }

        public DBString UcelovyZnak
        {
            get { if (IsAccessRead("ucelovyZnak")) return ucelovyZnak; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("ucelovyZnak")) ucelovyZnak = value; }
        }

        public DBDecimal Castka
        {
            get { if (IsAccessRead("castka")) return castka; else return DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("castka")) castka = value; }
        }

        public DBDateTime CerpatDo
        {
            get { if (IsAccessRead("cerpatDo")) return cerpatDo; else return DBDateTime.AccessDeny; }
            set { if (IsAccessWrite("cerpatDo")) cerpatDo = value; }
        }

        public DBDecimal Uvolneno
        {
            get { if (IsAccessRead("uvolneno")) return uvolneno; else return DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("uvolneno")) uvolneno = value; }
        }

        public DBDecimal Celkem
        {
            get { if (IsAccessRead("celkem")) return celkem; else return DBDecimal.AccessDeny; }
            set { if (IsAccessWrite("celkem")) celkem = value; }
        }

        public DBString Poznamka
        {
            get { if (IsAccessRead("poznamka")) return poznamka; else return DBString.AccessDeny; }
            set { if (IsAccessWrite("poznamka")) poznamka = value; }
        }

        /// <summary>
        /// An integer column like the others; no ordering is enforced here.
        /// </summary>
        public DBInt PoradiCerpani
        {
            get { if (IsAccessRead("poradiCerpani")) return poradiCerpani; else return DBInt.AccessDeny; }
            set { if (IsAccessWrite("poradiCerpani")) poradiCerpani = value; }
        }

        public DBGuid ELimitPrikaz_id
        {
            get { if (IsAccessRead("eLimitPrikaz_id")) return eLimitPrikaz_id; else return DBGuid.AccessDeny; }
            set { if (IsAccessWrite("eLimitPrikaz_id")) eLimitPrikaz_id = value; }
        }

        public DBGuid EKodyRadku_id
        {
            get { if (IsAccessRead("eKodyRadku_id")) return eKodyRadku_id; else return DBGuid.AccessDeny; }
            set { if (IsAccessWrite("eKodyRadku_id")) eKodyRadku_id = value; }
        }

        public DBGuid ERidiciDokumentaceBilance_id
        {
            get { if (IsAccessRead("eRidiciDokumentaceBilance_id")) return eRidiciDokumentaceBilance_id; else return DBGuid.AccessDeny; }
            set { if (IsAccessWrite("eRidiciDokumentaceBilance_id")) eRidiciDokumentaceBilance_id = value; }
        }
	
	#endregion

	}
}
