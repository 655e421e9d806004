/*
 * Exercises the DMS document forms. One test checks in a main document from a temp file, one scans
 * a page from a saved PNG and previews it, and one signs a record, marks it for e-dispatch and
 * renames it. Every save goes through SqlServerJob.DojdeKPripojeni, so each test expects the work
 * to stop at the SQL Server connection instead of finishing. Temp files are deleted when a test
 * ends normally.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYVETO.DMS;
using Xunit;

namespace CYVETO.Tests.Part009
{
    [Collection("AvTrace settings")]
    public class DmsAgendaTests
    {
        [Fact]
        public void MainDocumentFromAFileIsCheckedInWithTheDmsSettingsOfTheDatabase()
        {
            // GetTempFileName creates an empty file, which is then filled with a short text so the
            // form has content to check in.
            string soubor = Path.GetTempFileName();
            File.WriteAllText(soubor, "dopis");
            // The form parameter is built by CreatePrimary around a new letter container named
            // "Písemnost 1".
            using (frmDokumentyEloFile okno = new frmDokumentyEloFile(EloDocFrmParametr.CreatePrimary(new PrimaryDocContainer(EloDocumentType.Pisemnost, "Písemnost 1"))))
            {
                okno.Soubor = soubor;
                SqlServerJob.DojdeKPripojeni(() => okno.ItemUloz_Click(null, null));
                // (the save stopped at the connection, so the form stays open)
                Assert.False(okno.IsDisposed);
            }
            File.Delete(soubor);
        }

        [Fact]
        public void ScannedPageIsPreviewedAndSavedAsTheMainDocument()
        {
            // The "N" format gives 32 hex digits without hyphens, so parallel runs get distinct
            // file names.
            string stranka = Path.Combine(Path.GetTempPath(), "stranka_" + System.Guid.NewGuid().ToString("N") + ".png");
            // A blank 40 by 60 bitmap is saved as PNG. Its path is passed to
            // TrySelectPreferredSource, and Scan then produces the scanned image.
            using (Bitmap bmp = new Bitmap(40, 60)) bmp.Save(stranka, ImageFormat.Png);
            using (frmDokumentyEloScanner okno = new frmDokumentyEloScanner(EloDocFrmParametr.CreatePrimary(new PrimaryDocContainer(EloDocumentType.Pisemnost, "Písemnost 1"))))
            {
                // Controls.Find with true searches nested controls as well. Indexing [0] throws if
                // no control with that name exists.
                ScannerComponent.Manager skener = (ScannerComponent.Manager)okno.Controls.Find("scannerManager", true)[0];
                skener.TrySelectPreferredSource(stranka);
                skener.Scan();
                // After the scan, the active scanned image has to be one of the child controls of
                // the image editor panel.
                Assert.Contains(skener.ActiveScannedImage, okno.Controls.Find("panelProImageEditor", true)[0].Controls.Cast<Control>());
                Assert.True(File.Exists(skener.ActiveScannedImage.joinedTiffPath));
                // Only the save runs in server mode; the scan and preview above run without it.
                SqlServerJob.DojdeKPripojeni(() => okno.ItemUloz_Click(null, null));
            }
            File.Delete(stranka);
        }

        [Fact]
        public void SigningDispatchMarkAndRenamingReachTheDocumentRecords()
        {
            PrimaryDocContainer dokument = new PrimaryDocContainer(EloDocumentType.Pisemnost, "Písemnost 1");
            dokument.Filename = "dopis.pdf";
            // A null string converted to DBGuid gives a record created without an id, which
            // PopulateRecord then fills from the container.
            cDokumentDMS zaznam = new cDokumentDMS((CYVETO.CYVETOFramework.DBGuid)(string)null);
            dokument.PopulateRecord(zaznam);
            zaznam.ElektronickyPodpis = (CYVETO.CYVETOFramework.DBBool)false;
            // Both flags are passed to the signing call along with the record and its container.
            SqlServerJob.DojdeKPripojeni(() => EloUtils.PodepsatNeboOrazitkovatDokumentZEla(zaznam, dokument, false, true));
            // the menu's mark for e-dispatch
            SqlServerJob.DojdeKPripojeni(() => CYVETO.LanbeVan.SpisovaSluzba.cSsElektronickaVypravnaSingl_Proxy.NastavitVypravitNevypravitDokument(System.Guid.NewGuid().ToString(), null, CYVETO.CYVETOFramework.Session.Current.ID));
            // renaming the main document of the selected row
            System.Data.DataTable radky = new System.Data.DataTable();
            // Every column is a string except "cas", which is typed DateTime. The cDokumentDMS_Id
            // of the row is left empty.
            foreach (string sloupec in new[] { "id", "cDokumentDMS_Id", "jmeno", "typ" }) radky.Columns.Add(sloupec);
            radky.Columns.Add("cas", typeof(System.DateTime));
            radky.Rows.Add(System.Guid.NewGuid().ToString(), "", "Dopis", "P", System.DateTime.Now);
            using (frmDokumentyDetail detail = new frmDokumentyDetail())
            {
                // Nacti fills the name box from the row's "jmeno" value, so the box is expected to
                // show "Dopis" before the rename.
                detail.Nacti(null, radky.Rows[0]);
                TextBox jmeno = (TextBox)detail.Controls.Find("txtPrimaryDocName", true)[0];
                Assert.Equal("Dopis", jmeno.Text);
                jmeno.Text = "Dopis odeslaný";
                // The save handler is non-public, so it is found by reflection and invoked with a
                // null sender and null event args.
                SqlServerJob.DojdeKPripojeni(() => typeof(frmDokumentyDetail).GetMethod("ItemUloz_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(detail, new object[] { null, null }));
            }
        }
    }
}
