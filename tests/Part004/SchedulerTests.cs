using System;
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class SchedulerTests
    {
        [Fact]
        public void SchedulerRunsEveryTaskAndReportsEachFailure()
        {
            using (new ServerModeConfig())
            {
                Exception ex = Assert.Throws<Exception>(() => new cSchedulerSingl().SpustScheduler());
                // the employee imports and the mail delivery check reach the database (none runs here);
                // modules not in this build (general ledger, EDS transfers) fail alone and the tasks after them still run
                Assert.Contains("spustImportyZamestnancu(): ", ex.Message);
                Assert.DoesNotContain("SpustAutomatickeImporty", ex.Message);
                Assert.Contains("spustKontroluDoruceniVypravenychMailu(): ", ex.Message);
                Assert.DoesNotContain("ZkontrolujDoruceniVypravenychMailu", ex.Message);
                Assert.Contains("baPodvojneUcetnictvi", ex.Message);
                Assert.Contains("spustEdsOdlozenePrenosy(): ", ex.Message);
            }
        }
    }
}
