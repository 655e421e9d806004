using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Interfaces;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The wizard: Next goes step by step, a step that must be confirmed keeps Next off until it confirms itself,
    // a disabled step is skipped, and Finish on the last step raises DokoncitClicked and closes the wizard.
    public class WizardTests
    {
        private class Krok : UserControl, IWizardControl
        {
            public Krok(string id, bool potvrdit) { WUID = id; MusiSePovolitDalsi = potvrdit; }
            public string WUID { get; private set; }
            public string NazevKroku { get { return "Krok " + WUID; } }
            public string VysvetleniKroku { get { return ""; } }
            public bool MusiSePovolitDalsi { get; private set; }
            public frmWizard ParentWizard { get; set; }
        }

        [Fact]
        public void PruchodPruvodcem()
        {
            Krok vyber = new Krok("vyber", false), kontrola = new Krok("kontrola", true), volitelny = new Krok("volitelny", false), konec = new Krok("konec", false);
            frmWizard w = new frmWizard();
            w.InicializujSeznamZalozek(new IWizardControl[] { vyber, kontrola, volitelny, konec });
            w.NastavEnabledKroku(3, false);
            bool dokonceno = false;
            w.DokoncitClicked += (s, e) => dokonceno = true;
            w.Show();
            AvButton dalsi = Dialogy.Pole<AvButton>(w, "btnDalsi"), dokoncit = Dialogy.Pole<AvButton>(w, "btnDokoncit");

            dalsi.PerformClick();
            Assert.Same(kontrola, w.AktualniZalozka);
            Assert.False(dalsi.Enabled);
            w.PovolDalsiKrok(kontrola);
            dalsi.PerformClick();
            Assert.Same(konec, w.AktualniZalozka);
            Assert.False(dalsi.Enabled);
            Assert.True(dokoncit.Enabled);
            dokoncit.PerformClick();
            Assert.True(dokonceno);
            Assert.False(w.Visible);
        }
    }
}
