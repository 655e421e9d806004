/*
 * Maps one row of the table named by SQLObjectName onto 63 private fields and back, with
 * per-column read and write checks on every public property. ServerLoad calls LoadDataset with an
 * id and copies the first row of the first table into the fields, and ID, as strings. ServerSave
 * asks FillEmpty for a one-row DataSetMain, copies each field's Value into the matching column,
 * then passes the set to SaveDataSet. Both methods work on the fields directly, so they skip the
 * IsAccessRead and IsAccessWrite checks that the properties apply. The same lower-case name is
 * used as the column name in both methods and as the access key in the property, so a rename must
 * be made in all three places.
 */
namespace CYVETO.EDS.Akce
{
	using System;
	using CYVETO.CYVETOFramework;
	using System.Data;
	using CYVETO.Sys.Data;
	using CYVETO.EDS.Base;

	/// <summary>
	/// This class is inherited from cIsprofinCommunication class
	/// Name of DataBase table: _eRidiciDokumentaceIdentifikace
	/// </summary>
	[Serializable]
	public class cRidiciDokumentaceIdentifikace : CYVETO.EDS.Base.cIsprofinCommunication
	{
		/// <summary>
		/// Of the 63 fields, 61 are DBString, datumZapisu is DBDateTime and eRidiciDokumentace_id
		/// is DBGuid. ServerLoad fills them from strings, so each of these types must accept an
		/// implicit conversion from string. Each field keeps its value until ServerLoad or a
		/// permitted property setter replaces it. Because the class is marked Serializable, these
		/// fields travel with the object when it is serialized.
		/// </summary>
		private DBString	identifikacniCisloEDS;
		private DBString	identifikacniCisloSF;
		private DBString	kapitola;
		private DBString	vykonovaStruktura;
		private DBString	nazevProjektu;
		private DBString	formaFinancovani;
		private DBString	stredisko;
		private DBString	kodPriorityProjektu;
		private DBString	prioritaSpravceI;
		private DBString	prioritaSpravceII;
		/// <summary>
		/// The ucastnik-prefixed fields are loaded and saved in declaration order, one column each.
		/// Adding a field here does nothing until it is also read in ServerLoad, written in
		/// ServerSave and exposed by a property with its own access key.
		/// </summary>
		private DBString	ucastnikNazev;
		private DBString	ucastnikObchodniJmeno;
		private DBString	ucastnikJmeno;
		private DBString	ucastnikPrijmeni;
		private DBString	ucastnikTitulPred;
		private DBString	ucastnikTitulZa;
		private DBString	ucastnikStat;
		private DBString	ucastnikUlice;
		private DBString	ucastnikCisPopis;
		private DBString	ucastnikCisEvid;
		private DBString	ucastnikCisOri;
		private DBString	ucastnikPSC;
		private DBString	ucastnikObec;
		private DBString	ucastnikDorucPosta;
		private DBString	ucastnikOkresLAU;
		private DBString	ucastnikOkresLAUNazev;
		/// <summary>
		/// The columns ic, dic, rc and icZahranici are plain strings at this level. No format check
		/// is made on load, save or set, so any text the row or a caller supplies is kept as it is.
		/// </summary>
		private DBString	ic;
		private DBString	dic;
		private DBString	rc;
		private DBString	icZahranici;
		private DBString	pravniForma;
		/// <summary>
		/// The account fields cisloUctu, kodBanky, iban and swift are stored as separate columns.
		/// No code here combines them or checks them against each other, so keeping them consistent
		/// is left to the caller.
		/// </summary>
		private DBString	cisloUctu;
		private DBString	kodBanky;
		private DBString	iban;
		private DBString	swift;
		/// <summary>
		/// The kontakt-prefixed and statutar-prefixed fields form two parallel groups of name,
		/// telephone, fax and email. statutar has one extra field, statutarFunkce.
		/// </summary>
		private DBString	kontakt;
		private DBString	kontaktTel;
		private DBString	kontaktFax;
		private DBString	kontaktEmail;
		private DBString	statutar;
		private DBString	statutarTel;
		private DBString	statutarFax;
		private DBString	statutarEmail;
		private DBString	statutarFunkce;
		/// <summary>
		/// The realizace-prefixed fields mirror most of the ucastnik address fields, plus
		/// realizaceLinie. The order of their columns in ServerLoad and ServerSave differs from the
		/// ucastnik group, which has no effect because every column is looked up by name.
		/// </summary>
		private DBString	realizaceCisEvid;
		private DBString	realizaceCisOri;
		private DBString	realizaceCisPopis;
		private DBString	realizacePSC;
		private DBString	realizaceObec;
		private DBString	realizaceDorucPosta;
		private DBString	realizaceUlice;
		private DBString	realizaceStat;
		private DBString	realizaceLinie;
		private DBString	alokaceOkresLau;
		private DBString	okresLauNazev;
		private DBString	ksd;
		private DBString	prilohy;
		private DBString	bilanceZobrazeni;
		private DBString	paragraf;
		/// <summary>
		/// zapsalDoSystemu, datumZapisu and zapsanoNaZaklade are saved like every other field.
		/// ServerSave writes back whatever they hold and does not set them itself.
		/// </summary>
		private DBString	zapsalDoSystemu;
		/// <summary>
		/// datumZapisu is the only date field. ServerLoad fills it from the column's string form,
		/// so how an empty or NULL date is represented depends on DBDateTime's conversion from
		/// string.
		/// </summary>
		private DBDateTime	datumZapisu;
		private DBString	zapsanoNaZaklade;
		/// <summary>
		/// eRidiciDokumentace_id is the only Guid field besides the inherited ID. It is loaded from
		/// a string and saved through its Value like the others.
		/// </summary>
		private DBGuid		eRidiciDokumentace_id;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sId"> Value of identifier EDS </param>
		public cRidiciDokumentaceIdentifikace (DBGuid sId) : base (sId) 
		{
		}
		
		/// <summary>
		/// This property returns name of table in DataBase
		/// </summary>
		/// <returns> String value with name of table </returns>
		public override string SQLObjectName 
		{
			// This read-only override has no access check. It reports the same table name for
			// every instance, whatever id was passed to the constructor.
			get
			{
				// The name is a plain string literal. A table rename must change it here, and any
				// code that builds queries from SQLObjectName will follow that change.
				return "_eRidiciDokumentaceIdentifikace";
			}
		}
		
		#region Functions

		/// <summary>
		/// Copies data from DataSet to cRidiciDokumentaceIdentifikace object
		/// </summary>
		/// <param name="Guid"> Guid </param>
		public override void ServerLoad (string Guid)
		{
			// The Guid string is handed straight to LoadDataset. Only the first table and its
			// first row are read afterwards, so any other rows or tables in the result are
			// ignored.
			DataSet dsResult = LoadDataset (Guid);
			// ID is set first, from the id column. If the first table has no rows, Rows[0] throws
			// IndexOutOfRangeException here, before any field changes. If two rows come back, row
			// 0 is used and row 1 is ignored.
			ID					= dsResult.Tables[0].Rows[0]["id"].ToString();
			// Each column is read by name and turned to a string before it is assigned. A NULL
			// column becomes an empty string, because DBNull.Value.ToString() returns one. A
			// missing column makes the DataRow indexer throw ArgumentException.
			identifikacniCisloEDS	= dsResult.Tables[0].Rows[0]["identifikacniCisloEDS"].ToString();
			identifikacniCisloSF	= dsResult.Tables[0].Rows[0]["identifikacniCisloSF"].ToString();
			// An exception partway through leaves the object half loaded. For example, if the
			// kapitola column is missing, ID and both identifikacniCislo fields already hold the
			// new row's values, while every field from kapitola on keeps its old value.
			kapitola				= dsResult.Tables[0].Rows[0]["kapitola"].ToString();
			vykonovaStruktura		= dsResult.Tables[0].Rows[0]["vykonovaStruktura"].ToString();
			nazevProjektu			= dsResult.Tables[0].Rows[0]["nazevProjektu"].ToString();
			formaFinancovani		= dsResult.Tables[0].Rows[0]["formaFinancovani"].ToString();
			stredisko				= dsResult.Tables[0].Rows[0]["stredisko"].ToString();
			kodPriorityProjektu		= dsResult.Tables[0].Rows[0]["kodPriorityProjektu"].ToString();
			prioritaSpravceI		= dsResult.Tables[0].Rows[0]["prioritaSpravceI"].ToString();
			prioritaSpravceII		= dsResult.Tables[0].Rows[0]["prioritaSpravceII"].ToString();
			ucastnikNazev			= dsResult.Tables[0].Rows[0]["ucastnikNazev"].ToString();
			ucastnikObchodniJmeno	= dsResult.Tables[0].Rows[0]["ucastnikObchodniJmeno"].ToString();
			ucastnikJmeno			= dsResult.Tables[0].Rows[0]["ucastnikJmeno"].ToString();
			ucastnikPrijmeni		= dsResult.Tables[0].Rows[0]["ucastnikPrijmeni"].ToString();
			ucastnikTitulPred		= dsResult.Tables[0].Rows[0]["ucastnikTitulPred"].ToString();
			ucastnikTitulZa			= dsResult.Tables[0].Rows[0]["ucastnikTitulZa"].ToString();
			ucastnikStat			= dsResult.Tables[0].Rows[0]["ucastnikStat"].ToString();
			ucastnikUlice			= dsResult.Tables[0].Rows[0]["ucastnikUlice"].ToString();
			ucastnikCisPopis		= dsResult.Tables[0].Rows[0]["ucastnikCisPopis"].ToString();
			ucastnikCisEvid			= dsResult.Tables[0].Rows[0]["ucastnikCisEvid"].ToString();
			ucastnikCisOri			= dsResult.Tables[0].Rows[0]["ucastnikCisOri"].ToString();
			ucastnikPSC				= dsResult.Tables[0].Rows[0]["ucastnikPSC"].ToString();
			ucastnikObec			= dsResult.Tables[0].Rows[0]["ucastnikObec"].ToString();
			ucastnikDorucPosta		= dsResult.Tables[0].Rows[0]["ucastnikDorucPosta"].ToString();
			ucastnikOkresLAU		= dsResult.Tables[0].Rows[0]["ucastnikOkresLAU"].ToString();
			ucastnikOkresLAUNazev	= dsResult.Tables[0].Rows[0]["ucastnikOkresLAUNazev"].ToString();
			ic						= dsResult.Tables[0].Rows[0]["ic"].ToString();
			dic						= dsResult.Tables[0].Rows[0]["dic"].ToString();
			rc						= dsResult.Tables[0].Rows[0]["rc"].ToString();
			icZahranici				= dsResult.Tables[0].Rows[0]["icZahranici"].ToString();
			// Every column goes through ToString, so numeric or other non-text columns arrive in
			// their default string form, using the current culture where that type's ToString uses
			// one.
			pravniForma				= dsResult.Tables[0].Rows[0]["pravniForma"].ToString();
			cisloUctu				= dsResult.Tables[0].Rows[0]["cisloUctu"].ToString();
			kodBanky				= dsResult.Tables[0].Rows[0]["kodBanky"].ToString();
			iban					= dsResult.Tables[0].Rows[0]["iban"].ToString();
			swift					= dsResult.Tables[0].Rows[0]["swift"].ToString();
			kontakt					= dsResult.Tables[0].Rows[0]["kontakt"].ToString();
			kontaktTel				= dsResult.Tables[0].Rows[0]["kontaktTel"].ToString();
			kontaktFax				= dsResult.Tables[0].Rows[0]["kontaktFax"].ToString();
			kontaktEmail			= dsResult.Tables[0].Rows[0]["kontaktEmail"].ToString();
			statutar				= dsResult.Tables[0].Rows[0]["statutar"].ToString();
			statutarTel				= dsResult.Tables[0].Rows[0]["statutarTel"].ToString();
			statutarFax				= dsResult.Tables[0].Rows[0]["statutarFax"].ToString();
			statutarEmail			= dsResult.Tables[0].Rows[0]["statutarEmail"].ToString();
			statutarFunkce			= dsResult.Tables[0].Rows[0]["statutarFunkce"].ToString();
			realizaceCisEvid		= dsResult.Tables[0].Rows[0]["realizaceCisEvid"].ToString();
			realizaceCisOri			= dsResult.Tables[0].Rows[0]["realizaceCisOri"].ToString();
			realizaceCisPopis		= dsResult.Tables[0].Rows[0]["realizaceCisPopis"].ToString();
			realizacePSC			= dsResult.Tables[0].Rows[0]["realizacePSC"].ToString();
			realizaceObec			= dsResult.Tables[0].Rows[0]["realizaceObec"].ToString();
			realizaceDorucPosta		= dsResult.Tables[0].Rows[0]["realizaceDorucPosta"].ToString();
			realizaceUlice			= dsResult.Tables[0].Rows[0]["realizaceUlice"].ToString();
			realizaceStat			= dsResult.Tables[0].Rows[0]["realizaceStat"].ToString();
			realizaceLinie			= dsResult.Tables[0].Rows[0]["realizaceLinie"].ToString();
			alokaceOkresLau			= dsResult.Tables[0].Rows[0]["alokaceOkresLau"].ToString();
			okresLauNazev			= dsResult.Tables[0].Rows[0]["okresLauNazev"].ToString();
			ksd						= dsResult.Tables[0].Rows[0]["ksd"].ToString();
			prilohy					= dsResult.Tables[0].Rows[0]["prilohy"].ToString();
			bilanceZobrazeni		= dsResult.Tables[0].Rows[0]["bilanceZobrazeni"].ToString();
			paragraf				= dsResult.Tables[0].Rows[0]["paragraf"].ToString();
			zapsalDoSystemu			= dsResult.Tables[0].Rows[0]["zapsalDoSystemu"].ToString();
			// datumZapisu receives the column's ToString output. A DateTime column is formatted by
			// the current culture, so loading depends on DBDateTime accepting that format.
			datumZapisu				= dsResult.Tables[0].Rows[0]["datumZapisu"].ToString();
			zapsanoNaZaklade		= dsResult.Tables[0].Rows[0]["zapsanoNaZaklade"].ToString();
			// eRidiciDokumentace_id is assigned last. It is converted from the column's string
			// form into a DBGuid, as ID was at the start.
			eRidiciDokumentace_id	= dsResult.Tables[0].Rows[0]["eRidiciDokumentace_id"].ToString();
			
		}

		/// <summary>
		/// Copies data from cRidiciDokumentaceIdentifikace to DataSet object and call SaveDataSet function
		/// </summary>
		public override void ServerSave ()
		{
			// FillEmpty supplies the DataSetMain that SaveDataSet later receives. The method
			// relies on its first table already holding a row at index 0. Without one, the next
			// line throws IndexOutOfRangeException.
			DataSetMain	dsMain	= FillEmpty();
			// Every assignment below goes to this single row, so one call to ServerSave writes
			// exactly one record's worth of columns.
			DataRow		nRow	= dsMain.Tables[0].Rows[0];

			// Fields are read directly, not through the properties, so columns the current user
			// cannot read are still written with their stored values. The id column is not
			// assigned in this method.
			nRow["identifikacniCisloEDS"]  = identifikacniCisloEDS.Value;
			nRow["identifikacniCisloSF"]  = identifikacniCisloSF.Value;
			// Each DBString supplies its Value to the column. If the column's DataType cannot take
			// that value, the DataRow indexer throws ArgumentException, and the row keeps the
			// columns already assigned.
			nRow["kapitola"]  = kapitola.Value;
			nRow["vykonovaStruktura"]  = vykonovaStruktura.Value;
			nRow["nazevProjektu"]  = nazevProjektu.Value;
			nRow["formaFinancovani"]  = formaFinancovani.Value;
			nRow["stredisko"]  = stredisko.Value;
			nRow["kodPriorityProjektu"]  = kodPriorityProjektu.Value;
			nRow["prioritaSpravceI"]  = prioritaSpravceI.Value;
			nRow["prioritaSpravceII"]  = prioritaSpravceII.Value;
			nRow["ucastnikNazev"]  = ucastnikNazev.Value;
			nRow["ucastnikObchodniJmeno"]  = ucastnikObchodniJmeno.Value;
			nRow["ucastnikJmeno"]  = ucastnikJmeno.Value;
			nRow["ucastnikPrijmeni"]  = ucastnikPrijmeni.Value;
			nRow["ucastnikTitulPred"]  = ucastnikTitulPred.Value;
			nRow["ucastnikTitulZa"]  = ucastnikTitulZa.Value;
			nRow["ucastnikStat"]  = ucastnikStat.Value;
			nRow["ucastnikUlice"]  = ucastnikUlice.Value;
			nRow["ucastnikCisPopis"]  = ucastnikCisPopis.Value;
			nRow["ucastnikCisEvid"]  = ucastnikCisEvid.Value;
			nRow["ucastnikCisOri"]  = ucastnikCisOri.Value;
			nRow["ucastnikPSC"]  = ucastnikPSC.Value;
			nRow["ucastnikObec"]  = ucastnikObec.Value;
			nRow["ucastnikDorucPosta"]  = ucastnikDorucPosta.Value;
			nRow["ucastnikOkresLAU"]  = ucastnikOkresLAU.Value;
			nRow["ucastnikOkresLAUNazev"]  = ucastnikOkresLAUNazev.Value;
			// Columns are written one at a time. A failure on any of them, such as ic here, stops
			// the method before SaveDataSet, so nothing from this call is passed on to be saved.
			nRow["ic"]  = ic.Value;
			nRow["dic"]  = dic.Value;
			nRow["rc"]  = rc.Value;
			nRow["icZahranici"]  = icZahranici.Value;
			nRow["pravniForma"]  = pravniForma.Value;
			nRow["cisloUctu"]  = cisloUctu.Value;
			nRow["kodBanky"]  = kodBanky.Value;
			nRow["iban"]  = iban.Value;
			nRow["swift"]  = swift.Value;
			nRow["kontakt"]  = kontakt.Value;
			nRow["kontaktTel"]  = kontaktTel.Value;
			nRow["kontaktFax"]  = kontaktFax.Value;
			nRow["kontaktEmail"]  = kontaktEmail.Value;
			nRow["statutar"]  = statutar.Value;
			nRow["statutarTel"]  = statutarTel.Value;
			nRow["statutarFax"]  = statutarFax.Value;
			nRow["statutarEmail"]  = statutarEmail.Value;
			nRow["statutarFunkce"]  = statutarFunkce.Value;
			nRow["realizaceCisEvid"]  = realizaceCisEvid.Value;
			nRow["realizaceCisOri"]  = realizaceCisOri.Value;
			nRow["realizaceCisPopis"]  = realizaceCisPopis.Value;
			nRow["realizacePSC"]  = realizacePSC.Value;
			nRow["realizaceObec"]  = realizaceObec.Value;
			nRow["realizaceDorucPosta"]  = realizaceDorucPosta.Value;
			nRow["realizaceUlice"]  = realizaceUlice.Value;
			nRow["realizaceStat"]  = realizaceStat.Value;
			nRow["realizaceLinie"]  = realizaceLinie.Value;
			nRow["alokaceOkresLau"]  = alokaceOkresLau.Value;
			nRow["okresLauNazev"]  = okresLauNazev.Value;
			nRow["ksd"]  = ksd.Value;
			nRow["prilohy"]  = prilohy.Value;
			nRow["bilanceZobrazeni"]  = bilanceZobrazeni.Value;
			nRow["paragraf"]  = paragraf.Value;
			nRow["zapsalDoSystemu"]  = zapsalDoSystemu.Value;
			// datumZapisu is the only DBDateTime written. Its Value goes into a column that may be
			// typed as a date, so a conversion failure would stop the save here.
			nRow["datumZapisu"]  = datumZapisu.Value;
			nRow["zapsanoNaZaklade"]  = zapsanoNaZaklade.Value;
			// The DBGuid Value is written last, after all 62 other data columns, so the row is
			// complete before the call below.
			nRow["eRidiciDokumentace_id"]  = eRidiciDokumentace_id.Value;
			
			// SaveDataSet is called only after all 63 columns are filled. Moving it earlier would
			// pass a partly filled row to it.
			SaveDataSet(dsMain);
		}
		#endregion
	
		#region Properties

		/// <summary>
		/// IdentifikacniCisloEDS
		/// </summary>
		public DBString IdentifikacniCisloEDS
		{
			// Each getter follows the same pattern. It asks IsAccessRead about the column's key
			// and returns either the stored field or the type's AccessDeny member.
			get
			{
				// The key string equals the column name used in ServerLoad and ServerSave,
				// including its lower-case first letter. A read that is refused returns
				// DBString.AccessDeny instead of throwing, so the getter itself never fails
				// because access is refused.
				if (IsAccessRead("identifikacniCisloEDS"))	return identifikacniCisloEDS;
				else return DBString.AccessDeny;
			}
			// Each setter asks IsAccessWrite about the column's key. If the write is refused, the
			// assignment is silently dropped.
			set
			{
				// A refused write leaves the earlier value in place. A later ServerSave still
				// sends that earlier value to the row, and the caller gets no sign that its value
				// was discarded.
				if (IsAccessWrite("identifikacniCisloEDS")) identifikacniCisloEDS = value;
			}
		}

		/// <summary>
		/// IdentifikacniCisloSF
		/// </summary>
		public DBString IdentifikacniCisloSF
		{
			get
			{
				// identifikacniCisloSF uses its own key, separate from identifikacniCisloEDS, so
				// read and write rights can differ between the two.
				if (IsAccessRead("identifikacniCisloSF"))	return identifikacniCisloSF;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("identifikacniCisloSF")) identifikacniCisloSF = value;
			}
		}

		/// <summary>
		/// Kapitola
		/// </summary>
		public DBString Kapitola
		{
			get
			{
				// The getter returns the stored field object itself rather than a copy made here.
				if (IsAccessRead("kapitola"))	return kapitola;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("kapitola")) kapitola = value;
			}
		}

		/// <summary>
		/// VykonovaStruktura
		/// </summary>
		public DBString VykonovaStruktura
		{
			get
			{
				if (IsAccessRead("vykonovaStruktura"))	return vykonovaStruktura;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("vykonovaStruktura")) vykonovaStruktura = value;
			}
		}

		/// <summary>
		/// NazevProjektu
		/// </summary>
		public DBString NazevProjektu
		{
			get
			{
				if (IsAccessRead("nazevProjektu"))	return nazevProjektu;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("nazevProjektu")) nazevProjektu = value;
			}
		}

		/// <summary>
		/// FormaFinancovani
		/// </summary>
		public DBString FormaFinancovani
		{
			get
			{
				if (IsAccessRead("formaFinancovani"))	return formaFinancovani;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("formaFinancovani")) formaFinancovani = value;
			}
		}

		/// <summary>
		/// Stredisko
		/// </summary>
		public DBString Stredisko
		{
			get
			{
				if (IsAccessRead("stredisko"))	return stredisko;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("stredisko")) stredisko = value;
			}
		}

		/// <summary>
		/// KodPriorityProjektu
		/// </summary>
		public DBString KodPriorityProjektu
		{
			get
			{
				if (IsAccessRead("kodPriorityProjektu"))	return kodPriorityProjektu;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("kodPriorityProjektu")) kodPriorityProjektu = value;
			}
		}

		/// <summary>
		/// PrioritaSpravceI
		/// </summary>
		public DBString PrioritaSpravceI
		{
			get
			{
				if (IsAccessRead("prioritaSpravceI"))	return prioritaSpravceI;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("prioritaSpravceI")) prioritaSpravceI = value;
			}
		}

		/// <summary>
		/// PrioritaSpravceII
		/// </summary>
		public DBString PrioritaSpravceII
		{
			get
			{
				// prioritaSpravceII has its own key, separate from prioritaSpravceI, so one can be
				// readable while the other returns AccessDeny.
				if (IsAccessRead("prioritaSpravceII"))	return prioritaSpravceII;
				else return DBString.AccessDeny;
			}
			set
			{
				// ServerLoad and ServerSave do not use this setter, so loading a row fills
				// prioritaSpravceII even when IsAccessWrite would refuse it.
				if (IsAccessWrite("prioritaSpravceII")) prioritaSpravceII = value;
			}
		}

		/// <summary>
		/// UcastnikNazev
		/// </summary>
		public DBString UcastnikNazev
		{
			get
			{
				if (IsAccessRead("ucastnikNazev"))	return ucastnikNazev;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikNazev")) ucastnikNazev = value;
			}
		}

		/// <summary>
		/// UcastnikObchodniJmeno
		/// </summary>
		public DBString UcastnikObchodniJmeno
		{
			get
			{
				if (IsAccessRead("ucastnikObchodniJmeno"))	return ucastnikObchodniJmeno;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikObchodniJmeno")) ucastnikObchodniJmeno = value;
			}
		}

		/// <summary>
		/// UcastnikJmeno
		/// </summary>
		public DBString UcastnikJmeno
		{
			get
			{
				if (IsAccessRead("ucastnikJmeno"))	return ucastnikJmeno;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikJmeno")) ucastnikJmeno = value;
			}
		}

		/// <summary>
		/// UcastnikPrijmeni
		/// </summary>
		public DBString UcastnikPrijmeni
		{
			get
			{
				if (IsAccessRead("ucastnikPrijmeni"))	return ucastnikPrijmeni;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikPrijmeni")) ucastnikPrijmeni = value;
			}
		}

		/// <summary>
		/// UcastnikTitulPred
		/// </summary>
		public DBString UcastnikTitulPred
		{
			get
			{
				if (IsAccessRead("ucastnikTitulPred"))	return ucastnikTitulPred;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikTitulPred")) ucastnikTitulPred = value;
			}
		}

		/// <summary>
		/// UcastnikTitulZa
		/// </summary>
		public DBString UcastnikTitulZa
		{
			get
			{
				if (IsAccessRead("ucastnikTitulZa"))	return ucastnikTitulZa;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikTitulZa")) ucastnikTitulZa = value;
			}
		}

		/// <summary>
		/// UcastnikStat
		/// </summary>
		public DBString UcastnikStat
		{
			get
			{
				if (IsAccessRead("ucastnikStat"))	return ucastnikStat;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikStat")) ucastnikStat = value;
			}
		}

		/// <summary>
		/// UcastnikUlice
		/// </summary>
		public DBString UcastnikUlice
		{
			get
			{
				if (IsAccessRead("ucastnikUlice"))	return ucastnikUlice;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikUlice")) ucastnikUlice = value;
			}
		}

		/// <summary>
		/// UcastnikCisPopis
		/// </summary>
		public DBString UcastnikCisPopis
		{
			get
			{
				if (IsAccessRead("ucastnikCisPopis"))	return ucastnikCisPopis;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikCisPopis")) ucastnikCisPopis = value;
			}
		}

		/// <summary>
		/// UcastnikCisEvid
		/// </summary>
		public DBString UcastnikCisEvid
		{
			get
			{
				if (IsAccessRead("ucastnikCisEvid"))	return ucastnikCisEvid;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikCisEvid")) ucastnikCisEvid = value;
			}
		}

		/// <summary>
		/// UcastnikCisOri
		/// </summary>
		public DBString UcastnikCisOri
		{
			get
			{
				if (IsAccessRead("ucastnikCisOri"))	return ucastnikCisOri;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikCisOri")) ucastnikCisOri = value;
			}
		}

		/// <summary>
		/// UcastnikPSC
		/// </summary>
		public DBString UcastnikPSC
		{
			get
			{
				if (IsAccessRead("ucastnikPSC"))	return ucastnikPSC;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikPSC")) ucastnikPSC = value;
			}
		}

		/// <summary>
		/// UcastnikObec
		/// </summary>
		public DBString UcastnikObec
		{
			get
			{
				if (IsAccessRead("ucastnikObec"))	return ucastnikObec;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikObec")) ucastnikObec = value;
			}
		}

		/// <summary>
		/// UcastnikDorucPosta
		/// </summary>
		public DBString UcastnikDorucPosta
		{
			get
			{
				if (IsAccessRead("ucastnikDorucPosta"))	return ucastnikDorucPosta;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikDorucPosta")) ucastnikDorucPosta = value;
			}
		}

		/// <summary>
		/// UcastnikOkresLAU
		/// </summary>
		public DBString UcastnikOkresLAU
		{
			get
			{
				if (IsAccessRead("ucastnikOkresLAU"))	return ucastnikOkresLAU;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikOkresLAU")) ucastnikOkresLAU = value;
			}
		}

		/// <summary>
		/// UcastnikOkresLAUNazev
		/// </summary>
		public DBString UcastnikOkresLAUNazev
		{
			get
			{
				if (IsAccessRead("ucastnikOkresLAUNazev"))	return ucastnikOkresLAUNazev;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ucastnikOkresLAUNazev")) ucastnikOkresLAUNazev = value;
			}
		}

		/// <summary>
		/// IC
		/// </summary>
		public DBString Ic
		{
			get
			{
				// The property is named Ic, while the key and column are both the lower-case ic.
				// The property name takes no part in the access check.
				if (IsAccessRead("ic"))	return ic;
				else return DBString.AccessDeny;
			}
			set
			{
				// The value is assigned as given. No format or length check is made here or in
				// ServerSave.
				if (IsAccessWrite("ic")) ic = value;
			}
		}

		/// <summary>
		/// DIC
		/// </summary>
		public DBString Dic
		{
			get
			{
				if (IsAccessRead("dic"))	return dic;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("dic")) dic = value;
			}
		}

		/// <summary>
		/// Rc
		/// </summary>
		public DBString Rc
		{
			get
			{
				if (IsAccessRead("rc"))	return rc;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("rc")) rc = value;
			}
		}

		/// <summary>
		/// IcZahranici
		/// </summary>
		public DBString IcZahranici
		{
			get
			{
				if (IsAccessRead("icZahranici"))	return icZahranici;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("icZahranici")) icZahranici = value;
			}
		}

		/// <summary>
		/// PravniForma
		/// </summary>
		public DBString PravniForma
		{
			get
			{
				if (IsAccessRead("pravniForma"))	return pravniForma;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("pravniForma")) pravniForma = value;
			}
		}

		/// <summary>
		/// CisloUctu
		/// </summary>
		public DBString CisloUctu
		{
			get
			{
				if (IsAccessRead("cisloUctu"))	return cisloUctu;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("cisloUctu")) cisloUctu = value;
			}
		}

		/// <summary>
		/// KodBanky
		/// </summary>
		public DBString KodBanky
		{
			get
			{
				if (IsAccessRead("kodBanky"))	return kodBanky;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("kodBanky")) kodBanky = value;
			}
		}

		/// <summary>
		/// Iban
		/// </summary>
		public DBString Iban
		{
			get
			{
				// The iban getter follows the same pattern as the other account fields. A reader
				// without access sees AccessDeny for iban even when cisloUctu is readable, because
				// each key is checked on its own.
				if (IsAccessRead("iban"))	return iban;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("iban")) iban = value;
			}
		}

		/// <summary>
		/// Swift
		/// </summary>
		public DBString Swift
		{
			get
			{
				if (IsAccessRead("swift"))	return swift;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("swift")) swift = value;
			}
		}

		/// <summary>
		/// Kontakt
		/// </summary>
		public DBString Kontakt
		{
			get
			{
				if (IsAccessRead("kontakt"))	return kontakt;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("kontakt")) kontakt = value;
			}
		}

		/// <summary>
		/// KontaktTel
		/// </summary>
		public DBString KontaktTel
		{
			get
			{
				if (IsAccessRead("kontaktTel"))	return kontaktTel;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("kontaktTel")) kontaktTel = value;
			}
		}

		/// <summary>
		/// KontaktFax
		/// </summary>
		public DBString KontaktFax
		{
			get
			{
				if (IsAccessRead("kontaktFax"))	return kontaktFax;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("kontaktFax")) kontaktFax = value;
			}
		}

		/// <summary>
		/// KontaktEmail
		/// </summary>
		public DBString KontaktEmail
		{
			get
			{
				if (IsAccessRead("kontaktEmail"))	return kontaktEmail;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("kontaktEmail")) kontaktEmail = value;
			}
		}

		/// <summary>
		/// Statutar
		/// </summary>
		public DBString Statutar
		{
			get
			{
				// statutar and kontakt have separate keys, so access to one group of contact
				// fields does not grant access to the other.
				if (IsAccessRead("statutar"))	return statutar;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("statutar")) statutar = value;
			}
		}

		/// <summary>
		/// StatutarTel
		/// </summary>
		public DBString StatutarTel
		{
			get
			{
				if (IsAccessRead("statutarTel"))	return statutarTel;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("statutarTel")) statutarTel = value;
			}
		}

		/// <summary>
		/// StatutarFax
		/// </summary>
		public DBString StatutarFax
		{
			get
			{
				if (IsAccessRead("statutarFax"))	return statutarFax;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("statutarFax")) statutarFax = value;
			}
		}

		/// <summary>
		/// StatutarEmail
		/// </summary>
		public DBString StatutarEmail
		{
			get
			{
				if (IsAccessRead("statutarEmail"))	return statutarEmail;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("statutarEmail")) statutarEmail = value;
			}
		}

		/// <summary>
		/// StatutarFunkce
		/// </summary>
		public DBString StatutarFunkce
		{
			get
			{
				if (IsAccessRead("statutarFunkce"))	return statutarFunkce;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("statutarFunkce")) statutarFunkce = value;
			}
		}

		/// <summary>
		/// RealizaceCisEvid
		/// </summary>
		public DBString RealizaceCisEvid
		{
			get
			{
				if (IsAccessRead("realizaceCisEvid"))	return realizaceCisEvid;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("realizaceCisEvid")) realizaceCisEvid = value;
			}
		}

		/// <summary>
		/// RealizaceCisOri
		/// </summary>
		public DBString RealizaceCisOri
		{
			get
			{
				if (IsAccessRead("realizaceCisOri"))	return realizaceCisOri;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("realizaceCisOri")) realizaceCisOri = value;
			}
		}

		/// <summary>
		/// RealizaceCisPopis
		/// </summary>
		public DBString RealizaceCisPopis
		{
			get
			{
				if (IsAccessRead("realizaceCisPopis"))	return realizaceCisPopis;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("realizaceCisPopis")) realizaceCisPopis = value;
			}
		}

		/// <summary>
		/// RealizacePSC
		/// </summary>
		public DBString RealizacePSC
		{
			get
			{
				if (IsAccessRead("realizacePSC"))	return realizacePSC;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("realizacePSC")) realizacePSC = value;
			}
		}

		/// <summary>
		/// RealizaceObec
		/// </summary>
		public DBString RealizaceObec
		{
			get
			{
				if (IsAccessRead("realizaceObec"))	return realizaceObec;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("realizaceObec")) realizaceObec = value;
			}
		}

		/// <summary>
		/// RealizaceDorucPosta
		/// </summary>
		public DBString RealizaceDorucPosta
		{
			get
			{
				if (IsAccessRead("realizaceDorucPosta"))	return realizaceDorucPosta;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("realizaceDorucPosta")) realizaceDorucPosta = value;
			}
		}

		/// <summary>
		/// RealizaceUlice
		/// </summary>
		public DBString RealizaceUlice
		{
			get
			{
				if (IsAccessRead("realizaceUlice"))	return realizaceUlice;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("realizaceUlice")) realizaceUlice = value;
			}
		}

		/// <summary>
		/// RealizaceStat
		/// </summary>
		public DBString RealizaceStat
		{
			get
			{
				if (IsAccessRead("realizaceStat"))	return realizaceStat;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("realizaceStat")) realizaceStat = value;
			}
		}

		/// <summary>
		/// RealizaceLinie
		/// </summary>
		public DBString RealizaceLinie
		{
			get
			{
				// realizaceLinie has no ucastnik counterpart, and its key is checked on its own
				// like every other field.
				if (IsAccessRead("realizaceLinie"))	return realizaceLinie;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("realizaceLinie")) realizaceLinie = value;
			}
		}

		/// <summary>
		/// AlokaceOkresLau
		/// </summary>
		public DBString AlokaceOkresLau
		{
			get
			{
				if (IsAccessRead("alokaceOkresLau"))	return alokaceOkresLau;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("alokaceOkresLau")) alokaceOkresLau = value;
			}
		}

		/// <summary>
		/// OkresLauNazev
		/// </summary>
		public DBString OkresLauNazev
		{
			get
			{
				if (IsAccessRead("okresLauNazev"))	return okresLauNazev;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("okresLauNazev")) okresLauNazev = value;
			}
		}

		/// <summary>
		/// Ksd
		/// </summary>
		public DBString Ksd
		{
			get
			{
				// ksd follows the common pattern. Its key is the only link between this property
				// and the ksd column read and written above.
				if (IsAccessRead("ksd"))	return ksd;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("ksd")) ksd = value;
			}
		}

		/// <summary>
		/// Prilohy
		/// </summary>
		public DBString Prilohy
		{
			get
			{
				if (IsAccessRead("prilohy"))	return prilohy;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("prilohy")) prilohy = value;
			}
		}

		/// <summary>
		/// BilanceZobrazeni
		/// </summary>
		public DBString BilanceZobrazeni
		{
			get
			{
				if (IsAccessRead("bilanceZobrazeni"))	return bilanceZobrazeni;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("bilanceZobrazeni")) bilanceZobrazeni = value;
			}
		}

		/// <summary>
		/// Paragraf
		/// </summary>
		public DBString Paragraf
		{
			get
			{
				if (IsAccessRead("paragraf"))	return paragraf;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("paragraf")) paragraf = value;
			}
		}

		/// <summary>
		/// ZapsalDoSystemu
		/// </summary>
		public DBString ZapsalDoSystemu
		{
			get
			{
				// zapsalDoSystemu can be changed by any caller whose IsAccessWrite check passes
				// for this key. ServerSave then stores that value as it is.
				if (IsAccessRead("zapsalDoSystemu"))	return zapsalDoSystemu;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("zapsalDoSystemu")) zapsalDoSystemu = value;
			}
		}

		/// <summary>
		/// DatumZapisu
		/// </summary>
		public DBDateTime DatumZapisu
		{
			get
			{
				// A refused read returns DBDateTime.AccessDeny, not DBString.AccessDeny, because
				// this is the one DBDateTime property.
				if (IsAccessRead("datumZapisu"))	return datumZapisu;
				else return DBDateTime.AccessDeny;
			}
			set
			{
				// A date set here replaces the loaded value only if the write check passes.
				// ServerSave then writes it through datumZapisu.Value.
				if (IsAccessWrite("datumZapisu")) datumZapisu = value;
			}
		}

		/// <summary>
		/// ZapsanoNaZaklade
		/// </summary>
		public DBString ZapsanoNaZaklade
		{
			get
			{
				if (IsAccessRead("zapsanoNaZaklade"))	return zapsanoNaZaklade;
				else return DBString.AccessDeny;
			}
			set
			{
				if (IsAccessWrite("zapsanoNaZaklade")) zapsanoNaZaklade = value;
			}
		}

		/// <summary>
		/// ERidiciDokumentace_id
		/// </summary>
		public DBGuid ERidiciDokumentace_id
		{
			get
			{
				// A refused read returns DBGuid.AccessDeny, matching the field's type, so callers
				// comparing against DBString.AccessDeny would not detect it.
				if (IsAccessRead("eRidiciDokumentace_id"))	return eRidiciDokumentace_id;
				else return DBGuid.AccessDeny;
			}
			set
			{
				// This is the last key-checked setter. Like the rest, it silently keeps the old
				// Guid when IsAccessWrite refuses the write.
				if (IsAccessWrite("eRidiciDokumentace_id")) eRidiciDokumentace_id = value;
			}
		}
		#endregion
	}
}
