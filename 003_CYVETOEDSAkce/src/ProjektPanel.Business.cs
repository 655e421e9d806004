/*
 * Collects the values of a project's identification controls into a cProjekt business object,
 * keeps the lookups that depend on one another in step as the user picks values, and validates the
 * identification number. The projekt field holds the business object between calls, so
 * VratBusiness updates the same instance each time. The menimKapitolu, ReadingLookUp and
 * nereagovatNaUdalosti flags let the chapter handler skip or mark its work, and ObjDataZalozek
 * links the panel to the tabs' shared data, the financial balance and the form title. The RD_ and
 * DR_ methods copy the same fields, as display texts, to and from a cRidiciDokumentaceIdentifikace
 * object.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Custom;
using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.Sys;

namespace CYVETO.EDS.Akce
{
	public partial class ProjektPanel : EDSFormPanel
	{
        /// <summary>
        /// Fills projekt from the controls and returns it cast to T. An existing instance is
        /// overwritten field by field rather than recreated, so any field not assigned below keeps
        /// its earlier value.
        /// </summary>
        public override T VratBusiness<T>()
        {
            // Only cProjekt is supported; any other T throws before the object is touched.
            if (typeof(T) != typeof(cProjekt))
                throw new Exception("Panel Identifikační údaje vrací business objekt typu cProjekt");

            // When nothing has changed and the application is not running as a form, no object is
            // built and null is returned.
            if (!Zmeneno && !CYVETOAplication.Instance.BezimJakoFormular())
                return null;

            #region Inicializace a nastaveni casti business objektu
            // vytvoreni objektu, pokud jiz neexistuje
            if (projekt == null)
                projekt = new cProjekt(Session.Current.ID);

            // Lookup keys are cast to DBGuid and text box contents to the matching DB types. Each
            // control's current value is written whether it is filled or empty.
            projekt.Kodyka_ID = (DBGuid)cisKapitola.Key;
            projekt.EKodyFunkceStatu_ID = (DBGuid)cisUrovenVydaje.Key;
            // This reads okruh_ID from the current row of the expense level list. Without a
            // current row the value is left empty.
            projekt.EKodyFunkceStatu1u_ID = (DBGuid)(cisUrovenVydaje.CurrentDataRow != null ? cisUrovenVydaje.CurrentDataRow["okruh_ID"].ToString() : null);
            projekt.EKodyCinnosti_ID = (DBGuid)cisVykonovaStruktura.Key;
            projekt.CisloZadosti = (DBString)txtCisloZadosti.Text;
            projekt.CisloEDS = (DBString)txtIdentCisloEds.Text;
            projekt.StrukturalniFond = (DBString)txtIdentCisloSf.Text;
            // Year fields are taken from raw text and converted by the DBInt cast.
            projekt.Rok = (DBInt)txtRok.Text;
            projekt.Nazev = (DBString)txtNazev.Text;
            projekt.Typ = (DBString)ddlTyp_Kod;            
            projekt.EKodyPrioritaProjektu_ID = (DBGuid)cisKodPriority.Key;
            projekt.Priorita = (DBString)txtPrioritaSpravce.Text;
            projekt.PrioritaII = (DBString)txtPrioritaSpravce2.Text;

            // Both centre keys are written only outside form mode. In form mode a reused projekt
            // keeps its previous centre values.
            if (!CYVETOAplication.Instance.BezimJakoFormular())
            {
                projekt.CStredisko_ID = (DBGuid)cisCiselnikStredisek.Key;
                projekt.TranStredisko_ID = (DBGuid)cisStredisko.Key;
            }

            // The earmarked transfer key is not written for FONROV.
            if (CYVETOAplication.Instance.ApplicationIdentifier != CYVETOAplication.ApplicationIdentifierEnum.FONROV)
                projekt.Trankap_ID = (DBGuid)cisUcelovyPrevodProstredku.Key;

            projekt.CStat_id = (DBGuid)cisStat.Key;
            projekt.EKodyUzemi_ID = (DBGuid)cisOkres.Key;
            projekt.Psc = (DBString)ciselnikPsc.Display;
            projekt.Obec = (DBString)txtObec.Text;
            projekt.DorucovaciPosta = (DBString)txtDorucovaciPosta.Text;
            projekt.Ulice = (DBString)txtUlice.Text;
            projekt.CisloEvidencni = (DBString)txtCisloEvidencni.Text;
            projekt.CisloOrientacni = (DBString)txtCisloOrientacni.Text;
            projekt.CisloPopisne = (DBString)txtCisloPopisne.Text;
            
            // Checkbox and radio choices are stored as single-letter codes: "A"/"N" here and for
            // DeMinimis and Individualni, and "M"/"K" for the balance display unit.
            projekt.Linie = (DBString) (chbLiniovaStavba.Checked?"A":"N");

            projekt.FormaDotace = (DBString)ddlFormaPoskytnutiDotace.Kod;

            projekt.EKodyOdvetvoveTrideni_ID = (DBGuid)cisPargrafOdvetvovehoTrideni.Key;
            projekt.DatumVypracovani = txtVypracovano.Datum;
            projekt.DatumZapisu = txtPosledniZmena.Datum;
            projekt.Vypracoval = (DBString)txtDoAplikaceVlozil.Text;
            projekt.VstupNaZaklade = (DBString)txtNaZaklade.Text;
            projekt.EKodySKP_ID = (DBGuid)cisKsd.Key;
            projekt.Individualni = (DBString)(rbtDotaceIndividualni.Checked ? "A" : "N");
            projekt.VychoziRokIndikatoru = (DBInt)txtVychoziRokIndikatoru.Text;
            projekt.CilovyRokIndikatoru = (DBInt)txtCilovyrokIndikatoru.Text;
            projekt.EMena_id = (DBGuid)cisMena.Key;
            projekt.KurzPrijeti = (DBDecimal)txtKurz.Text;
            projekt.Zacatek = (DBInt)txtPrvniRokFinancovani.Text;
            projekt.Konec = (DBInt)txtPoslednirokFinancovani.Text;
            projekt.DispBilance = (DBString)(rbtZobrazeniVMilionech.Checked ? "M" : "K");
            projekt.DeMinimis = (DBString)(chbMinimis.Checked ? "A" : "N");
            projekt.EKodyTypuProjektu_ID = (DBGuid)cisKodyTypyProjektuVazba.Key;


            // The EDS marker is set only for a project without an ID. It is the first letter of
            // the application identifier's enum name, so FONROV gives "F".
            if (this.projekt.ID==null) projekt.ProjektEDS = (DBString) CYVETOAplication.Instance.ApplicationIdentifier.ToString().Substring(0, 1);
            
            #endregion
            return projekt as T;
        }

        #region PART 1. - USE THIS PART TO FIRE REQUERY EVENT OF SLAVES
        /// <summary>
        /// Copies the "dotace" column of the selected project-type row into the subsidy-form
        /// drop-down, and clears it when the key is removed.
        /// </summary>
        private void cisKodyTypyProjektuVazba_AfterKeyChangeEvent(object sender, string newKey)
        {
            if (cisKodyTypyProjektuVazba.Key != null)
                ddlFormaPoskytnutiDotace.Kod = cisKodyTypyProjektuVazba.CurrentDataRow["dotace"].ToString();
            else ddlFormaPoskytnutiDotace.Kod = "";
        }

         

        /// <summary>
        /// Po zmene polozky kapitola doplni ucelovy prevod prostredku (neni-li vyplnen nebo viditelny),
        /// zpristupni a prefiltruje uroven vydaje, stredisko a vykonovou strukturu. Je-li vyplnena
        /// bilance, upozorni uzivatele, ze ji musi zkontrolovat.
        /// </summary>
        private void cisKapitola_AfterKeyChangeEvent(object sender, string newKey)
        {
            // While ReadingLookUp is set, a chapter change triggers none of the work below.
            if (!ReadingLookUp)
            {
                // The earmarked transfer follows the chapter when it is still empty or hidden from
                // the user. A value the user can see and has filled in is left alone.
                if (String.IsNullOrEmpty(cisUcelovyPrevodProstredku.Key) || !cisUcelovyPrevodProstredku.Visible)
                    cisUcelovyPrevodProstredku.Key = ((CiselnikKodyKa)sender).Key;

                // The filtering below needs lookup data, so it is skipped when running without a
                // database.
                if (!AvTrace.BezimBezDatabaze)
                {
                    // Raised for the whole handling of the chapter change and lowered again at its
                    // end.
                    menimKapitolu = true;

                    if (this.ObjDataZalozek != null)
                    {
                        // Passes the new chapter to the shared tab data so the other tabs see it.
                        this.ObjDataZalozek.Kapitola_id = newKey;
                    }

                    if (newKey != null)
                    {
                        #region Protoze mame kapitolu, mozna muzeme ciselnik uroven vydaje a stredisko zpristupnit
                        try
                        {
                            cisUrovenVydaje.Enabled = true;
                            // Narrows the expense levels to the chosen chapter and the application
                            // type. With base filter X, key "abc" and FONROV this gives "X and
                            // gesceKapitola_ID = 'abc' and typ = 'F'".
                            string rowFilter = cisUrovenVydaje.VratRowFilter()
                                + " and gesceKapitola_ID = '" + newKey
                                + "' and typ = '" + CYVETOAplication.Instance.ApplicationIdentifier.ToString().Substring(0, 1) + "'";

                            cisUrovenVydaje.CurrentDataView.RowFilter = rowFilter;

                            cisCiselnikStredisek.Enabled = true;
                            // Centres are narrowed to those linked to the chapter through
                            // kodykaVazba_id.
                            cisCiselnikStredisek.CurrentDataView.RowFilter = cisCiselnikStredisek.VratRowFilter() + " and kodykaVazba_id = '" + newKey + "'";

                            // The performance structure is filtered only when it is visible.
                            if (cisVykonovaStruktura.Visible)
                                cisVykonovaStruktura.CurrentDataView.RowFilter = cisVykonovaStruktura.VratRowFilter() + " and gesceKapitola_ID = '" + newKey + "'";
                            
                        }
                        catch (Exception)
                        {
                            // Any exception raised while enabling or filtering the lookups ends in
                            // this warning.
                            AvMessageBox.Show("Není žádná úroveň výdaje přiřazená vybrané kapitole.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        #endregion
                    }
                    else
                    {
                        #region Protoze nemame kapitolu, ciselnik uroven vydaje a stredisko znepristupnime
                        {
                            // With no chapter, the dependent lookups are locked and their keys
                            // cleared so no stale choice from another chapter remains.
                            cisUrovenVydaje.Enabled = false;
                            cisUrovenVydaje.Key = null;

                            cisCiselnikStredisek.Enabled = false;
                            cisCiselnikStredisek.Key = null;
                        }
                        #endregion
                    }

                    #region Kontrola zda je vyplnena Bilance v EDS - pri zmene Kapitoly je treba zkontrolovat, zda-li Ucelovy Znak v Bilanci odpovida Kapitole
                    // The balance check runs only when events are not suppressed, tab data exists
                    // and both balance grids have been created. A filled balance is marked for
                    // recheck because its earmark code may no longer match the chapter.
                    if (!nereagovatNaUdalosti && ObjDataZalozek != null)
                    {
                        if (ObjDataZalozek.bilance.GridBilancePanelI != null && ObjDataZalozek.bilance.GridBilancePanelN != null)
                        {
                            if (ObjDataZalozek.IsVyplnenaBilance())
                            {
                                ObjDataZalozek.ZkontrolujBilanci = true;
                                AvMessageBox.Show("Byla změněna kapitola. Je třeba zkontrolovat účelový znak na záložce Finanční bilance.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            }
                        }
                    }
                    #endregion

                    menimKapitolu = false;
                }
            }
        }

        private void cisStat_AfterKeyChangeEvent(object sender, string newKey)
        {

            // With no country chosen the address is treated as domestic.
            bool isCZ = true;

            // Domestic means the key equals caMain.DefaultStat_ID.
            if (cisStat.Key != null) isCZ = cisStat.Key == CYVETO.EDS.Base.caMain.DefaultStat_ID;

                if (isCZ)
                {
                    // A domestic postcode is limited to 5 characters and the district lookup is
                    // usable.
                    ciselnikPsc.MaxLength = 5;
                    cisOkres.Enabled = true;
                    
                    // The 999999 value written by the foreign branch is removed when the country
                    // returns to domestic, so the district must be picked again.
                    if (cisOkres.Display == "999999")
                        cisOkres.Key = null;
                }
                else
                {
                    // A foreign postcode may be up to 256 characters. The district is fixed to
                    // 999999 and locked.
                    ciselnikPsc.MaxLength = 256;
                    cisOkres.Display = "999999";
                    cisOkres.Enabled = false;
                }
           
        }

        /// <summary>
        /// Unlocks the transfer centre lookup and narrows it to centres linked to the chosen
        /// earmarked transfer through kodykaVazba_id. With no key, the lookup is locked and
        /// cleared. Both steps are skipped without a database.
        /// </summary>
        private void cisUcelovyPrevodProstredku_AfterKeyChangeEvent(object sender, string newKey)
        {
            if (!AvTrace.BezimBezDatabaze)
            {
                if (newKey != null)
                {
                    #region Protoze mame kapitolu, mozna muzeme stredisko zpristupnit
                    cisStredisko.Enabled = true;

                    cisStredisko.CurrentDataView.RowFilter = cisStredisko.VratRowFilter() + " and kodykaVazba_id = '" + newKey + "'";
                    #endregion
                }
                else
                {
                    #region Protoze nemame kapitolu, znepristupnime stredisko
                    cisStredisko.Enabled = false;
                    cisStredisko.Key = null;
                    #endregion
                }
            }
        }

        private void cisMena_AfterKeyChangeEvent(object sender, string newKey)
        {
            // The default currency has a fixed rate of 1 that the user cannot change. Any other
            // currency unlocks the rate but keeps the last value.
            if (newKey == CYVETO.EDS.Base.caMain.DefaultMena_ID)
            {
                this.txtKurz.Hodnota = 1;
                this.txtKurz.Enabled = false;
            }
            else
                this.txtKurz.Enabled = true;
        }

        #endregion


        #region PART 2. - USE THIS PART TO VALIDATE INPUT VALUES
        /// <summary>
        /// Collects error texts and shows them in one message. Returns false when there is any
        /// error.
        /// </summary>
        public override bool ValidujHodnoty()
        {
            // zalozka identifikacni udaje
            StringBuilder chyby = new StringBuilder();

            // The identification number is checked only outside FONROV.
            if (CYVETOAplication.Instance.ApplicationIdentifier != CYVETOAplication.ApplicationIdentifierEnum.FONROV)
            {
                string selectedType = cisKodyTypyProjektuVazba.Display;

                // Project types whose displayed text contains E0, E1, E3 or E4 are exempt. For any
                // other type the trimmed EDS number must be exactly 13 characters, so a type "E2"
                // with "12345" is rejected.
                if (!selectedType.Contains("E0") && !selectedType.Contains("E1") 
                    && !selectedType.Contains("E3") && !selectedType.Contains("E4"))
                              if (txtIdentCisloEds.Text.Trim().Length != 13)
                                    chyby.Append(" Je třeba vyplnit identifikační číslo.");
            }

            if (chyby.Length > 0)
            {
                // The collected texts begin with a space, and the closing phrase is appended
                // directly after them.
                AvMessageBox.Show(chyby.ToString() + "Data nutno opravit", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }
        #endregion


        #region PART 4. - CHECK METHODS WHEN TEXTBOX CHANGED      
        #endregion

        private void txtNazev_TextChanged(object sender, System.EventArgs e)
        {
            // The form title shows the EDS number, two spaces and the name when the untrimmed
            // number is exactly 13 characters, and only the name otherwise.
            if (txtIdentCisloEds.Text.Length == 13)
                this.ObjDataZalozek.FrmNaKteremLezim.NadpisNadForm = txtIdentCisloEds.Text + "  " + txtNazev.Text;
            else
                this.ObjDataZalozek.FrmNaKteremLezim.NadpisNadForm = txtNazev.Text;
        }

        /// <summary>
        /// Po kliknutí na číselník PSC, provede automatické vyplnění textových položek
        /// obec a dorucovaci posta podle vybraného řádku číselníku
        /// </summary>
        private void ciselnikPsc_AfterKeyChangeEvent(object sender, string newKey)
        {
            // Nothing is filled when the postcode has no current row. Otherwise the town and
            // delivery post office text boxes are overwritten with that row's "obec" and "posta"
            // columns.
            if (ciselnikPsc.CurrentDataRow != null)
            {
                this.txtObec.Text = ciselnikPsc.CurrentDataRow["obec"].ToString();
                this.txtDorucovaciPosta.Text = ciselnikPsc.CurrentDataRow["posta"].ToString();
            }
        }

        private void nastavPovinostCisloPopisne()
        {
         
        }



        #region Zobrazení a zneaviditelnění polozek pro rídící dokumentaci
        /// <summary>
        /// Prepares the panel for the management documentation: locks the identification fields,
        /// unlocks the three priority fields and hides the construction group.
        /// </summary>
        public void RD_Enable()
        {
            #region Disable nontransferable items
            
            ///< 1. Kapitola
            this.cisKapitola.Enabled = false;

            ///< 2. Stredisko
            this.cisStredisko.Enabled = false;

            ///< 3. Stredisko ciselnik
            this.cisCiselnikStredisek.Enabled = false;

            ///< 13. Uroven vydaje - nemá tam co dìlat
            this.cisUrovenVydaje.Enabled = false;

            ///< 14. Vykonova struktura
            this.cisVykonovaStruktura.Enabled = false;

            //< 15> txtDotacniTitul
            this.txtDotacniTitul.Enabled = false;

            //< 17> txtCisloZadosti
            this.txtCisloZadosti.Enabled = false;

            //< 18> txtIdentCisloEds
            this.txtIdentCisloEds.Enabled = false;

            //< 19> txtIdentCisloSf
            this.txtIdentCisloSf.Enabled = false;

            //< 20> txtNazev
            this.txtNazev.Enabled = false;

            //< 22> cisKodyTypyProjektuVazba
            this.cisKodyTypyProjektuVazba.Enabled = false;

            //< 25> txtRok
            this.txtRok.Enabled = false;

            #endregion

            #region Enable transferable items

            //< 21> cisKodPriority
             this.cisKodPriority.Enabled = true;

            //< 22> txtPrioritaSpravce
            this.txtPrioritaSpravce.Enabled = true;

            //< 23> txtPrioritaSpravce2
            this.txtPrioritaSpravce2.Enabled = true;
            #endregion
            #region Nepouziti vycekavani
        
            //Group stavba
            this.avGroupBox2.Visible = false;
           
            // Only the group's direct children are visited. Each checkable one is made optional so
            // that hidden fields cannot make the panel's input count as incomplete.
            foreach (Control i in avGroupBox2.Controls)
            {
                if (i is CYVETO.WinControls.Interfaces.ICheckable)
                    ((CYVETO.WinControls.Interfaces.ICheckable)i).Povinne = false;
            }

            #endregion
        }



        /// <summary>
        /// Copies the panel into the documentation object using displayed texts rather than keys,
        /// so it stores what the user sees.
        /// </summary>
        public void RD_NactiObject(ref cRidiciDokumentaceIdentifikace _cRidiciDokumentaceIdentifikace)
    {
            _cRidiciDokumentaceIdentifikace.IdentifikacniCisloEDS = (DBString)this.txtIdentCisloEds.Text;
            _cRidiciDokumentaceIdentifikace.IdentifikacniCisloSF = (DBString)this.txtIdentCisloSf.Text;
            _cRidiciDokumentaceIdentifikace.Kapitola = (DBString)this.cisKapitola.Display;
            _cRidiciDokumentaceIdentifikace.VykonovaStruktura = (DBString)this.cisVykonovaStruktura.Display;
            _cRidiciDokumentaceIdentifikace.NazevProjektu = (DBString)this.txtNazev.Text;
            _cRidiciDokumentaceIdentifikace.Stredisko = (DBString)this.cisCiselnikStredisek.Display;
            _cRidiciDokumentaceIdentifikace.KodPriorityProjektu = (DBString)this.cisKodPriority.Display;
            _cRidiciDokumentaceIdentifikace.PrioritaSpravceI = (DBString)this.txtPrioritaSpravce.Text;
            _cRidiciDokumentaceIdentifikace.PrioritaSpravceII = (DBString)this.txtPrioritaSpravce2.Text;
            _cRidiciDokumentaceIdentifikace.RealizaceCisEvid = (DBString)this.txtCisloEvidencni.Text;
            _cRidiciDokumentaceIdentifikace.RealizaceCisOri = (DBString)this.txtCisloOrientacni.Text;
            _cRidiciDokumentaceIdentifikace.RealizaceCisPopis = (DBString)this.txtCisloPopisne.Text;
            _cRidiciDokumentaceIdentifikace.RealizacePSC = (DBString)this.ciselnikPsc.Display;
            _cRidiciDokumentaceIdentifikace.RealizaceObec = (DBString)this.txtObec.Text;
            _cRidiciDokumentaceIdentifikace.RealizaceDorucPosta = (DBString)this.txtDorucovaciPosta.Text;
            _cRidiciDokumentaceIdentifikace.RealizaceUlice = (DBString)this.txtUlice.Text;
            _cRidiciDokumentaceIdentifikace.AlokaceOkresLau = (DBString)this.cisOkres.Display;
            _cRidiciDokumentaceIdentifikace.OkresLauNazev = (DBString)this.cisOkres.DisplayDetail;
            _cRidiciDokumentaceIdentifikace.RealizaceStat = (DBString)this.cisStat.Display;
            _cRidiciDokumentaceIdentifikace.Ksd = (DBString)this.cisKsd.Display;
            _cRidiciDokumentaceIdentifikace.Paragraf = (DBString)this.cisPargrafOdvetvovehoTrideni.Display;
            // Here the linear-construction flag is written as "Ano"/"Ne", not the "A"/"N" used in
            // cProjekt.
            _cRidiciDokumentaceIdentifikace.RealizaceLinie = (DBString)(chbLiniovaStavba.Checked ? "Ano" : "Ne");
        }

        /// <summary>
        /// Fills the panel back from a documentation object by setting lookups through their
        /// displayed text.
        /// </summary>
        public void DR_NactiForm(cRidiciDokumentaceIdentifikace _cRidiciDokumentaceIdentifikace)
        {
            // Plain text boxes are set from ToString() whatever their value.
            this.txtIdentCisloEds.Text = _cRidiciDokumentaceIdentifikace.IdentifikacniCisloEDS.ToString();
            this.txtIdentCisloSf.Text = _cRidiciDokumentaceIdentifikace.IdentifikacniCisloSF.ToString();

            // A lookup is set only when the stored value is not null. The value is trimmed before
            // it is matched as display text.
            if (!_cRidiciDokumentaceIdentifikace.Kapitola.IsNull)
                this.cisKapitola.Display = _cRidiciDokumentaceIdentifikace.Kapitola.ToString().Trim();

            if (!_cRidiciDokumentaceIdentifikace.VykonovaStruktura.IsNull)
                this.cisVykonovaStruktura.Display = _cRidiciDokumentaceIdentifikace.VykonovaStruktura.ToString().Trim();

            this.txtNazev.Text = _cRidiciDokumentaceIdentifikace.NazevProjektu.ToString();

            if (!_cRidiciDokumentaceIdentifikace.Stredisko.IsNull)
                this.cisCiselnikStredisek.Display = _cRidiciDokumentaceIdentifikace.Stredisko.ToString().Trim();

            if (!_cRidiciDokumentaceIdentifikace.KodPriorityProjektu.IsNull)
                this.cisKodPriority.Display = _cRidiciDokumentaceIdentifikace.KodPriorityProjektu.ToString().Trim();

            this.txtPrioritaSpravce.Text = _cRidiciDokumentaceIdentifikace.PrioritaSpravceI.ToString();
            this.txtPrioritaSpravce2.Text = _cRidiciDokumentaceIdentifikace.PrioritaSpravceII.ToString();
            this.txtCisloEvidencni.Text = _cRidiciDokumentaceIdentifikace.RealizaceCisEvid.ToString();
            this.txtCisloOrientacni.Text = _cRidiciDokumentaceIdentifikace.RealizaceCisOri.ToString();
            this.txtCisloPopisne.Text = _cRidiciDokumentaceIdentifikace.RealizaceCisPopis.ToString();

            if (!_cRidiciDokumentaceIdentifikace.RealizacePSC.IsNull)
                this.ciselnikPsc.Display = _cRidiciDokumentaceIdentifikace.RealizacePSC.ToString().Trim();

            this.txtObec.Text = _cRidiciDokumentaceIdentifikace.RealizaceObec.ToString();
            this.txtDorucovaciPosta.Text = _cRidiciDokumentaceIdentifikace.RealizaceDorucPosta.ToString();
            this.txtUlice.Text = _cRidiciDokumentaceIdentifikace.RealizaceUlice.ToString();

            if (!_cRidiciDokumentaceIdentifikace.AlokaceOkresLau.IsNull)
                this.cisOkres.Display = _cRidiciDokumentaceIdentifikace.AlokaceOkresLau.ToString().Trim();

            if (!_cRidiciDokumentaceIdentifikace.RealizaceStat.IsNull)
                this.cisStat.Display = _cRidiciDokumentaceIdentifikace.RealizaceStat.ToString().Trim();

            if (!_cRidiciDokumentaceIdentifikace.Ksd.IsNull)
                this.cisKsd.Display = _cRidiciDokumentaceIdentifikace.Ksd.ToString().Trim();

            if (!_cRidiciDokumentaceIdentifikace.Paragraf.IsNull)
                this.cisPargrafOdvetvovehoTrideni.Display = _cRidiciDokumentaceIdentifikace.Paragraf.ToString().Trim();

            // The checkbox is ticked only when the stored text is exactly "Ano", the form written
            // by RD_NactiObject.
            this.chbLiniovaStavba.Checked = (_cRidiciDokumentaceIdentifikace.RealizaceLinie.ToString() == "Ano");
            
    }

        #endregion




        private void avGroupBox4_Enter(object sender, EventArgs e)
        {

        }

        private void lbl_build_Click(object sender, EventArgs e)
        {

        }


    }
}
