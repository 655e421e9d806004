using System.IO;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Utils;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // Column captions from texty.xml (beside the program): with reading switched on, an agenda's list takes the
    // captions written there for its columns and keeps its own for the rest.
    [Collection("AvTrace settings")]
    public class TextyTests
    {
        [Fact]
        public void PopiskySloupcuZTextyXml()
        {
            string soubor = Path.Combine(Enviroment.GetAppPath(), "texty.xml");
            File.WriteAllText(soubor, "<MAIN><popisky_sloupcu><AG_PARTNERI nazevSloupce=\"kod\" popisek=\"Kód partnera\" /></popisky_sloupcu></MAIN>");
            try
            {
                // Under Mono the check of the server's copy fails on the backslashed local path (ReadServerFiles) and
                // shows an error; the local file is read after it.
                using (new Dialogy(f => f.Close()))
                    Texty.NacitatPopiskyZTextyXml = true;
                string[] popisky = { "ID", "Kód" };
                Assert.True(Texty.VratPopiskySloupcu("AG_PARTNERI", new[] { "id", "kod" }, popisky));
                Assert.Equal(new[] { "ID", "Kód partnera" }, popisky);
                Assert.False(Texty.VratPopiskySloupcu("AG_JINA", new[] { "kod" }, new string[1]));
            }
            finally
            {
                Texty.NacitatPopiskyZTextyXml = false;
                File.Delete(soubor);
            }
        }

        // additional.config (in the folder kept over updates) chooses the look with its documented VisualStyle Theme.
        [Fact]
        public void VzhledZAdditionalConfig()
        {
            string adresar = Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze);
            Directory.CreateDirectory(adresar);
            string soubor = Path.Combine(adresar, "additional.config");
            File.WriteAllText(soubor, "<configuration><VisualStyle Theme=\"Adaptive256Colors\" /></configuration>");
            Enviroment.VisualStyleEnum puvodni = Enviroment.VisualStyleClient;
            try
            {
                CYVETO.WinControls.Basic.AvAdditionalConfig.NactiANastavAdditionalConfig();
                Assert.Equal(Enviroment.VisualStyleEnum.Canonical, Enviroment.VisualStyleClient);
            }
            finally
            {
                Enviroment.VisualStyleClient = puvodni;
                File.Delete(soubor);
            }
        }
    }
}
