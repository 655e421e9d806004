using System;
using System.IO;
using CYVETO.Sys;

namespace CYVETO.Tests.Part004
{
    /// <summary>
    /// Server mode for one test: server.config names the test database and client.config says bezimBezDatabaze="false",
    /// so that the config watcher's reloads keep server mode; both files are put back on Dispose.
    /// </summary>
    internal sealed class ServerModeConfig : IDisposable
    {
        private readonly string server = Path.Combine(SharedFramework.GetAppPath(), "server.config");
        private readonly string client = Path.Combine(SharedFramework.GetAppPath(), "client.config");
        private readonly string clientText;

        public ServerModeConfig()
        {
            clientText = File.ReadAllText(client);
            File.WriteAllText(server, "<configuration><database alias=\"Test\" server=\"localhost,1\" name=\"CYVETO_TEST\" commandTimeout=\"5\" /></configuration>");
            File.WriteAllText(client, clientText.Replace("bezimBezDatabaze=\"true\"", "bezimBezDatabaze=\"false\""));
            AvTrace.SetBezimBezDatabaze(false);
        }

        public void Dispose()
        {
            File.WriteAllText(client, clientText);
            File.Delete(server);
            AvTrace.SetBezimBezDatabaze(true);
        }
    }
}
