/*
 * Loads, holds and saves one row of the _eRidiciDokumentaceBilance SQL object as typed DB cells.
 * ServerLoad fills every field from the first row of the dataset returned by LoadDataset.
 * ServerSave copies each field's Value into the row that FillEmpty supplies and hands it to
 * SaveDataSet. Each public property checks IsAccessRead or IsAccessWrite against the field's name.
 * A refused read returns the type's AccessDeny value, and a refused write is dropped without any
 * error. Saving and hard deleting both bump the cache version registered under "_eKodyRaLimityDD",
 * so anything versioned by that name sees the change.
 */
namespace CYVETO.EDS.Akce
{
	#region using

	using System;
	using System.Data;
	using CYVETO.CYVETOFramework;
	using CYVETO.Sys;
	using CYVETO.Sys.Data;
	using CYVETO.EDS.Base;
	using CYVETO.EDS.Ciselniky;

	#endregion

	#region Server

	/// <summary>
	/// Marked Serializable so that whole instances, with all the cell fields below, can be
	/// serialized together with their base state.
	/// </summary>
	[Serializable()]
	public class cRidiciDokumentaceBilance : CYVETO.EDS.Base.cIsprofinCommunication
	{
		#region DataMembers

		// Databumky
		DBString kodRadku;
		DBString nazevRadku;
		DBInt rok;
		/// <summary>
		/// The amount fields come in families. PredR_1, R_1, R, R1, PoR1 and Celkem each have a
		/// decimal amount, a ...Skutecne decimal and a ...Vyhovuje string. R2 to R5, PoR5 and PoR3
		/// have only the plain amount. castkaSkutecnostR is kept separately from castkaRSkutecne,
		/// and both are loaded and saved.
		/// </summary>
		DBDecimal castkaPredR_1;
		DBDecimal castkaPredR_1Skutecne;
		/// <summary>
		/// Although paired with decimals, the Vyhovuje fields are strings, and this class never
		/// derives them from the amounts; they hold whatever was loaded or assigned.
		/// </summary>
		DBString castkaPredR_1Vyhovuje;
		DBDecimal castkaR_1;
		DBDecimal castkaR_1Skutecne;
		DBString castkaR_1Vyhovuje;
		DBDecimal castkaR;
		DBDecimal castkaSkutecnostR;
		DBDecimal castkaRSkutecne;
		DBString castkaRVyhovuje;
		DBDecimal castkaR1;
		DBDecimal castkaR1Skutecne;
		DBString castkaR1Vyhovuje;
		DBDecimal castkaR2;
		DBDecimal castkaR3;
		DBDecimal castkaR4;
		DBDecimal castkaR5;
		DBDecimal castkaPoR5;
		DBDecimal castkaPoR3;
		DBDecimal castkaPoR1;
		DBDecimal castkaPoR1Skutecne;
		DBString castkaPoR1Vyhovuje;
		DBDecimal castkaCelkem;
		DBDecimal castkaCelkemSkutecne;
		DBString castkaCelkemVyhovuje;
		DBString zavaznost;
		/// <summary>
		/// minHodnota and maxHodnota are only loaded, saved and exposed; no code in this class
		/// compares any amount with them.
		/// </summary>
		DBDecimal minHodnota;
		DBDecimal maxHodnota;
		DBString rpd;
		DBString ucelovyZnak;
		DBString spolufinancovani;
		/// <summary>
		/// mena and kurz are stored as they are; no amount in this class is converted with kurz.
		/// </summary>
		DBString mena;
		DBDecimal kurz;
		DBString zobrazeniVKc;
		/// <summary>
		/// The three _id fields are parsed into DBGuid from the column's text in ServerLoad, and
		/// only their Value is written back in ServerSave.
		/// </summary>
		DBGuid eRidiciDokumentace_id;
		DBGuid eKodyRadku_id;
		DBGuid eBilance_id;
		#endregion

		#region Constructor
		/// <summary>
		/// Only passes sId to the base; every cell field keeps its default until ServerLoad or a
		/// property setter assigns it.
		/// </summary>
		public cRidiciDokumentaceBilance(DBGuid sId) : base(sId){
		}
		#endregion

		#region SQLObjectName
		/// <summary>
		/// Fixed object name for this entity; the column names used in ServerLoad, ServerSave and
		/// the access checks are all columns of this object.
		/// </summary>
		public override string SQLObjectName {
			get { return "_eRidiciDokumentaceBilance"; }
		}
		#endregion

		#region ServerLoad/ ServerSave
		/// <summary>
		/// Reads only Rows[0] of Tables[0], so a dataset with no rows makes the indexer throw
		/// before any field is set. Each column is turned into text with ToString and then
		/// explicitly converted to its DB type. A database null becomes an empty string before
		/// conversion, and its meaning depends on that type's conversion.
		/// </summary>
		public override void ServerLoad(string Guid) {
			DataSet ds = LoadDataset(Guid);
			// The ID comes from the "id" column as text, set before the data fields.
			ID = ds.Tables[0].Rows[0]["id"].ToString();
			kodRadku = (DBString)ds.Tables[0].Rows[0]["kodRadku"].ToString();
			nazevRadku = (DBString)ds.Tables[0].Rows[0]["nazevRadku"].ToString();
			// rok goes through text into DBInt, so its parsing follows DBInt's string conversion
			// rather than the column's numeric type.
			rok = (DBInt)ds.Tables[0].Rows[0]["rok"].ToString();
			castkaPredR_1 = (DBDecimal)ds.Tables[0].Rows[0]["castkaPredR_1"].ToString();
			castkaPredR_1Skutecne = (DBDecimal)ds.Tables[0].Rows[0]["castkaPredR_1Skutecne"].ToString();
			castkaPredR_1Vyhovuje = (DBString)ds.Tables[0].Rows[0]["castkaPredR_1Vyhovuje"].ToString();
			castkaR_1 = (DBDecimal)ds.Tables[0].Rows[0]["castkaR_1"].ToString();
			castkaR_1Skutecne = (DBDecimal)ds.Tables[0].Rows[0]["castkaR_1Skutecne"].ToString();
			castkaR_1Vyhovuje = (DBString)ds.Tables[0].Rows[0]["castkaR_1Vyhovuje"].ToString();
			castkaR = (DBDecimal)ds.Tables[0].Rows[0]["castkaR"].ToString();
			castkaSkutecnostR = (DBDecimal)ds.Tables[0].Rows[0]["castkaSkutecnostR"].ToString();
			castkaRSkutecne = (DBDecimal)ds.Tables[0].Rows[0]["castkaRSkutecne"].ToString();
			castkaRVyhovuje = (DBString)ds.Tables[0].Rows[0]["castkaRVyhovuje"].ToString();
			castkaR1 = (DBDecimal)ds.Tables[0].Rows[0]["castkaR1"].ToString();
			castkaR1Skutecne = (DBDecimal)ds.Tables[0].Rows[0]["castkaR1Skutecne"].ToString();
			castkaR1Vyhovuje = (DBString)ds.Tables[0].Rows[0]["castkaR1Vyhovuje"].ToString();
			castkaR2 = (DBDecimal)ds.Tables[0].Rows[0]["castkaR2"].ToString();
			castkaR3 = (DBDecimal)ds.Tables[0].Rows[0]["castkaR3"].ToString();
			castkaR4 = (DBDecimal)ds.Tables[0].Rows[0]["castkaR4"].ToString();
			castkaR5 = (DBDecimal)ds.Tables[0].Rows[0]["castkaR5"].ToString();
			castkaPoR5 = (DBDecimal)ds.Tables[0].Rows[0]["castkaPoR5"].ToString();
			castkaPoR3 = (DBDecimal)ds.Tables[0].Rows[0]["castkaPoR3"].ToString();
			castkaPoR1 = (DBDecimal)ds.Tables[0].Rows[0]["castkaPoR1"].ToString();
			castkaPoR1Skutecne = (DBDecimal)ds.Tables[0].Rows[0]["castkaPoR1Skutecne"].ToString();
			castkaPoR1Vyhovuje = (DBString)ds.Tables[0].Rows[0]["castkaPoR1Vyhovuje"].ToString();
			castkaCelkem = (DBDecimal)ds.Tables[0].Rows[0]["castkaCelkem"].ToString();
			castkaCelkemSkutecne = (DBDecimal)ds.Tables[0].Rows[0]["castkaCelkemSkutecne"].ToString();
			castkaCelkemVyhovuje = (DBString)ds.Tables[0].Rows[0]["castkaCelkemVyhovuje"].ToString();
			zavaznost = (DBString)ds.Tables[0].Rows[0]["zavaznost"].ToString();
			minHodnota = (DBDecimal)ds.Tables[0].Rows[0]["minHodnota"].ToString();
			maxHodnota = (DBDecimal)ds.Tables[0].Rows[0]["maxHodnota"].ToString();
			rpd = (DBString)ds.Tables[0].Rows[0]["rpd"].ToString();
			ucelovyZnak = (DBString)ds.Tables[0].Rows[0]["ucelovyZnak"].ToString();
			spolufinancovani = (DBString)ds.Tables[0].Rows[0]["spolufinancovani"].ToString();
			mena = (DBString)ds.Tables[0].Rows[0]["mena"].ToString();
			kurz = (DBDecimal)ds.Tables[0].Rows[0]["kurz"].ToString();
			zobrazeniVKc = (DBString)ds.Tables[0].Rows[0]["zobrazeniVKc"].ToString();
			// The GUID columns take the same route through text, so each relies on DBGuid's string
			// conversion.
			eRidiciDokumentace_id = (DBGuid)ds.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
			eKodyRadku_id = (DBGuid)ds.Tables[0].Rows[0]["eKodyRadku_id"].ToString();
			eBilance_id = (DBGuid)ds.Tables[0].Rows[0]["eBilance_id"].ToString();
		}

		/// <summary>
		/// Builds a fresh dataset through FillEmpty and fills its single row from the fields,
		/// whatever they currently hold, loaded or assigned. Each column name here must match the
		/// one read in ServerLoad, or the round trip loses that value.
		/// </summary>
		public override void ServerSave() {
			DataSetMain ds = FillEmpty();
			DataRow row= ds.Tables[0].Rows[0];
			// Writes the wrapped Value, not the cell object, so the dataset column receives the
			// plain stored value.
			row["kodRadku"]=kodRadku.Value;
			row["nazevRadku"]=nazevRadku.Value;
			row["rok"]=rok.Value;
			row["castkaPredR_1"]=castkaPredR_1.Value;
			row["castkaPredR_1Skutecne"]=castkaPredR_1Skutecne.Value;
			row["castkaPredR_1Vyhovuje"]=castkaPredR_1Vyhovuje.Value;
			row["castkaR_1"]=castkaR_1.Value;
			row["castkaR_1Skutecne"]=castkaR_1Skutecne.Value;
			row["castkaR_1Vyhovuje"]=castkaR_1Vyhovuje.Value;
			row["castkaR"]=castkaR.Value;
			row["castkaSkutecnostR"]=castkaSkutecnostR.Value;
			row["castkaRSkutecne"]=castkaRSkutecne.Value;
			row["castkaRVyhovuje"]=castkaRVyhovuje.Value;
			row["castkaR1"]=castkaR1.Value;
			row["castkaR1Skutecne"]=castkaR1Skutecne.Value;
			row["castkaR1Vyhovuje"]=castkaR1Vyhovuje.Value;
			row["castkaR2"]=castkaR2.Value;
			row["castkaR3"]=castkaR3.Value;
			row["castkaR4"]=castkaR4.Value;
			row["castkaR5"]=castkaR5.Value;
			row["castkaPoR5"]=castkaPoR5.Value;
			row["castkaPoR3"]=castkaPoR3.Value;
			row["castkaPoR1"]=castkaPoR1.Value;
			row["castkaPoR1Skutecne"]=castkaPoR1Skutecne.Value;
			row["castkaPoR1Vyhovuje"]=castkaPoR1Vyhovuje.Value;
			row["castkaCelkem"]=castkaCelkem.Value;
			row["castkaCelkemSkutecne"]=castkaCelkemSkutecne.Value;
			row["castkaCelkemVyhovuje"]=castkaCelkemVyhovuje.Value;
			row["zavaznost"]=zavaznost.Value;
			row["minHodnota"]=minHodnota.Value;
			row["maxHodnota"]=maxHodnota.Value;
			row["rpd"]=rpd.Value;
			row["ucelovyZnak"]=ucelovyZnak.Value;
			row["spolufinancovani"]=spolufinancovani.Value;
			row["mena"]=mena.Value;
			row["kurz"]=kurz.Value;
			row["zobrazeniVKc"]=zobrazeniVKc.Value;
			row["eRidiciDokumentace_id"]=eRidiciDokumentace_id.Value;
			row["eKodyRadku_id"]=eKodyRadku_id.Value;
			row["eBilance_id"]=eBilance_id.Value;
			// The save happens before the cache version bump. If SaveDataSet throws, the exception
			// propagates and the version is left unchanged.
			base.SaveDataSet(ds);
			// The cache key bumped here is "_eKodyRaLimityDD", not this class's SQLObjectName, so
			// that cached data is refreshed after each save of a row here.
			CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
		}

		/// <summary>
		/// Deletes through the base first and bumps the same cache version only afterwards. A
		/// failing delete therefore leaves the version as it was, mirroring ServerSave.
		/// </summary>
		public override void ServerHardDelete(string guid) 
		{
			base.ServerHardDelete(guid);
			CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
		}
		#endregion
	
		#region properties
		/// <summary>
		/// Every property follows this pattern. The read and write checks use the field name as the
		/// access key, and that name matches the column name. For example, if
		/// IsAccessWrite("kodRadku") is false, assigning KodRadku leaves kodRadku unchanged, and a
		/// later ServerSave writes the old value.
		/// </summary>
		public DBString KodRadku {
			get {
				if (this.IsAccessRead("kodRadku"))
					return kodRadku;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("kodRadku"))
					kodRadku = value;
			}
		}

		public DBString NazevRadku {
			get {
				if (this.IsAccessRead("nazevRadku"))
					return nazevRadku;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("nazevRadku"))
					nazevRadku = value;
			}
		}

		/// <summary>
		/// The gate matches the string properties, but a refused read returns DBInt.AccessDeny.
		/// Callers checking for the sentinel must compare against the one of each property's own
		/// type.
		/// </summary>
		public DBInt Rok {
			get {
				if (this.IsAccessRead("rok"))
					return rok;
				else 
					return DBInt.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("rok"))
					rok = value;
			}
		}

		public DBDecimal CastkaPredR_1 {
			get {
				if (this.IsAccessRead("castkaPredR_1"))
					return castkaPredR_1;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaPredR_1"))
					castkaPredR_1 = value;
			}
		}

		public DBDecimal CastkaPredR_1Skutecne {
			get {
				if (this.IsAccessRead("castkaPredR_1Skutecne"))
					return castkaPredR_1Skutecne;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaPredR_1Skutecne"))
					castkaPredR_1Skutecne = value;
			}
		}

		public DBString CastkaPredR_1Vyhovuje {
			get {
				if (this.IsAccessRead("castkaPredR_1Vyhovuje"))
					return castkaPredR_1Vyhovuje;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaPredR_1Vyhovuje"))
					castkaPredR_1Vyhovuje = value;
			}
		}

		public DBDecimal CastkaR_1 {
			get {
				if (this.IsAccessRead("castkaR_1"))
					return castkaR_1;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaR_1"))
					castkaR_1 = value;
			}
		}

		public DBDecimal CastkaR_1Skutecne {
			get {
				if (this.IsAccessRead("castkaR_1Skutecne"))
					return castkaR_1Skutecne;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaR_1Skutecne"))
					castkaR_1Skutecne = value;
			}
		}

		public DBString CastkaR_1Vyhovuje {
			get {
				if (this.IsAccessRead("castkaR_1Vyhovuje"))
					return castkaR_1Vyhovuje;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaR_1Vyhovuje"))
					castkaR_1Vyhovuje = value;
			}
		}

		public DBDecimal CastkaR {
			get {
				if (this.IsAccessRead("castkaR"))
					return castkaR;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaR"))
					castkaR = value;
			}
		}

		/// <summary>
		/// CastkaSkutecnostR and CastkaRSkutecne are separate fields with separate access keys, so
		/// a caller can be allowed one and refused the other.
		/// </summary>
		public DBDecimal CastkaSkutecnostR {
			get {
				if (this.IsAccessRead("castkaSkutecnostR"))
					return castkaSkutecnostR;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaSkutecnostR"))
					castkaSkutecnostR = value;
			}
		}

		public DBDecimal CastkaRSkutecne {
			get {
				if (this.IsAccessRead("castkaRSkutecne"))
					return castkaRSkutecne;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaRSkutecne"))
					castkaRSkutecne = value;
			}
		}

		/// <summary>
		/// Vyhovuje properties are gated on their own keys, independently of the amount they sit
		/// beside.
		/// </summary>
		public DBString CastkaRVyhovuje {
			get {
				if (this.IsAccessRead("castkaRVyhovuje"))
					return castkaRVyhovuje;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaRVyhovuje"))
					castkaRVyhovuje = value;
			}
		}

		public DBDecimal CastkaR1 {
			get {
				if (this.IsAccessRead("castkaR1"))
					return castkaR1;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaR1"))
					castkaR1 = value;
			}
		}

		public DBDecimal CastkaR1Skutecne {
			get {
				if (this.IsAccessRead("castkaR1Skutecne"))
					return castkaR1Skutecne;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaR1Skutecne"))
					castkaR1Skutecne = value;
			}
		}

		public DBString CastkaR1Vyhovuje {
			get {
				if (this.IsAccessRead("castkaR1Vyhovuje"))
					return castkaR1Vyhovuje;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaR1Vyhovuje"))
					castkaR1Vyhovuje = value;
			}
		}

		public DBDecimal CastkaR2 {
			get {
				if (this.IsAccessRead("castkaR2"))
					return castkaR2;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaR2"))
					castkaR2 = value;
			}
		}

		public DBDecimal CastkaR3 {
			get {
				if (this.IsAccessRead("castkaR3"))
					return castkaR3;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaR3"))
					castkaR3 = value;
			}
		}

		public DBDecimal CastkaR4 {
			get {
				if (this.IsAccessRead("castkaR4"))
					return castkaR4;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaR4"))
					castkaR4 = value;
			}
		}

		public DBDecimal CastkaR5 {
			get {
				if (this.IsAccessRead("castkaR5"))
					return castkaR5;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaR5"))
					castkaR5 = value;
			}
		}

		public DBDecimal CastkaPoR5 {
			get {
				if (this.IsAccessRead("castkaPoR5"))
					return castkaPoR5;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaPoR5"))
					castkaPoR5 = value;
			}
		}

		public DBDecimal CastkaPoR3 {
			get {
				if (this.IsAccessRead("castkaPoR3"))
					return castkaPoR3;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaPoR3"))
					castkaPoR3 = value;
			}
		}

		public DBDecimal CastkaPoR1 {
			get {
				if (this.IsAccessRead("castkaPoR1"))
					return castkaPoR1;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaPoR1"))
					castkaPoR1 = value;
			}
		}

		public DBDecimal CastkaPoR1Skutecne {
			get {
				if (this.IsAccessRead("castkaPoR1Skutecne"))
					return castkaPoR1Skutecne;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaPoR1Skutecne"))
					castkaPoR1Skutecne = value;
			}
		}

		public DBString CastkaPoR1Vyhovuje {
			get {
				if (this.IsAccessRead("castkaPoR1Vyhovuje"))
					return castkaPoR1Vyhovuje;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaPoR1Vyhovuje"))
					castkaPoR1Vyhovuje = value;
			}
		}

		public DBDecimal CastkaCelkem {
			get {
				if (this.IsAccessRead("castkaCelkem"))
					return castkaCelkem;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaCelkem"))
					castkaCelkem = value;
			}
		}

		public DBDecimal CastkaCelkemSkutecne {
			get {
				if (this.IsAccessRead("castkaCelkemSkutecne"))
					return castkaCelkemSkutecne;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaCelkemSkutecne"))
					castkaCelkemSkutecne = value;
			}
		}

		public DBString CastkaCelkemVyhovuje {
			get {
				if (this.IsAccessRead("castkaCelkemVyhovuje"))
					return castkaCelkemVyhovuje;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("castkaCelkemVyhovuje"))
					castkaCelkemVyhovuje = value;
			}
		}

		public DBString Zavaznost {
			get {
				if (this.IsAccessRead("zavaznost"))
					return zavaznost;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("zavaznost"))
					zavaznost = value;
			}
		}

		/// <summary>
		/// MinHodnota and MaxHodnota are set independently. Neither setter checks that the minimum
		/// stays below the maximum.
		/// </summary>
		public DBDecimal MinHodnota {
			get {
				if (this.IsAccessRead("minHodnota"))
					return minHodnota;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("minHodnota"))
					minHodnota = value;
			}
		}

		public DBDecimal MaxHodnota {
			get {
				if (this.IsAccessRead("maxHodnota"))
					return maxHodnota;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("maxHodnota"))
					maxHodnota = value;
			}
		}

		public DBString Rpd {
			get {
				if (this.IsAccessRead("rpd"))
					return rpd;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("rpd"))
					rpd = value;
			}
		}

		public DBString UcelovyZnak {
			get {
				if (this.IsAccessRead("ucelovyZnak"))
					return ucelovyZnak;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("ucelovyZnak"))
					ucelovyZnak = value;
			}
		}

		public DBString Spolufinancovani {
			get {
				if (this.IsAccessRead("spolufinancovani"))
					return spolufinancovani;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("spolufinancovani"))
					spolufinancovani = value;
			}
		}

		public DBString Mena {
			get {
				if (this.IsAccessRead("mena"))
					return mena;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("mena"))
					mena = value;
			}
		}

		/// <summary>
		/// Setting Kurz changes only the stored decimal; amounts keep their stored values.
		/// </summary>
		public DBDecimal Kurz {
			get {
				if (this.IsAccessRead("kurz"))
					return kurz;
				else 
					return DBDecimal.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("kurz"))
					kurz = value;
			}
		}

		public DBString ZobrazeniVKc {
			get {
				if (this.IsAccessRead("zobrazeniVKc"))
					return zobrazeniVKc;
				else 
					return DBString.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("zobrazeniVKc"))
					zobrazeniVKc = value;
			}
		}

		/// <summary>
		/// The access key, the field name and the column name in ServerLoad and ServerSave are the
		/// same string. Renaming one means updating all of them.
		/// </summary>
		public DBGuid ERidiciDokumentace_id {
			get {
				if (this.IsAccessRead("eRidiciDokumentace_id"))
					return eRidiciDokumentace_id;
				else 
					return DBGuid.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("eRidiciDokumentace_id"))
					eRidiciDokumentace_id = value;
			}
		}

		public DBGuid EKodyRadku_id {
			get {
				if (this.IsAccessRead("eKodyRadku_id"))
					return eKodyRadku_id;
				else 
					return DBGuid.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("eKodyRadku_id"))
					eKodyRadku_id = value;
			}
		}

		/// <summary>
		/// Last of the gated properties; as with the others, a refused set is silently ignored and
		/// a refused get returns DBGuid.AccessDeny.
		/// </summary>
		public DBGuid EBilance_id {
			get {
				if (this.IsAccessRead("eBilance_id"))
					return eBilance_id;
				else 
					return DBGuid.AccessDeny;
			}
			set {
				if (this.IsAccessWrite("eBilance_id"))
					eBilance_id = value;
			}
		}
		#endregion
	}
	#endregion
}
