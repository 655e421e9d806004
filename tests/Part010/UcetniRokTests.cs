using System;
using CYVETO.Client;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The accounting-year switch asks the server to move the session to the chosen year (cUcetniRokSingl), which
    // ends at the SQL Server of the configuration (none runs here); the session keeps its year.
    [Collection("AvTrace settings")]
    public class UcetniRokTests
    {
        [Fact]
        public void PrepnutiUcetnihoRokuDojdeKSqlServeru()
        {
            using (new Part004.ServerModeConfig())
            {
                CYVETO.Client.Program.registrujSluzby();
                CYVETO.CYVETOFramework.DBGuid rok = CYVETO.CYVETOFramework.Session.Current.CUcetniRok_id;
                Exception ex = Assert.ThrowsAny<Exception>(() => MainMdiContainer.PrepniNaUcetniRok(Guid.NewGuid().ToString(), false));
                Assert.StartsWith(PasswordTests.ChybaSqlServeru(), ex.Message);
                Assert.Equal(rok.ToString(), CYVETO.CYVETOFramework.Session.Current.CUcetniRok_id.ToString());
            }
        }
    }
}
