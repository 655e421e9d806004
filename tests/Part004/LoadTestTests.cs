/*
 * Runs the ZatezovyTest ping-pong through the server with 4096 bytes and 5 cycles. It expects
 * exactly one result row recording these values and an OnlyMessageBoxException when the byte count
 * is 0. It also checks that cTestProcesoru.TestniServerPrimes returns a non-empty result.
 */
using System.Data;
using System.Linq;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using CYVETO.Servis;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class LoadTestTests
    {
        [Fact]
        public void PingPongThroughServerGivesOneResultRowAndRefusesEmptyLoad()
        {
            DataTable vysledek = ZatezovyTest.PruchodClientAplikacniServer(DBGuid.Null, 4096, 1, 5, 0, false);
            DataRow r = Assert.Single(vysledek.Rows.Cast<DataRow>());
            // The result row stores its values as text.
            Assert.Equal("4096", r["pocetBytuKPrenosu"]);
            Assert.Equal("pocet cyklu = 5", r["jak"]);
            Assert.Throws<OnlyMessageBoxException>(() => ZatezovyTest.PruchodClientAplikacniServer(DBGuid.Null, 0, 1, 5, 0, false));
            Assert.NotEmpty(cTestProcesoru.TestniServerPrimes());
        }
    }
}
