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
            zapis(client, clientText.Replace("bezimBezDatabaze=\"true\"", "bezimBezDatabaze=\"false\""));
            AvTrace.SetBezimBezDatabaze(false);
        }

        /// <summary>
        /// The config watcher may read client.config at any moment; a half-written file makes it show a message box
        /// off the UI thread, so the new text replaces the file in one step.
        /// </summary>
        private static void zapis(string soubor, string text)
        {
            string novy = soubor + ".new";
            File.WriteAllText(novy, text);
            File.Replace(novy, soubor, null);
        }

        public void Dispose()
        {
            zapis(client, clientText);
            File.Delete(server);
            AvTrace.SetBezimBezDatabaze(true);
        }
    }
}
