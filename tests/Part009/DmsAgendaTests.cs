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
            string soubor = Path.GetTempFileName();
            File.WriteAllText(soubor, "dopis");
            using (frmDokumentyEloFile okno = new frmDokumentyEloFile(EloDocFrmParametr.CreatePrimary(new PrimaryDocContainer(EloDocumentType.Pisemnost, "Písemnost 1"))))
            {
                okno.Soubor = soubor;
                SqlServerJob.DojdeKPripojeni(() => okno.ItemUloz_Click(null, null));
            }
            File.Delete(soubor);
        }

        [Fact]
        public void ScannedPageIsPreviewedAndSavedAsTheMainDocument()
        {
            string stranka = Path.Combine(Path.GetTempPath(), "stranka_" + System.Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap bmp = new Bitmap(40, 60)) bmp.Save(stranka, ImageFormat.Png);
            using (frmDokumentyEloScanner okno = new frmDokumentyEloScanner(EloDocFrmParametr.CreatePrimary(new PrimaryDocContainer(EloDocumentType.Pisemnost, "Písemnost 1"))))
            {
                ScannerComponent.Manager skener = (ScannerComponent.Manager)okno.Controls.Find("scannerManager", true)[0];
                skener.TrySelectPreferredSource(stranka);
                skener.Scan();
                Assert.Contains(skener.ActiveScannedImage, okno.Controls.Find("panelProImageEditor", true)[0].Controls.Cast<Control>());
                Assert.True(File.Exists(skener.ActiveScannedImage.joinedTiffPath));
                SqlServerJob.DojdeKPripojeni(() => okno.ItemUloz_Click(null, null));
            }
            File.Delete(stranka);
        }
    }
}
