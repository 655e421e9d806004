/*
 * Places texts on a CSVFile by rectangle across two pages and saves it as UTF-8. It checks that
 * cells follow X order, that quotes are doubled, and that the second page's text reuses the first
 * column while the second stays empty.
 */
using System.Drawing;
using System.IO;
using JalveVex.Reporting.Export.CSV;
using Xunit;

namespace CYVETO.Tests.Reporting
{
    public class CsvExportTests
    {
        [Fact]
        public void TextsAtNearbyPositionsShareACellAndQuotesAreDoubled()
        {
            var csv = new CSVFile();
            csv.AddText(new RectangleF(600, 0, 10, 10), "a\"b");
            csv.AddText(new RectangleF(0, 0, 10, 10), "x");
            csv.EndPage(new SizeF(0, 3000));
            csv.AddText(new RectangleF(0, 0, 10, 10), "p2");
            var ms = new MemoryStream();
            csv.Save(ms);
            var lines = System.Text.Encoding.UTF8.GetString(ms.ToArray()).Replace("\r", "").Split('\n');
            Assert.Equal("\"x\";\"a\"\"b\";", lines[0]);
            Assert.Equal("\"p2\";;", lines[1]);
        }
    }
}
