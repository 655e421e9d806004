/*
 * Holds the field set of a panel derived from EDSFormPanel and releases its component container
 * when the panel is disposed. The fields cover group boxes, labels paired with text, masked, date
 * and money boxes, code-list pickers, check boxes, radio-button pairs with panels, and one
 * cProjekt reference. Only Dispose carries logic; the fields are declared here without being
 * created or wired.
 */
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Akce
{
	public partial class ProjektPanel : EDSFormPanel
	{
		/// <summary>
		/// Fields are typed with CYVETO.EDS.Base, CYVETO.EDS.Ciselniky and CYVETO.WinControls.Basic
		/// controls, so changing a field's type also changes which of those libraries' behaviour
		/// the control gets.
		/// </summary>
		private CYVETO.WinControls.Basic.AvGroupBox avGroupBox1;
		private CYVETO.EDS.Ciselniky.CiselnikKodyFunkceStatuTree cisUrovenVydaje;
		private CYVETO.EDS.Base.IsLabel lblUrovenVydaje;
		private CYVETO.EDS.Base.txtEvidencniCisloEDS txtIdentCisloEds;
		/// <summary>
		/// Fields marked protected, unlike the private ones, can be reached by classes derived from
		/// this panel, so renaming or retyping them can break those subclasses.
		/// </summary>
		protected CYVETO.EDS.Base.IsTextBox txtPrioritaSpravce;
		private CYVETO.EDS.Ciselniky.CiselnikKodyCinnost cisVykonovaStruktura;
		private CYVETO.EDS.Ciselniky.CiselnikKodyFunkceStatu1U cisDotacniTitul;
		protected CYVETO.EDS.Ciselniky.CiselnikKodyKa cisKapitola;
		private CYVETO.EDS.Base.IsTextBox txtCisloZadosti;
		private CYVETO.EDS.Base.IsLabel lblKapitola;
		private CYVETO.EDS.Base.IsLabel lblCisloZadosti;
		private CYVETO.EDS.Base.IsLabel lblDotacniTitul;
		private CYVETO.EDS.Base.IsLabel lblIdentCisloEds;
		private CYVETO.EDS.Base.IsLabel lblNazev;
		private CYVETO.EDS.Base.IsTextBox txtNazev;
		private CYVETO.EDS.Base.IsLabel lblIdentcisloSf;
		private CYVETO.EDS.Base.IsLabel lblVykonovaStruktura;
		private CYVETO.EDS.Base.IsLabel lblKodPriority;
		private CYVETO.EDS.Ciselniky.ciselnikKodyPrioritaProjektu cisKodPriority;
		private CYVETO.EDS.Base.IsLabel lblUcelovyPrevodProstredku;
		protected CYVETO.EDS.Ciselniky.CiselnikKodyKa cisUcelovyPrevodProstredku;
		protected CYVETO.EDS.Base.IsTextBox txtPrioritaSpravce2;
		private CYVETO.EDS.Base.IsLabel lblPrioritaSpravce2;
		private CYVETO.EDS.Base.IsLabel lblPrioritaSpravce;
		private CYVETO.EDS.Ciselniky.CiselnikMena cisMena;
		private CYVETO.EDS.Ciselniky.DDFormaDotace ddlFormaPoskytnutiDotace;
		private CYVETO.EDS.Base.IsLabel lblStredisko;
		private CYVETO.EDS.Base.IsLabel lblFormaPoskytnutiDotace;
		private CYVETO.WinControls.Basic.AvGroupBox avGroupBox4;
		private CYVETO.EDS.Base.IsLabel lblDorucovaciPosta;
		private CYVETO.EDS.Base.IsTextBox txtDorucovaciPosta;
		protected CYVETO.EDS.Base.IsTextBox txtUlice;
		private CYVETO.EDS.Base.IsLabel lblCisloEvidencni;
		protected CYVETO.EDS.Base.IsTextBoxMask txtCisloPopisne;
		protected CYVETO.EDS.Base.IsTextBoxMask txtCisloEvidencni;
		private CYVETO.EDS.Base.IsLabel lblUlice;
		private CYVETO.EDS.Base.IsLabel lblOkres;
		private CYVETO.EDS.Ciselniky.CiselnikKodyUzemiTree cisOkres;
		protected CYVETO.EDS.Ciselniky.ciselnikPSC ciselnikPsc;
		protected CYVETO.EDS.Base.IsTextBox txtObec;
		private CYVETO.EDS.Base.IsLabel lblCisloPopisne;
		protected CYVETO.EDS.Base.IsTextBoxMask txtCisloOrientacni;
		private CYVETO.EDS.Base.IsLabel lblCisloOrientacni;
		private CYVETO.EDS.Base.IsLabel lblPsc;
		private CYVETO.EDS.Base.IsLabel lblObec;
		private CYVETO.EDS.Ciselniky.CiselnikStat cisStat;
		private CYVETO.EDS.Base.IsLabel lblStat;
		private CYVETO.WinControls.Basic.AvCheckBox chbLiniovaStavba;
		private CYVETO.EDS.Base.IsTextBoxMask txtRok;
		private CYVETO.EDS.Base.IsLabel lblRok;
		private CYVETO.WinControls.Basic.AvGroupBox avGroupBox2;
		private CYVETO.EDS.Base.IsLabel lblNazZaklade;
		private CYVETO.EDS.Base.IsLabel lblDoAplikaceZalozil;
		private CYVETO.EDS.Base.IsLabel lblPosledniZmena;
		private CYVETO.EDS.Base.IsLabel lblVypracovano;
		private CYVETO.EDS.Base.IsLabel lblParagrafOdvetvovehoTrideni;
		private CYVETO.EDS.Base.IsLabel lblKsd;
		private CYVETO.EDS.Base.IsLabel lblDotace;
		private CYVETO.EDS.Base.IsLabel lblCiselnikStredisek;
		private CYVETO.EDS.Base.IsLabel lblCilovyRokIndikatoru;
		private CYVETO.EDS.Base.IsLabel lblVychoziRokIndikatoru;
		private CYVETO.EDS.Base.IsLabel lblZobrazeniBilance;
		private CYVETO.EDS.Base.IsTextBoxMask txtCilovyrokIndikatoru;
		private CYVETO.EDS.Base.IsTextBoxMask txtVychoziRokIndikatoru;
		private CYVETO.EDS.Base.IsTextBox txtNaZaklade;
		private CYVETO.EDS.Base.IsTextBox txtDoAplikaceVlozil;
		private CYVETO.EDS.Base.IsTextBoxDatum txtPosledniZmena;
		private CYVETO.EDS.Base.IsTextBoxDatum txtVypracovano;
		private CYVETO.EDS.Base.IsLabel lblMena;
		private CYVETO.EDS.Ciselniky.CiselnikKoduKSDTree cisKsd;
		private CYVETO.EDS.Ciselniky.ciselnikKodyOdvetvoveTrideniTree cisPargrafOdvetvovehoTrideni;
		/// <summary>
		/// Two Panel fields are declared next to two pairs of AvRadioButton fields; which controls
		/// each panel contains is not set by any code in this class.
		/// </summary>
		private System.Windows.Forms.Panel panDotace;
		private CYVETO.WinControls.Basic.AvRadioButton rbtDotacesystemova;
		private CYVETO.WinControls.Basic.AvRadioButton rbtDotaceIndividualni;
		private System.Windows.Forms.Panel panZobrazeniBilance;
		private CYVETO.WinControls.Basic.AvRadioButton rbtZobrazeniVKorunach;
		private CYVETO.WinControls.Basic.AvRadioButton rbtZobrazeniVMilionech;
		/// <summary>
		/// This identifier field uses AvTextBoxMask from WinControls.Basic, while the other masked
		/// fields here use IsTextBoxMask from EDS.Base.
		/// </summary>
		private CYVETO.WinControls.Basic.AvTextBoxMask txtIdentCisloSf;
		/// <summary>
		/// Two fields share the ciselnikStrediskoEDS type, so each refers to its own control
		/// instance.
		/// </summary>
		private CYVETO.EDS.Ciselniky.ciselnikStrediskoEDS cisStredisko;
		private CYVETO.EDS.Ciselniky.ciselnikStrediskoEDS cisCiselnikStredisek;
		private CYVETO.EDS.Base.IsLabel lblPrvniRokfinancovani;
		private CYVETO.EDS.Base.IsTextBoxMask txtPoslednirokFinancovani;
		private CYVETO.EDS.Base.IsTextBoxMask txtPrvniRokFinancovani;
		private CYVETO.EDS.Base.IsLabel lblPoslednirokFinancovani;
		private CYVETO.EDS.Base.IsLabel lblTyp;
		private CYVETO.EDS.Base.IsLabel lblKurz;
		private CYVETO.WinControls.Basic.AvTextBoxMoney txtKurz;
		private CYVETO.WinControls.Basic.AvCheckBox chbMinimis;
		private CYVETO.EDS.Ciselniky.CiselnikKodyTypyProjektuVazba cisKodyTypyProjektuVazba;
		protected CYVETO.EDS.Base.IsTextBox txtDotacniTitul;
		private CYVETO.EDS.Base.IsLabel lbl_Verze;
		private CYVETO.EDS.Base.IsLabel lbl_build;
		/// <summary>
		/// Unlike the other fields this is not a control but a reference to a cProjekt object held
		/// by the panel.
		/// </summary>
		private cProjekt projekt;
		
		/// <summary>
		/// Follows the .NET dispose pattern: disposing is true when called through Dispose(), where
		/// managed objects may be released, and false when called from a finalizer, where they must
		/// not be touched.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The null check skips disposal when no container was assigned, so disposing does
				// not throw a NullReferenceException in that case.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base call runs whether disposing is true or false and comes last, so the base
			// class releases its own resources after this class has released the container.
			base.Dispose( disposing );
		}
	}
}
