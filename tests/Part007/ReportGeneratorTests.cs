/*
 * Loads the sample template from a saved file and renders it over 60 people, spread over more than
 * one page. The test checks that the last person, the count line and the last page's number all
 * appear. The document is then saved to an .rsd file and loaded into a new generator, which must
 * have the same page count. A second test inserts an unknown element with a child and expects the
 * template still to load and render.
 */
using System.IO;
using System.Linq;
using JalveVex.Reporting.Components;
using JalveVex.Reporting.DOM;
using Xunit;

namespace CYVETO.Tests.Part007
{
    public class ReportGeneratorTests
    {
        [Fact]
        public void TemplateWithDataSetRendersPagedDocumentThatSurvivesSaveAndLoad()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rep007_" + Path.GetRandomFileName())).FullName;
            var generator = new ReportGenerator();
            generator.LoadTemplate(SampleReport.SaveTemplate(dir));
            // Sixty rows must fill more than one page, which is asserted below.
            generator.DataSources = new ObjectPointerCollection(new[] { "DataSource" }, new object[] { SampleReport.People(60) });
            generator.RenderDocument();
            Assert.True(generator.IsPrepared);

            // Text box texts from every page are gathered into one list.
            var texts = generator.Document.Pages.Cast<Page>().SelectMany(p => p.Controls.Cast<ReportControl>()).OfType<TextBox>().Select(t => t.Text).ToList();
            Assert.Contains("Osoba 60", texts);
            Assert.Contains("Počet: 60", texts);
            Assert.True(generator.Document.Pages.Count > 1);
            // The last page's number equals the page count, so with N pages the text "Stránka N"
            // must appear.
            Assert.Contains("Stránka " + generator.Document.Pages.Count, texts);

            string rsd = Path.Combine(dir, "osoby.rsd");
            generator.SaveDocument(rsd);
            var reloaded = new ReportGenerator();
            reloaded.LoadDocument(rsd);
            Assert.Equal(generator.Document.Pages.Count, reloaded.Document.Pages.Count);
        }

        /// <summary>An element the library does not know, with content of its own, is passed over and the pages after it still load.</summary>
        [Fact]
        public void TemplateWithUnknownElementStillLoadsItsPages()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rep007_" + Path.GetRandomFileName())).FullName;
            string file = SampleReport.SaveTemplate(dir);
            string xml = File.ReadAllText(file);
            // The element is inserted right after the '>' that closes the <root opening tag, so it
            // becomes the first child of root, ahead of the template's own content.
            File.WriteAllText(file, xml.Insert(xml.IndexOf('>', xml.IndexOf("<root")) + 1, "<Extra><Inner /></Extra>"));
            var generator = new ReportGenerator();
            generator.LoadTemplate(file);
            generator.DataSources = new ObjectPointerCollection(new[] { "DataSource" }, new object[] { SampleReport.People(5) });
            generator.RenderDocument();
            Assert.True(generator.IsPrepared);
        }
    }
}
