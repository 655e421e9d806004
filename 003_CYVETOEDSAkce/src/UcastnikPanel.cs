/*
 * Binds a cProjektUcastnik business object to the participant panel's input controls and keeps
 * each control's mandatory and enabled state consistent with what has been entered. Nacti or
 * NactiNovy creates or loads the object, and dataDoFormulare copies it into the controls.
 * VratBusiness copies the controls back, while NaplnReportTable and the RD_ methods copy the same
 * fields into a report row or a cRidiciDokumentaceIdentifikace object. Change handlers feed rule
 * methods that switch fields between mandatory, optional and disabled: IČ versus RČ, default
 * versus other country, the two house-number types, bank account versus IBAN and SWIFT, and the
 * name fields for another country. The shared flag nereagovatNaUdalosti mutes some of these
 * handlers while fields are filled from code, and the host form frmNaKteremLezim should be set
 * before loading because several methods read its name or ReadOnly state or call ZvyrazniPovinne
 * on it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Web.Services;
using System.Xml.Serialization;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.CiselnikyWhere;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Utils;

using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
	public partial class UcastnikPanel : EDSFormPanel
	{
		/// <summary>
		/// While true, the IČ, RČ, foreign IČ and country handlers skip their rules, and the
		/// legal-form handler skips its warning; the house-number, bank, name and PSC handlers
		/// ignore this flag.
		/// </summary>
		private bool nereagovatNaUdalosti = false;
		/// <summary>
		/// Business object shown by the panel; null until Nacti or NactiNovy creates it, and set
		/// back to null by ResetNacteno so the next Nacti() reloads it.
		/// </summary>
		private cProjektUcastnik ucastnik;
		private DBGuid businessId;
		/// <summary>
		/// Host form assigned through the FrmNaKteremLezim setter; the IČ/RČ, name and bank rules
		/// do nothing while it is null or its ReadOnly is true.
		/// </summary>
		private frmIsprofinUPBase frmNaKteremLezim;
		/// <summary>
		/// A panel with no loaded object never reports changes, whatever its controls hold; once
		/// ucastnik exists the base class decides.
		/// </summary>
		public override bool Zmeneno
		{
			get
			{
				if (ucastnik == null)
					return false;
				return base.Zmeneno;
			}
		}

		#region Konstruktor
		public UcastnikPanel() : base()
		{
			InitializeComponent();
			// Replaces the designer value of Modul with the running application's identifier, so
			// the centre list follows the current application.
			cisStredisko.Modul = CYVETOAplication.Instance.ApplicationIdentifier.ToString();
			// Only the two INGZ identifiers change the group caption; every other application
			// keeps the designer text.
			switch (CYVETOAplication.Instance.ApplicationIdentifier)
			{
				case CYVETOAplication.ApplicationIdentifierEnum.INGZ_EDS:
				case CYVETOAplication.ApplicationIdentifierEnum.INGZ_VZ_EDS:
					avGroupBox4.Text = "Účastník – žadatel výdaje";
					break;
			}
			

			// Runs after InitializeComponent because it overrides designer visibility and Povinne
			// values.
			nastavFormDleTypu();
			CYVETO.WinControls.BasicForms.frmOknoProAgendu.ZviditelniCudlikNaCiselniku(ciselnikUcastnik1);

			try
			{
				// When not running as a form, the bank-code list gets the default country ID as
				// its cStat_id parameter; when running as a form the preselect box is hidden
				// instead. Any exception in this block is caught and ignored, so the masks below
				// are still applied.
				if (!CYVETOAplication.Instance.BezimJakoFormular())
				{
					Hashtable parms = new Hashtable();
					parms.Add("cStat_id", caMain.DefaultStat_ID);
					txtKodBanky.AdditionalParms = parms;
				}
				else
					avGroupBoxPredvolba.Visible = false;

				txtKodBanky.Aktual = true;
			}
			catch
			{
			}

			// The evidence and descriptive numbers share one mask while the orientation number
			// uses a different one; they are set here, after the designer has run.
			txtCisloEvidencni.Mask = "####";
			txtCisloOrientacni.Mask = "$$$$";
			txtCisloPopisne.Mask = "####";
		}
		#endregion

		#region Init
		/// <summary>
		/// Stores ObjDataZalozek, which the legal-form handler, the participant list filter and
		/// RD_Enable read later. The visibility changes need the host form to be set first; with a
		/// null host they are skipped.
		/// </summary>
		public override void Init(cSynchroDataFormu objDataZalozek)
		{
			this.ObjDataZalozek = objDataZalozek;

			if (frmNaKteremLezim != null)
			{
				// With a host named frmUcastnik, the centre and preselect box are hidden. With any
				// other host, chapter and validity are hidden and the chapter stops being
				// mandatory.
				if (frmNaKteremLezim.Name == "frmUcastnik")
				{
					cisStredisko.Visible = false;
					avGroupBoxPredvolba.Visible = false;
				}
				else
				{
					NastavVisible(false, new Control[] { cisKapitola, avPlatnost });
					NastavPovinne(false, new ICheckable[] { cisKapitola});
				}
			}

			switch (CYVETOAplication.Instance.ApplicationIdentifier)
			{
				case CYVETOAplication.ApplicationIdentifierEnum.INGZ_EDS:
					// Applies only to INGZ_EDS, not INGZ_VZ_EDS. It appends to the list's own
					// filter from VratRowFilter, so the existing filter is kept and further
					// narrowed to the two listed legal-form codes.
					cisPravniForma.CurrentDataView.RowFilter = cisPravniForma.VratRowFilter() + " and ( kodPravniForma=  325 or  kodPravniForma =331 ) ";
					break;
			}
		}

		/// <summary>
		/// Application identifiers not listed keep the designer settings, where the centre is
		/// visible and the statutory representative's function is mandatory.
		/// </summary>
		private void nastavFormDleTypu()
		{
			switch (CYVETOAplication.Instance.ApplicationIdentifier)
			{
				case CYVETOAplication.ApplicationIdentifierEnum.IPRO:
					NastavVisible(false, new Control[] { cisStredisko });
					NastavPovinne(false, new ICheckable[] { txtFunkceStatutarniZastupce });
					break;
				case CYVETOAplication.ApplicationIdentifierEnum.IPROCZU:
					NastavVisible(false, new Control[] { txtIcZahranici, cisStredisko });
					NastavPovinne(false, new ICheckable[] { txtFunkceStatutarniZastupce, txtIcZahranici });
					break;
				case CYVETOAplication.ApplicationIdentifierEnum.INGZ_EDS:
				case CYVETOAplication.ApplicationIdentifierEnum.INGZ_VZ_EDS:
					NastavVisible(false, new Control[] { cisStredisko });
					NastavPovinne(true, new ICheckable[] { txtFunkceStatutarniZastupce });
					break;
			}
		}
		#endregion

		#region Data do formuláře
		/// <summary>
		/// Expects ucastnik to be non-null. It copies every stored property into its control,
		/// including chapter and validity even when those controls are hidden.
		/// </summary>
		private void dataDoFormulare()
		{
			// Set before any field is filled, so that TextChanged handlers fired by the
			// assignments below do not recompute requirements on a half-filled form. The
			// requirement rules run once at the end, before the flag is cleared.
			nereagovatNaUdalosti = true;
			if (frmNaKteremLezim != null)
			{
				if (frmNaKteremLezim.Name == "frmUcastnik")
				{
					// Hides the preselect box again on each load for a frmUcastnik host, so this
					// holds even if Init ran before the host was assigned.
					avGroupBoxPredvolba.Visible = false;
				}
			}

			txtObchodniJmeno.Text = ucastnik.ObchodniJmeno.ToString();
			cisPravniForma.Key = ucastnik.EKodyPravniForma_ID.ToString();
			txtIc.Text = ucastnik.IC.ToString();
			txtDic.Text = ucastnik.DIC.ToString();
			txtIcZahranici.Text = ucastnik.ICZahranici.ToString();
			txtRodnecislo.Text = ucastnik.RodneCislo.ToString();
			txtPrijmeni.Text = ucastnik.Prijmeni.ToString();
			txtJmeno.Text = ucastnik.Jmeno.ToString();
			txtTitulPred.Text = ucastnik.TitulPred.ToString();
			txtTitulZa.Text = ucastnik.TitulZa.ToString();
			cisStredisko.Key = ucastnik.CStredisko_ID.ToString();
			txtUlice.Text = ucastnik.Ulice.ToString();
			txtCisloEvidencni.Text = ucastnik.CisloEvidencni.ToString();
			txtCisloOrientacni.Text = ucastnik.CisloOrientacni.ToString();
			txtCisloPopisne.Text = ucastnik.CisloPopisne.ToString();
			// PSC is set before Obec. If setting Display raises the PSC handler, which writes Obec
			// from the code list, the stored Obec assigned on the next line still wins.
			ciselnikPsc.Display = ucastnik.Psc.ToString();
			txtObec.Text = ucastnik.Obec.ToString();
			cisOkres.Key = ucastnik.EKodyUzemi_ID.ToString();
			txtDorucovaciPosta.Text = ucastnik.DorucovaciPosta.ToString();
			cisStat.Key = ucastnik.CStat_id.ToString();
			txtBankovniUcet.Text = ucastnik.Ucet.ToString();
			txtKodBanky.Display = ucastnik.KodBanky.ToString();
			txtIban.Text = ucastnik.Iban.ToString();
			txtSwift.Text = ucastnik.Swift.ToString();
			txtKontaktniOsoba.Text = ucastnik.Kontakt.ToString();
			txtTelefonKontaktniOsoba.Text = ucastnik.KontaktTelefon.ToString();

			// A null stored e-mail falls back to "@", the same placeholder the designer puts in
			// the field.
			if (!ucastnik.KontaktEmail.IsNull)
			{
				txtEmailKontaktniOsoba.Text = ucastnik.KontaktEmail.ToString();
			}
			else
			{
				txtEmailKontaktniOsoba.Text = "@";
			}
				
			txtFaxKontaktniOsoba.Text = ucastnik.KontaktFax.ToString();
			txtStatutarniZastupce.Text = ucastnik.Statutar.ToString();
			txtFunkceStatutarniZastupce.Text = ucastnik.StatutarFunkce.ToString();
			txtTelefonStatutarniZastupce.Text = ucastnik.StatutarTelefon.ToString();
			txtFaxStatutarniZastupce.Text = ucastnik.StatutarFax.ToString();

			if (!ucastnik.StatutarEmail.IsNull)
			{
				txtEmailStatutarniZastupce.Text = ucastnik.StatutarEmail.ToString();
			}
			else
			{
				txtEmailStatutarniZastupce.Text = "@";
			}
				
			txtFaxStatutarniZastupce.Text = ucastnik.StatutarFax.ToString();
			avPlatnost.Od = ucastnik.PlatnostOd;
			avPlatnost.Do = ucastnik.PlatnostDo;
			cisKapitola.Key = ucastnik.Kodyka_id.ToString();

			NastavOnChangeUdalosti(this);

			// The flag is cleared after the two rule methods run, so nastavPovinostICaRC keeps
			// the stored IČ, RČ and DIČ when the loaded country is not the default one.
			nastavPovinostCisloPopisne();
			nastavPovinostICaRC();

			nereagovatNaUdalosti = false;
		}		
		#endregion

		#region Povinnost položky IČ, jméno - pouze pro ČR
		/// <summary>
		/// Muted during loading; dataDoFormulare runs the IČ/RČ rules once at its end instead.
		/// </summary>
		private void txtIc_TextChanged(object sender, System.EventArgs e)
		{
			if (nereagovatNaUdalosti)
				return;
			nastavPovinostICaRC();
		}

		private void txtRodnecislo_TextChanged(object sender, System.EventArgs e)
		{
			if (nereagovatNaUdalosti)
				return;
			nastavPovinostICaRC();
		}

		/// <summary>
		/// Not muted by the flag, so house-number rules rerun on every assignment during loading as
		/// well.
		/// </summary>
		private void txtCisloEvidencni_TextChanged(object sender, System.EventArgs e)
		{
			nastavPovinostCisloPopisne();
		}

		private void txtCisloPopisne_TextChanged(object sender, System.EventArgs e)
		{
			nastavPovinostCisloPopisne();
		}

		/// <summary>
		/// Applies the identity rules for the selected country, then refreshes highlighting. It is
		/// skipped without a host form or when the host is read-only.
		/// </summary>
		private void nastavPovinostICaRC()
		{
			if (frmNaKteremLezim != null)
			{
				if (!frmNaKteremLezim.ReadOnly)
				{
					// A country with no key counts as the default country.
					bool jeStatCR = true;
					if (cisStat.Key != null)
						jeStatCR = cisStat.Key == caMain.DefaultStat_ID;

					if (jeStatCR)
					{
						//Prozatimní řešení održení max délky PSČ
						ciselnikPsc.MaxLength = 5;


						cisOkres.Enabled = true;
						// "999999" is the value the other-country branch writes into the district.
						// Switching back to the default country clears that key so a real district
						// must be chosen.
						if (cisOkres.Display=="999999")
							cisOkres.Key=null;

						txtIcZahranici.Povinne = false;
						txtIcZahranici.Enabled = false;
						// The foreign IČ is cleared for the default country even during loading,
						// because this assignment does not check nereagovatNaUdalosti.
						txtIcZahranici.Text = "";						

						txtDic.Enabled = true;


						// Example: an empty IČ and an empty RČ make both mandatory. Typing "1"
						// into IČ disables RČ and makes the business name mandatory. Deleting it
						// again re-enables both.
						bool mamIc = txtIc.Text.Length > 0;
						bool mamRc = txtRodnecislo.Text.Length > 0;

						if ((!mamIc)&&(!mamRc))
						{
							txtIc.Povinne = true;
							txtIc.Enabled = true;
							txtRodnecislo.Povinne = true;
							txtRodnecislo.Enabled = true;

							txtObchodniJmeno.Povinne = false;
							txtPrijmeni.Povinne = false;
							txtJmeno.Povinne = false;
						}
						else if (mamIc)
						{
							// This branch leaves txtIc.Povinne as it was; only RČ and the name
							// fields change.
							txtRodnecislo.Povinne = false;
							txtRodnecislo.Enabled = false;

							txtObchodniJmeno.Povinne = true;
							txtPrijmeni.Povinne = false;
							txtJmeno.Povinne = false;
						}
						else if (mamRc)
						{
							txtIc.Povinne = false;
							txtIc.Enabled = false;

							txtObchodniJmeno.Povinne = false;
							txtPrijmeni.Povinne = true;
							txtJmeno.Povinne = true;
						}
					}
					else
					{
						//Prozatimní řešení nastavení max délky PSČ
						ciselnikPsc.MaxLength = 256;


						// For another country, the district is filled with a fixed placeholder and
						// locked. PSC may then be up to 256 characters instead of 5.
						cisOkres.Display = "999999";
						cisOkres.Enabled = false;


						txtIcZahranici.Povinne = true;
						txtIcZahranici.Enabled = true;
						txtRodnecislo.Povinne = false;
						txtRodnecislo.Enabled = false;
						txtIc.Povinne = false;
						txtIc.Enabled = false;
						txtDic.Povinne = false;
						txtDic.Enabled = false;

						// Stored IČ, RČ and DIČ survive loading and prefilling, and are cleared
						// only on user changes. Each clearing can re-enter this method through the
						// IČ and RČ TextChanged handlers; the nested runs take this same branch
						// and stop once the fields are empty.
						if (!nereagovatNaUdalosti)
						{
							txtRodnecislo.Text = "";
							txtIc.Text = "";
							txtDic.Text = "";
						}

						txtObchodniJmeno.Povinne = true;
						txtPrijmeni.Povinne = true;
						txtJmeno.Povinne = true;
					}
					// Runs after every branch so the host form's highlighting matches the new
					// Povinne values.
					frmNaKteremLezim.ZvyrazniPovinne(this, true);
				}
			}
		}


		/// <summary>
		/// Name rules for a participant from another country. For the default country, or when no
		/// country is chosen, it changes nothing and does not refresh highlighting.
		/// </summary>
		private void nastavPovinostObchodniJmenoaPrijmeniaJmeno()
		{
			if (frmNaKteremLezim != null)
			{
				if (!frmNaKteremLezim.ReadOnly)
				{
					// Here jeStatCR becomes true only when a country is chosen and it differs from
					// the default country.
					bool jeStatCR = false;
					if (cisStat.Key != null)  
						jeStatCR = cisStat.Key != caMain.DefaultStat_ID;

					if (jeStatCR)
					{
						bool mamOJ = txtObchodniJmeno.Text.Length > 0;
						bool mamPr = txtPrijmeni.Text.Length > 0;
						bool mamJm = txtJmeno.Text.Length > 0;

						// Example: all three empty makes all three mandatory. Typing a business
						// name leaves only it mandatory. Typing just a first name makes surname
						// and first name mandatory and the business name optional.
						if ((!mamOJ) && (!mamPr) && (!mamJm))
						{
							txtObchodniJmeno.Povinne = true;
							txtPrijmeni.Povinne = true;
							txtJmeno.Povinne = true;
						}
						else if (mamOJ)
						{
							txtObchodniJmeno.Povinne = true;
							txtPrijmeni.Povinne = false;
							txtJmeno.Povinne = false;
						}
						else if ((mamPr)||(mamJm))
						{
							txtObchodniJmeno.Povinne = false;
							txtPrijmeni.Povinne = true;
							txtJmeno.Povinne = true;
						}
						frmNaKteremLezim.ZvyrazniPovinne(this, true);
					}
				}
			}
		}
		
		/// <summary>
		/// House-number rule: when neither the evidence nor the descriptive number is filled, both
		/// are mandatory. Filling one disables the other and makes it optional.
		/// </summary>
		private void nastavPovinostCisloPopisne()
		{
			bool mamCVev = txtCisloEvidencni.Text.Length > 0;
			bool mamCPop = txtCisloPopisne.Text.Length > 0;

			if ((!mamCVev) && (!mamCPop))
			{
				txtCisloEvidencni.Povinne = true;
				txtCisloEvidencni.Enabled = true;
				txtCisloPopisne.Povinne = true;
				txtCisloPopisne.Enabled = true;
			}
			// These are separate ifs, not else-ifs. A record loaded with both numbers filled ends
			// with both fields disabled and optional.
			if (mamCVev)
			{
				txtCisloPopisne.Povinne = false;
				txtCisloPopisne.Enabled = false;
			}
			if (mamCPop)
			{
				txtCisloEvidencni.Povinne = false;
				txtCisloEvidencni.Enabled = false;
			}

			// Called directly on the host form with no null or ReadOnly check, so the host must be
			// set before any house-number text changes.
			frmNaKteremLezim.ZvyrazniPovinne(this, true);
		}

		#endregion

		#region Načíst
		/// <summary>
		/// Reloads through ClientLoad only for a non-null ID, then always refills the controls. A
		/// null ID just redisplays the current object.
		/// </summary>
		public override void Nacti(CYVETO.CYVETOFramework.DBGuid businessId)
		{
            if (!businessId.IsNull)
            {
				this.businessId = businessId;
                // ClientLoad is called on the current instance, so an object must already exist
                // from Nacti() or NactiNovy.
                ucastnik = (cProjektUcastnik)ucastnik.ClientLoad(businessId.ToString());
            }

            dataDoFormulare();
        }

		/// <summary>
		/// Loads only once: while ucastnik is set, repeated calls keep the edited values. Calling
		/// ResetNacteno forces a fresh load.
		/// </summary>
		public override void Nacti()
		{
			if (ucastnik == null)
			{
				if (frmNaKteremLezim.Name == "frmUcastnik")
				{
					ucastnik = new cProjektUcastnik(Session.Current.ID);
				}
				else
				{
					ucastnik = ObjDataZalozek.dataFormu.Nacti<cProjektUcastnik>();
					// An object without an ID counts as new, and its preselect label is shown in
					// bold to draw attention to prefilling.
					if (String.IsNullOrEmpty(ucastnik.ID))
						isLabelPredvolna.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
				}

				dataDoFormulare();
			}
		}

		/// <summary>
		/// Sets only ucastnik to null. The controls keep their text until the next load.
		/// </summary>
		public void ResetNacteno()
		{
			ucastnik = null;
		}

		/// <summary>
		/// Always replaces the current object with a new one for the session and refills all
		/// controls from it.
		/// </summary>
		public void NactiNovy()
		{
			ucastnik = new cProjektUcastnik(Session.Current.ID);
			dataDoFormulare();
		}

		/// <summary>
		/// Supports only T equal to cProjektUcastnik and throws for any other type.
		/// </summary>
		public override T VratBusiness<T>()
		{
			if (typeof(T) != typeof(cProjektUcastnik))
				throw (new Exception("Panel Účastník vrací business objekt typu cProjektUcastnik"));

			// Returns null when nothing changed and the application is not running as a form, so
			// callers receive null instead of an unchanged object.
			if (!Zmeneno && !CYVETOAplication.Instance.BezimJakoFormular())
				return default(T);

			ucastnik.ObchodniJmeno = txtObchodniJmeno.Text;
			ucastnik.EKodyPravniForma_ID = cisPravniForma.Key;
			// An empty IČ is stored as null, and a shorter one is padded with leading zeros to 8
			// characters. Example: "12345" becomes "00012345".
			ucastnik.IC = string.IsNullOrEmpty(txtIc.Text) ? null : txtIc.Text.PadLeft(8, '0');
			ucastnik.DIC = txtDic.Text;
			ucastnik.ICZahranici = txtIcZahranici.Text;
			ucastnik.RodneCislo = txtRodnecislo.Text;
			ucastnik.Prijmeni = txtPrijmeni.Text;
			ucastnik.Jmeno = txtJmeno.Text;
			ucastnik.TitulPred = txtTitulPred.Text;
			ucastnik.TitulZa = txtTitulZa.Text;
			ucastnik.CStredisko_ID = cisStredisko.Key;
			ucastnik.Ulice = txtUlice.Text;
			ucastnik.CisloEvidencni = txtCisloEvidencni.Text;
			ucastnik.CisloOrientacni = txtCisloOrientacni.Text;
			ucastnik.CisloPopisne = txtCisloPopisne.Text;
			// PSC and bank code are stored from the displayed code, while the other code lists are
			// stored by key.
			ucastnik.Psc = ciselnikPsc.Display;
			ucastnik.Obec = txtObec.Text;
			ucastnik.EKodyUzemi_ID = cisOkres.Key;
			ucastnik.DorucovaciPosta = txtDorucovaciPosta.Text;
			ucastnik.CStat_id = cisStat.Key;
			ucastnik.Ucet = txtBankovniUcet.Text;
			ucastnik.KodBanky = txtKodBanky.Display;
			ucastnik.Iban = txtIban.Text;
			ucastnik.Swift = txtSwift.Text;
			ucastnik.Kontakt = txtKontaktniOsoba.Text;
			ucastnik.KontaktTelefon = txtTelefonKontaktniOsoba.Text;
			ucastnik.KontaktEmail = txtEmailKontaktniOsoba.Text;
			ucastnik.KontaktFax = txtFaxKontaktniOsoba.Text;
			ucastnik.Statutar = txtStatutarniZastupce.Text;
			ucastnik.StatutarFunkce = txtFunkceStatutarniZastupce.Text;
			ucastnik.StatutarTelefon = txtTelefonStatutarniZastupce.Text;
			ucastnik.StatutarEmail = txtEmailStatutarniZastupce.Text;
			ucastnik.StatutarFax = txtFaxStatutarniZastupce.Text;
			ucastnik.PlatnostOd = avPlatnost.Od;
			ucastnik.PlatnostDo = avPlatnost.Do;
			ucastnik.Kodyka_id = cisKapitola.Key;

			return ucastnik as T;
		}
		#endregion

		/// <summary>
		/// Updates the IsPravniForma_usc flag on the shared data even during loading, so it always
		/// matches the selected legal form; a cleared selection sets it to false.
		/// </summary>
		private void cisPravniForma_AfterKeyChangeEvent(object sender, string newKey)
		{
			if (ObjDataZalozek != null)
			{
				// The flag is true only when the selected row's seskupeni column reads exactly
				// "1".
				if (newKey != null)
					ObjDataZalozek.IsPravniForma_usc = cisPravniForma.CurrentDataRow["seskupeni"].ToString() == "1" ? true : false;
				else
					ObjDataZalozek.IsPravniForma_usc = false;

				// Only user changes can warn. If a balance is already filled, ZkontrolujBilanci is
				// set so the finance tab is rechecked.
				if (nereagovatNaUdalosti == false)
				{
					if (ObjDataZalozek.IsVyplnenaBilance() && !CYVETOAplication.Instance.BezimJakoFormular())
					{
						ObjDataZalozek.ZkontrolujBilanci = true;
						AvMessageBox.Show("Byla změněna právní forma. Je třeba zkontrolovat účelový znak na záložce Finanční bilance.", "Varování", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
		}

		/// <summary>
		/// Base validation runs first, and each later check runs only while the result is still
		/// true.
		/// </summary>
		public override bool ValidujHodnoty()
		{
			bool vse = base.ValidujHodnoty();
			if (vse)
			{
				if (txtIcZahranici.Text.Length > 0)
				{
					// Fails only when all three name fields are empty. Example: a foreign IČ with
					// just a first name passes this check.
					if (txtObchodniJmeno.Text == "" && txtPrijmeni.Text == "" && txtJmeno.Text == "")
					{
						AvMessageBox.Show("Musí být alespoň vyplněna z položek \"Obchodní jméno\" nebo \"Příjmení\" s položkou \"Jméno\".");
						vse = false;
					}
				}
			}

			if (vse)
			{
				// The bank account and IBAN pair is checked last, only after the checks above have
				// passed.
				vse = ClientFunction.KontrolaBankovniUcet_IBAN(txtBankovniUcet.Text, txtIban.Text);
			}


			return vse;

		}

		/// <summary>
		/// Reapplies the IČ/RČ rules on user country changes. During loading they run once at the
		/// end instead.
		/// </summary>
		private void cisStat_AfterKeyChangeEvent(object sender, string newKey)
		{
			if (nereagovatNaUdalosti == false)
				nastavPovinostICaRC();
		}

		/// <summary>
		/// The bank handlers ignore nereagovatNaUdalosti, so they also run while fields are filled
		/// from code.
		/// </summary>
		private void txtSwift_TextChanged(object sender, EventArgs e)
		{
			nastavBankovniSpojeni();			
		}

		private void txtIcZahranici_TextChanged(object sender, EventArgs e)
		{
			if (nereagovatNaUdalosti == false)
				nastavPovinostICaRC();
		}

		private void txtBankovniUcet_TextChanged(object sender, EventArgs e)
		{
			nastavBankovniSpojeni();
		}

		private void txtIban_TextChanged(object sender, EventArgs e)
		{
			nastavBankovniSpojeni();
		}

		private void txtKodBanky_AfterKeyChangeEvent(object sender, string newKey)
		{
			nastavBankovniSpojeni();
		}

		/// <summary>
		/// Makes domestic details (account with bank code) and international details (IBAN with
		/// SWIFT) exclusive. It is skipped without a host form or when the host is read-only.
		/// </summary>
		private void nastavBankovniSpojeni()
		{
			if (frmNaKteremLezim != null)
			{
				if (!frmNaKteremLezim.ReadOnly)
				{
					bool mamBanUc = txtBankovniUcet.Text.Length > 0;
					// The bank code counts as present by its key, not its displayed text.
					bool mamKodBan = (txtKodBanky.Key != null);
					bool mamSwift = txtSwift.Text.Length > 0;
					bool mamIban = txtIban.Text.Length > 0;

					if ((!mamBanUc) && (!mamKodBan) && (!mamSwift) && (!mamIban))
					{
						txtBankovniUcet.Povinne = false;
						txtBankovniUcet.Enabled = true;
						txtKodBanky.Povinne = false;
						txtKodBanky.Enabled = true;
						txtSwift.Povinne = false;
						txtSwift.Enabled = true;
						txtIban.Povinne = false;
						txtIban.Enabled = true;
					}
					else if (mamBanUc || mamKodBan)
					{
						// The domestic pair is tested first. If both pairs hold data, as a loaded
						// record may, IBAN and SWIFT are disabled.
						txtIban.Enabled = false;
						txtSwift.Enabled = false;
						// Povinne flags are set here but cleared only when all four fields are
						// empty. Example: typing account "123" makes the bank code mandatory;
						// deleting it resets every flag.
						if (mamKodBan)
							txtBankovniUcet.Povinne = true;

						if (mamBanUc)
							txtKodBanky.Povinne = true;
					}
					else if (mamSwift || mamIban)
					{
						// Reached only when neither account nor bank code is present, so the
						// domestic fields are disabled and SWIFT and IBAN require each other.
						txtBankovniUcet.Enabled = false;
						txtKodBanky.Enabled = false;

						if (mamSwift)
							txtIban.Povinne = true;

						if (mamIban)
							txtSwift.Povinne = true;
					}
					frmNaKteremLezim.ZvyrazniPovinne(this, true);
				}
			}
		}


		/// <summary>
		/// Copies the municipality from the selected PSC row over whatever Obec holds. Nothing
		/// changes when no row is selected or the host is read-only.
		/// </summary>
		private void ciselnikPsc_AfterKeyChangeEvent(object sender, string newKey)
		{
			if (frmNaKteremLezim != null)
			{
				if (!frmNaKteremLezim.ReadOnly)
				{
					if (ciselnikPsc.CurrentDataRow != null)
					{						
						txtObec.Text = ciselnikPsc.CurrentDataRow["obec"].ToString();
					}
				}
			}
		}

		/// <summary>
		/// The name rules ignore nereagovatNaUdalosti and rerun on every name assignment, including
		/// during loading.
		/// </summary>
		private void txtObchodniJmeno_TextChanged(object sender, System.EventArgs e)
		{
			nastavPovinostObchodniJmenoaPrijmeniaJmeno();
		}

		private void txtPrijmeni_TextChanged(object sender, System.EventArgs e)
		{
			nastavPovinostObchodniJmenoaPrijmeniaJmeno();
		}

		private void txtJmeno_TextChanged(object sender, System.EventArgs e)
		{
			nastavPovinostObchodniJmenoaPrijmeniaJmeno();
		}

		private void avGroupBox6_Enter(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Prefills all fields from an existing participant chosen in the list. It asks first only
		/// when a business name is already filled; answering No leaves the form unchanged.
		/// </summary>
		private void ciselnikUcastnik1_AfterKeyChangeEvent(object sender, string newKey)
		{
			bool doIt = true;
			DataRow sel = ciselnikUcastnik1.CurrentDataRow;
			if (sel!=null)
			{
				if (!String.IsNullOrEmpty(txtObchodniJmeno.Text))
				{
					if (AvMessageBox.Show("Opravdu přepsat data ?",
						"Změna účastníka", MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.No)
					{
						doIt = false;
					}
				}
			}
			
			// All fields, IČ and RČ included, are filled with events suppressed, and the IČ/RČ
			// rules run once at the end. The finally block restores the flag even if a
			// column is missing.
			if (doIt && sel != null) 
			{
				
				// From here on, every assignment is muted; the IČ/RČ rules run only once the row
				// has been copied.
				nereagovatNaUdalosti = true;
				try 
				{
					txtIc.Text = sel["IC"].ToString();
					txtRodnecislo.Text = sel["RodneCislo"].ToString();
					txtObchodniJmeno.Text = sel["ObchodniJmeno"].ToString();
					cisPravniForma.Key = sel["EKodyPravniForma_ID"].ToString();
					txtDic.Text = sel["DIC"].ToString();
					txtIcZahranici.Text = sel["ICZahranici"].ToString();
					txtPrijmeni.Text = sel["Prijmeni"].ToString();
					txtJmeno.Text = sel["Jmeno"].ToString();
					txtTitulPred.Text = sel["TitulPred"].ToString();
					txtTitulZa.Text = sel["TitulZa"].ToString();
					cisStredisko.Key = sel["CStredisko_ID"].ToString();
					txtUlice.Text = sel["Ulice"].ToString();
					txtCisloEvidencni.Text = sel["CisloEvidencni"].ToString();
					txtCisloOrientacni.Text = sel["CisloOrientacni"].ToString();
					txtCisloPopisne.Text = sel["CisloPopisne"].ToString();
					ciselnikPsc.Display = sel["Psc"].ToString();
					txtObec.Text = sel["Obec"].ToString();
					cisOkres.Key = sel["EKodyUzemi_ID"].ToString();
					txtDorucovaciPosta.Text = sel["DorucovaciPosta"].ToString();
					cisStat.Key = sel["CStat_id"].ToString();
					txtBankovniUcet.Text = sel["Ucet"].ToString();
					txtKodBanky.Display = sel["KodBanky"].ToString();
					txtIban.Text = sel["Iban"].ToString();
					txtSwift.Text = sel["Swift"].ToString();
					txtKontaktniOsoba.Text = sel["Kontakt"].ToString();
					txtTelefonKontaktniOsoba.Text = sel["KontaktTelefon"].ToString();
					
					// A null e-mail in the selected row falls back to the "@" placeholder.
					if (!(sel["KontaktEmail"] == DBNull.Value))
					{
						txtEmailKontaktniOsoba.Text = sel["KontaktEmail"].ToString();
					}
					else
					{
						txtEmailKontaktniOsoba.Text = "@";
					}

					txtFaxKontaktniOsoba.Text = sel["KontaktFax"].ToString();
					txtStatutarniZastupce.Text = sel["Statutar"].ToString();
					txtFunkceStatutarniZastupce.Text = sel["StatutarFunkce"].ToString();
					txtTelefonStatutarniZastupce.Text = sel["StatutarTelefon"].ToString();
					txtFaxStatutarniZastupce.Text = sel["StatutarFax"].ToString();

					if (!(sel["StatutarEmail"] == DBNull.Value))
					{
						txtEmailStatutarniZastupce.Text = sel["StatutarEmail"].ToString();
					}
					else
					{
						txtEmailStatutarniZastupce.Text = "@";
					}

					cisKapitola.Key = sel["kodyka_id"].ToString();
					// Runs while the flag is still set, so the copied IČ, RČ and DIČ are kept even
					// when the copied country is not the default one.
					nastavPovinostICaRC();
				}
				finally
				{
					nereagovatNaUdalosti = false;
				}
			}
		}


		/// <summary>
		/// Narrows the participant list to the current chapter when one is set. Example:
		/// Kapitola_id A'B becomes 'A''B' in the filter, since doubling quotes keeps the literal
		/// intact in a RowFilter expression.
		/// </summary>
		private void ciselnikUcastnik1_Enter(object sender, EventArgs e)
		{	
			if (String.IsNullOrEmpty(ObjDataZalozek.Kapitola_id))
				ciselnikUcastnik1.CurrentDataView.RowFilter = ciselnikUcastnik1.VratRowFilter();
			else
				ciselnikUcastnik1.CurrentDataView.RowFilter = ciselnikUcastnik1.VratRowFilter() + " and kodyka_id = '" + ObjDataZalozek.Kapitola_id.Replace("'", "''") + "'";	
		}

		#region NaplnReportTable

		/// <summary>
		/// Writes participant text into a report row; every column named here must exist in dr.
		/// </summary>
		public void NaplnReportTable(DataRow dr)
		{
			string s = "";

			//účastník
			if (txtObchodniJmeno.Text.Length > 0)
				s = txtObchodniJmeno.Text;
			else
			{
				// Without a business name the result is surname, space, first name. A first name
				// alone gives a leading space, as in " Jan".
				if (txtPrijmeni.Text.Length > 0)
                    s = txtPrijmeni.Text;
                if (txtJmeno.Text.Length > 0)
                    s += " " + txtJmeno.Text;
            }
            dr["ucastnik"] = s;

            string adresa = "";
            // Example: street "Dlouhá", descriptive 12, orientation 3, PSC 11000, municipality
            // "Praha" gives "Dlouhá 12/3 11000 Praha". With an empty street the text starts with a
            // space.
            if (txtUlice.Text.Length > 0)
				adresa = txtUlice.Text.Trim();

			if (txtCisloEvidencni.Text.Length > 0)
				adresa = adresa + " " + txtCisloEvidencni.Text;

			if (txtCisloPopisne.Text.Length > 0)
				adresa = adresa + " " + txtCisloPopisne.Text;

			if (txtCisloOrientacni.Text.Length > 0)
				adresa = adresa + "/" + txtCisloOrientacni.Text;

			if (ciselnikPsc.Display.Length > 0)
				adresa = adresa + " " + ciselnikPsc.Display;

			if (txtObec.Text.Length > 0)
				adresa = adresa + " " + txtObec.Text;

			if (txtDorucovaciPosta.Text.Length > 0)
				adresa = adresa + " Pošta " + txtDorucovaciPosta.Text;

			dr["adresaUcastnika"] = adresa;

			dr["kodPravniForma"] = cisPravniForma.Display;
			dr["popisPravniForma"] = cisPravniForma.DisplayDetail;

			dr["kodUzemiUcastnika"] = cisOkres.Display;
			dr["nazevUzemiUcastnika"] = cisOkres.DisplayDetail;

			dr["kodStatuUcastnika"] = cisStat.Display;
			dr["statUcastnika"] = cisStat.DisplayDetail;

			//IČ/RČ
			string ic = "";
			// Whichever of IČ, RČ and foreign IČ are filled are joined with no separator; the
			// rules usually leave only one of them filled.
			if (txtIc.Text.Length > 0)
				ic = ic + txtIc.Text;
			if (txtRodnecislo.Text.Length > 0)
				ic = ic + txtRodnecislo.Text;
			if (txtIcZahranici.Text.Length > 0)
				ic = ic + txtIcZahranici.Text;

			dr["IC_RC_CZU"] = ic;

			dr["DIC"] = txtDic.Text;
			dr["ucet"] = txtBankovniUcet.Text;
			dr["kodBanky"] = txtKodBanky.Display;
			dr["IBAN"] = txtIban.Text;
			dr["SWIFT"] = txtSwift.Text;
			dr["kontaktOsoba"] = txtKontaktniOsoba.Text;
			dr["kontaktTelefon"] = txtTelefonKontaktniOsoba.Text;
			dr["kontaktFax"] = txtFaxKontaktniOsoba.Text;
			dr["kontaktEmail"] = txtEmailKontaktniOsoba.Text;
			dr["statutarEmail"] = txtEmailStatutarniZastupce.Text;
			dr["statutarFunkce"] = txtFunkceStatutarniZastupce.Text;
			dr["statutarTelefon"] = txtTelefonStatutarniZastupce.Text;
			dr["statutar"] = txtStatutarniZastupce.Text;
		}
		#endregion

		#region metody pro OZV
		/// <summary>
		/// Locks the whole participant box (names, IDs, legal form, chapter, centre and preselect),
		/// hides validity, and highlights the mandatory statutory fields through the shared data's
		/// host form.
		/// </summary>
		public void RD_Enable()
		{
			avGroupBox4.Enabled = false;

			avPlatnost.Visible = false;

			ObjDataZalozek.FrmNaKteremLezim.ZvyrazniPovinne(avGroupBox5, true);
		}
		/// <summary>
		/// načte data z formuláře do object
		/// </summary>
		/// <param name="_cRidiciDokumentaceIdentifikace"></param>
		public void RD_NactiObject(ref cRidiciDokumentaceIdentifikace _cRidiciDokumentaceIdentifikace)
		{
			// Example: an empty business name with surname "Novák" and no first name gives
			// "Novák". A business name with empty personal names stays unchanged, because the
			// single space is trimmed away.
			_cRidiciDokumentaceIdentifikace.UcastnikNazev = txtObchodniJmeno.Text + (txtPrijmeni.Text + " " + txtJmeno.Text).TrimEnd();

			_cRidiciDokumentaceIdentifikace.UcastnikObchodniJmeno = txtObchodniJmeno.Text;
			_cRidiciDokumentaceIdentifikace.UcastnikJmeno = txtJmeno.Text;
			_cRidiciDokumentaceIdentifikace.UcastnikPrijmeni = txtPrijmeni.Text;
			_cRidiciDokumentaceIdentifikace.UcastnikTitulPred = txtTitulPred.Text;
			_cRidiciDokumentaceIdentifikace.UcastnikTitulZa = txtTitulZa.Text;
			_cRidiciDokumentaceIdentifikace.UcastnikStat = cisStat.Display;
			_cRidiciDokumentaceIdentifikace.UcastnikUlice = txtUlice.Text;
			_cRidiciDokumentaceIdentifikace.UcastnikCisPopis = txtCisloPopisne.Text;
			_cRidiciDokumentaceIdentifikace.UcastnikCisEvid = txtCisloEvidencni.Text;
			_cRidiciDokumentaceIdentifikace.UcastnikCisOri = txtCisloOrientacni.Text;
			_cRidiciDokumentaceIdentifikace.UcastnikPSC = ciselnikPsc.Display;
			_cRidiciDokumentaceIdentifikace.UcastnikObec = txtObec.Text;
			_cRidiciDokumentaceIdentifikace.UcastnikDorucPosta = txtDorucovaciPosta.Text;
			_cRidiciDokumentaceIdentifikace.UcastnikOkresLAU = cisOkres.Display;
			_cRidiciDokumentaceIdentifikace.UcastnikOkresLAUNazev = cisOkres.DisplayDetail;
			_cRidiciDokumentaceIdentifikace.Ic = txtIc.Text;
			_cRidiciDokumentaceIdentifikace.IcZahranici = txtIcZahranici.Text;
			_cRidiciDokumentaceIdentifikace.Dic = txtDic.Text;
			_cRidiciDokumentaceIdentifikace.Rc = txtRodnecislo.Text;
			_cRidiciDokumentaceIdentifikace.PravniForma = cisPravniForma.Display;
			_cRidiciDokumentaceIdentifikace.CisloUctu = txtBankovniUcet.Text;
			_cRidiciDokumentaceIdentifikace.KodBanky = txtKodBanky.Display;
			_cRidiciDokumentaceIdentifikace.Iban = txtIban.Text;
			_cRidiciDokumentaceIdentifikace.Swift = txtSwift.Text;
			_cRidiciDokumentaceIdentifikace.Kontakt = txtKontaktniOsoba.Text;
			_cRidiciDokumentaceIdentifikace.KontaktTel = txtTelefonKontaktniOsoba.Text;
			_cRidiciDokumentaceIdentifikace.KontaktFax = txtFaxKontaktniOsoba.Text;
			_cRidiciDokumentaceIdentifikace.KontaktEmail = txtEmailKontaktniOsoba.Text;
			_cRidiciDokumentaceIdentifikace.Statutar = txtStatutarniZastupce.Text;
			_cRidiciDokumentaceIdentifikace.StatutarTel = txtTelefonStatutarniZastupce.Text;
			_cRidiciDokumentaceIdentifikace.StatutarFax = txtFaxStatutarniZastupce.Text;
			_cRidiciDokumentaceIdentifikace.StatutarEmail = txtEmailStatutarniZastupce.Text;
			_cRidiciDokumentaceIdentifikace.StatutarFunkce = txtFunkceStatutarniZastupce.Text;
			_cRidiciDokumentaceIdentifikace.Kapitola = cisKapitola.Display;
		}
		/// <summary>
		/// naplní form z objecktu RD
		/// </summary>
		/// <param name="_cRidiciDokumentaceIdentifikace"></param>
		public void RD_NactiForm(cRidiciDokumentaceIdentifikace _cRidiciDokumentaceIdentifikace)
		{
			// Fills the controls from the document object without setting nereagovatNaUdalosti, so
			// every change handler fires as fields are assigned.
			txtObchodniJmeno.Text = _cRidiciDokumentaceIdentifikace.UcastnikObchodniJmeno.ToString();
			txtJmeno.Text = _cRidiciDokumentaceIdentifikace.UcastnikJmeno.ToString();
			txtPrijmeni.Text = _cRidiciDokumentaceIdentifikace.UcastnikPrijmeni.ToString();
			txtTitulPred.Text = _cRidiciDokumentaceIdentifikace.UcastnikTitulPred.ToString();
			txtTitulZa.Text = _cRidiciDokumentaceIdentifikace.UcastnikTitulZa.ToString();
			// Code lists are set by trimmed display text only for non-null values; a null value
			// keeps the current selection.
			if (!_cRidiciDokumentaceIdentifikace.UcastnikStat.IsNull) 
				cisStat.Display = _cRidiciDokumentaceIdentifikace.UcastnikStat.ToString().Trim();
			txtUlice.Text = _cRidiciDokumentaceIdentifikace.UcastnikUlice.ToString();
			txtCisloPopisne.Text = _cRidiciDokumentaceIdentifikace.UcastnikCisPopis.ToString();
			txtCisloEvidencni.Text = _cRidiciDokumentaceIdentifikace.UcastnikCisEvid.ToString();
			txtCisloOrientacni.Text = _cRidiciDokumentaceIdentifikace.UcastnikCisOri.ToString();
			if (!_cRidiciDokumentaceIdentifikace.UcastnikPSC.IsNull)
				ciselnikPsc.Display = _cRidiciDokumentaceIdentifikace.UcastnikPSC.ToString().Trim();
			txtObec.Text = _cRidiciDokumentaceIdentifikace.UcastnikObec.ToString();
			txtDorucovaciPosta.Text = _cRidiciDokumentaceIdentifikace.UcastnikDorucPosta.ToString();
			if (!_cRidiciDokumentaceIdentifikace.UcastnikOkresLAU.IsNull) 
				cisOkres.Display = _cRidiciDokumentaceIdentifikace.UcastnikOkresLAU.ToString().Trim();
			txtIc.Text = _cRidiciDokumentaceIdentifikace.Ic.ToString();
			txtIcZahranici.Text = _cRidiciDokumentaceIdentifikace.IcZahranici.ToString();
			txtDic.Text = _cRidiciDokumentaceIdentifikace.Dic.ToString();
			txtRodnecislo.Text = _cRidiciDokumentaceIdentifikace.Rc.ToString();
			if (!_cRidiciDokumentaceIdentifikace.PravniForma.IsNull) 
				cisPravniForma.Display = _cRidiciDokumentaceIdentifikace.PravniForma.ToString().Trim();
			txtBankovniUcet.Text = _cRidiciDokumentaceIdentifikace.CisloUctu.ToString();
			if (!_cRidiciDokumentaceIdentifikace.KodBanky.IsNull)
				txtKodBanky.Display = _cRidiciDokumentaceIdentifikace.KodBanky.ToString().Trim();
			txtIban.Text = _cRidiciDokumentaceIdentifikace.Iban.ToString();
			txtSwift.Text = _cRidiciDokumentaceIdentifikace.Swift.ToString();
			txtKontaktniOsoba.Text = _cRidiciDokumentaceIdentifikace.Kontakt.ToString();
			txtTelefonKontaktniOsoba.Text = _cRidiciDokumentaceIdentifikace.KontaktTel.ToString();
			txtFaxKontaktniOsoba.Text = _cRidiciDokumentaceIdentifikace.KontaktFax.ToString();
			txtEmailKontaktniOsoba.Text = _cRidiciDokumentaceIdentifikace.KontaktEmail.ToString();
			txtStatutarniZastupce.Text = _cRidiciDokumentaceIdentifikace.Statutar.ToString();
			txtTelefonStatutarniZastupce.Text = _cRidiciDokumentaceIdentifikace.StatutarTel.ToString();
			txtFaxStatutarniZastupce.Text = _cRidiciDokumentaceIdentifikace.StatutarFax.ToString();
			txtEmailStatutarniZastupce.Text = _cRidiciDokumentaceIdentifikace.StatutarEmail.ToString();
			txtFunkceStatutarniZastupce.Text = _cRidiciDokumentaceIdentifikace.StatutarFunkce.ToString();
			if (!_cRidiciDokumentaceIdentifikace.Kapitola.IsNull)
				cisKapitola.Display = _cRidiciDokumentaceIdentifikace.Kapitola.ToString();
		}
		#endregion

		/// <summary>
		/// Exposes the displayed legal-form code, not its key.
		/// </summary>
		public string PravniForma
		{
			get { return cisPravniForma.Display; }
		}
	}
}
