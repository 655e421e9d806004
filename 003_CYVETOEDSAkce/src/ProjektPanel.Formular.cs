/*
 * Edits a project record (`projekt`) on a panel, laying the controls out according to the running
 * application identifier. `Nacti` loads the record once and `dataDoFormulare` copies its fields
 * into the controls. While the copying runs, `nereagovatNaUdalosti` stays true so change handlers
 * stay quiet; only afterwards are change events wired through `NastavOnChangeUdalosti`.
 * `ResetNacteno` clears the record, which makes the next `Nacti` reload it, and `NaplnReportTable`
 * reads the controls back into a report row. `provedDistinct` keeps one row per project-type code
 * in the type lookup, after loading, after `ResetProKopirovani`-style filtering and after a manual
 * refresh.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using CYVETO.Prizpusobeni;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls;
using CYVETO.WinControls.Interfaces;

using CYVETO.EDS.Ciselniky;
using CYVETO.WinControls.Ciselniky;
using CYVETO.EDS.Base;



using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;

namespace CYVETO.EDS.Akce
{
    public partial class ProjektPanel : EDSFormPanel
    {


        /// <summary>
        /// With no project loaded yet, the panel never reports changes; the base flag counts only
        /// once `projekt` is set.
        /// </summary>
        public override bool Zmeneno {
          get {
            if (projekt == null) return false;
            return base.Zmeneno;
          }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts true so that key assignments made during construction and loading cannot raise
        /// the balance warning in `cisUrovenVydaje_AfterKeyChangeEvent`; `dataDoFormulare` sets it
        /// false only after the change events are wired.
        /// </summary>
        private bool nereagovatNaUdalosti = true;

        /// <summary>
        /// When true, it also suppresses the balance warning in
        /// `cisUrovenVydaje_AfterKeyChangeEvent`, independently of `nereagovatNaUdalosti`.
        /// </summary>
        private bool menimKapitolu = false;
        /// <summary>
        /// Holds "Z" until `dataDoFormulare` overwrites it with `projekt.Typ`.
        /// </summary>
        private string ddlTyp_Kod = "Z";

      //PUBLIC HODNOTY
        public bool ReadingLookUp
        {
            get { return readingLookUp; }
            set { readingLookUp = value; }
        }
        private bool readingLookUp = false;
        
        //PUBLIC METOD

        public ProjektPanel()
        {
            // Toto volání je vyžadováno návrhářem.
            InitializeComponent();

          // Both centre lookups get the application identifier as their module before
          // `nastavFormDleTypu` runs, so they are configured even when that method hides them.
          cisStredisko.Modul = CYVETOAplication.Instance.ApplicationIdentifier.ToString();
          cisCiselnikStredisek.Modul = CYVETOAplication.Instance.ApplicationIdentifier.ToString();
          nastavFormDleTypu();

          nastavDefaulty();
          // The chapter lookup receives the current session user id as an extra parameter under
          // the name `cUzivatel_id`.
          cisKapitola.PridejAdditionalParms("cUzivatel_id", CYVETO.CYVETOFramework.Session.Current.CUzivatel_id.ToString());
        }

        private void nastavDefaulty()
        {
            // The same mask string goes to every year and house-number field, so they accept
            // identical input.
            txtRok.Mask = "####";
            txtVychoziRokIndikatoru.Mask = "####";
            txtCilovyrokIndikatoru.Mask = "####";
            txtPrvniRokFinancovani.Mask = "####";
            txtPoslednirokFinancovani.Mask = "####";
            txtCisloEvidencni.Mask = "####";
            txtCisloOrientacni.Mask = "####";
            txtCisloPopisne.Mask = "####";
            // The rate field gets its own mask and starts at 1 until a loaded project supplies
            // `KurzPrijeti`.
            txtKurz.Mask = "%#18,9kl ";
            txtKurz.Hodnota = 1;
            // `caMain.Rok` is read only at run time; in the designer the sector lookup keeps its
            // own year.
            if (Sys.SharedFramework.NotDesignMode)
            {
                cisPargrafOdvetvovehoTrideni.Rok = CYVETO.EDS.Base.caMain.Rok;
            }
        }

        /// <summary>
        /// Selects the type by its displayed code, not by its key.
        /// </summary>
        internal void NastavTypProjektu(string typProjektu)
        {
            cisKodyTypyProjektuVazba.Display = typProjektu;
        }

        /// <summary>
        /// Identifiers not listed in the switch keep the designer layout unchanged.
        /// </summary>
        private void nastavFormDleTypu()
        {
            switch (CYVETOAplication.Instance.ApplicationIdentifier)
            {
              case CYVETOAplication.ApplicationIdentifierEnum.FondSoudrznosti:
                // The same lookups that are hidden here are also marked not required in the next
                // call, and the chapter, type, title and spending-level controls are disabled.
                NastavVisible(false, new Control[] { cisVykonovaStruktura, 
                  txtIdentCisloSf, cisUcelovyPrevodProstredku, 
                  cisStredisko, cisCiselnikStredisek, 
                  cisPargrafOdvetvovehoTrideni, txtPosledniZmena, 
                  txtDoAplikaceVlozil, txtNaZaklade });
                NastavPovinne(false, new ICheckable[] { cisVykonovaStruktura,  
                  cisCiselnikStredisek, cisPargrafOdvetvovehoTrideni });

                NastavEnabled(false,
                        new Control[] { cisKapitola, cisKodyTypyProjektuVazba, txtDotacniTitul,
                          cisUrovenVydaje, txtIdentCisloEds, ddlFormaPoskytnutiDotace});
                break;

              case CYVETOAplication.ApplicationIdentifierEnum.UhrnnaPrava:
              case CYVETOAplication.ApplicationIdentifierEnum.Ipo:
              case CYVETOAplication.ApplicationIdentifierEnum.UhrnnaNespecifikovana:

                // Compared with the first case, this one also hides `panDotace` and
                // `ddlFormaPoskytnutiDotace`, and it relabels the title and identifier captions.
                NastavVisible(false, new Control[] { cisVykonovaStruktura,
                      txtIdentCisloSf, cisStredisko, cisCiselnikStredisek,
                      cisPargrafOdvetvovehoTrideni, txtPosledniZmena, 
                      txtDoAplikaceVlozil, txtNaZaklade, panDotace, ddlFormaPoskytnutiDotace });
                NastavPovinne(false, new ICheckable[] { cisVykonovaStruktura, 
                  cisCiselnikStredisek, cisPargrafOdvetvovehoTrideni });
                NastavEnabled(false,
                        new Control[] { cisKapitola, cisKodyTypyProjektuVazba, txtDotacniTitul,
                          cisUrovenVydaje, txtIdentCisloEds, ddlFormaPoskytnutiDotace});
                lblDotacniTitul.Text = "Výdajový titul";
                lblIdentCisloEds.Text = "Ident. číslo";
                break;

              case CYVETOAplication.ApplicationIdentifierEnum.Neziskova:
                lblDotacniTitul.Text = "Výdajový titul";
                lblIdentCisloEds.Text = "Ident. číslo";
                break;
            }
        }

        /// <summary>
        /// Returns the old EDS identifier read before it is cleared, so the caller keeps it after
        /// the form is reset for a copy. The name is taken from the working file name without
        /// extension; for example, "Projekt A.xml" gives "Projekt A".
        /// </summary>
        public string ResetProKopirovani()
        {
            string IdentCisloEds = txtIdentCisloEds.Text;
            txtCisloZadosti.Text = "";
            txtIdentCisloEds.VynulujCislo();
            txtNazev.Text = Path.GetFileNameWithoutExtension(ObjDataZalozek.dataFormu.SouborPracovni);
            // Limits the type list to rows without a predecessor type and with `uzivatelsky = 1`,
            // which is the same filter a new project gets in `dataDoFormulare`.
            cisKodyTypyProjektuVazba.CurrentDataView.RowFilter = cisKodyTypyProjektuVazba.VratRowFilter() + " and eKodyTypuProjektu_ID_pred is null and uzivatelsky = 1";

            // Both branches select "E1", so the application identifier does not change the result.
            if (CYVETOAplication.Instance.ApplicationIdentifier == CYVETOAplication.ApplicationIdentifierEnum.UhrnnaPrava)
              cisKodyTypyProjektuVazba.Display = "E1";
            else
              cisKodyTypyProjektuVazba.Display = "E1";
            return IdentCisloEds;
        }

        public void NaplnReportTable(DataRow dr)
        {
            // Stores the first character of the enum member's name; for example, `Ipo` gives "I".
            dr["projektEDS"] = CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier.ToString().Substring(0, 1);
            dr["cisloEDS"] = txtIdentCisloEds.Text;
            dr["nazev"] = txtNazev.Text;
            dr["kod_ka"] = cisKapitola.Display;
            dr["popisKapitola"] = cisKapitola.DisplayDetail;
            // Assumes the spending-level lookup has a current row, because the two state-function
            // columns are read from it directly.
            dr["kodFunkceStatu1u"] = cisUrovenVydaje.CurrentDataRow["kodOkruh"].ToString();
            dr["popisFunkceStatu1u"] = cisUrovenVydaje.CurrentDataRow["popisOkruh"].ToString();
            dr["kodFunkceStatu"] = cisUrovenVydaje.Display;
            dr["popisFunkceStatu"] = cisUrovenVydaje.DisplayDetail;
            dr["kodCinnosti"] = cisVykonovaStruktura.Display;
            dr["popisCinnosti"] = cisVykonovaStruktura.DisplayDetail;
            dr["cisloZadosti"] = txtCisloZadosti.Text;
            dr["kodTypProjektu"] = cisKodyTypyProjektuVazba.Display;
            dr["popisTypProjektu"] = cisKodyTypyProjektuVazba.DisplayDetail;
            dr["kodPrioritaProjektu"] = cisKodPriority.Display;
            dr["popisPrioritaProjektu"] = cisKodPriority.DisplayDetail;
            dr["priorita"] = txtPrioritaSpravce.Text;
            dr["prioritaII"] = txtPrioritaSpravce2.Text;
            dr["transfer"] = cisUcelovyPrevodProstredku.Display;
            dr["popisTransfer"] = cisUcelovyPrevodProstredku.DisplayDetail;
            dr["strediskoTransfer"] = cisStredisko.Display;
            dr["strediskonazevTransfer"] = cisStredisko.DisplayDetail;

            // Appends only the non-empty parts, each with a space except the orientation number,
            // which follows "/". For example, street "Hlavní", descriptive number "12",
            // orientation number "3", postal code "11000" and town "Praha" give "Hlavní 12/3 11000
            // Praha". Only the street is trimmed.
            string adresa = "";
            if (txtUlice.Text.Length > 0)
                adresa = txtUlice.Text.Trim();
            if (txtCisloEvidencni.Text.Length > 0)
                adresa += " " + txtCisloEvidencni.Text;
            if (txtCisloPopisne.Text.Length > 0)
                adresa += " " + txtCisloPopisne.Text;
            if (txtCisloOrientacni.Text.Length > 0)
                adresa += "/" + txtCisloOrientacni.Text;
            if (ciselnikPsc.Display.Length >0)
                adresa += " " + ciselnikPsc.Display;
            if (txtObec.Text.Length > 0)
                adresa += " " + txtObec.Text;
            if (txtDorucovaciPosta.Text.Length > 0)
                adresa += " Pošta " + txtDorucovaciPosta.Text;
            dr["adresa"] = adresa;

            // An unchecked individual radio button is reported as "Systémová", whichever other
            // control is checked.
            dr["formaDotace"] = rbtDotaceIndividualni.Checked ? "Individuální" : "Systémová";
            dr["kodOdvetvi"] = cisPargrafOdvetvovehoTrideni.Display;
            dr["nazevOdvetvi"] = cisPargrafOdvetvovehoTrideni.DisplayDetail;
            dr["datumVypracovani"] = txtVypracovano.Datum.ToDateTime();
            dr["vstupNaZaklade"] = txtNaZaklade.Text;

            dr["kodUzemi"] = cisOkres.Display;
            dr["nazevUzemi"] = cisOkres.DisplayDetail;
            dr["strukturalniFond"] = txtIdentCisloSf.Text;

            dr["rok"] = txtRok.Text;
            // The checkbox states are written as "ANO" or "NE", not as booleans.
            dr["linieLong"] = chbLiniovaStavba.Checked ? "ANO" : "NE";

            dr["vychoziRokIndikatoru"] = txtVychoziRokIndikatoru.Text;
            dr["cilovyRokIndikatoru"] = txtCilovyrokIndikatoru.Text;

            dr["kodMeny"] = cisMena.Display;
            dr["dotace"] = ddlFormaPoskytnutiDotace.Kod;
            dr["deMinimisLong"] = chbMinimis.Checked ? "ANO" : "NE";

            dr["kodSKP"] = cisKsd.Display;
            dr["nazevSKP"] = cisKsd.DisplayDetail;

            dr["kodStatu"] = cisStat.Display;
            dr["stat"] = cisStat.DisplayDetail;

            dr["stredisko"] = cisCiselnikStredisek.Display;
            dr["strediskoNazev"] = cisCiselnikStredisek.DisplayDetail;
        }

        private void dataDoFormulare()
        {
            // Raised for the whole load, so lookup key changes below do not show the balance
            // warning.
            nereagovatNaUdalosti = true;

            if (!projekt.Kodyka_ID.IsNull)
            {
                // Clearing the key first makes the following assignment a change even when the
                // same chapter was already selected.
                cisKapitola.Key = null;
                cisKapitola.Key = projekt.Kodyka_ID.ToString();
            }
            else
            {
                // With no chapter on the project, the currently selected chapter is re-applied
                // through the same clear-and-set pair.
                string cisloOmezeni = cisKapitola.Key;
                cisKapitola.Key = null;
                cisKapitola.Key = cisloOmezeni;
            }

            cisUrovenVydaje.Key = projekt.EKodyFunkceStatu_ID.ToString();

            cisVykonovaStruktura.Key = projekt.EKodyCinnosti_ID.ToString();
            txtCisloZadosti.Text = projekt.CisloZadosti.ToString();
            txtIdentCisloEds.Text = projekt.CisloEDS.ToString() ?? "";
            txtIdentCisloSf.Text = projekt.StrukturalniFond.ToString();
            txtRok.Text = projekt.Rok.ToString();
            txtNazev.Text = projekt.Nazev.ToString();
            ddlTyp_Kod = projekt.Typ.ToString();
            cisKodPriority.Key = projekt.EKodyPrioritaProjektu_ID.ToString();
            txtPrioritaSpravce.Text = projekt.Priorita.ToString();
            txtPrioritaSpravce2.Text = projekt.PrioritaII.ToString();
            // Only outside form mode is the transfer centre loaded.
            if (!CYVETOAplication.Instance.BezimJakoFormular())
            {
                cisStredisko.Key = projekt.TranStredisko_ID.ToString();
            }
            // The required centre is shown in form mode too (the grant-title template sets it);
            // VratBusiness writes it back only outside form mode.
            cisCiselnikStredisek.Key = projekt.CStredisko_ID.ToString();
            // Under `Neziskova` the purpose-transfer lookup is not filled from the record.
            if (CYVETOAplication.Instance.ApplicationIdentifier != CYVETOAplication.ApplicationIdentifierEnum.Neziskova)
                cisUcelovyPrevodProstredku.Key = projekt.Trankap_ID.ToString();

            cisStat.Key = projekt.CStat_id.ToString();
            cisOkres.Key = projekt.EKodyUzemi_ID.ToString();
            ciselnikPsc.Display = projekt.Psc.ToString();
            txtObec.Text = projekt.Obec.ToString();
            txtDorucovaciPosta.Text = projekt.DorucovaciPosta.ToString();

            txtUlice.Text = projekt.Ulice.ToString();
            txtCisloEvidencni.Text = projekt.CisloEvidencni.ToString();
            txtCisloOrientacni.Text = projekt.CisloOrientacni.ToString();
            txtCisloPopisne.Text = projekt.CisloPopisne.ToString();
            // Only the stored value "A" checks the box; any other value, empty included, leaves it
            // unchecked.
            chbLiniovaStavba.Checked = projekt.Linie.ToString() == "A";

            ddlFormaPoskytnutiDotace.Kod = projekt.FormaDotace.ToString();

            cisPargrafOdvetvovehoTrideni.Key = projekt.EKodyOdvetvoveTrideni_ID.ToString();
            // A missing preparation date is set on the record itself, so loading modifies
            // `projekt` before the date is shown.
            if (projekt.DatumVypracovani.IsNull)
                projekt.DatumVypracovani = DateTime.Now;
            txtVypracovano.Datum = projekt.DatumVypracovani.ToString();
            txtPosledniZmena.Datum = projekt.DatumZapisu.ToString();
            txtDoAplikaceVlozil.Text = projekt.Vypracoval.ToString();
            txtNaZaklade.Text = projekt.VstupNaZaklade.ToString();

            cisKsd.Key = projekt.EKodySKP_ID.ToString();

            // Any value other than "A", null included, selects the system radio button.
            if (projekt.Individualni.ToString() == "A")
                rbtDotaceIndividualni.Checked = true;
            else
                rbtDotacesystemova.Checked = true;

            txtVychoziRokIndikatoru.Text = projekt.VychoziRokIndikatoru.ToString();
            txtCilovyrokIndikatoru.Text = projekt.CilovyRokIndikatoru.ToString();

            cisMena.Key = projekt.EMena_id.ToString();
            txtKurz.Text = projekt.KurzPrijeti.ToString();
            txtPrvniRokFinancovani.Text = projekt.Zacatek.ToString();
            txtPoslednirokFinancovani.Text = projekt.Konec.ToString();
            // Only "M" selects `rbtZobrazeniVMilionech`; every other value selects
            // `rbtZobrazeniVKorunach`.
            if (projekt.DispBilance.ToString() == "M")
                rbtZobrazeniVMilionech.Checked = true;
            else
                rbtZobrazeniVKorunach.Checked = true;
            chbMinimis.Checked = projekt.DeMinimis.ToString() == "A";

            if (cisKodyTypyProjektuVazba.CurrentDataView != null)
            {
                // A saved project may keep its own type or move to a user type whose predecessor
                // is that type. A new project sees only types without a predecessor.
                // `provedDistinct` then reduces the list to one row per code.
                if (!string.IsNullOrEmpty(projekt.ID))
                {
                    cisKodyTypyProjektuVazba.CurrentDataView.RowFilter = cisKodyTypyProjektuVazba.VratRowFilter()
                                                                       + " and (id = '" + projekt.EKodyTypuProjektu_ID
                                                                       + "' or (eKodyTypuProjektu_ID_pred = '" + projekt.EKodyTypuProjektu_ID
                                                                       + "' and uzivatelsky = 1))";
                }
                else
                {
                    cisKodyTypyProjektuVazba.CurrentDataView.RowFilter = cisKodyTypyProjektuVazba.VratRowFilter() + " and eKodyTypuProjektu_ID_pred is null and uzivatelsky = 1";
                }
                provedDistinct(cisKodyTypyProjektuVazba.CurrentDataView, "kodTypProjektu");
            }
            // A new project (null ID) selects code "E0", but only when the filtered type list has
            // rows.
            if (projekt.ID != null)
                cisKodyTypyProjektuVazba.Key = projekt.EKodyTypuProjektu_ID.ToString();
            else
            {
              if (cisKodyTypyProjektuVazba.CurrentDataView != null && cisKodyTypyProjektuVazba.CurrentDataView.Count > 0)
                  cisKodyTypyProjektuVazba.Display = "E0";
            }
            // Activities are limited to those whose `gesceKapitola_ID` equals the chapter key
            // chosen above, so the chapter must be set before this line.
            cisVykonovaStruktura.CurrentDataView.RowFilter = cisVykonovaStruktura.VratRowFilter() + " and gesceKapitola_ID = '" + cisKapitola.Key + "'";

            //po nahrani projektu se nastavi change eventy, aby nedochazelo k zmenam pri inicilaizaci
            NastavOnChangeUdalosti(this);
            // Reactions are enabled only after every control holds the record's values and the
            // change events are wired.
            nereagovatNaUdalosti = false;
            // The house-number rule is recomputed once here, because the `TextChanged` handlers
            // may have run while reactions were off.
            nastavPovinostCisloPopisne();
        }

        public void ResetNacteno()
        {
          // A null record makes the next `Nacti` reload from `dataFormu` and makes `Zmeneno`
          // return false until then.
          projekt = null;
        }

        private void refreshButtonTypyProjektu_Click(object sender, EventArgs e)
        {
            // The filter is saved and restored around `NactiRucneData`, and the first-occurrence
            // flags are recomputed for the reloaded rows.
            string tmpFilter = cisKodyTypyProjektuVazba.CurrentDataView.RowFilter;
            cisKodyTypyProjektuVazba.NactiRucneData();
            cisKodyTypyProjektuVazba.CurrentDataView.RowFilter = tmpFilter;

            provedDistinct(cisKodyTypyProjektuVazba.CurrentDataView, "kodTypProjektu");
        }

        /// <summary>
        /// Requires a boolean `prvovyskyt` column, because the flag is cast with `(bool)`. The
        /// `prvovyskyt` clause is removed first, so all rows stay in the view while their flags
        /// change. Otherwise, clearing a flag mid-loop would drop the row from the view being
        /// enumerated.
        /// </summary>
        private void provedDistinct(DataView dv, string sloupec)
        {
            if (dv.RowFilter == "prvovyskyt = true")
                dv.RowFilter = "";
            else
                dv.RowFilter = dv.RowFilter.Replace(" and prvovyskyt = true", "");


            // Sorting groups equal values. The new GUID cannot match a real value, so the first
            // row always starts a group. For example, sorted codes X, X, Y get true, false, true,
            // and two rows remain visible.
            dv.Sort = sloupec;
            string aktualSloupecVal = System.Guid.NewGuid().ToString();

            foreach (DataRowView row in dv)
            {
                if (aktualSloupecVal == row[sloupec].ToString())
                {
                    // The flag is written only when it differs, so unchanged rows are not
                    // modified.
                    if ((bool)row["prvovyskyt"])
                        row["prvovyskyt"] = false;
                }
                else
                {
                    if (!(bool)row["prvovyskyt"])
                        row["prvovyskyt"] = true;
                    aktualSloupecVal = row[sloupec].ToString();
                }
            }

            // The clause is appended with "and" only when another filter exists, which keeps the
            // filter expression valid.
            if (dv.RowFilter != "")
                dv.RowFilter += " and prvovyskyt = true";
            else
                dv.RowFilter += "prvovyskyt = true";
        }

        private void cisUrovenVydaje_AfterKeyChangeEvent(object sender, string newKey)
        {
            // transformace 
            if (((CiselnikKodyFunkceStatuTree)sender).Display.Length > 0)
            {
                // The first three characters of the displayed code become the chapter part of the
                // EDS identifier, and the rest become the state-function part; for example,
                // "12345" gives "123" and "45".
                txtIdentCisloEds.Kapitola = ((CiselnikKodyFunkceStatuTree)sender).Display.Substring(0, 3);
                txtIdentCisloEds.FunkceStatu = ((CiselnikKodyFunkceStatuTree)sender).Display.Remove(0, 3);
            }

            // Kvůli nestandartním událostem Edsformu nejde na onchange použít
            if (newKey != null)
            {
                // The activity is copied from the selected row only while that lookup is visible.
                if (cisVykonovaStruktura.Visible)
                    cisVykonovaStruktura.Key = this.cisUrovenVydaje.CurrentDataRow["eKodyCinnost_ID"].ToString();
                // The title text is the code and the description of the `okruh` columns joined by
                // " - ".
                txtDotacniTitul.Text = cisUrovenVydaje.CurrentDataRow["kodOkruh"].ToString() +
                                             " - " + cisUrovenVydaje.CurrentDataRow["popisOkruh"].ToString();
                if (ObjDataZalozek != null)
                  ObjDataZalozek.DotacniTitul_id = cisUrovenVydaje.CurrentDataRow["okruh_ID"].ToString();
            }
            else
            {
                txtDotacniTitul.Text = "";
                
                if (ObjDataZalozek != null)
                  ObjDataZalozek.DotacniTitul_id = null;
            }
            
            // kontrola ucelového znaku
            if ((!nereagovatNaUdalosti) && (!menimKapitolu))
            {
              if (ObjDataZalozek.IsVyplnenaBilance())
              {
                ObjDataZalozek.ZkontrolujBilanci = true;
                AvMessageBox.Show("Byl změněn dotační titul. Je třeba zkontrolovat účelový znak na záložce Finanční bilance.",
                                  "Varování", MessageBoxButtons.OK, MessageBoxIcon.Hand);
              }
            }
        }

        /// <summary>
        /// Both the evidence-number and descriptive-number fields rerun the same requirement check
        /// on every edit.
        /// </summary>
        private void txtCisloEvidencni_TextChanged(object sender, EventArgs e)
        {
            nastavPovinostCisloPopisne();
        }

        private void txtCisloPopisne_TextChanged(object sender, EventArgs e)
        {
            nastavPovinostCisloPopisne();
        }

        public override void Nacti()
        {
            // Loads only when no record is held, so repeated calls keep the user's edits until
            // `ResetNacteno`.
            if (projekt == null)
            {
                projekt =  ObjDataZalozek.dataFormu.Nacti<cProjekt>();
                // The project ID is published to the shared tab data before the controls are
                // filled.
                ObjDataZalozek.eProjektID = projekt.ID;
                //převeď data do formuláře
                dataDoFormulare();
                //zároveň nastav editaci
                projekt.UlozVsechno = ObjDataZalozek.dataFormu.KamUkladamData == KamSDatyEnum.CistaDB;
            }
        }
    }
}
