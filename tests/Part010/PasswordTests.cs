using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYVETO.LanbeVan.RegistrZamestnancu;
using CYVETO.Rights;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // Re-check of the password (frmOverHeslo) and the change of password (Soubor / Změnit heslo): both ask the server
    // through cOverHesloSingl / cPassword, which ends at the SQL Server of the configuration (none runs here).
    [Collection("AvTrace settings")]
    public class PasswordTests
    {
        // The first line of what SqlClient says about the SQL Server of the test configuration (none runs there).
        internal static string ChybaSqlServeru()
        {
            int pool = 0, timeout = 0;
            string spojeni = CYVETO.DBCore.DbSvr.ConfigOne.GetConnectionString("localhost,1", "CYVETO_TEST", ref pool, ref timeout, true);
            return Assert.ThrowsAny<SqlException>(() => new SqlConnection(spojeni).Open()).Message.Split('\n')[0];
        }

        [Fact]
        public void OvereniHeslaDojdeKSqlServeru()
        {
            using (new Part004.ServerModeConfig())
            {
                CYVETO.Client.Program.registrujSluzby();
                frmOverHeslo frm = new frmOverHeslo();
                frm.CUzivatel_id = Guid.NewGuid().ToString();
                Dialogy d = new Dialogy(f =>
                {
                    Dialogy.Pole<TextBox>(frm, "txtLogin").Text = "jnovak";
                    Dialogy.Pole<TextBox>(frm, "txtHeslo").Text = "tajne";
                    frm.btnOK.PerformClick();
                    f.Close();
                });
                using (d)
                    frm.ShowAsDialog();
                Assert.False(frm.HesloOvereno);
                Assert.Contains(d.Zpravy, z => z.StartsWith("Přihlášení nebylo úspěšné"));
            }
        }

        [Fact]
        public void ZmenaHeslaNactePrihlasenehoZeServeru()
        {
            using (new Part004.ServerModeConfig())
            {
                CYVETO.Client.Program.registrujSluzby();
                frmChangePassword frm = new frmChangePassword();
                Assert.ThrowsAny<Exception>(() => frm.NactiPassword(""));
                Exception ex = Assert.ThrowsAny<Exception>(() => frm.NactiPassword(Guid.NewGuid().ToString()));
                Assert.StartsWith(ChybaSqlServeru(), ex.Message);
            }
        }
    }
}
