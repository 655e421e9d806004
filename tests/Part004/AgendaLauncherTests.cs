using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CYVETO.WinControls.Agendy;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class AgendaLauncherTests
    {
        public class TestovaciAgenda : PraAgenda
        {
            public static Cursor KurzorPriSpusteni;
            public TestovaciAgenda(IDefiniceAgendy agenda) : base(agenda) { KurzorPriSpusteni = Cursor.Current; }
        }

        [Fact]
        public void ShippedCatalogueLoadsAndAgendaStartsAndClosesWithTheProgramsServices()
        {
            // the service objects the program registers at its start (the wait window among them)
            Program.registrujSluzby();
            Agendy.ClearSeznamAgend();
            Agendy.NactiSeznamAgend();
            IDefiniceAgendy[] katalog = new IDefiniceAgendy[0];
            for (int i = 0; i < 100 && katalog.Length == 0; i++)
            {
                Thread.Sleep(50);
                katalog = AvSeznamDefinovanychAgend.VratDefiniceAgend();
            }
            Assert.Equal("CYVETO.EDS.Akce.AgendaEDS", katalog[0].ClassName);
            Assert.Equal("CYVETO", katalog[0].AssemblyName);

            IDefiniceAgendy definice = new CYVETO.WinControls.Agendy.AvSeznamAgend.Item { ID = "TEST_AGENDA", Label = "Test", AssemblyName = "CYVETO.Tests", ClassName = typeof(TestovaciAgenda).FullName };
            Agendy.SpustAgendu(definice, null);
            Assert.IsType<TestovaciAgenda>(Agendy.SpusteneAgendy["TEST_AGENDA"]);
            Assert.True(Agendy.JeSpustenaAgenda(definice));
            // the program's wait window was up while the agenda was built
            Assert.Equal(Cursors.WaitCursor, TestovaciAgenda.KurzorPriSpusteni);

            Agendy.ZavriAgendu(Agendy.SpusteneAgendy["TEST_AGENDA"], null);
            Assert.False(Agendy.JeSpustenaAgenda(definice));
        }

        // The full client's agendas besides EDS come from the catalogue it reads, and the launcher creates each one's
        // class from its definition, up to the SQL Server its data come from.
        [Fact]
        public void CatalogueAgendasStartFromTheirDefinitionsUpToSqlServer()
        {
            // the service objects the program registers at its start (the agendas' lists and trees among them)
            Program.registrujSluzby();
            Agendy.ClearSeznamAgend();
            Agendy.NactiSeznamAgend();
            // (the catalogue loads on a thread of its own)
            for (int i = 0; i < 100 && AvSeznamDefinovanychAgend.VratDefiniciAgendy("SESTAVY") == null; i++)
                Thread.Sleep(50);
            Part009.SqlServerJob.HlavniOkno();
            foreach (string trida in new[] { "CYVETO.DMS.AgendaDokumentyElo", "CYVETO.DMS.AgendaParametryElo", "CYVETO.LanbeVan.SharedClasses.AgendaParametryWF",
                "CYVETO.LanbeVan.SharedClasses.AgendaVolitelneTexty", "CYVETO.Sestavy.AgendaSestavy" })
            {
                IDefiniceAgendy definice = AvSeznamDefinovanychAgend.VratDefiniceAgend().Single(d => d.ClassName == trida);
                Assert.Equal("CYVETO", definice.AssemblyName);
                Part009.SqlServerJob.DojdeKPripojeni(() => Agendy.SpustAgendu(definice, null));
            }
        }
    }
}
