using System.Linq;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The info window as the client shows it (InfoWindow.UserInfo, e.g. after the post-login checks): the short
    // message and the detail stand in the window the client opens.
    [Collection("AvTrace settings")]
    public class InfoOknoTests
    {
        static System.Collections.Generic.IEnumerable<string> Texty(Control c)
        {
            yield return c.Text;
            foreach (Control x in c.Controls) foreach (string t in Texty(x)) yield return t;
        }

        [Fact]
        public void InfoOknoUkazeZpravuADetail()
        {
            CYVETO.Client.Program.registrujSluzby();
            // the program start test closes its main window, which marks the closing for the rest of the run
            System.Reflection.FieldInfo zavirani = typeof(Enviroment).GetField("zaviraniAplikaceZahajeno", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object puvodne = zavirani.GetValue(null);
            zavirani.SetValue(null, System.DateTime.MaxValue);
            Form[] pred = Application.OpenForms.Cast<Form>().ToArray();
            InfoWindow.UserInfo("Verze klienta neodpovídá verzi na aplikačním serveru.", "Podrobné informace naleznete v okně O aplikaci.", DBGuid.Null, false);
            zavirani.SetValue(null, puvodne);
            Form okno = Application.OpenForms.Cast<Form>().Except(pred).Last();
            try
            {
                string texty = string.Join("\n", Texty(okno));
                Assert.Contains("Verze klienta neodpovídá verzi na aplikačním serveru.", texty);
                Assert.Contains("Podrobné informace naleznete v okně O aplikaci.", texty);
            }
            finally
            {
                okno.Close();
            }
        }
    }
}
