using System;
using System.Linq;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class ErrorWindowTests
    {
        [Fact]
        public void GeneralErrorOpensWindowWithItsTextAndSaysItWasNotLogged()
        {
            Exception chyba;
            try { throw new Exception("Soubor EDS nelze otevřít."); }
            catch (Exception ex) { chyba = ex; }

            CYVETOError.UserErrors(chyba, DBGuid.Null, "jnovak", null, false);
            frmShowError okno = Application.OpenForms.OfType<frmShowError>().Last();
            try
            {
                Assert.True(okno.Visible);
                Assert.EndsWith(" - chybu nelze zalogovat.", okno.Text);
                Assert.Contains("Soubor EDS nelze otevřít.", string.Join("\n", VsechnyTexty(okno)));
            }
            finally
            {
                okno.Close();
            }
        }

        private static System.Collections.Generic.IEnumerable<string> VsechnyTexty(Control c)
        {
            yield return c.Text;
            foreach (Control d in c.Controls)
                foreach (string t in VsechnyTexty(d))
                    yield return t;
        }
    }
}
