using System;
using System.IO;
using CYVETO.Sys;

namespace CYVETO.Tests.Part004
{
    /// <summary>
    /// Server mode for one test: server.config names the test database and local mode is switched off, also again after
    /// each reload of client.config by the config watcher (client.config itself is never rewritten: the watcher reading a
    /// file being written shows a message box off the UI thread, which blocks WinForms under Mono).
    /// </summary>
    internal sealed class ServerModeConfig : IDisposable
    {
        private readonly string server = Path.Combine(SharedFramework.GetAppPath(), "server.config");

        public ServerModeConfig()
        {
            File.WriteAllText(server, "<configuration><database alias=\"Test\" server=\"localhost,1\" name=\"CYVETO_TEST\" commandTimeout=\"5\" /></configuration>");
            AvTrace.ZmenaConfigEvent += serverMode;
            AvTrace.SetBezimBezDatabaze(false);
        }

        private static void serverMode(object sender, EventArgs e)
        {
            AvTrace.SetBezimBezDatabaze(false);
        }

        public void Dispose()
        {
            AvTrace.ZmenaConfigEvent -= serverMode;
            File.Delete(server);
            AvTrace.SetBezimBezDatabaze(true);
        }
    }
}
