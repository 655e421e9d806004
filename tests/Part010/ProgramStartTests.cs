using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using CYVETO.Tests.Part004;
using CYVETO.WinControls.Prizpusobeni;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The automat restarts the client with "nTaInstance:N nTaRestartApp:M"; the start must read both back, in any
    // order and case, and ignore arguments that are not of that form.
    [Collection("AvTrace settings")]
    public class ProgramStartTests
    {
        [Theory]
        [InlineData(new[] { "nTaInstance:3", "nTaRestartApp:2" }, 3, 2)]
        [InlineData(new[] { "ntarestartapp:5", "NTAINSTANCE:4" }, 4, 5)]
        [InlineData(new[] { "nTaInstance:x", "jinyArgument", "nTaRestartApp" }, 1, 1)]
        public void ArgumentyRestartu(string[] args, int instance, int restart)
        {
            Program.InstanceApp = 1;
            Program.RestartApp = 1;
            Program.nactiArgumenty(args);
            Assert.Equal(instance, Program.InstanceApp);
            Assert.Equal(restart, Program.RestartApp);
        }

        // Server mode with a SQL Server that is not there, the program started as a process of its own: its start hands
        // the connection error to the program's error window (CYVETOErrors; for the automat user set here it goes to the
        // trace instead of a window) and ends.
        [Fact]
        public void BezSqlServeruStartUkazeChybuASkonci()
        {
            string slozka = Path.Combine(Path.GetTempPath(), "ProgramStartTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(slozka);
            try
            {
                foreach (string f in Directory.GetFiles(SharedFramework.GetAppPath()))
                    if (f.EndsWith(".dll") || f.EndsWith(".exe") || f.EndsWith(".exe.config") || f.EndsWith("Agendy.xml"))
                        File.Copy(f, Path.Combine(slozka, Path.GetFileName(f)));
                File.WriteAllText(Path.Combine(slozka, "client.config"), "<configuration><misc bezimBezDatabaze=\"false\" traceZapnout=\"true\" userType=\"Automat\" />" +
                    "<automat potlacitVyjimky=\"true\" /><listeners><add type=\"System.Diagnostics.TextWriterTraceListener, System\" initializeData=\"trace.log\" /></listeners>" +
                    "<database alias=\"Test\" server=\"localhost,1\" name=\"CYVETO_TEST\" default=\"true\" /></configuration>");
                using (Process program = Process.Start(new ProcessStartInfo("mono", "CYVETO.exe") { WorkingDirectory = slozka, UseShellExecute = false }))
                {
                    if (!program.WaitForExit(60000)) { program.Kill(); program.WaitForExit(); }
                    Assert.True(program.HasExited && program.ExitCode == 0);
                }
                using (new ServerModeConfig())
                    Assert.Contains("(chyba potlacena automatem) " + PasswordTests.ChybaSqlServeru().TrimEnd('\r').Replace(";", "_"),
                        File.ReadAllText(Path.Combine(slozka, "trace.log")));
            }
            finally
            {
                Directory.Delete(slozka, true);
            }
        }

        // Client-server mode behind a proxy that wants credentials (407 with Proxy-Authenticate on the way to the
        // application server's web service): the start asks for them in the proxy dialog before its first server call.
        [Fact]
        public void ProxySPrihlasenimPriStartuZobraziDialogProxy()
        {
            // The proxy: answers every request with 407 and Proxy-Authenticate.
            TcpListener proxy = TcpListener.Create(0);
            proxy.Start();
            int port = ((IPEndPoint)proxy.LocalEndpoint).Port;
            Thread t = new Thread(() =>
            {
                try
                {
                    while (true)
                        using (TcpClient c = proxy.AcceptTcpClient())
                        {
                            StreamReader r = new StreamReader(c.GetStream());
                            while (!string.IsNullOrEmpty(r.ReadLine())) { }
                            byte[] odpoved = Encoding.ASCII.GetBytes("HTTP/1.1 407 Proxy Authentication Required\r\nProxy-Authenticate: Basic realm=\"proxy\"\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                            c.GetStream().Write(odpoved, 0, odpoved.Length);
                        }
                }
                catch (Exception) { }
            });
            t.IsBackground = true;
            t.Start();
            AvTrace.WriteToTrace("ProgramStartTests", this, AvTrace.TraceType.TraceOn);
            string nastaveniProxy = Environment.GetEnvironmentVariable("http_proxy");
            List<string> okna = new List<string>();
            HlavniTrida.Instance = new ViditelnePrvky();
            Program.registrujSluzby();
            System.Windows.Forms.Timer odpovidac = new System.Windows.Forms.Timer { Interval = 200 };
            odpovidac.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                {
                    Button ne = f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "No");
                    Button zrus = Dialogy.Najdi<Button>(f, "bntZpet");
                    okna.Add(f.GetType().Name);
                    // "Přejete si akci opakovat?" No; the proxy dialog: Zruš; other windows closed.
                    if (ne != null) ne.PerformClick();
                    else if (zrus != null) zrus.PerformClick();
                    else f.Close();
                }
            };
            // A client that calls its application server.
            AppServerClientConfig klient = new AppServerClientConfig("http://aplikacni-server/CYVETOOneProxyService.asmx");
            try
            {
                // The machine's proxy setting, as the client takes it.
                Environment.SetEnvironmentVariable("http_proxy", "http://localhost:" + port + "/");
                WebRequest.DefaultWebProxy = new WebProxy("http://localhost:" + port + "/");
                odpovidac.Start();
                Assert.False(Program.pripojSeKServeru());
            }
            finally
            {
                odpovidac.Stop();
                Environment.SetEnvironmentVariable("http_proxy", nastaveniProxy);
                klient.Dispose();
                proxy.Stop();
            }
            // (the server's error window: the start then ends, the retry questions and the proxy's answer aside)
            Assert.Equal(new[] { "frmAutentizaceDoProxy", "frmShowError" }, okna.Where(o => o != "MessageBoxForm"));
        }
    }
}
