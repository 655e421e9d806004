/*
 * Shows one DataRow in read-only boxes. DataDoFormulare first passes false with a fixed list of
 * controls to NastavVisible, then copies columns into the remaining boxes through three helpers:
 * plain text, date and "code - description". Loading by business id and returning a business
 * object both throw, so this panel is filled only through DataDoFormulare.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Akce
{
    public partial class ZakladniInfoPanelOldOld : EDSFormPanel
    {
        public ZakladniInfoPanelOldOld()
        {
            InitializeComponent();
        }

        public void DataDoFormulare(DataRow dr)
        {
            NastavVisible(false, txtKodPriority, txtUcelovyPrevodProstredku, txtStredisko
                    , txtCisloEvidencni, txtCisloPopisne, txtCisloOrientacni, txtObec, txtDorucovaciPosta, txtOkres, chbLiniovaStavba, txtStat,
                    txtParagrafOdvetvovehoTrideni,
                    panDotace, txtKsd, txtVychoziRokIndikatru, txtCilovyRokIndikatoru, txtCiselnikStredisek, txtMena, txtPrvniRokFinancovani,
                    txtPoslednirokFinancovani, panZobrazeniBilance
                    );

            // The NastavVisible call runs before this check, so a null row still applies it but
            // leaves every box with its earlier text.
            if (dr == null)
                return;

            ukazCiselnikInfo(txtKapitola, dr, "kod_ka", "transfer");
            ukazInfo(txtTyp, dr["typ"]);

            ukazCiselnikInfo(txtUrovenVydaje, dr, "kodFunkceStatu", "popisFunkceStatu");
            ukazCiselnikInfo(txtDotacniTitul, dr, "kodFunkceStatu1u", "popisFunkceStatu1u");
            ukazCiselnikInfo(txtVykonovaStruktura, dr, "kodCinnosti", "popisCinnosti");

            ukazInfo(txtCisloZadosti, dr["cisloZadosti"]);
            ukazInfo(txtIdentCisloEds, dr["cisloEDS"]);
            ukazInfo(txtIdentCisloSf, dr["strukturalniFond"]);
            ukazInfo(txtRok, dr["rok"]);
            ukazInfo(txtPrioritaSpravce, dr["priorita"]);
            ukazInfo(txtPrioritaSpravce2, dr["prioritaII"]);
            ukazInfo(txtNazev, dr["nazev"]);
            // Runs after the "typ" call above, so txtTyp ends up showing typDokumentu.
            ukazInfo(txtTyp, dr["typDokumentu"]);
            ukazInfo(txtUlice, dr["adresa"]);
            ukazInfo(txtPsc, dr["psc"]);

            ukazInfo(txtFormaPoskytnuteDotace, dr["formaDotace"]);
            ukazDatumInfo(txtVypracovano, dr["datumVypracovani"]);
            ukazDatumInfo(txtPosledniZmena, dr["datumZapisu"]);
            ukazInfo(txtDoAplikaceVlozil, dr["vypracoval"]);
            ukazInfo(txtNaZaklade, dr["vstupNaZaklade"]);
        }

        private void ukazInfo(TextBox txt, object hodnota)
        {
            // Convert.ToString turns a DBNull column into an empty string.
            txt.Text = Convert.ToString(hodnota);
        }

        private void ukazDatumInfo(TextBox txt, object hodnota)
        {
            DateTime dtHodnota = DateTime.MinValue;
            // If the value does not parse with the current culture, the box keeps its previous
            // text.
            if (DateTime.TryParse(Convert.ToString(hodnota), out dtHodnota))
            {
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("cs-CZ", true);
                // Only the pattern comes from cs-CZ; ToString(string) still formats with the
                // current culture.
                txt.Text = dtHodnota.ToString(ci.DateTimeFormat.ShortDatePattern);
            }
        }


        private void ukazCiselnikInfo(TextBox txt, DataRow dr, string kodKlic, string popisKlic)
        {
            // Code 12 with description "X" gives "12 - X"; DBNull parts print empty, so " - ". A
            // missing column name throws from the DataRow indexer.
            txt.Text = string.Format("{0} - {1}", dr[kodKlic], dr[popisKlic]);
        }

        #region EDSFormPanel Members

        public override void Nacti(DBGuid businessId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override T VratBusiness<T>()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
