namespace CYVETO.Sestavy {
	using System;
	using System.IO;
	using System.Data;
	using System.Reflection;
	using System.Collections;

	using CYVETO.CYVETOFramework;
	using CYVETO.CYVETOFramework.Interfaces;
	using CYVETO.CYVETOFramework.Exceptions;
	using static CYVETO.CYVETOFramework.ReportUtility;

	using CYVETO.Sys;
	using CYVETO.Sys.Data;


	/// <summary>
	/// Implementace nejvice urovne trehu sestav, tady se datovy sloupce behem
	/// behu metod nacitaji, upravuji a opet ukladaji.
	/// Zde se tez definnuje typ formularu pro sestavu(exportovy nebo vypisovy atd.)
	/// </summary>
	[Serializable]
	public class DefiniceSestavy : SmallBaseObject {
		~DefiniceSestavy() {
		}

		/// <summary>
		/// Vytvoreni tridy pro praci s defiinicemi sestav
		/// </summary>
		/// <param name="sId">identifikace sessiony</param>
		public DefiniceSestavy(DBGuid sId)
			: this(sId, (DBGuid)null, null)
		{
		}

		#region vlastni deklarace

		/// <summary>
		/// Fields mirroring columns of cSestavySeznam, filled by ServerLoad and written by
		/// ServerSave.
		/// </summary>
		DBString kod;
		DBGuid idParent;
		DBString text;
		DBString pathRpt;
		DBString uzivatelskyText;
		DBString idProc;
		DBBool obecnaSestava;
		DBString cisloSestavy;
		DBBool portrait;
		DBString oIDoplnSestavuDllName;
		DBString oIDoplnSestavuClassName;

		private GeneralReport generalReport = new GeneralReport();

		string titulek		= null;
		string titulekPopis = null;

		bool showFilter = true;
		bool showEmptyReport = false;
		bool generalTemplate = false;
		Hashtable formulaFields = null;

		ReportOutputs reportOutput = ReportOutputs.Preview;
		ReportPaperOrientations reportPaperOrientation = ReportPaperOrientations.Portrait;
		ReportFormats reportFormat = ReportFormats.Rpt;

		SideProcessings sideProcessing = SideProcessings.ClientActivated;
		DBBool posilatParametr = null;
		DBGuid user_id = null;
		string machineName = null;

		bool haveReport = false;
		bool haveFilter = false;
		bool haveSort = false;

		/// <summary>
		/// Column, sort and condition settings are not persisted by ServerSave; they are filled at
		/// run time, for example by IDoplnSestavu.
		/// </summary>
		SloupecekProSestavu[] sloupeckySestavy = null;
		SloupecekProSestavuSortovaci[] sloupeckySestavySortovaci = null;
		string pevnyWhere = null;
		string whereProNacteniDatSestavy = null;
		Hashtable addpProNacteniDatSestavy = null;
		#endregion

		#region konstruktor

		/// <summary>
		/// Konstruktor
		/// </summary>
		public DefiniceSestavy(DBGuid sId, DBGuid user_id, string machineName) : base(sId) {
			this.user_id = user_id;
			this.machineName = machineName;
		}

		#endregion

		
		#region vybrane metody

		/// <summary>
		/// Jmeno SQL objektu sestav
		/// </summary>
		public override string SQLObjectName {
			get { 
				return "cSestavySeznam";
			}
		}

		/// <summary>
		/// Nahrani sloupcu daneho radku sestavy.
		/// </summary>
		public override void ServerLoad(string Guid) {
			// Only the first row of the first table is read; no row there throws on indexing.
			DataSet ds = LoadDataset(Guid);

			ID			= ds.Tables[0].Rows[0]["ID"].ToString();
			kod			= ds.Tables[0].Rows[0]["kod"].ToString();
			idParent	= ds.Tables[0].Rows[0]["idParent"].ToString();
			text		= ds.Tables[0].Rows[0]["text"].ToString();
			pathRpt		= ds.Tables[0].Rows[0]["pathRpt"].ToString();
			uzivatelskyText	= ds.Tables[0].Rows[0]["uzivatelskyText"].ToString();
			idProc		= ds.Tables[0].Rows[0]["IDproc"].ToString();
			obecnaSestava	= ds.Tables[0].Rows[0]["obecnaSestava"].ToString();
			portrait		= ds.Tables[0].Rows[0]["portrait"].ToString();
			cisloSestavy	= ds.Tables[0].Rows[0]["cisloSestavy"].ToString();

			// A non-empty IDproc means the report has a processing to print.
			haveReport		= idProc.Value.ToString().Length > 0;
			posilatParametr = ds.Tables[0].Rows[0]["posilatParametr"].ToString();
			oIDoplnSestavuDllName = ds.Tables[0].Rows[0]["oIDoplnSestavuDllName"].ToString();
			oIDoplnSestavuClassName = ds.Tables[0].Rows[0]["oIDoplnSestavuClassName"].ToString();
			// Only a non-general report that has a processing gets a filter; haveFilter is never
			// reset to false here.
			if (obecnaSestava.ToBoolean() == false && haveReport == true) haveFilter = true;

			// Only C and S are recognised; any other value keeps the current setting, which
			// defaults to ClientActivated.
			if (ds.Tables[0].Rows[0]["sideProcesing"].ToString().Equals("C"))
				sideProcessing = SideProcessings.ClientActivated;
			else if (ds.Tables[0].Rows[0]["sideProcesing"].ToString().Equals("S"))
				sideProcessing = SideProcessings.ServerActivated;

		}

		/// <summary>
		/// Ulozeni dat sqlka.
		/// </summary>
		public override void ServerSave() {
			// Writes into the row FillEmpty prepares; haveReport, sideProcessing and the run-time
			// settings are not saved.
			CYVETO.Sys.Data.DataSetMain ds = FillEmpty();

			DataRow r = ds.Tables[0].Rows[0];

			r["kod"]							= kod.Value;
			r["idParent"]						= idParent.Value;
			r["text"]							= text.Value;
			r["pathRpt"]						= pathRpt.Value;
			r["uzivatelskyText"]				= uzivatelskyText.Value;
			r["IDproc"]							= idProc.Value;
			r["obecnaSestava"]					= obecnaSestava.Value;
			r["portrait"]						= portrait.Value;
			r["cisloSestavy"]					= cisloSestavy.Value;
			r["posilatParametr"]				= posilatParametr.Value;
			r["oIDoplnSestavuDllName"]			= oIDoplnSestavuDllName.Value;
			r["oIDoplnSestavuClassName"]		= oIDoplnSestavuClassName.Value;

			SaveDataSet(ds);
		}

		/// <summary>
		/// Vytvori objekt, ktery lze pouzit na doplneni definice sestavy
		/// </summary>
		public IDoplnSestavu VratObjektIDoplnSestavu() {

			// Object creation is delegated to the server proxy from the stored dll and class
			// names.
			return cDefiniceSestavySingl_Proxy.VratObjektIDoplnSestavu(this);

		}
		#endregion
		
		
		#region property

		/// <summary>
		/// Obsahuje nastaveni sloupcu pro sestavu na ktere se vaze filtr.
		/// </summary>
		public GeneralReport GeneralReport {
			get { 
				return generalReport;
			}
			set { 
				generalReport = value;
			}
		}

		/// <summary>
		/// Nazev dane sestavy.
		/// </summary>
		public string Titulek {
			get { 
				return titulek;
			}
			set { 
				titulek = value;
			}
		}

		/// <summary>
		/// Popis dane sestavy.
		/// </summary>
		public string TitulekPopis {
			get { 
				return titulekPopis;
			}
			set { 
				titulekPopis = value;
			}
		}

		/// <summary>
		/// True pokud se ma zobrazit filtr pro sestavu.
		/// </summary>
		public bool ShowFilter {
			get { 
				return showFilter;
			}
			set { 
				showFilter = value;
			}
		}

		/// <summary>
		/// True pokud sestava ma byt i kdyz je prazdnatisknuta.
		/// </summary>
		public bool ShowEmptyReport {
			get { 
				return showEmptyReport;
			}
			set { 
				showEmptyReport = value;
			}
		}

		/// <summary>
		/// True pokud se pouziva obecna sablona sestavy.
		/// </summary>
		public bool GeneralTemplate {
			get { 
				return generalTemplate;
			}
			set { 
				generalTemplate = value;
			}
		}

		/// <summary>
		/// Datove sloupce, se kterymi chci ve vystupnim formulari pracovat, bud v zaveru vystupu
		/// ci u stranek.
		/// </summary>
		public Hashtable FormulaFields {
			get { 
				return formulaFields;
			}
			set { 
				formulaFields = value;
			}
		}

		/// <summary>
		///  Výstup sestavy.
		/// </summary>
		public ReportOutputs ReportOutput {
			get { 
				return reportOutput;
			}
			set { 
				reportOutput = value;
			}
		}

		/// <summary>
		/// Orientace vystupu.
		/// </summary>
		public ReportPaperOrientations ReportPaperOrientation {
			get { 
				return reportPaperOrientation;
			}
			set { 
				reportPaperOrientation = value;
			}
		}

		/// <summary>
		/// Format sestavy (rpt,xls).
		/// </summary>
		public ReportFormats ReportFormat {
			get { 
				return reportFormat;
			}
			set { 
				reportFormat = value;
			}
		}

		/// <summary>
		/// Information whether report is processed on Client
		/// Informace, zda bude report zpracovan na klientovi
		/// </summary>
		public SideProcessings SideProcessing {
			get { 
				return sideProcessing;
			}
			set { 
				sideProcessing = value;
			}
		}

		/// <summary>
		/// Zda se bude posilat instance objektu na server pro urceni parametru vystupu k sestave
		/// </summary>
		public DBBool PosilatParametr {
			get { 
				return posilatParametr;
			}
			set { 
				posilatParametr = value;
			}
		}

		/// <summary>
		///  Klicovy atribut pro tridu definice sestavy, ktery se da pouzit pro
		///  vyhledani specifickeho uzivatele
		/// </summary>
		public DBGuid User_id {
			get { return user_id; }
			set { user_id = value; }
		}

		/// <summary>
		/// Identifikace stanice, ze ktere se volaji request-y
		/// </summary>
		public string MachineName {
			get { 
				return machineName;
			}
			set { 
				machineName = value;
			}
		}

		#endregion

		#region property reprezentujici data v DB


		/// <summary>
		/// Kod sestavy.
		/// </summary>
		public DBString Kod {
			get {
				if (IsAccessRead("kod"))	return kod;
				else						return DBString.AccessDeny;
			}
			set {
				if (IsAccessWrite("kod"))	kod = value;
			}
		}
		/// <summary>
		/// Id nadrazeneho uzlu.
		/// </summary>
		public DBGuid IdParent {
			get {
				if (IsAccessRead("idParent"))	return idParent;
				else							return DBGuid.AccessDeny;
			}
			set {
				if (IsAccessWrite("idParent"))	idParent = value;
			}
		}
		/// <summary>
		/// Text sestavy.
		/// </summary>
		public DBString Text {
			get {
				if (IsAccessRead("text"))	return text;
				else						return DBString.AccessDeny;
			}
			set {
				if (IsAccessWrite("text"))	text = value;
			}
		}
		/// <summary>
		/// Cesta k rpt souboru
		/// </summary>
		public DBString PathRpt {
			get {
				if (IsAccessRead("pathRpt"))	return pathRpt;
				else							return DBString.AccessDeny;
			}
			set {
				if (IsAccessWrite("pathRpt"))	pathRpt = value;
			}
		}
		/// <summary>
		/// Uzivatelsky text
		/// </summary>
		public DBString UzivatelskyText {
			get {
				if (IsAccessRead("uzivatelskyText"))	return uzivatelskyText;
				else									return DBString.AccessDeny;
			}
			set {
				if (IsAccessWrite("uzivatelskyText"))	uzivatelskyText = value;
			}
		}
		/// <summary>
		/// Id zpracovani sestavy; pokud je vyplneno, sestava ma report.
		/// </summary>
		public DBString IDProc {
			get {
				if (IsAccessRead("idProc"))		return idProc;
				else							return DBString.AccessDeny;
			}
			set {
				if (IsAccessWrite("idProc"))	idProc = value;
			}
		}
		/// <summary>
		/// Obsahuje true pokud jde o zakladni sestavu, jinak false
		/// </summary>
		public DBBool ObecnaSestava {
			get {
				if (IsAccessRead("obecnaSestava"))	return obecnaSestava;
				else								return DBBool.AccessDeny;
			}
			set {
				if (IsAccessWrite("obecnaSestava"))	obecnaSestava = value;
			}
		}
		/// <summary>
		/// Cislo sestavy dle ciselne rady.
		/// </summary>
		public DBString CisloSestavy {
			get {
				if (IsAccessRead("cisloSestavy"))	return cisloSestavy;
				else								return DBString.AccessDeny;
			}
			set {
				if (IsAccessWrite("cisloSestavy"))	cisloSestavy = value;
			}
		}
		/// <summary>
		/// Pokud je true, pak se sestava tiskne na vysku.
		/// </summary>
		public DBBool Portrait {
			get {
				if (IsAccessRead("portrait"))	return portrait;
				else							return DBBool.AccessDeny;
			}
			set {
				if (IsAccessWrite("portrait"))	portrait = value;
			}
		}
		
		/// <summary>
		/// dll, v ktere je trida, ktera umi doplnit definici sestavy
		/// </summary>
		public DBString OIDoplnSestavuDllName {
			get {
				if (IsAccessRead("oIDoplnSestavuDllName"))	return oIDoplnSestavuDllName;
				else							return DBString.AccessDeny;
			}
			set {
				if (IsAccessWrite("oIDoplnSestavuDllName"))	oIDoplnSestavuDllName = value;
			}
		}

		/// <summary>
		/// trida (vcetne namespace), ktera umi doplnit definici sestavy
		/// </summary>
		public DBString OIDoplnSestavuClassName {
			get {
				if (IsAccessRead("oIDoplnSestavuClassName"))	return oIDoplnSestavuClassName;
				else							return DBString.AccessDeny;
			}
			set {
				if (IsAccessWrite("oIDoplnSestavuClassName"))	oIDoplnSestavuClassName = value;
			}
		}


		/// <summary>
		/// Položka zajišťující, že sestava skutečně bude mít nějakou vypisovatlehou processing.
		/// </summary>
		public bool HaveReport {
			get { return haveReport; }
			set { haveReport = value; }
		}
		/// <summary>
		/// Pokud je hodonta true, pak je dany report filtrovatelny.
		/// </summary>
		public bool HaveFilter {
			get { return haveFilter; }
			set { haveFilter = value; }
		}
		/// <summary>
		/// Pokud je true, pak je mozne v sestave provadet i trideni a seskupovani.
		/// </summary>
		public bool HaveSort {
			get { return haveSort; }
			set { haveSort = value; }
		}
		/// <summary>
		/// Seznam sloupcu sestavy ktere sestava muze vystupnout, pouziva se v tabulce.
		/// </summary>
		public SloupecekProSestavu[] SloupeckySestavy {
			get { return sloupeckySestavy; }
			set { sloupeckySestavy = value; }
		}
		/// <summary>
		/// Seznam sloupcu sestavy, podle kterych lze tridit.
		/// </summary>
		public SloupecekProSestavuSortovaci[] SloupeckySestavySortovaci {
			get { return sloupeckySestavySortovaci; }
			set { sloupeckySestavySortovaci = value; }
		}
		/// <summary>
		/// Pevna podminka pro nacteni dat sestavy.
		/// </summary>
		public string PevnyWhere {
			get { return pevnyWhere; }
			set { pevnyWhere = value; }
		}
		/// <summary>
		/// Podminka pro nacteni dat sestavy.
		/// </summary>
		public string WhereProNacteniDatSestavy {
			get { return whereProNacteniDatSestavy; }
			set { whereProNacteniDatSestavy = value; }
		}
		/// <summary>
		/// Doplnujici parametry pro nacteni dat sestavy.
		/// </summary>
		public Hashtable AddpProNacteniDatSestavy {
			get { return addpProNacteniDatSestavy; }
			set { addpProNacteniDatSestavy = value; }
		}
		#endregion

		#region Metody nastavujici doplnujici informace k report datasetu

		/// <summary>
		/// Doplni k definici nastaveni sestavy informace dle pripojeneho objektu IDoplnSestavu
		/// </summary>
		/// <param name="def">Definice sestavy do ktere se doplni doplnujici informace</param>
		public static void BeforePrint(DefiniceSestavy def) {
			// Nothing is added unless a class name is set; the dll name alone is not checked.
			if (def.OIDoplnSestavuClassName.IsNull == false) {
				IDoplnSestavu oIDoplnSestavu = def.VratObjektIDoplnSestavu();
				oIDoplnSestavu.DoplnSestavu(def);
			}
		}
		
		/// <summary>
		/// Doplni k definici nastaveni sestavy informace dle pripojeneho objektu IDoplnSestavu
		/// </summary>
		/// <param name="def">Definice sestavy do ktere se doplni doplnujici informace</param>
		/// <param name="dataSource">Datasource, ktery se nacetl</param>
		public static void AfterLoadDatasource(DefiniceSestavy def, DataSet dataSource) {
			if (def.OIDoplnSestavuClassName.IsNull == false) {
				IDoplnSestavu oIDoplnSestavu = def.VratObjektIDoplnSestavu();
				oIDoplnSestavu.DoplnSestavuPoNacteni(def, dataSource);
			}
		}

		#endregion
	}


	/// <summary>
	/// Trida, ktera obsahuje nastaveni pro sloupce, se kterymi se v sestave pracuje
	/// jako je zobrazeni v tabulce, trideni a filtrovani.
	/// </summary>
	[Serializable]
	public class SloupecekProSestavuSortovaci {

		#region vlastni deklarace

		string jmenoVDatabazi	= null;
		string uzivatelskeJmeno = null;

		#endregion

		#region konstruktory

		/// <summary>
		/// Zakladni konstruktor.
		/// </summary>
		/// <param name="jmenoVDB">Jmeno v databazi (filtrak pod kterym ma hledat v DB.</param>
		/// <param name="hezkeJmeno">Jmeno, ktere se mobrazi uzivateli v sestave.</param>
		public SloupecekProSestavuSortovaci(string jmenoVDB, string hezkeJmeno)  {
			jmenoVDatabazi		= jmenoVDB;
			uzivatelskeJmeno	= hezkeJmeno;
		}

		#endregion

		#region property

		/// <summary>
		/// Jmeno v databazi (filtrak pod kterym ma hledat v DB.
		/// </summary>
		public string JmenoVDatabazi {
			get { 
				return jmenoVDatabazi;
			}
			set { 
				jmenoVDatabazi = value;
			}
		}

		/// <summary>
		/// Jmeno, ktere se mobrazi uzivateli v sestave.
		/// </summary>
		public string UzivatelskeJmeno {
			get { 
				return uzivatelskeJmeno;
			}
			set { 
				uzivatelskeJmeno = value;
			}
		}

		#endregion
	}

	/// <summary>
	/// Trida, ktera obsahuje nastaveni pro sloupce, se kterymi se v sestave pracuje
	/// jako je zobrazeni v tabulce, trideni a filtrovani.
	/// </summary>
	[Serializable]
	public class SloupecekProSestavu {

		#region vlastni deklarace

		string jmenoVDatabazi		= null;
		string uzivatelskeJmeno		= null;
		bool povinne				= false;
		
		bool doAdditionalParams		= false;
		string dllName				= null;
		string className			= null;
		string[] parametry			= null;

		string dalsiWhere;

		#endregion

		#region konstruktory


		/// <summary>
		/// Zakladni konstruktor.
		/// </summary>
		/// <param name="jmenoVDB">Jmeno v databazi (filtrak pod kterym ma hledat v DB.</param>
		/// <param name="hezkeJmeno">Jmeno, ktere se mobrazi uzivateli v sestave.</param>
		public SloupecekProSestavu(string jmenoVDB, string hezkeJmeno)  : this(jmenoVDB, hezkeJmeno, null, null, false, false, null, null) {
		}

		/// <summary>
		/// Zakladni konstruktor.
		/// </summary>
		/// <param name="jmenoVDB">Jmeno v databazi (filtrak pod kterym ma hledat v DB.</param>
		/// <param name="hezkeJmeno">Jmeno, ktere se mobrazi uzivateli v sestave.</param>
		/// <param name="dllName">dll, v ktere je trida filtru</param>
		/// <param name="className">trida (vcetne namespace) v dll, implementujici ISourceProFiltry</param>
		/// <param name="povinne">pokud je true, pak uzivatel nemuze filtr vypnout.</param>
		/// <param name="doAdditionalParams">pokud je true, pak se volaji metody urcene k doplneni param v datasetu o dalsi udaje</param>
		/// <param name="parametry">Parametry, ktere se predaji konstruktoru tridy filtru</param>
		/// <param name="_dalsiWhere">Dalsi where, ktere se ke sloupci pripoji</param>
		public SloupecekProSestavu(string jmenoVDB, string hezkeJmeno, string dllName, 
			string className, bool povinne, bool doAdditionalParams, string[] parametry, string _dalsiWhere) {
			jmenoVDatabazi		= jmenoVDB;
			uzivatelskeJmeno	= hezkeJmeno;
			this.povinne		= povinne;
			dalsiWhere			= _dalsiWhere;
			this.doAdditionalParams = doAdditionalParams;
			// Dll, class and parameters are only kept when a dll name is given, so a filter class
			// needs its dll.
			if (dllName != null && dllName.Length > 0) {
				this.dllName		= dllName;
				this.className		= className;
				// An array whose first element is empty counts as no parameters, and the default
				// constructor is then used.
				if (parametry != null && parametry.Length > 0 && parametry[0].Length > 0)
					this.parametry		= parametry;
			}
		}

		#endregion

		#region property

		/// <summary>
		/// Jmeno v databazi (filtrak pod kterym ma hledat v DB.
		/// </summary>
		public string JmenoVDatabazi {
			get { 
				return jmenoVDatabazi;
			}
			set { 
				jmenoVDatabazi = value;
			}
		}

		/// <summary>
		/// Jmeno, ktere se mobrazi uzivateli v sestave.
		/// </summary>
		public string UzivatelskeJmeno {
			get { 
				return uzivatelskeJmeno;
			}
			set { 
				uzivatelskeJmeno = value;
			}
		}

		/// <summary>
		/// Pokud je true, pak uzivatel nemuze filtr vypnout.
		/// </summary>
		public bool Povinne {
			get { 
				return povinne;
			}
			set { 
				povinne = value;
			}
		}

		/// <summary>
		/// Pokud je true, pak se volaji metody urcene k doplneni param v datasetu o dalsi udaje
		/// </summary>
		public bool DoAdditionalParams {
			get { 
				return doAdditionalParams;
			}
			set { 
				doAdditionalParams = value;
			}
		}

		/// <summary>
		/// Dalsi where, ktere se ke sloupci pripoji.
		/// </summary>
		public string DalsiWhere {
			get { 
				return dalsiWhere;
			}
			set { 
				dalsiWhere = value;
			}
		}

		/// <summary>
		/// dll, v ktere je trida filtru.
		/// </summary>
		public string DllName {
			get { 
				return dllName;
			}
			set { 
				dllName = value;
			}
		}
		/// <summary>
		/// trida (vcetne namespace) v dll, implementujici
		/// ISourceProFiltry
		/// </summary>
		public string ClassName {
			get { 
				return className;
			}
			set { 
				className = value;
			}
		}

		/// <summary>
		/// Parametry, ktere se predaji konstruktoru tridy filtru
		/// </summary>
		public string[] Parametry {
			get { 
				return parametry;
			}
			set { 
				parametry = value;
			}
		}

		#endregion

		/// <summary>
		/// Vytvori objekt filtru dle nastavene dll a tridy a priradi mu definici sestavy.
		/// </summary>
		/// <param name="definice">Definice sestavy</param>
		/// <returns>Objekt filtru nebo null, pokud neni nastavena trida</returns>
		public ISourceProFiltry VratTriduZDefinice(DefiniceSestavy definice) {
			ISourceProFiltry vysledek = null;
			vysledek = null;
			if (className != null) {
				// Probes the application folder, then bin, then two client debug folders.
				string path = SharedFramework.GetAppPath() + "\\" + DllName;
				if (File.Exists(path) == false)
					path = SharedFramework.GetAppPath() + "\\bin\\" + DllName;
				if (File.Exists(path) == false)
					path = SharedFramework.GetAppPath() + "\\LanbeVanClient\\bin\\Debug\\" + DllName;
				if (File.Exists(path) == false)
					path = SharedFramework.GetAppPath() + "\\IsprofinClient\\bin\\Debug\\" + DllName;
				try {
				// parametry go to the class constructor; null selects the parameterless one. A filter class
				// whose dll is nowhere to be found is one built into the program.
				vysledek = (ISourceProFiltry)
							(File.Exists(path) ? Assembly.LoadFrom(path) : typeof(DefiniceSestavy).Assembly).CreateInstance(ClassName, false,
							BindingFlags.CreateInstance, null, parametry, null, null);
				} catch (InvalidCastException e) {
					throw new Exception("Třída " + ClassName + " nemá odpovídající interface (ISourceProFiltry).\r\n" + e.Message);
				}
				// A null instance, for example an unknown class name, is reported to the user as
				// an information exception.
				if (vysledek == null)
					throw new OnlyInformationException(
							"Nepodařilo se vytvořit filtr typu " + className + ".");
				// The filter gets the report definition before it is returned to the caller.
				vysledek.DefiniceSestavy = definice;
			}
			return vysledek;
		}
	}


	/// <summary>
	/// Trida, ktera obsahuje nastaveni pro sloupce, se kterymi se v sestave pracuje
	/// jako je zobrazeni v tabulce, trideni a filtrovani.
	/// </summary>
	[Serializable]
	public class GeneralReport {

		/// <summary>
		/// Column arrays are presumably matched by index to the rows of gridColumnsDefinition;
		/// nothing here checks that their lengths agree.
		/// </summary>
		int[] gridColumnsWidth;
		string[,] gridColumnsDefinition;
		string[] summaryFields;
		int[] gridColumnsNumberDigits;
		int[] gridColumnsNumberZero;
		int gridMaxNumOfColumns;

		bool gridShowAllColumns		= false;
		bool showReportFrames;
		bool showReportGrid;
		string agendaDataFilter		= null;
		string gridDataFilter		= null;
		string gridDataSort			= null;
		string[,] gridDataSetting = null;

		/// <summary>
		/// Zobrazit čekbox na vrchní nástrojové liště pro řízení zobrazení rámečků
		/// </summary>
		bool showReportFramesCheckBox		= true;
		/// <summary>
		/// Zobrazit čekbox na vrchní nástrojové liště pro řízení zobrazení mřížky
		/// </summary>
		bool showReportGridCheckBox			= true;

		#region konstruktory

		/// <summary>
		/// Zakladni konstruktor.
		/// </summary>
		public GeneralReport()  {
		}

		#endregion

		#region property

		/// <summary>
		/// Sirky jednotlivych sloupcu
		/// </summary>
		public int[] GridColumnsWidth {
			get { return gridColumnsWidth; }
			set { gridColumnsWidth = value; }
		}
		/// <summary>
		/// Slouží k definici sloupců grid.
		///  0 - sloupec v DS sestavy
		///  1 - display text
		///  2 - datatable type
		/// </summary>
		public string[,] GridColumnsDefinition {
			get { return gridColumnsDefinition; }
			set { gridColumnsDefinition = value; }
		}

		/// <summary>
		/// Slouží k definici souhrnných polí gridu.
		/// </summary>
		public string[] SummaryFields {
			get { return summaryFields; }
			set { summaryFields = value; }
		}

		/// <summary>
		/// Informace, zda se v agendě načtou všechny sloupce
		/// datového zdroje.
		/// </summary>
		public bool GridShowAllColumns {
			get { return gridShowAllColumns; }
			set { gridShowAllColumns = value; }
		}

		/// <summary>
		/// Filtr pro datasource gridu v agendě. Null znamená, že se nebude nic filtrovat.
		/// </summary>
		public string AgendaDataFilter {
			get { return agendaDataFilter; }
			set { agendaDataFilter = value; }
		}

		/// <summary>
		/// Filtr pro datasource gridu. Null znamená, že se nebude nic filtrovat.
		/// </summary>
		public string GridDataFilter {
			get { return gridDataFilter; }
			set { gridDataFilter = value; }
		}
		/// <summary>
		/// Řazení pro datasource gridu. Null znamená, že se nebude třídit.
		/// </summary>
		public string GridDataSort {
			get { return gridDataSort; }
			set { gridDataSort = value; }
		}
		/// <summary>
		/// Nastavení zobrazení gridu.
		/// </summary>
		public string[,] GridDataSetting {
			get { return gridDataSetting; }
			set { gridDataSetting = value; }
		}

		/// <summary>
		/// Slouží k definici počtu desetinných míst u sloupců grid.
		/// </summary>
		public int[] GridColumnsNumberDigits {
			get { return gridColumnsNumberDigits; }
			set { gridColumnsNumberDigits = value; }
		}

		/// <summary>
		/// Slouží k definici zobrazení nulových hodnot u sloupců grid.
		/// </summary>
		public int[] GridColumnsNumberZero {
			get { return gridColumnsNumberZero; }
			set { gridColumnsNumberZero = value; }
		}

		/// <summary>
		/// Definuje maximální počet sloupců gridu
		/// </summary>
		public int GridMaxNumOfColumns {
			get { return gridMaxNumOfColumns; }
			set { gridMaxNumOfColumns = value; }
		}

		/// <summary>
		/// Definuje, zda se budou zobrazovat rámečky
		/// </summary>
		public bool ShowReportFrames {
			get { return showReportFrames; }
			set { showReportFrames = value; }
		}

		/// <summary>
		/// Definuje, zda se bude zobrazovat grid
		/// </summary>
		public bool ShowReportGrid {
			get { return showReportGrid; }
			set { showReportGrid = value; }
		}

		/// <summary>
		/// Zobrazit čekbox na vrchní nástrojové liště pro řízení zobrazení rámečků
		/// </summary>
		public bool ShowReportFramesCheckBox {
			get { return showReportFramesCheckBox; }
			set { showReportFramesCheckBox = value; }
		}

		/// <summary>
		/// Zobrazit čekbox na vrchní nástrojové liště pro řízení zobrazení mřížky
		/// </summary>
		public bool ShowReportGridCheckBox {
			get { return showReportGridCheckBox; }
			set { showReportGridCheckBox = value; }
		}

		#endregion

	}
}
