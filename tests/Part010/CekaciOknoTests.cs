using System.Threading;
using System.Windows.Forms;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Prizpusobeni;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The wait window as the framework calls it (CYVETOAplication.CekaciOkno): it shows the text of the running
    // request, the remaining one's text after the inner request ends, and hides when the last one ends.
    [Collection("AvTrace settings")]
    public class CekaciOknoTests
    {
        [Fact]
        public void VnoreneCekaciOkno()
        {
            HlavniTrida.Instance = new ViditelnePrvky();
            CYVETO.Client.Program.registrujSluzby();
            frmWorking okno = Dialogy.Pole<frmWorking>(typeof(CekaciOkno), "SFrmWorking", true);
            string vnejsi = CYVETOAplication.CekaciOkno.NahodOkno("Načítám seznam agend...", true);
            string vnitrni = CYVETOAplication.CekaciOkno.NahodOkno("Ukládám nastavení...", true);
            Assert.Equal("Ukládám nastavení...", okno.lblInfo.Text);
            for (int i = 0; i < 30 && !okno.Visible; i++) { Application.DoEvents(); Thread.Sleep(100); }
            Assert.True(okno.Nahozeno);

            CYVETOAplication.CekaciOkno.ShodOkno(vnitrni);
            Assert.Equal("Načítám seznam agend...", okno.lblInfo.Text);
            CYVETOAplication.CekaciOkno.ShodOkno(vnejsi);
            Assert.Equal("", okno.lblInfo.Text);
            Assert.False(okno.Nahozeno);
        }
    }
}
