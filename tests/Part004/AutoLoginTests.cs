/*
 * Writes a one-profile server.config into the application folder, reads it back through
 * AutoLogin.GetActionInfo, and deletes the file afterwards.
 */
using System.IO;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class AutoLoginTests
    {
        [Fact]
        public void ProfileFromServerConfigGivesUserAndDatabase()
        {
            string config = Path.Combine(SharedFramework.GetAppPath(), "server.config");
            File.WriteAllText(config, "<configuration><alProfile alias=\"Noc\" user=\"automat\" server=\"localhost\" database=\"CYVETO\" password=\"x\" /></configuration>");
            try
            {
                // The alias is asked for in lower case while the file holds "Noc", so the lookup
                // must ignore case; an alias with no profile gives null.
                AutoLogin.ActionInfo info = AutoLogin.GetActionInfo("noc");
                Assert.Equal("automat", info.UserName);
                Assert.Equal("localhost", info.DbServer);
                Assert.Equal("CYVETO", info.DbName);
                Assert.Null(AutoLogin.GetActionInfo("jiny"));
            }
            finally
            {
                File.Delete(config);
            }
        }
    }
}
