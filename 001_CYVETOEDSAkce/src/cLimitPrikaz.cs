/*
 * Holds one record of the database object "_eLimitPrikaz" as typed private fields, one per column.
 * ServerLoad fills every field from the first row of the dataset that the base class's LoadDataset
 * returns. ServerSave copies the fields back into the empty row from FillEmpty and passes it to
 * SaveDataSet. Public properties wrap each field in per-column read and write access checks. After
 * a save or a hard delete, the class calls ZmenVerzi on CiselnikCacheCislaVerzi_Proxy with the key
 * "_eKodyRaLimityDD".
 */
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Akce
{
	/// <summary>
	/// The Serializable attribute lets the runtime's serializers copy instances, private fields
	/// included, so any field type added later must also be serializable or serialization will
	/// throw.
	/// </summary>
	[System.Serializable]
	public class cLimitPrikaz : CYVETO.EDS.Base.cIsprofinAkceCommunication
	{
		#region vlastni promenne
		/// <summary>
		/// Each private field mirrors the database column whose name is spelled exactly like the
		/// field, for example "cisloJendaci". That same string appears in ServerLoad, in ServerSave
		/// and in the property's access checks, so renaming a field means changing all four places
		/// together.
		/// </summary>
		private DBString			cisloJendaci;
		/// <summary>
		/// poradi and rok are the only integer fields; like every other field they are loaded from
		/// the column's text, not its raw value.
		/// </summary>
		private DBInt				poradi;
		private DBInt				rok;
		private DBString			cisloEDS;
		private DBString			nazevProjektu;
		private DBString			naVrubKodBanky;
		private DBString			naVrubNazevBanky;
		private DBString			naVrubBankovniUcet;
		private DBString			obchodniJmeno;
		private DBString			ic;
		private DBString			dic;
		private DBString			jmeno;
		private DBString			prijmeni;
		private DBString			ucastnikTitulPred;
		private DBString			ucastnikTitulZa;
		private DBString			rodneCislo;
		private DBString			icZahranici;
		private DBString			prijemceKodBanky;
		private DBString			prijemceNazevBanky;
		private DBString			prijemceBankovniUcet;
		private DBString			prijemceIban;
		private DBString			prijemceSwift;
		private DBString			variabilniSymbol;
		private DBString			konstantniSymbol;
		private DBString			specifickySymbol;
		private DBString			ulice;
		private DBString			cisloPopisne;
		private DBString			cisloEvidencni;
		private DBString			cisloOrientacni;
		private DBString			obec;
		private DBString			dorucovaciPosta;
		private DBString			psc;
		private DBString			stat;
		private DBString			kontaktUcastnika;
		private DBString			telefonUcastnika;
		private DBString			emailUcastnika;
		private DBString			statutarUcastnika;
		private DBString			vypracoval;
		private DBString			vypracovalTelefon;
		private DBString			vypracovalEmail;
		private DBString			utvar;
		private DBString			poskytovatel;
		private DBString			schvalil;
		private DBString			schvalilFunkce;
		/// <summary>
		/// The three date fields are loaded from the text form of their columns and are written
		/// back through their Value.
		/// </summary>
		private DBDateTime			datumSchvaleniRD;
		private DBDateTime			datumUlozeni;
		private DBDateTime			datumSchvaleni;
		private DBString			poznamkaPokynySpravce;
		/// <summary>
		/// limit is the only boolean field; it round-trips through the "limit" column.
		/// </summary>
		private DBBool				limit;
		/// <summary>
		/// eProjekt_id is the only identifier field besides the inherited ID, and it is saved
		/// through its Value like the rest.
		/// </summary>
		private DBGuid				eProjekt_id;
		#endregion

		#region konstruktor a nastaveni
		/// <summary>
		/// The constructor only hands the identifier to the base class and sets no field itself.
		/// The fields get their values from ServerLoad or from the property setters.
		/// </summary>
		public cLimitPrikaz(DBGuid sId) : base(sId)
		{}
		
		/// <summary>
		/// Overrides the base member to return the fixed object name "_eLimitPrikaz", which differs
		/// from the "_eKodyRaLimityDD" key passed to ZmenVerzi.
		/// </summary>
		public override string SQLObjectName
		{get {return "_eLimitPrikaz";}}
		#endregion

		#region server


		/// <summary>
		/// Loads the dataset for Guid and reads only Tables[0].Rows[0], ignoring any further rows.
		/// If the table is empty, indexing Rows[0] throws IndexOutOfRangeException. A column name
		/// missing from the row makes the DataRow indexer throw ArgumentException, and the fields
		/// assigned before that point keep their new values. This method bypasses the property
		/// access checks and writes the fields directly.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			// The whole load depends on the first table of this dataset; every line below indexes
			// into it again rather than caching the row.
			DataSet ds = LoadDataset( Guid );
			// The identifier is taken from the "id" column as text and assigned to the inherited
			// ID, so the loaded object takes the stored id.
			this.ID = ds.Tables[0].Rows[0]["id"].ToString();
			// Every value goes through ToString before the explicit conversion, so a database NULL
			// (DBNull) arrives as an empty string rather than as null. How that empty text is
			// interpreted is left to the DB type's conversion from string.
			cisloJendaci = (DBString)ds.Tables[0].Rows[0]["cisloJendaci"].ToString();
			// An integer column holding 5 becomes the text "5" here, and DBInt's explicit
			// conversion from string turns that text back into a value.
			poradi = (DBInt)ds.Tables[0].Rows[0]["poradi"].ToString();
			rok = (DBInt)ds.Tables[0].Rows[0]["rok"].ToString();
			cisloEDS = (DBString)ds.Tables[0].Rows[0]["cisloEDS"].ToString();
			nazevProjektu = (DBString)ds.Tables[0].Rows[0]["nazevProjektu"].ToString();
			naVrubKodBanky = (DBString)ds.Tables[0].Rows[0]["naVrubKodBanky"].ToString();
			naVrubNazevBanky = (DBString)ds.Tables[0].Rows[0]["naVrubNazevBanky"].ToString();
			naVrubBankovniUcet = (DBString)ds.Tables[0].Rows[0]["naVrubBankovniUcet"].ToString();
			obchodniJmeno = (DBString)ds.Tables[0].Rows[0]["obchodniJmeno"].ToString();
			ic = (DBString)ds.Tables[0].Rows[0]["ic"].ToString();
			dic = (DBString)ds.Tables[0].Rows[0]["dic"].ToString();
			jmeno = (DBString)ds.Tables[0].Rows[0]["jmeno"].ToString();
			prijmeni = (DBString)ds.Tables[0].Rows[0]["prijmeni"].ToString();
			ucastnikTitulPred = (DBString)ds.Tables[0].Rows[0]["ucastnikTitulPred"].ToString();
			ucastnikTitulZa = (DBString)ds.Tables[0].Rows[0]["ucastnikTitulZa"].ToString();
			rodneCislo = (DBString)ds.Tables[0].Rows[0]["rodneCislo"].ToString();
			icZahranici = (DBString)ds.Tables[0].Rows[0]["icZahranici"].ToString();
			prijemceKodBanky = (DBString)ds.Tables[0].Rows[0]["prijemceKodBanky"].ToString();
			prijemceNazevBanky = (DBString)ds.Tables[0].Rows[0]["prijemceNazevBanky"].ToString();
			prijemceBankovniUcet = (DBString)ds.Tables[0].Rows[0]["prijemceBankovniUcet"].ToString();
			prijemceIban = (DBString)ds.Tables[0].Rows[0]["prijemceIban"].ToString();
			prijemceSwift = (DBString)ds.Tables[0].Rows[0]["prijemceSwift"].ToString();
			variabilniSymbol = (DBString)ds.Tables[0].Rows[0]["variabilniSymbol"].ToString();
			konstantniSymbol = (DBString)ds.Tables[0].Rows[0]["konstantniSymbol"].ToString();
			specifickySymbol = (DBString)ds.Tables[0].Rows[0]["specifickySymbol"].ToString();
			ulice = (DBString)ds.Tables[0].Rows[0]["ulice"].ToString();
			cisloPopisne = (DBString)ds.Tables[0].Rows[0]["cisloPopisne"].ToString();
			cisloEvidencni = (DBString)ds.Tables[0].Rows[0]["cisloEvidencni"].ToString();
			cisloOrientacni = (DBString)ds.Tables[0].Rows[0]["cisloOrientacni"].ToString();
			obec = (DBString)ds.Tables[0].Rows[0]["obec"].ToString();
			dorucovaciPosta = (DBString)ds.Tables[0].Rows[0]["dorucovaciPosta"].ToString();
			psc = (DBString)ds.Tables[0].Rows[0]["psc"].ToString();
			stat = (DBString)ds.Tables[0].Rows[0]["stat"].ToString();
			kontaktUcastnika = (DBString)ds.Tables[0].Rows[0]["kontaktUcastnika"].ToString();
			telefonUcastnika = (DBString)ds.Tables[0].Rows[0]["telefonUcastnika"].ToString();
			emailUcastnika = (DBString)ds.Tables[0].Rows[0]["emailUcastnika"].ToString();
			statutarUcastnika = (DBString)ds.Tables[0].Rows[0]["statutarUcastnika"].ToString();
			vypracoval = (DBString)ds.Tables[0].Rows[0]["vypracoval"].ToString();
			vypracovalTelefon = (DBString)ds.Tables[0].Rows[0]["vypracovalTelefon"].ToString();
			vypracovalEmail = (DBString)ds.Tables[0].Rows[0]["vypracovalEmail"].ToString();
			utvar = (DBString)ds.Tables[0].Rows[0]["utvar"].ToString();
			poskytovatel = (DBString)ds.Tables[0].Rows[0]["poskytovatel"].ToString();
			schvalil = (DBString)ds.Tables[0].Rows[0]["schvalil"].ToString();
			schvalilFunkce = (DBString)ds.Tables[0].Rows[0]["schvalilFunkce"].ToString();
			// DateTime.ToString() formats with the current culture, so the text handed to the
			// DBDateTime conversion depends on the thread's culture settings.
			datumSchvaleniRD = (DBDateTime)ds.Tables[0].Rows[0]["datumSchvaleniRD"].ToString();
			datumUlozeni = (DBDateTime)ds.Tables[0].Rows[0]["datumUlozeni"].ToString();
			datumSchvaleni = (DBDateTime)ds.Tables[0].Rows[0]["datumSchvaleni"].ToString();
			poznamkaPokynySpravce = (DBString)ds.Tables[0].Rows[0]["poznamkaPokynySpravce"].ToString();
			// A boolean column becomes "True" or "False" through ToString, and NULL becomes "",
			// before the DBBool conversion receives it.
			limit = (DBBool)ds.Tables[0].Rows[0]["limit"].ToString();
			// The project identifier arrives as the Guid's string form and is converted to DBGuid
			// from that text.
			eProjekt_id = (DBGuid)ds.Tables[0].Rows[0]["eProjekt_id"].ToString();
        }

		/// <summary>
		/// Builds the row to store by calling FillEmpty, copies each field's Value into the
		/// matching column and hands the dataset to SaveDataSet. The version change runs last. Like
		/// ServerLoad, this method reads the fields directly and skips the property access checks.
		/// </summary>
		public override void ServerSave()
		{
			// FillEmpty supplies the dataset whose first row is filled below. This method relies
			// on that row existing, and Rows[0] throws IndexOutOfRangeException if it does not.
			CYVETO.Sys.Data.DataSetMain ds = FillEmpty();
			// All column writes go to this one row, so the save covers a single record.
			System.Data.DataRow dr = ds.Tables[0].Rows[0];
			// Columns receive each wrapper's Value rather than the wrapper itself. The "id" column
			// is never assigned in this method, so whatever FillEmpty placed in the row is what
			// gets saved for it.
			dr["cisloJendaci"] = cisloJendaci.Value;
			// poradi and rok are stored from their DBInt values without the text round trip used
			// in ServerLoad.
			dr["poradi"] = poradi.Value;
			dr["rok"] = rok.Value;
			dr["cisloEDS"] = cisloEDS.Value;
			dr["nazevProjektu"] = nazevProjektu.Value;
			dr["naVrubKodBanky"] = naVrubKodBanky.Value;
			dr["naVrubNazevBanky"] = naVrubNazevBanky.Value;
			dr["naVrubBankovniUcet"] = naVrubBankovniUcet.Value;
			dr["obchodniJmeno"] = obchodniJmeno.Value;
			dr["ic"] = ic.Value;
			dr["dic"] = dic.Value;
			dr["jmeno"] = jmeno.Value;
			dr["prijmeni"] = prijmeni.Value;
			dr["ucastnikTitulPred"] = ucastnikTitulPred.Value;
			dr["ucastnikTitulZa"] = ucastnikTitulZa.Value;
			dr["rodneCislo"] = rodneCislo.Value;
			dr["icZahranici"] = icZahranici.Value;
			dr["prijemceKodBanky"] = prijemceKodBanky.Value;
			dr["prijemceNazevBanky"] = prijemceNazevBanky.Value;
			dr["prijemceBankovniUcet"] = prijemceBankovniUcet.Value;
			dr["prijemceIban"] = prijemceIban.Value;
			dr["prijemceSwift"] = prijemceSwift.Value;
			dr["variabilniSymbol"] = variabilniSymbol.Value;
			dr["konstantniSymbol"] = konstantniSymbol.Value;
			dr["specifickySymbol"] = specifickySymbol.Value;
			dr["ulice"] = ulice.Value;
			dr["cisloPopisne"] = cisloPopisne.Value;
			dr["cisloEvidencni"] = cisloEvidencni.Value;
			dr["cisloOrientacni"] = cisloOrientacni.Value;
			dr["obec"] = obec.Value;
			dr["dorucovaciPosta"] = dorucovaciPosta.Value;
			dr["psc"] = psc.Value;
			dr["stat"] = stat.Value;
			dr["kontaktUcastnika"] = kontaktUcastnika.Value;
			dr["telefonUcastnika"] = telefonUcastnika.Value;
			dr["emailUcastnika"] = emailUcastnika.Value;
			dr["statutarUcastnika"] = statutarUcastnika.Value;
			dr["vypracoval"] = vypracoval.Value;
			dr["vypracovalTelefon"] = vypracovalTelefon.Value;
			dr["vypracovalEmail"] = vypracovalEmail.Value;
			dr["utvar"] = utvar.Value;
			dr["poskytovatel"] = poskytovatel.Value;
			dr["schvalil"] = schvalil.Value;
			dr["schvalilFunkce"] = schvalilFunkce.Value;
			// Dates are stored from their Value directly, so no culture formatting applies on the
			// save path, unlike the load path.
			dr["datumSchvaleniRD"] = datumSchvaleniRD.Value;
			dr["datumUlozeni"] = datumUlozeni.Value;
			dr["datumSchvaleni"] = datumSchvaleni.Value;
			dr["poznamkaPokynySpravce"] = poznamkaPokynySpravce.Value;
			// The boolean limit and the project identifier below are written the same way as the
			// string columns.
			dr["limit"] = limit.Value;
			dr["eProjekt_id"] = eProjekt_id.Value;
			// SaveDataSet persists the filled row. If it throws, the ZmenVerzi call after it does
			// not run.
			SaveDataSet(ds);
			
			// Runs only after SaveDataSet has returned. It passes the same "_eKodyRaLimityDD" key
			// used in ServerHardDelete, so both ways of changing this data end with the same call.
			CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
		}

		/// <summary>
		/// Deletes through the base implementation first and only then calls ZmenVerzi. An
		/// exception from the base delete therefore skips the version change.
		/// </summary>
		public override void ServerHardDelete(string guid)
		{
			// The base class performs the actual deletion for this guid; this override adds
			// nothing before it.
			base.ServerHardDelete(guid);
			
			// Same key and same call as at the end of ServerSave.
			CYVETO.CYVETOFramework.CiselnikCacheCislaVerzi_Proxy.ZmenVerzi("_eKodyRaLimityDD");
		}
		#endregion

		#region properties
		/// <summary>
		/// Every property follows this pattern, keyed by the lowercase column name. The getter
		/// returns the field only when IsAccessRead allows it and otherwise returns the type's
		/// AccessDeny value.
		/// </summary>
		public DBString CisloJendaci
		{
			get 
			{
				if (this.IsAccessRead("cisloJendaci")) return cisloJendaci;
				else return DBString.AccessDeny;
			}
			// A denied write is silently dropped: no exception is raised and the field keeps its
			// old value, so a caller cannot tell from the setter whether the assignment took
			// effect.
			set 
			{
				if (this.IsAccessWrite("cisloJendaci")) cisloJendaci = value;
			}
		}
		/// <summary>
		/// Integer properties return DBInt.AccessDeny on a denied read, so each property's denial
		/// value matches its own field type.
		/// </summary>
		public DBInt Poradi
		{
			get 
			{
				if (this.IsAccessRead("poradi")) return poradi;
				else return DBInt.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("poradi")) poradi = value;
			}
		}
		public DBInt Rok
		{
			get 
			{
				if (this.IsAccessRead("rok")) return rok;
				else return DBInt.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("rok")) rok = value;
			}
		}
		public DBString CisloEDS
		{
			get 
			{
				if (this.IsAccessRead("cisloEDS")) return cisloEDS;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("cisloEDS")) cisloEDS = value;
			}
		}
		public DBString NazevProjektu
		{
			get 
			{
				if (this.IsAccessRead("nazevProjektu")) return nazevProjektu;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("nazevProjektu")) nazevProjektu = value;
			}
		}
		public DBString NaVrubKodBanky
		{
			get 
			{
				if (this.IsAccessRead("naVrubKodBanky")) return naVrubKodBanky;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("naVrubKodBanky")) naVrubKodBanky = value;
			}
		}
		public DBString NaVrubNazevBanky
		{
			get 
			{
				if (this.IsAccessRead("naVrubNazevBanky")) return naVrubNazevBanky;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("naVrubNazevBanky")) naVrubNazevBanky = value;
			}
		}
		public DBString NaVrubBankovniUcet
		{
			get 
			{
				if (this.IsAccessRead("naVrubBankovniUcet")) return naVrubBankovniUcet;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("naVrubBankovniUcet")) naVrubBankovniUcet = value;
			}
		}
		public DBString ObchodniJmeno
		{
			get 
			{
				if (this.IsAccessRead("obchodniJmeno")) return obchodniJmeno;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("obchodniJmeno")) obchodniJmeno = value;
			}
		}
		/// <summary>
		/// The access key is "ic" in lowercase even though the property is Ic; the key must match
		/// the column name, not the property name.
		/// </summary>
		public DBString Ic
		{
			get 
			{
				if (this.IsAccessRead("ic")) return ic;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("ic")) ic = value;
			}
		}
		public DBString Dic
		{
			get 
			{
				if (this.IsAccessRead("dic")) return dic;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("dic")) dic = value;
			}
		}
		public DBString Jmeno
		{
			get 
			{
				if (this.IsAccessRead("jmeno")) return jmeno;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("jmeno")) jmeno = value;
			}
		}
		public DBString Prijmeni
		{
			get 
			{
				if (this.IsAccessRead("prijmeni")) return prijmeni;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("prijmeni")) prijmeni = value;
			}
		}
		public DBString UcastnikTitulPred
		{
			get 
			{
				if (this.IsAccessRead("ucastnikTitulPred")) return ucastnikTitulPred;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("ucastnikTitulPred")) ucastnikTitulPred = value;
			}
		}
		public DBString UcastnikTitulZa
		{
			get 
			{
				if (this.IsAccessRead("ucastnikTitulZa")) return ucastnikTitulZa;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("ucastnikTitulZa")) ucastnikTitulZa = value;
			}
		}
		public DBString RodneCislo
		{
			get 
			{
				if (this.IsAccessRead("rodneCislo")) return rodneCislo;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("rodneCislo")) rodneCislo = value;
			}
		}
		public DBString IcZahranici
		{
			get 
			{
				if (this.IsAccessRead("icZahranici")) return icZahranici;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("icZahranici")) icZahranici = value;
			}
		}
		public DBString PrijemceKodBanky
		{
			get 
			{
				if (this.IsAccessRead("prijemceKodBanky")) return prijemceKodBanky;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("prijemceKodBanky")) prijemceKodBanky = value;
			}
		}
		public DBString PrijemceNazevBanky
		{
			get 
			{
				if (this.IsAccessRead("prijemceNazevBanky")) return prijemceNazevBanky;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("prijemceNazevBanky")) prijemceNazevBanky = value;
			}
		}
		public DBString PrijemceBankovniUcet
		{
			get 
			{
				if (this.IsAccessRead("prijemceBankovniUcet")) return prijemceBankovniUcet;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("prijemceBankovniUcet")) prijemceBankovniUcet = value;
			}
		}
		/// <summary>
		/// The setter stores the value as given, with no format check, once IsAccessWrite passes.
		/// </summary>
		public DBString PrijemceIban
		{
			get 
			{
				if (this.IsAccessRead("prijemceIban")) return prijemceIban;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("prijemceIban")) prijemceIban = value;
			}
		}
		public DBString PrijemceSwift
		{
			get 
			{
				if (this.IsAccessRead("prijemceSwift")) return prijemceSwift;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("prijemceSwift")) prijemceSwift = value;
			}
		}
		public DBString VariabilniSymbol
		{
			get 
			{
				if (this.IsAccessRead("variabilniSymbol")) return variabilniSymbol;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("variabilniSymbol")) variabilniSymbol = value;
			}
		}
		public DBString KonstantniSymbol
		{
			get 
			{
				if (this.IsAccessRead("konstantniSymbol")) return konstantniSymbol;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("konstantniSymbol")) konstantniSymbol = value;
			}
		}
		public DBString SpecifickySymbol
		{
			get 
			{
				if (this.IsAccessRead("specifickySymbol")) return specifickySymbol;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("specifickySymbol")) specifickySymbol = value;
			}
		}
		public DBString Ulice
		{
			get 
			{
				if (this.IsAccessRead("ulice")) return ulice;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("ulice")) ulice = value;
			}
		}
		public DBString CisloPopisne
		{
			get 
			{
				if (this.IsAccessRead("cisloPopisne")) return cisloPopisne;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("cisloPopisne")) cisloPopisne = value;
			}
		}
		public DBString CisloEvidencni
		{
			get 
			{
				if (this.IsAccessRead("cisloEvidencni")) return cisloEvidencni;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("cisloEvidencni")) cisloEvidencni = value;
			}
		}
		public DBString CisloOrientacni
		{
			get 
			{
				if (this.IsAccessRead("cisloOrientacni")) return cisloOrientacni;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("cisloOrientacni")) cisloOrientacni = value;
			}
		}
		public DBString Obec
		{
			get 
			{
				if (this.IsAccessRead("obec")) return obec;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("obec")) obec = value;
			}
		}
		public DBString DorucovaciPosta
		{
			get 
			{
				if (this.IsAccessRead("dorucovaciPosta")) return dorucovaciPosta;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("dorucovaciPosta")) dorucovaciPosta = value;
			}
		}
		public DBString Psc
		{
			get 
			{
				if (this.IsAccessRead("psc")) return psc;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("psc")) psc = value;
			}
		}
		public DBString Stat
		{
			get 
			{
				if (this.IsAccessRead("stat")) return stat;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("stat")) stat = value;
			}
		}
		public DBString KontaktUcastnika
		{
			get 
			{
				if (this.IsAccessRead("kontaktUcastnika")) return kontaktUcastnika;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("kontaktUcastnika")) kontaktUcastnika = value;
			}
		}
		public DBString TelefonUcastnika
		{
			get 
			{
				if (this.IsAccessRead("telefonUcastnika")) return telefonUcastnika;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("telefonUcastnika")) telefonUcastnika = value;
			}
		}
		public DBString EmailUcastnika
		{
			get 
			{
				if (this.IsAccessRead("emailUcastnika")) return emailUcastnika;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("emailUcastnika")) emailUcastnika = value;
			}
		}
		public DBString StatutarUcastnika
		{
			get 
			{
				if (this.IsAccessRead("statutarUcastnika")) return statutarUcastnika;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("statutarUcastnika")) statutarUcastnika = value;
			}
		}
		public DBString Vypracoval
		{
			get 
			{
				if (this.IsAccessRead("vypracoval")) return vypracoval;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("vypracoval")) vypracoval = value;
			}
		}
		public DBString VypracovalTelefon
		{
			get 
			{
				if (this.IsAccessRead("vypracovalTelefon")) return vypracovalTelefon;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("vypracovalTelefon")) vypracovalTelefon = value;
			}
		}
		public DBString VypracovalEmail
		{
			get 
			{
				if (this.IsAccessRead("vypracovalEmail")) return vypracovalEmail;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("vypracovalEmail")) vypracovalEmail = value;
			}
		}
		public DBString Utvar
		{
			get 
			{
				if (this.IsAccessRead("utvar")) return utvar;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("utvar")) utvar = value;
			}
		}
		public DBString Poskytovatel
		{
			get 
			{
				if (this.IsAccessRead("poskytovatel")) return poskytovatel;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("poskytovatel")) poskytovatel = value;
			}
		}
		public DBString Schvalil
		{
			get 
			{
				if (this.IsAccessRead("schvalil")) return schvalil;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("schvalil")) schvalil = value;
			}
		}
		public DBString SchvalilFunkce
		{
			get 
			{
				if (this.IsAccessRead("schvalilFunkce")) return schvalilFunkce;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("schvalilFunkce")) schvalilFunkce = value;
			}
		}
		/// <summary>
		/// Date properties return DBDateTime.AccessDeny when the read check on their column fails.
		/// </summary>
		public DBDateTime DatumSchvaleniRD
		{
			get 
			{
				if (this.IsAccessRead("datumSchvaleniRD")) return datumSchvaleniRD;
				else return DBDateTime.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("datumSchvaleniRD")) datumSchvaleniRD = value;
			}
		}
		public DBDateTime DatumUlozeni
		{
			get 
			{
				if (this.IsAccessRead("datumUlozeni")) return datumUlozeni;
				else return DBDateTime.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("datumUlozeni")) datumUlozeni = value;
			}
		}
		public DBDateTime DatumSchvaleni
		{
			get 
			{
				if (this.IsAccessRead("datumSchvaleni")) return datumSchvaleni;
				else return DBDateTime.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("datumSchvaleni")) datumSchvaleni = value;
			}
		}
		public DBString PoznamkaPokynySpravce
		{
			get 
			{
				if (this.IsAccessRead("poznamkaPokynySpravce")) return poznamkaPokynySpravce;
				else return DBString.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("poznamkaPokynySpravce")) poznamkaPokynySpravce = value;
			}
		}
		/// <summary>
		/// Limit returns DBBool.AccessDeny on a denied read and otherwise the loaded or assigned
		/// boolean.
		/// </summary>
		public DBBool Limit
		{
			get 
			{
				if (this.IsAccessRead("limit")) return limit;
				else return DBBool.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("limit")) limit = value;
			}
		}
		/// <summary>
		/// The access key "eProjekt_id" starts with a lowercase e while the property starts with an
		/// uppercase E; the checks use the column spelling. A denied read returns
		/// DBGuid.AccessDeny.
		/// </summary>
		public DBGuid EProjekt_id
		{
			get 
			{
				if (this.IsAccessRead("eProjekt_id")) return eProjekt_id;
				else return DBGuid.AccessDeny;
			}
			set 
			{
				if (this.IsAccessWrite("eProjekt_id")) eProjekt_id = value;
			}
		}
		#endregion
	}
}
