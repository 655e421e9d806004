using System;
using System.Data;
using System.IO;
using CYVETO.EDS.Base;
using Xunit;

namespace CYVETO.Tests.Part001
{
    // The template shipped beside the program is what the EDS form opens in local mode:
    // it must load through cFileDataEDS and carry what the file check and the panels read.
    public class VzorDotacniTitulTests
    {
        [Fact]
        public void VzorSeOtevreAObsahujeTabulkyFormulare()
        {
            string vzor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Vzor.DotacniTitul.EDS");
            DataSet[] dss = cFileDataEDS.NacistDDS(vzor, 2);
            PropertyCollection vlastnosti = dss[1].ExtendedProperties;

            Assert.Equal("DotacniTitul", vlastnosti["Obsah"].ToString());
            Assert.True(Convert.ToDateTime(vlastnosti["DatumExpirace"].ToString()) > DateTime.Now);
            Assert.Single(dss[0].Tables["cCiselnikMena"].Select("id = '" + vlastnosti["DefaultMena_ID"] + "'"));
            Assert.Single(dss[0].Tables["cCiselnikStat"].Select("id = '" + vlastnosti["DefaultStat_ID"] + "'"));
            foreach (string t in new[] { "_eProjekt", "_eProjektUcastnik", "BilanceI", "BilanceN", "_eHarmonogramGrid", "_eParametr", "_eCil", "_eIndikator", "_ePoznamka" })
                Assert.True(dss[1].Tables.Contains(t), t);
            Assert.Single(dss[1].Tables["_eProjekt"].Rows);
            Assert.Single(dss[1].Tables["_eProjektUcastnik"].Rows);
        }
    }
}
