using System;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.Rights;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // With a user logged in, the main window's periodic refresh tells the server the session is alive
    // (cActiveUsers) and logout deletes the login there (cLogin); both end at the SQL Server of the configuration
    // (none runs here), and logout drops the session all the same.
    [Collection("AvTrace settings")]
    public class SessionRefreshTests
    {
        [Fact]
        public void ObnovaSessionAOdhlaseniDojdouKSqlServeru()
        {
            MainMdiContainer m = MainWindowTests.otevri();
            // a session as after login (in local mode it is taken without asking the server)
            Session.Current.NastavSiNoveSessionID((DBGuid)Guid.NewGuid().ToString(), "test");
            try
            {
                using (new Part004.ServerModeConfig())
                {
                    string sql = PasswordTests.ChybaSqlServeru();
                    Exception ex = Assert.ThrowsAny<Exception>(() => m.ActiveUserRevival(null, EventArgs.Empty));
                    Assert.StartsWith(sql, ex.Message);
                    ex = Assert.ThrowsAny<Exception>(() => cLoginTools.Logout());
                    Assert.StartsWith(sql, ex.Message);
                    Assert.True(Session.Current.ID.IsNull);
                }
            }
            finally
            {
                Session.Current.NastavSiNoveSessionID(DBGuid.Null, "test");
                m.Close();
            }
        }
    }
}
