/*
 * Writes a server.config with two database entries to the shared app path and checks what
 * Enviroment.ServerInfo reads from it. GetDbCollection keys entries by alias, with the database
 * name first in each list. GetDefaultDbInfo returns the alias marked default and fills its server
 * and name through ref. GetServerPath must equal the app path.
 */
using System.Collections;
using System.IO;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class ServerInfoTests
    {
        [Fact]
        public void DatabasesAndDefaultComeFromServerConfigThroughServerInfo()
        {
            string config = Path.Combine(SharedFramework.GetAppPath(), "server.config");
            File.WriteAllText(config, "<configuration><database alias=\"Ostra\" server=\"sql1\" name=\"CYVETO\" />" +
                "<database alias=\"Test\" server=\"sql2\" name=\"CYVETO_TEST\" default=\"true\" /></configuration>");
            try
            {
                Hashtable databaze = Enviroment.ServerInfo.GetDbCollection();
                Assert.Equal(2, databaze.Count);
                Assert.Equal("CYVETO", ((ArrayList)databaze["Ostra"])[0]);
                // Both ref arguments start as null and must be filled by the call.
                DBString server = null, jmeno = null;
                Assert.Equal("Test", Enviroment.ServerInfo.GetDefaultDbInfo(ref server, ref jmeno));
                Assert.Equal("sql2", server.ToString());
                Assert.Equal("CYVETO_TEST", jmeno.ToString());
                Assert.Equal(SharedFramework.GetAppPath(), Enviroment.ServerInfo.GetServerPath);
            }
            finally
            {
                File.Delete(config);
            }
        }
    }
}
