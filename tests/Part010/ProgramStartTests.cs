using CYVETO.Client;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The automat restarts the client with "nTaInstance:N nTaRestartApp:M"; the start must read both back, in any
    // order and case, and ignore arguments that are not of that form.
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
    }
}
