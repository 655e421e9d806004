using System.Linq;
using System.Windows.Forms;
using CYVETO.Client;
using CYVETO.WinControls.BasicForms;
using CYVETO.WinControls.Prizpusobeni;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The start as Program runs it (splash, then the main window), in local mode (the shipped client.config): the main window opens with its four
    // menus, Soubor reduced to open/close/exit, nobody logged in, and it closes through its exit item.
    [Collection("AvTrace settings")]
    public class MainWindowTests
    {
        internal static MainMdiContainer otevri()
        {
            HlavniTrida.Instance = new ViditelnePrvky();
            Program.registrujSluzby();
            MainMdiContainer m = new MainMdiContainer();
            CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetMainAppFormObject(m);
            m.Show();
            Application.DoEvents();
            return m;
        }

        [Fact]
        public void StartVLokalnimRezimuAKonec()
        {
            SplashScreen.ShowForm(null, null, HlavniTrida.Instance == null ? "" : HlavniTrida.Instance.NazevAplikaceDoSplashScreen);
            Assert.True(SplashScreen.IsShowed);
            MainMdiContainer m = otevri();
            SplashScreen.HideForm();
            Assert.False(SplashScreen.IsShowed);
            MenuStrip menu = m.Controls.OfType<MenuStrip>().First(x => x.Visible);
            Assert.Equal(new[] { "Soubor", "Vzhled agendy", "Okno", "Nápověda" },
                menu.Items.Cast<ToolStripItem>().Where(i => i.Visible).Select(i => i.Text.Replace("&", "")).ToArray());
            ToolStripMenuItem soubor = (ToolStripMenuItem)menu.Items[0];
            Assert.Equal(new[] { "Otevřít agendu", "Zavřít agendu", "", "Konec" },
                soubor.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")).ToArray());
            StatusBar stav = m.Controls.OfType<StatusBar>().First();
            Assert.Equal("Uživatel: Nepřihlášen", stav.Panels[0].Text);

            soubor.DropDownItems[3].PerformClick();
            Application.DoEvents();
            Assert.True(m.IsDisposed || !m.Visible);
        }
    }
}
