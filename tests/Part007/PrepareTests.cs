using JalveVex.Reporting.Components;
using Xunit;

namespace CYVETO.Tests.Part007
{
    [Collection("Part007 WinForms")]
    public class PrepareTests
    {
        /// <summary>Prepare renders on its own thread while the modal progress window is open.</summary>
        [Fact]
        public void PrepareRendersBehindTheProgressWindow()
        {
            var generator = new ReportGenerator { Template = SampleReport.Template() };
            generator.DataSources = new ObjectPointerCollection(new[] { "DataSource" }, new object[] { SampleReport.People(50) });
            generator.Prepare();
            Assert.True(generator.IsPrepared);
        }
    }
}
