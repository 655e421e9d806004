using System;
using System.Diagnostics;
using System.IO;
using CYVETO.Client;
using CYVETO.Sys;
using CYVETO.Tests.Part004;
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
    }
}
