/*
 * Holds the data of one project form and moves it between a project file, a database and a web
 * service, with KamUkladamData choosing which. OtevriSouborProjektu lets the user pick a file, and
 * jeSouborVPoradku checks the keys stored in it and loads its code-list and project datasets.
 * Nacti, VratTabulku and VratTabulkyBilance then read either from those datasets or from the
 * server. UlozData writes back through a database proxy, through NaplnitDSProjektu plus
 * UlozitDataDoSouboru for files, or through supNaWeb for the web. The dataset keys written on save
 * are the same ones checked on open, so both sides must change together.
 */
using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.EDS.Akce;
using CYVETO.Prizpusobeni;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;


namespace CYVETO.EDS.Base
{
    public class cDataFormu
    {

        /// <summary>
        /// The storage target is chosen lazily on the first read. Neurceno turns into Soubor when
        /// running without a database and into Databaze otherwise. Webservice is reached only
        /// through the setter.
        /// </summary>
        public KamSDatyEnum KamUkladamData
        {
            get 
            {
                // Once the value is resolved it is stored, so later reads keep it even if
                // BezimBezDatabaze changes. Assigning Neurceno through the setter makes the next
                // read choose again.
                if (kamUkladamData == KamSDatyEnum.Neurceno)
                {
                    if (CYVETO.Sys.AvTrace.BezimBezDatabaze)
                        kamUkladamData = KamSDatyEnum.Soubor;
                    else
                        kamUkladamData = KamSDatyEnum.Databaze;
                }
                return kamUkladamData;
            }
            set { kamUkladamData = value; }
        }

        /// <summary>
        /// Filled from the project file's "Options" table when a file is opened, and written back
        /// as a table by NaplnitDSProjektu through VratDT.
        /// </summary>
        public cOptions options = new cOptions();

        /// <summary>
        /// Slot 0 of the pair of datasets read and written by cFileDataEDS. VratTabulkuCiselniku
        /// reads from it, and saving to a file throws while it is still null.
        /// </summary>
        DataSet dsCiselniky;
        public DataSet DsCiselniky
        {
            get { return dsCiselniky; }
            set { dsCiselniky = value; }
        }
        /// <summary>
        /// Slot 1 of the file pair, holding the project tables and the file's metadata keys.
        /// NaplnitDSProjektu replaces it completely on every file save.
        /// </summary>
        DataSet dsProjektu;
        public DataSet DsProjektu
        {
            get { return dsProjektu; }
            set { dsProjektu = value; }
        }

        /// <summary>
        /// Read from the DatumExpirace key when a file is opened and written back by
        /// NaplnitDSProjektu. An expired date blocks opening only for DotacniTitul content.
        /// </summary>
        DateTime datumExpirace;
        public DateTime DatumExpirace
        {
            get { return datumExpirace; }
            set { datumExpirace = value; }
        }

        /// <summary>
        /// Set to the opened path when the file's content is DotacniTitul, and cleared at the start
        /// of every open attempt in OtevriSouborProjektu.
        /// </summary>
        string souborMatriceDT;
        public string SouborMatriceDT
        {
            get { return souborMatriceDT; }
            set { souborMatriceDT = value; }
        }

        KamSDatyEnum kamUkladamData = KamSDatyEnum.Neurceno;
        /// <summary>
        /// Path of the working project file. When it is empty, UlozitDataDoSouboru asks for a new
        /// name before writing.
        /// </summary>
        string souborPracovni;
        public string SouborPracovni
        {
            get { return souborPracovni; }
            set { souborPracovni = value; }
        }

        /// <summary>
        /// Written into every saved file as Verze, and compared as an exact string when a file is
        /// opened. A file stamped with any other text, even a newer-looking number, is refused.
        /// </summary>
        public string VerzeDatovehoSouboru = "1.0.1.6";


        /// <summary>
        /// The four Povinnost strings are copied from a file's metadata on open and written back on
        /// save. Both directions go through caMain.DataFormu rather than this instance.
        /// </summary>
        string povinnostBilance;
        public string PovinnostBilance
        {
            get { return povinnostBilance; }
            set { povinnostBilance = value; }
        }
        string povinnostHarmonogram;
        public string PovinnostHarmonogram
        {
            get { return povinnostHarmonogram; }
            set { povinnostHarmonogram = value; }
        }
        string povinnostParametry;
        public string PovinnostParametry
        {
            get { return povinnostParametry; }
            set { povinnostParametry = value; }
        }
        string povinnostIndikatory;
        public string PovinnostIndikatory
        {
            get { return povinnostIndikatory; }
            set { povinnostIndikatory = value; }
        }

        

        /// <summary>
        /// Keeps the project returned by the last web save, or the passed project when the server
        /// refused the save. Nacti returns it in Webservice mode and is null before any web save.
        /// </summary>
        CYVETO.EDS.Akce.cProjekt projektSchovanyZWebu;

        /// <summary>
        /// Returns true without showing a dialog when soubor already names an existing file.
        /// Otherwise it asks the user and returns true only on OK, writing the chosen path into
        /// soubor. On cancel soubor is left unchanged.
        /// </summary>
        private bool vyberSoubor(ref string soubor)
        {
            bool retVal = false;
            if(string.IsNullOrEmpty(soubor)||!System.IO.File.Exists(soubor))
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();

                dialog.RestoreDirectory = true;
                dialog.CheckFileExists = true;
                // The SMP_OPPI and SMP_OPTP identifiers get the EDS title and extensions, and
                // every other identifier gets SMVS. The same test chooses the extension and the
                // "E"/"S" marker elsewhere in this class.
                if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.SMP_OPPI ||
                    CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.SMP_OPTP)
                {
                    dialog.Title = "Výběr souboru EDS";
                    dialog.DefaultExt = ".EDS"; 
                    dialog.Filter = "Projekty EDS (*.EDS)|*.EDS|Dotační tituly (*.DotacniTitul.EDS)|*.DotacniTitul.EDS";
                }
                else
                {
                    dialog.Title = "Výběr souboru SMVS";
                    dialog.DefaultExt = ".SMVS";
                    dialog.Filter = "Projekty SMVS (*.SMVS)|*.SMVS|Výdajové tituly (*.VydajovyTitul.SMVS)|*.VydajovyTitul.SMVS";
                }
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    soubor = dialog.FileName;
                    retVal = true;
                }

            }
            else
                retVal = true;

            return retVal;
            
        }
        /// <summary>
        /// A one-shot save path. When it is set, vyberSouborProUlozeni uses it instead of showing a
        /// dialog and then clears it, so only the next save uses it.
        /// </summary>
        string soubor2Argument = null;
        public string Soubor2Argument
        {
            get { return soubor2Argument; }
            set { soubor2Argument = value; }
        }
        /// <summary>
        /// When true, the next UlozData saves the project as a new copy with fresh IDs and then
        /// clears the flag.
        /// </summary>
        bool ulozaKopiruj = false;
        public bool UlozaKopiruj
        {
            get { return ulozaKopiruj; }
            set { ulozaKopiruj = value; }
        }


        /// <summary>
        /// Returns true with a path in soubor, either taken from Soubor2Argument or chosen in a
        /// save dialog. The dialog itself asks before overwriting. Cancel returns false and leaves
        /// soubor unchanged.
        /// </summary>
        public bool vyberSouborProUlozeni(ref string soubor)
        {
            bool retVal = false;
            if (string.IsNullOrEmpty(Soubor2Argument))
            {
                System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog();
                if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.SMP_OPPI ||
                    CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.SMP_OPTP)
                {
                    dialog.Title = "Uložení projektu EDS";
                    dialog.Filter = "Projekty EDS (*.EDS)|*.EDS";
                }
                else
                {
                    dialog.Title = "Uložení projektu SMVS";
                    dialog.Filter = "Projekty SMVS (*.SMVS)|*.SMVS";
                }
                dialog.FilterIndex = 0;
                dialog.ValidateNames = true;
                dialog.AddExtension = true;
                dialog.RestoreDirectory = true;
                dialog.OverwritePrompt = true;


                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    retVal = false;
                }
                else
                {
                    soubor = dialog.FileName;
                    // If the user typed a name with no extension, ".EDS" is added for the EDS
                    // applications (SMP_OPPI, SMP_OPTP). Every other identifier gets ".SMVS".
                    if (System.IO.Path.GetExtension(soubor) == null || System.IO.Path.GetExtension(soubor).Length == 0)
                    {
                         if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.SMP_OPPI ||
                             CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.SMP_OPTP)
                            soubor = soubor + ".EDS";
                        else
                            soubor = soubor + ".SMVS";
                    }
                    retVal = true;
                }
            }
            else
            {
                // Clearing the argument after use makes the following save fall back to the
                // dialog.
                soubor = Soubor2Argument;
                Soubor2Argument = null;
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Repeats until a file passes jeSouborVPoradku or the user cancels the dialog. The first
        /// pass starts from the current souborPracovni, so an existing path opens without a dialog.
        /// Returns true only when a file was loaded.
        /// </summary>
        public bool OtevriSouborProjektu()
        {
            bool ridici = true;
            bool retVal = true;
            // The starting path is kept so that each pass can restore it before asking. It is only
            // dropped after a failed check.
            string souborPracovniOrig=souborPracovni;
            while (ridici)
            {
                 // Cleared on every pass so a DotacniTitul path left by a failed or earlier
                 // attempt does not carry over.
                 SouborMatriceDT=null;
                 souborPracovni = souborPracovniOrig;
                // A false result means the dialog was cancelled. That ends the loop with false and
                // leaves souborPracovni as restored above.
                if (vyberSoubor(ref souborPracovni))
                {
                    if(!string.IsNullOrEmpty(souborPracovni))
                    {
                        int i=jeSouborVPoradku();
                        if (i == 0)
                        {
                            ridici = false;
                            retVal = true;
                        }
                        if (i == 1)
                        {
                            ridici = false;
                            retVal = false;
                            souborPracovni = null; 

                        }
                        // After a failed check both paths are cleared, so the next pass shows the
                        // dialog instead of retrying the same file forever.
                        if (i == -1)
                        {
                            souborPracovni = null;
                            souborPracovniOrig = null;
                        }
                    }
                }
                else
                {
                    ridici=false;
                    retVal=false;
                }
            }
            return retVal;

        }

        /// <summary>
        /// Loads souborPracovni and validates its metadata in dss[1]. It returns 0 when the file is
        /// accepted and stored into dsCiselniky and dsProjektu; otherwise it shows a message and
        /// returns -1. Checks run in order: Verze present, matching application marker, exact
        /// version, known Obsah, DatumExpirace present, expiry for DotacniTitul. Any exception,
        /// including a missing key read below, is caught and reported as an unreadable file.
        /// </summary>
        private int jeSouborVPoradku()
        {

            string eds;
           bool bilance = false;
            bool projekt = false;
            bool exportProjekt = false;
            // Starts at -1 and is set to 0 only when every check passes. That single value also
            // gates copying the datasets into this object at the end.
            int navratovaHodnota = -1;
            DataSet[] dss = null;

            string soubor = souborPracovni;
            if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.SMP_OPPI ||
                CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.SMP_OPTP)
                eds = "EDS";
            else
                eds = "SMVS";

            // Relative paths are made absolute against the current directory, so messages and
            // SouborMatriceDT hold the full path.
            if (!Path.IsPathRooted(soubor))
                soubor = Path.GetFullPath(soubor);
            try
            {
                // The result is used as a pair: index 0 becomes the code lists and index 1 the
                // project dataset, the same order UlozitDataDoSouboru writes.
                dss = cFileDataEDS.NacistDDS(soubor, 2);

                if (dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.Verze.ToString()))
                {
                    // A file without the projektEDS key is accepted. A file with the key must hold
                    // the first letter of eds, "E" for EDS builds or "S" for SMVS, which is what
                    // NaplnitDSProjektu writes.
                    if (!dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.projektEDS.ToString()) ||
                        (dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.projektEDS.ToString()) &&
                        string.Compare(dss[1].ExtendedProperties[KlicovaSlovaEDS.projektEDS.ToString()].ToString(), eds.Substring(0, 1)) == 0))
                    {
                        string verze = dss[1].ExtendedProperties[KlicovaSlovaEDS.Verze.ToString()].ToString();
                        if (verze.CompareTo(caMain.DataFormu.VerzeDatovehoSouboru) != 0)
                            AvMessageBox.Show("Soubor " + soubor + " nelze otevřít.\n\rVerze souboru: " + verze + "\n\rPožadovaná verze: " + caMain.DataFormu.VerzeDatovehoSouboru, "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        else
                        {
                            // Obsah must equal one of the three enum names. Any other value falls
                            // through with no message and still returns -1.
                            if ((dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.Obsah.ToString())))
                            {
                                bilance = string.Compare(dss[1].ExtendedProperties[KlicovaSlovaEDS.Obsah.ToString()].ToString(), KlicovaSlovaEDS.DotacniTitul.ToString()) == 0;
                                projekt = string.Compare(dss[1].ExtendedProperties[KlicovaSlovaEDS.Obsah.ToString()].ToString(), KlicovaSlovaEDS.Projekt.ToString()) == 0;
                                exportProjekt = string.Compare(dss[1].ExtendedProperties[KlicovaSlovaEDS.Obsah.ToString()].ToString(), KlicovaSlovaEDS.ProjektExport.ToString()) == 0;
                                if (projekt || exportProjekt || bilance)
                                {
                                    // The existence of DatumExpirace is the only key tested here.
                                    // If a Povinnost or Default key read below is missing, the
                                    // indexer yields null and the ToString call throws into the
                                    // catch block.
                                    if (dss[1].ExtendedProperties.ContainsKey(KlicovaSlovaEDS.DatumExpirace.ToString()))
                                    {
                                        caMain.DataFormu.PovinnostBilance = dss[1].ExtendedProperties[KlicovaSlovaEDS.PovinnostBilance.ToString()].ToString();
                                        caMain.DataFormu.PovinnostHarmonogram = dss[1].ExtendedProperties[KlicovaSlovaEDS.PovinnostHarmonogram.ToString()].ToString();
                                        caMain.DataFormu.PovinnostParametry = dss[1].ExtendedProperties[KlicovaSlovaEDS.PovinnostParametry.ToString()].ToString();
                                        caMain.DataFormu.PovinnostIndikatory = dss[1].ExtendedProperties[KlicovaSlovaEDS.PovinnostIndikatory.ToString()].ToString();
                                        // The default currency and country are applied globally as
                                        // soon as they are read, even if the expiry check below
                                        // then refuses the file.
                                        cIsprofinMain.NastavDefaultMena(new Guid(dss[1].ExtendedProperties[KlicovaSlovaEDS.DefaultMena_ID.ToString()].ToString()));
                                        cIsprofinMain.NastavDefaultStat(new Guid(dss[1].ExtendedProperties[KlicovaSlovaEDS.DefaultStat_ID.ToString()].ToString()));
                                        DatumExpirace =Convert.ToDateTime(dss[1].ExtendedProperties[KlicovaSlovaEDS.DatumExpirace.ToString()].ToString());
                                        // Expiry is enforced only for DotacniTitul content.
                                        // Project and export files open even past their date.
                                        if (DateTime.Compare(DatumExpirace,DateTime.Now)<0 && bilance)
                                            AvMessageBox.Show("Soubor " + soubor + " nelze otevřít.\n\rPlatnost souboru je do " + DatumExpirace.ToString(), "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                        else
                                        {
                                            // An opened DotacniTitul is remembered as
                                            // SouborMatriceDT and the working path is cleared. The
                                            // next file save therefore asks for a new name, and
                                            // that name may not contain ".DotacniTitul.".
                                            if (bilance)
                                            {
                                                SouborPracovni = null;
                                                souborMatriceDT = soubor;
                                            }
                                            navratovaHodnota = 0;
                                        }
                                    }
                                    else
                                        AvMessageBox.Show("Soubor " + soubor + " není platný pro " + eds, "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                }
                            }
                            else
                                AvMessageBox.Show("Soubor " + soubor + " není platný pro " + eds, "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        }
                    }
                    else
                        AvMessageBox.Show("Soubor " + soubor + " není platný pro " + eds, "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
                else
                    AvMessageBox.Show("Soubor " + soubor + " není platný pro " + eds, "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            catch (Exception e)
            {
                AvMessageBox.Show("Soubor " + soubor + " nelze otevřít nebo není platný pro " + eds+".\n\r"+e.Message, "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            // The datasets are taken over only after a full pass. A failed open leaves the
            // previously loaded data in place.
            if (dss != null && navratovaHodnota == 0)
            {
                dsCiselniky = dss[0];
                dsProjektu = dss[1];
                // dsProjektu is assigned first because in Soubor mode VratTabulku reads the
                // "Options" table from it.
                if(dss[1].Tables.Contains("Options"))
                    options.ZpracujDT(VratTabulku("Options"));
                // The file is expected to hold at least one row in _eProjekt and
                // _eProjektUcastnik. An empty ID gets a new Guid, so a blank template becomes a
                // distinct project.
                if (dsProjektu.Tables["_eProjekt"].Rows[0]["ID"].ToString() == string.Empty)
                    dsProjektu.Tables["_eProjekt"].Rows[0]["ID"] = Guid.NewGuid();
                if (dsProjektu.Tables["_eProjektUcastnik"].Rows[0]["ID"].ToString() == string.Empty)
                    dsProjektu.Tables["_eProjektUcastnik"].Rows[0]["ID"] = Guid.NewGuid();
                // The two rows are cross-linked by ID after any new IDs have been assigned, so the
                // links always match the current IDs.
                dsProjektu.Tables["_eProjektUcastnik"].Rows[0]["eProjekt_ID"] = dsProjektu.Tables["_eProjekt"].Rows[0]["ID"];
                dsProjektu.Tables["_eProjekt"].Rows[0]["eProjektUcastnik_ID"] = dsProjektu.Tables["_eProjektUcastnik"].Rows[0]["ID"];
            }


            return navratovaHodnota;
        }

        /// <summary>
        /// Project ID used for database loads, for the eProjekt_ID server filter in VratTabulku and
        /// VratTabulkyBilance, and for web calls. UlozData replaces it when saving a copy.
        /// </summary>
        DBGuid projektID=null;
        public DBGuid eProjektID
        {
            get { return projektID; }
            set { projektID = value; }
        }
        DBGuid projektUcastnikID=null;
        public DBGuid eProjektUcastnikID
        {
            get { return projektUcastnikID; }
            set { projektUcastnikID = value; }
        }


        /// <summary>
        /// Builds the object for the active storage mode. Databaze loads it by ID when an ID is
        /// set. Soubor fills it from the DsProjektu table named by its SQLObjectName. Any other
        /// type throws.
        /// </summary>
        public virtual T Nacti<T>() where T : class
        {
            if (typeof(T) == typeof(cProjekt))
            {
                cProjekt retVal = new cProjekt(Session.Current.ID);
                if (!projektID.IsNull)
                {
                    if (this.KamUkladamData == KamSDatyEnum.Databaze)
                    retVal = (cProjekt)retVal.ClientLoad(projektID.ToString());
                }
                if (this.KamUkladamData == KamSDatyEnum.Soubor)
                    retVal.NastavPropertyDleSouboru(vratTabulku(retVal.SQLObjectName, this.DsProjektu));
                // In Webservice mode the freshly built object is discarded and the project kept by
                // supNaWeb is returned. That value is null until a web save has run.
                if (this.KamUkladamData == KamSDatyEnum.Webservice)
                    retVal = projektSchovanyZWebu;
                return retVal as T;
            }
            else if (typeof(T) == typeof(cProjektUcastnik))
            {
                // Participants have no Webservice branch, so in that mode a new object without
                // loaded data is returned.
                cProjektUcastnik retVal = new cProjektUcastnik(Session.Current.ID);
                if (!projektUcastnikID.IsNull)
                {
                    if (this.KamUkladamData == KamSDatyEnum.Databaze)
                        retVal = (cProjektUcastnik)retVal.ClientLoad(projektUcastnikID.ToString());
                }
                if (this.KamUkladamData == KamSDatyEnum.Soubor)
                    retVal.NastavPropertyDleSouboru(vratTabulku(retVal.SQLObjectName, this.DsProjektu));
                return retVal as T;
            }
            else
            {
                throw new Exception("Tento typ neumím zpracovat");
            }
        }

        /// <summary>
        /// Vrací tabulku ze souboru nebo z databáze dle nastaveného parametru 
        /// </summary>
        /// <param name="jmenoProcky">Jméno tabulky</param>
        /// <returns>DataTable</returns>
        public DataTable VratTabulku(string jmenoProcky)
        {
            // Without a project ID the server filter uses Guid.Empty as the eProjekt_ID value.
            string autoIDProUkladani;
            autoIDProUkladani = Guid.Empty.ToString();
            if (!projektID.IsNull)
                autoIDProUkladani = projektID.ToString();

            // Only Soubor reads locally. Both Databaze and Webservice modes query the server,
            // filtered by eProjekt_ID.
            if (KamUkladamData == KamSDatyEnum.Soubor)
                return vratTabulku(jmenoProcky, this.DsProjektu);
            else
                return IsDataComunication.GetTable(jmenoProcky, Session.Current.ID, "eProjekt_ID ='" + autoIDProUkladani + "'", null);
        }
        /// <summary>
        /// Vrací tabulku rovnou z číselníků. Pokud ještě nebyl otevřen projekt z webu nebo lokálně, nebude tato procedura fungovat, protože číselníky se ještě nenacachovaly.
        /// </summary>
        public DataTable VratTabulkuCiselniku(string IDProCache)
        {
            return vratTabulku(IDProCache, this.dsCiselniky);
        }
        /// <summary>
        /// Returns the first table whose name matches jmenoProcky exactly, using a case-sensitive
        /// culture comparison. It throws naming the table and dataset when none matches. ds must
        /// not be null.
        /// </summary>
        private DataTable vratTabulku(string jmenoProcky,DataSet ds)
        {
            int i = -1;
            for (int j = 0; j < ds.Tables.Count; j++)
            {
                if (string.Compare(ds.Tables[j].TableName, jmenoProcky) == 0)
                {
                    i = j;
                    break;
                }
            }
            if (i == -1)
                throw new Exception(" nenašla se tabulka " + jmenoProcky + " v datasetu " + ds.DataSetName);
            return ds.Tables[i];
        }

        /// <summary>
        /// Same as the overload below with year 0.
        /// </summary>
        public NH_DT_DT_Int_Int_Int_Int VratTabulkyBilance()
        {
            return this.VratTabulkyBilance(0);
        }
        /// <summary>
        /// In Soubor mode it returns the BilanceI and BilanceN tables and reads their year ranges
        /// from the minRok and maxRok properties that NaplnitDSProjektu stores. Convert.ToInt32
        /// turns a missing property into 0. rokProPrazdnouBilanci is used only in server mode,
        /// where the proxy builds the result.
        /// </summary>
        public NH_DT_DT_Int_Int_Int_Int VratTabulkyBilance(int rokProPrazdnouBilanci)
        {
            string autoIDProUkladani;
            autoIDProUkladani = Guid.Empty.ToString();
            if (!projektID.IsNull)
                autoIDProUkladani = projektID.ToString();
            NH_DT_DT_Int_Int_Int_Int retVal = new NH_DT_DT_Int_Int_Int_Int();
            if (KamUkladamData == KamSDatyEnum.Soubor)
            {
                 retVal.RetDataTableI=vratTabulku("BilanceI", this.DsProjektu);
                retVal.RetDataTableN=vratTabulku("BilanceN", this.DsProjektu);
                retVal.MinRokInvest=Convert.ToInt32(retVal.RetDataTableI.ExtendedProperties["minRok"]);
                retVal.MaxRokInvest=Convert.ToInt32(retVal.RetDataTableI.ExtendedProperties["maxRok"]);
                retVal.MinRokNeInvest=Convert.ToInt32(retVal.RetDataTableN.ExtendedProperties["minRok"]);
                retVal.MaxRokNeInvest=Convert.ToInt32(retVal.RetDataTableN.ExtendedProperties["maxRok"]);
            }
            else
            {
                    retVal = CYVETO.EDS.Akce.cBilanceGridSingle_Proxy.NactiData(Session.Current.ID, autoIDProUkladani,null,rokProPrazdnouBilanci);
            }

            return retVal;

        }


        /// <summary>
        /// Uloží data bilance a projektové části do databáze, souboru nebo na web dle nastaveného parametru
        /// </summary>
        /// <param name="projekt">Projekt</param>
        /// <param name="ucastnik">Účastník projektu</param>
        /// <param name="investTable">Tabulka bilance investičních výdajů</param>
        /// <param name="neinvestTable">Tabulka bilance neinvestičních výdajů</param>
        /// <param name="ai_minRokI">Minimální rok spot. výdaje</param>
        /// <param name="ai_maxRokI">Maximální rok spot. výdaje</param>
        /// <param name="ai_minRokN">Minimální rok neinvest. výdaje</param>
        /// <param name="ai_maxRokN">Maximální rok neinvest. výdaje</param>
        /// <param name="harmonogramTable">Data projektové části v DataTable:"_eHarmonogramGrid"</param>
        /// <param name="parametryTable">Data projektové části v DataTable:"_eParametr"</param>
        /// <param name="cileTable">Data projektové části v DataTable:"_eCil"</param>
        /// <param name="indikatoryTable">Data projektové části v DataTable:"_eIndikator"</param>
        /// <returns>string - výsledek uložení (ID projektu nebo hláška)</returns>
        public string UlozData(
            CYVETO.EDS.Akce.cProjekt projekt,
            CYVETO.EDS.Akce.cProjektUcastnik ucastnik,
            DataTable investTable, 
            DataTable neinvestTable, 
            int ai_minRokI, 
            int ai_maxRokI, 
            int ai_minRokN, 
            int ai_maxRokN, 
            DataTable harmonogramTable, 
            DataTable parametryTable, 
            DataTable cileTable, 
            DataTable indikatoryTable, 
            DataTable poznamkyTable, 
            KlicovaSlovaEDS coUkladam)
        {
            // Returns the proxy's result for the database, projekt.ID for a file, or the web
            // message for the web. It stays empty if KamUkladamData is none of the three.
            string retVal="";
            Guid generIDProSupnutiNaWeb;
            generIDProSupnutiNaWeb = Guid.NewGuid();
            // Save as copy: both objects are reset and get new IDs that are linked to each other,
            // and every detail row is moved to the new project ID. Each row gets AcceptChanges and
            // then SetAdded, because SetAdded needs an unchanged row. The result is that every row
            // is written as a new insert rather than an update.
            if(ulozaKopiruj)
            {
                projekt.Reset();
                ucastnik.Reset();
                eProjektID= generIDProSupnutiNaWeb;
                projekt.ID=eProjektID.ToString();
                ucastnik.EProjekt_ID = eProjektID;
                ucastnik.ID=Guid.NewGuid().ToString();
                projekt.EProjektUcastnik_ID=ucastnik.ID;
                if (harmonogramTable != null)
                {
                foreach (DataRow dr in harmonogramTable.Rows)
                {
                    dr["eProjekt_ID"] = generIDProSupnutiNaWeb;
                    dr.AcceptChanges(); dr.SetAdded();
                }
                }
                if (parametryTable != null)
                {
                    foreach (DataRow dr in parametryTable.Rows)
                    {
                        dr["eProjekt_ID"] = generIDProSupnutiNaWeb;
                        dr.AcceptChanges(); dr.SetAdded();
                    }
                }
                if (cileTable != null)
                {
                    foreach (DataRow dr in cileTable.Rows)
                    {
                        dr["eProjekt_ID"] = generIDProSupnutiNaWeb;
                        dr.AcceptChanges(); dr.SetAdded();
                    }
                }
                if (indikatoryTable != null)
                {
                    foreach (DataRow dr in indikatoryTable.Rows)
                    {
                        dr["eProjekt_ID"] = generIDProSupnutiNaWeb;
                        dr.AcceptChanges(); dr.SetAdded();
                    }
                }
                if (poznamkyTable != null)
                {
                    foreach (DataRow dr in poznamkyTable.Rows)
                    {
                        dr["eProjekt_ID"] = generIDProSupnutiNaWeb;
                        dr.AcceptChanges(); dr.SetAdded();
                    }
                }
                // The balance tables get no eProjekt_ID rewrite. Instead their IDR columns are
                // cleared, so the copy does not reuse the year-row IDs of the source.
                if (investTable != null)
                {
                    foreach (DataRow dr in investTable.Rows)
                    {
                        dr.AcceptChanges(); dr.SetAdded();
                    }
                    vynulujIDbilanceRoky(investTable);

                }
                if (neinvestTable != null)
                {
                    foreach (DataRow dr in neinvestTable.Rows)
                    {
                        dr.AcceptChanges(); dr.SetAdded();
                    }
                    vynulujIDbilanceRoky(neinvestTable);
                }
                // The copy flag applies to a single save only.
                ulozaKopiruj = false;
            }
            switch (KamUkladamData)
            {
                case KamSDatyEnum.Databaze:
                    retVal = CYVETO.EDS.Akce.cProjektSingle_Proxy.UlozData(Session.Current.ID, eProjektID, projekt, ucastnik,investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable,false);
                    break;
                case KamSDatyEnum.Soubor:
                    // A file needs the code lists as slot 0, so saving to a file is refused until
                    // dsCiselniky has been loaded.
                    if (dsCiselniky == null)
                        throw new CYVETOFramework.Exceptions.OnlyMessageBoxException("Není naplněn dataset číselníku. Pro vytvožení souboru je třeba volat funkci NaplnitEDS");
                     // DsProjektu is rebuilt before writing because UlozitDataDoSouboru saves the
                     // current DsProjektu and DsCiselniky.
                     NaplnitDSProjektu(projekt,ucastnik,investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable, coUkladam);
                    retVal = projekt.ID;
                    UlozitDataDoSouboru();
                    break;
                case KamSDatyEnum.Webservice:
                    retVal=supNaWeb(projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable, coUkladam);
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Sets every column whose name starts with "IDR" to null in all rows. Other columns are
        /// untouched, and a table without such columns is left as it is.
        /// </summary>
        private void vynulujIDbilanceRoky(DataTable dt)
        {
            foreach (DataColumn dc in dt.Columns)
            {
                if(dc.ColumnName.StartsWith("IDR"))
                    foreach(DataRow dr in dt.Rows)
                        dr[dc]=null;
            }
        }

        /// <summary>
        /// Remote calls are allowed only for the length of this method: the flag is cleared first
        /// and set back in finally. The project is sent only while its server state is empty or
        /// "E0". Otherwise a message with that state is returned and the local project is kept for
        /// Nacti.
        /// </summary>
        private string supNaWeb(CYVETO.EDS.Akce.cProjekt projekt, CYVETO.EDS.Akce.cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable, KlicovaSlovaEDS coUkladam)
        {
            string retVal = "";
            CYVETO.Sys.AvTrace.ZakazatRemoting = false;
            try
            {
                // Logout runs only on the success path. Only the remoting flag is restored when a
                // call throws.
                cCallAppServer.LoginAppServer();
                retVal = cProjektSingle_Proxy.DejStav(Session.Current.ID, eProjektID.ToString(), false);
                if (string.IsNullOrEmpty(retVal) || string.Compare(retVal, "E0") == 0)
                {
                    // A non-null CisloEDS shorter than 10 characters, such as "12345", is cleared
                    // before sending. Values of 10 or more characters are sent unchanged.
                    if (!projekt.CisloEDS.IsNull && projekt.CisloEDS.Length < 10)
                        projekt.CisloEDS = null;
                    CYVETO.EDS.Akce.NH_Projekt navratovaHod = cProjektSingle_Proxy.UlozDataZWebu(Session.Current.ID, eProjektID, projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable);
                    retVal = navratovaHod.Hlaska;
                    // The project returned by the server replaces the cached copy, so a later
                    // Nacti in Webservice mode sees the server's values.
                    this.projektSchovanyZWebu = navratovaHod.Projekt;
                }
                else
                {
                    retVal = "Projekt je ve stavu " + retVal + " a už není možné jeho uložení na web.";
                    this.projektSchovanyZWebu = projekt;
                }
                cCallAppServer.OdhlasSe();
            }
            catch (NeprihlasenoException)
            {
                throw;
            }
            finally
            {
                CYVETO.Sys.AvTrace.ZakazatRemoting = true;
            }
            return retVal;
        }

        /// <summary>
        /// Uses the same sequence as supNaWeb: allow remoting, log in, call, log out, block
        /// remoting again. There is no finally, so the flag is restored only when both calls
        /// return.
        /// </summary>
        public string TestSpojeni()
        {
            string retVal = "";
            CYVETO.Sys.AvTrace.ZakazatRemoting = false;
            cCallAppServer.LoginAppServer();
            retVal = cProjektSingle_Proxy.TestSpojeni();
            cCallAppServer.OdhlasSe();
            CYVETO.Sys.AvTrace.ZakazatRemoting = true;
            return retVal;
        }

        /// <summary>
        /// Asks the server for the state of the given project ID, with the same login and remoting
        /// sequence as TestSpojeni.
        /// </summary>
        public string DejStav(string ID)
        {
            string retVal = "";
            CYVETO.Sys.AvTrace.ZakazatRemoting = false;
            cCallAppServer.LoginAppServer();
            retVal = cProjektSingle_Proxy.DejStav(Session.Current.ID, ID, true);
            cCallAppServer.OdhlasSe();
            CYVETO.Sys.AvTrace.ZakazatRemoting = true;
            return retVal;
        }

        /// <summary>
        /// Writes DsCiselniky and DsProjektu as a pair, in the order jeSouborVPoradku reads them.
        /// Without a working path it asks for one first.
        /// </summary>
        public void UlozitDataDoSouboru()
        {
            DataSet[] dss=new DataSet[2];
            dss[0] = DsCiselniky;
            dss[1] = DsProjektu;

            if (string.IsNullOrEmpty(SouborPracovni))
            {
                if (!vyberSouborProUlozeni(ref souborPracovni))
                    return;
                // The check uses the lowercased name, so "Akce.DotacniTitul.EDS" is refused in any
                // letter case and nothing is written.
                if (souborPracovni.ToLower().Contains(".dotacnititul."))
                {
                    AvMessageBox.Show("Jméno souboru " + souborPracovni + " nesmí obsahovat '.DotacniTitul.'", "Chyba", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
            }
            // Still empty here only if no path was obtained, in which case nothing is written.
            if (!string.IsNullOrEmpty(souborPracovni))
                cFileDataEDS.UlozitDDS(SouborPracovni, dss);
        }

        /// <summary>
        /// Replaces DsProjektu with a dataset built from the passed objects and tables. Any null
        /// table is first taken as a copy from the current source, so the defaults are read before
        /// DsProjektu is replaced at the end.
        /// </summary>
        public void NaplnitDSProjektu(CYVETO.EDS.Akce.cProjekt projekt, CYVETO.EDS.Akce.cProjektUcastnik ucastnik, DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable, KlicovaSlovaEDS coUkladam)
        {
            if (investTable == null)
            {
                investTable = VratTabulku("BilanceI").Copy();

            }
            if (neinvestTable == null)
            {
                neinvestTable = VratTabulku("BilanceN").Copy();

            }
            if (harmonogramTable == null)
                harmonogramTable = VratTabulku("_eHarmonogramGrid").Copy();
            if (parametryTable == null)
                parametryTable = VratTabulku("_eParametr").Copy();
            if (cileTable == null)
                cileTable = VratTabulku("_eCil").Copy();
            if (indikatoryTable == null)
                indikatoryTable = VratTabulku("_eIndikator").Copy();
            if (poznamkyTable == null)
                poznamkyTable = VratTabulku("_ePoznamka").Copy();
            // Table names are forced to the names that VratTabulku, VratTabulkyBilance and the
            // open path look up, whatever the passed tables were called.
            investTable.TableName = "BilanceI";
            neinvestTable.TableName = "BilanceN";
            harmonogramTable.TableName = "_eHarmonogramGrid";
            parametryTable.TableName = "_eParametr";
            cileTable.TableName = "_eCil";
            indikatoryTable.TableName = "_eIndikator";
            poznamkyTable.TableName = "_ePoznamka";

            // The project and participant tables are added first. The proxy builds them for
            // DotacniTitul and ProjektExport, and for Projekt the objects fill copies of their
            // current tables.
            DataSet dssProj = new DataSet("DataProjektu");
            switch (coUkladam)
            {
                case KlicovaSlovaEDS.DotacniTitul:
                    dssProj.Tables.Add(CYVETO.EDS.Akce.cProjektSingle_Proxy.GetDataProUlozeniDoSouboru(projekt).RetDataTable);
                    dssProj.Tables.Add(CYVETO.EDS.Akce.cProjektSingle_Proxy.GetDataProUlozeniDoSouboru(ucastnik).RetDataTable);
                    break;
                case KlicovaSlovaEDS.Projekt:
                    dssProj.Tables.Add(projekt.GetDataProUlozeniDoSouboru(this.VratTabulku(projekt.SQLObjectName).Copy()));
                    dssProj.Tables.Add(ucastnik.GetDataProUlozeniDoSouboru(this.VratTabulku(ucastnik.SQLObjectName).Copy()));
                    break;
                case KlicovaSlovaEDS.ProjektExport:
                    dssProj.Tables.Add(CYVETO.EDS.Akce.cProjektSingle_Proxy.GetDataProUlozeniDoSouboru(projekt).RetDataTable);
                    dssProj.Tables.Add(CYVETO.EDS.Akce.cProjektSingle_Proxy.GetDataProUlozeniDoSouboru(ucastnik).RetDataTable);
                    break;
            }
            // Tables taken from a loaded file already carry minRok and maxRok. The properties are
            // cleared first because adding an existing key throws.
            investTable.ExtendedProperties.Clear();
            investTable.ExtendedProperties.Add(KlicovaSlovaEDS.minRok.ToString(), ai_minRokI);
            investTable.ExtendedProperties.Add(KlicovaSlovaEDS.maxRok.ToString(), ai_maxRokI);
            // Copies are added because a DataTable can belong to only one DataSet, and the passed
            // tables may already be in one.
            dssProj.Tables.Add(investTable.Copy());
            neinvestTable.ExtendedProperties.Clear();
            neinvestTable.ExtendedProperties.Add(KlicovaSlovaEDS.minRok.ToString(), ai_minRokN);
            neinvestTable.ExtendedProperties.Add(KlicovaSlovaEDS.maxRok.ToString(), ai_maxRokN);
            dssProj.Tables.Add(neinvestTable.Copy());
            dssProj.Tables.Add(harmonogramTable.Copy());
            dssProj.Tables.Add(parametryTable.Copy());
            dssProj.Tables.Add(cileTable.Copy());
            dssProj.Tables.Add(indikatoryTable.Copy());
            dssProj.Tables.Add(poznamkyTable.Copy());
            dssProj.Tables.Add(options.VratDT());
            // Writes the metadata keys that jeSouborVPoradku checks on open: projektEDS "E" or
            // "S", Verze, DatumExpirace, Obsah, the default country and currency, and the
            // Povinnost values.
            if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.SMP_OPPI ||
                    CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.SMP_OPTP)
                dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.projektEDS.ToString(),"E");
            else
                dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.projektEDS.ToString(),"S");
            dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.DatumExportu.ToString(),DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
            dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.Verze.ToString(),caMain.DataFormu.VerzeDatovehoSouboru);
            // The date is stored as "yyyy/MM/dd HH:mm:ss" text and read back with
            // Convert.ToDateTime on open.
            dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.DatumExpirace.ToString(), this.DatumExpirace.ToString("yyyy/MM/dd HH:mm:ss")); 
            // The enum name stored here must be DotacniTitul, Projekt or ProjektExport for the
            // file to open again.
            dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.Obsah.ToString(), coUkladam.ToString()); 
            dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.DefaultStat_ID.ToString(), caMain.DefaultStat_ID);
            dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.DefaultMena_ID.ToString(), caMain.DefaultMena_ID);
            dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.PovinnostBilance.ToString(), caMain.DataFormu.PovinnostBilance);
            dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.PovinnostHarmonogram.ToString(), caMain.DataFormu.PovinnostHarmonogram);
            dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.PovinnostParametry.ToString(), caMain.DataFormu.PovinnostParametry);
            dssProj.ExtendedProperties.Add(KlicovaSlovaEDS.PovinnostIndikatory.ToString(), caMain.DataFormu.PovinnostIndikatory);
            // Assigned last, so every VratTabulku call above still read from the previous
            // DsProjektu.
            DsProjektu = dssProj;
        }

        
    }

}
