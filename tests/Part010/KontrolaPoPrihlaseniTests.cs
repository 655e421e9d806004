using System;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The checks the main window runs after a login (kontrolaPoSpusteniVeVlakne through the About window): the
    // client's library versions are compared with those the server holds, and the server reads the database version
    // from the SQL Server of the configuration (none runs here).
    [Collection("AvTrace settings")]
    public class KontrolaPoPrihlaseniTests
    {
        [Fact]
        public void KontrolaVerziDojdeKSqlServeru()
        {
            Session.Current.NastavSiNoveSessionID(new DBGuid(Guid.NewGuid()), "test");
            try
            {
                using (new Part004.ServerModeConfig())
                {
                    CYVETO.Client.Program.registrujSluzby();
                    Exception ex = Assert.ThrowsAny<Exception>(() => new frmAbout("").KontrolaPoSpusteni());
                    Assert.StartsWith(PasswordTests.ChybaSqlServeru(), ex.Message);
                }
            }
            finally
            {
                Session.Current.NastavSiNoveSessionID(DBGuid.Null, "test");
            }
        }
    }
}
