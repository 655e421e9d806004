/*
 * Opens the main window, starts a partner agenda from a definition built in code, and waits until
 * its list holds all rows of AgendaPartneru.Data. While NastavFilter runs, a Dialogy scope fills
 * the second and third simple-tab fields and picks the "at least one" option. It then confirms
 * with avButton1. The test checks the WHERE this produced, requeries and expects a single row. The
 * main window is closed in finally even when an assert fails.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The agenda list's filter dialog (Filtr): values typed in the simple tab with "at least one" build the WHERE
    // text the list then loads with.
    [Collection("AvTrace settings")]
    public class FilterDialogTests
    {
        private static IEnumerable<Control> vse(Control c)
        {
            yield return c;
            foreach (Control d in c.Controls)
                foreach (Control e in vse(d))
                    yield return e;
        }

        [Fact]
        public void JednoduchyVyberSNeboSestaviWhere()
        {
            MainMdiContainer m = MainWindowTests.otevri();
            try
            {
                AvSeznamAgend.Item definice = new AvSeznamAgend.Item { ID = "TEST_FILTR", Label = "Partneři", Picture = "",
                    AssemblyName = "CYVETO.Tests", ClassName = typeof(AgendaTests.AgendaPartneru).FullName };
                Agendy.SpustAgendu(definice, m);
                PraAgenda agenda = Agendy.SpusteneAgendy["TEST_FILTR"];
                AvSeznamSCudly seznam = (AvSeznamSCudly)agenda.Seznam;
                int vsech = AgendaTests.AgendaPartneru.Data.Rows.Count;
                // A missing table counts as zero rows, so the wait can begin before the list has
                // loaded anything.
                AgendaTests.pockej(() => seznam.GetDataTable() == null ? 0 : seznam.GetDataTable().Rows.Count, vsech);

                Dialogy d = new Dialogy(f =>
                {
                    // Fields are matched by type name and by sitting directly in tpgSimple.
                    // Indexes 1 and 2 are the second and third such fields in control order, here
                    // kod and nazev.
                    Control[] pole = vse(f).Where(c => c.GetType().Name == "TextBoxWhere" && c.Parent.Name == "tpgSimple").ToArray();
                    vse(pole[1]).OfType<TextBox>().First(t => t.Visible).Text = "P1";
                    vse(pole[2]).OfType<TextBox>().First(t => t.Visible).Text = "Nikdo";
                    vse(f).OfType<RadioButton>().First(r => r.Text == "Splněna alespoň jedna").Checked = true;
                    vse(f).OfType<Button>().First(b => b.Name == "avButton1").PerformClick();
                });
                using (d)
                    Assert.True(seznam.NastavFilter(true, false));
                Assert.Equal("kod = 'P1' or nazev = 'Nikdo'", seznam.ObjektProLoad.Where);
                seznam.Requery();
                Assert.Equal(1, AgendaTests.pockej(() => seznam.GetDataTable().Rows.Count, 1));
                Agendy.ZavriAgendu(agenda, m);
            }
            finally
            {
                m.Close();
            }
        }
    }
}
