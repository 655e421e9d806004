using System.Threading;
using System.Xml;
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
            public TestovaciAgenda(IDefiniceAgendy agenda) : base(agenda) { }
        }

        private class Definice : IDefiniceAgendy
        {
            public string ID { get; set; }
            public string IDForXML { get; set; }
            public string Label { get; set; }
            public string Picture { get; set; }
            public string AssemblyName { get; set; }
            public string ClassName { get; set; }
            public string IDNadrizenaAgenda { get; set; }
            public string Description { get; set; }
            public string GuidProFrmWorking { get; set; }
        }

        private class CekaciOkno : CYVETO.Prizpusobeni.ICekaciOkno
        {
            public int Otevreno;
            public string NahodOkno(string text) { Otevreno++; return text; }
            public string NahodOkno(string text, bool zobrazOkno) { return NahodOkno(text); }
            public void ShodOkno(string guid) { Otevreno--; }
        }

        [Fact]
        public void ShippedCatalogueLoadsAndAgendaFromLoadedAssemblyStartsAndCloses()
        {
            Agendy.ClearSeznamAgend();
            Agendy.NactiSeznamAgend();
            XmlDocument katalog = null;
            for (int i = 0; i < 100 && katalog == null; i++)
            {
                Thread.Sleep(50);
                katalog = Agendy.GetAgendyXMLFileZCache();
            }
            XmlElement eds = (XmlElement)katalog.SelectSingleNode("/ROOT/MODUL/AGENDA");
            Assert.Equal("CYVETO.EDS.Akce.AgendaEDS", eds.GetAttribute("ClassName"));
            Assert.Equal("CYVETO", eds.GetAttribute("AssemblyName"));

            CekaciOkno okno = new CekaciOkno();
            CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetCekaciOknoObject(okno);
            Definice definice = new Definice { ID = "TEST_AGENDA", Label = "Test", AssemblyName = "CYVETO.Tests", ClassName = typeof(TestovaciAgenda).FullName };
            Agendy.SpustAgendu(definice, null);
            Assert.IsType<TestovaciAgenda>(Agendy.SpusteneAgendy["TEST_AGENDA"]);
            Assert.True(Agendy.JeSpustenaAgenda(definice));
            Assert.True(okno.Otevreno <= 0);

            Agendy.ZavriAgendu(Agendy.SpusteneAgendy["TEST_AGENDA"], null);
            Assert.False(Agendy.JeSpustenaAgenda(definice));
        }
    }
}
