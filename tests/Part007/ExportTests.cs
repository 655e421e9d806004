/*
 * Renders the sample template over 30 people and exports the result through each export filter
 * into a new temporary folder. Text formats are checked for the last person's text; in PDF this
 * appears as a text-show operator. Image formats write one file per page, named out_ plus a
 * suffix, so they are counted against the page count. Further tests check for dark pixels inside a
 * text field on the first GIF page, that a very thin box does not stop the HTML export, and that
 * each PDF page carries the trial notice once.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using JalveVex.Reporting.Components;
using JalveVex.Reporting.DOM;
using JalveVex.Reporting.Export;
using JalveVex.Reporting.Export.CSV;
using JalveVex.Reporting.Export.Excel;
using JalveVex.Reporting.Export.ExcelXML;
using JalveVex.Reporting.Export.Graph;
using JalveVex.Reporting.Export.Html;
using JalveVex.Reporting.Export.PDF;
using Xunit;

namespace CYVETO.Tests.Part007
{
    public class ExportTests
    {
        /// <summary>
        /// Each call renders a fresh document, so a test can change its copy without affecting the
        /// others.
        /// </summary>
        static Document Rendered()
        {
            var generator = new ReportGenerator { Template = SampleReport.Template() };
            generator.DataSources = new ObjectPointerCollection(new[] { "DataSource" }, new object[] { SampleReport.People(30) });
            return generator.RenderDocument();
        }

        /// <summary>
        /// Each row gives a filter, the output name, and the text the file must contain. The text
        /// is null for image formats, which are checked by file count instead.
        /// </summary>
        public static TheoryData<ExportFilter, string, string> Filters()
        {
            return new TheoryData<ExportFilter, string, string>
            {
                { new CSVExportFilter(), "out.csv", "Osoba 30" },
                { new HtmlExportFilter(), "out.html", "Osoba 30" },
                { new ExcelXMLExportFilter(), "out.xml", "Osoba 30" },
                { new ExcelExportFilter(), "out.xls", "Osoba 30" },
                { new PDFExportFilter(), "out.pdf", "(Osoba 30) Tj" },
                { new EmfExportFilter(), "out.emf", null },
                { new BitmapExportFilter(), "out.tif", null },
                { new GifExportFilter(), "out.gif", null },
                { new JpgExportFilter(), "out.jpg", null },
            };
        }

        [Theory]
        [MemberData(nameof(Filters))]
        public void RenderedDocumentExportsToFile(ExportFilter filter, string name, string expected)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rep007_" + Path.GetRandomFileName())).FullName;
            var doc = Rendered();
            string file = Path.Combine(dir, name);
            filter.Export(doc, file);
            // The extension used to count page files comes from the filter, not from the name
            // requested in the row.
            name = "out." + filter.GetFilterFileExtension();
            // Text exports are searched as text. Image exports must produce exactly as many
            // out_*.ext files as the document has pages.
            if (expected != null)
                Assert.Contains(expected, File.ReadAllText(file));
            else
                Assert.Equal(doc.Pages.Count, Directory.GetFiles(dir, "out_*" + Path.GetExtension(name)).Length);
        }

        /// <summary>A text field's own text is drawn inside its rectangle on the page image.</summary>
        [Fact]
        public void GifPageShowsFieldTextInsideItsRectangle()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rep007_" + Path.GetRandomFileName())).FullName;
            var doc = Rendered();
            new GifExportFilter().Export(doc, Path.Combine(dir, "out.gif"));
            // Finds the text box holding the first person's name.
            var box = doc.Pages[0].Controls.Cast<ReportControl>().OfType<TextBox>().First(c => c.Text == "Osoba 1");
            var r = box.PageBounds;
            int dark = 0;
            // Page bounds are scaled by 96/300 to image pixels; for example, a left edge at 300
            // becomes x = 96 and one at 600 becomes x = 192.
            using (var image = new Bitmap(Path.Combine(dir, "out_1.gif")))
                for (int x = (int)(r.Left * 96 / 300); x < (int)(r.Right * 96 / 300); x++)
                    for (int y = (int)(r.Top * 96 / 300); y < (int)(r.Bottom * 96 / 300); y++)
                        if (image.GetPixel(x, y).GetBrightness() < 0.3f)
                            dark++;
            // More than 20 pixels with a brightness below 0.3 are taken as drawn text.
            Assert.True(dark > 20, "dark pixels in the field: " + dark);
        }

        /// <summary>A box thinner than a screen pixel, such as a rule, goes into the HTML export with the rest of the page.</summary>
        [Fact]
        public void HtmlExportTakesABoxThinnerThanAPixel()
        {
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rep007_" + Path.GetRandomFileName())).FullName, "out.html");
            var doc = Rendered();
            // A box 900 wide and 2 high is added directly to the rendered first page, after
            // rendering.
            doc.Pages[0].Controls.Add(new Box { Name = "Rule", Location = new JalveVex.Basics.Drawing.Vector(200, 180), Size = new JalveVex.Basics.Drawing.Vector(900, 2) });
            new HtmlExportFilter().Export(doc, file);
            // Finding the last person's text shows that the export completed the page despite the
            // thin box.
            Assert.Contains("Osoba 30", File.ReadAllText(file));
        }

        /// <summary>While the library is a trial, every PDF page carries the trial line the painted pages carry.</summary>
        [Fact]
        public void TrialPdfCarriesTheTrialLine()
        {
            string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rep007_" + Path.GetRandomFileName())).FullName, "out.pdf");
            var doc = Rendered();
            new PDFExportFilter().Export(doc, file);
            // The notice is regex-escaped before matching, and the number of matches must equal
            // the number of pages.
            Assert.Equal(doc.Pages.Count, Regex.Matches(File.ReadAllText(file), Regex.Escape("(" + Page.TrialNotice + ") Tj")).Count);
        }
    }
}
