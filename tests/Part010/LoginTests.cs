using System.Data.SqlClient;
using CYVETO.CYVETOFramework;
using CYVETO.Rights;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // Login from the main window: before the dialog shows, it asks the server for the databases of the configuration;
    // in process that first call starts the state server on the SQL Server named in the configuration (none runs
    // here), and the login ends there without a session.
    [Collection("AvTrace settings")]
    public class LoginTests
    {
        [Fact]
        public void PrihlaseniDojdeKSqlServeru()
        {
            using (new Part004.ServerModeConfig())
            {
                CYVETO.Client.Program.registrujSluzby();
                Assert.ThrowsAny<SqlException>(() => cLoginTools.Login(false));
                Assert.True(Session.Current.ID.IsNull);
            }
        }
    }
}
