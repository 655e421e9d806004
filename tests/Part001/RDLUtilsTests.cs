using CYVETO.EDS.Akce;
using Xunit;

namespace CYVETO.Tests.Part001
{
    // The governing document sums its budget rows per key of row code, rpd and co-financing:
    // rows that differ in any of the three must not share a key.
    public class RDLUtilsTests
    {
        [Theory]
        [InlineData("K1", "1", "N", "K1", "1", "N", true)]
        [InlineData("K1", "1", "N", "K1", "1", "A", false)]
        [InlineData("K1", "1", "N", "K1", "2", "N", false)]
        [InlineData("K1", "1", "N", "K2", "1", "N", false)]
        public void KlicRadkuRidiciDokumentace(string r1, string rpd1, string sf1, string r2, string rpd2, string sf2, bool stejny)
        {
            string a = RDLUtils.VytvoreniKliceProUnikatnostRadkuRidiciDokumentace(r1, rpd1, sf1);
            string b = RDLUtils.VytvoreniKliceProUnikatnostRadkuRidiciDokumentace(r2, rpd2, sf2);
            Assert.Equal(stejny, a == b);
        }
    }
}
