/*
 * Renders a one-page template whose data band holds a group header, a detail band and a group
 * footer, over a three-row table with Group values A, A and B. The test then reads the rendered
 * text boxes from top to bottom. The Band helper gives each band a single bound text box, so each
 * rendered band contributes exactly one text.
 */
using System.Data;
using System.Linq;
using JalveVex.Basics.Drawing;
using JalveVex.Reporting.Components;
using JalveVex.Reporting.DOM;
using Xunit;

namespace CYVETO.Tests.Part007
{
    public class BandLayoutTests
    {
        /// <summary>
        /// Places the band at height y with a size of 100 by 100, and adds one text box whose Text
        /// is bound to the given expression.
        /// </summary>
        static RegularBand Band(RegularBand band, string name, float y, string binding)
        {
            band.Name = name;
            band.Location = new Vector(0, y);
            band.Size = new Vector(100, 100);
            var tb = new TextBox { Name = name + "Text", Location = new Vector(100, 10), Size = new Vector(900, 80) };
            tb.DataBindings.Add(new ReportDataBinding { PropertyName = "Text", Expression = binding });
            band.Controls.Add(tb);
            return band;
        }

        /// <summary>A group header starts each run of equal group values; the group footer closes it before the next header and after the last record.</summary>
        [Fact]
        public void GroupBandsFrameEachRunOfEqualValues()
        {
            var ds = new DataSet();
            var t = ds.Tables.Add("Data");
            t.Columns.Add("Group");
            t.Columns.Add("Name");
            t.Rows.Add("A", "a1"); t.Rows.Add("A", "a2"); t.Rows.Add("B", "b1");
            var doc = new Document { ScriptLanguage = ScriptLanguage.CSharp };
            var page = new Page { Name = "Page1" };
            doc.Pages.Add(page);
            // "Src.Data" names the table Data inside the data set that is registered below under
            // the name Src.
            var band = new DataBand { Name = "Band", DataSource = "Src.Data", Size = new Vector(100, 600) };
            var header = Band(new GroupHeader(), "GH", 0, "\"G:\" + Band[\"Group\"]");
            // GroupValue is bound to the Group column, so the rows A, A, B form two runs.
            header.DataBindings.Add(new ReportDataBinding { PropertyName = "GroupValue", Expression = "Band[\"Group\"]" });
            band.Controls.Add(header);
            band.Controls.Add(Band(new Detail(), "D", 150, "Band[\"Name\"].ToString()"));
            band.Controls.Add(Band(new GroupFooter(), "GF", 300, "\"end\""));
            page.Controls.Add(band);

            var generator = new ReportGenerator { Template = doc, DataSources = new ObjectPointerCollection(new[] { "Src" }, new object[] { ds }) };
            var result = generator.RenderDocument();
            // Texts are ordered by vertical position, so the list follows the page from top to
            // bottom.
            var texts = result.Pages[0].Controls.Cast<ReportControl>().OfType<TextBox>().OrderBy(c => c.Location.Y).Select(c => c.Text);
            // Traced through the rows: header "G:A", details a1 and a2, then the change to B
            // closes the run with "end". Next come "G:B" and b1, and a final "end" after the last
            // record.
            Assert.Equal(new[] { "G:A", "a1", "a2", "end", "G:B", "b1", "end" }, texts);
        }
    }
}
