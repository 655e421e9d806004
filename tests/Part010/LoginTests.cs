using System;
using System.Linq;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.Rights;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // Login from the main window: the dialog asks the server for the databases of the configuration (in process the
    // first such call starts the state server on the SQL Server named there), then OK sends the name and password
    // through cLogin to that SQL Server. None runs here: whichever call comes first ends there, and no session is set.
    [Collection("AvTrace settings")]
    public class LoginTests
    {
        [Fact]
        public void PrihlaseniDojdeKSqlServeru()
        {
            using (new Part004.ServerModeConfig())
            {
                CYVETO.Client.Program.registrujSluzby();
                bool odeslano = false;
                Dialogy d = new Dialogy(f =>
                {
                    TextBox jmeno = Dialogy.Najdi<TextBox>(f, "txtLogin");
                    if (jmeno == null) return;
                    if (!odeslano)
                    {
                        odeslano = true;
                        jmeno.Text = "jnovak";
                        Dialogy.Najdi<TextBox>(f, "txtHeslo").Text = "tajne";
                        Dialogy.Najdi<Button>(f, "btnOK").PerformClick();
                    }
                    f.Close();
                });
                Exception ex = null;
                using (d)
                {
                    try { Assert.False(cLoginTools.Login(false)); }
                    catch (Exception e) { ex = e; }
                }
                string sql = PasswordTests.ChybaSqlServeru();
                if (ex != null)
                    Assert.StartsWith(sql, ex.Message);
                else
                    Assert.Contains(d.Zpravy, z => z.StartsWith("Přihlášení nebylo úspěšné: " + sql));
                Assert.True(Session.Current.ID.IsNull);
            }
        }
    }
}
