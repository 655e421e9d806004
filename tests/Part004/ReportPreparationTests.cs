/*
 * Tests ReturnReport.ReturnReportObject for a report definition in Rpt format. The PathRpt name is
 * looked up in the SablonyRPT folder under the app path, and a ReportDocument loaded from that
 * file comes back. ReportDataSource must be the same DataSet that was passed in.
 */
using System.Data;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CYVETO.CYVETOFramework;
using CYVETO.Sestavy;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class ReportPreparationTests
    {
        [Fact]
        public void ClientSideReportGetsTemplateFromServerFolderAndGivenData()
        {
            string sablony = Path.Combine(Enviroment.GetAppPath(), "SablonyRPT");
            // CreateDirectory does nothing if the folder exists, so repeated runs reuse it.
            Directory.CreateDirectory(sablony);
            string sablona = Path.Combine(sablony, "TestSestava.rpt");
            File.WriteAllText(sablona, "sablona");
            try
            {
                DataSet data = new DataSet("Data");
                data.Tables.Add("Table").Columns.Add("nazev");
                data.Tables[0].Rows.Add("Akce 1");
                DefiniceSestavy definice = new DefiniceSestavy(DBGuid.Null);
                definice.PathRpt = "TestSestava.rpt";
                definice.ReportFormat = ReportUtility.ReportFormats.Rpt;

                ReturnReport priprava = new ReturnReport();
                ReportDocument sestava = Assert.IsType<ReportDocument>(priprava.ReturnReportObject(definice, data));
                Assert.Equal("TestSestava.rpt", Path.GetFileName(sestava.FileName));
                // The same instance, not a copy, must become the data source.
                Assert.Same(data, priprava.ReportDataSource);
            }
            finally
            {
                // Only the template is removed; the SablonyRPT folder stays.
                File.Delete(sablona);
            }
        }
    }
}
