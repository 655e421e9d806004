using System.IO;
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
    }
}
