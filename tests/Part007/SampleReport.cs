/*
 * Builds a small people report for the reporting tests. People makes a data set of numbered rows,
 * Template lays out a one-page document whose data band is bound to that set, and SaveTemplate
 * writes the template as XML into a given folder. The band's data source "DataSource.Data" and the
 * binding expressions name the table and the "Name" column that People creates, so a change to one
 * side has to be made on the other.
 */
using System.Data;
using System.IO;
using JalveVex.Basics.Drawing;
using JalveVex.Basics.Serialization;
using JalveVex.Reporting.DOM;

namespace CYVETO.Tests.Part007
{
    /// <summary>A template (C# scripts: Mono has no VB compiler) and a data set of people to render it with.</summary>
    static class SampleReport
    {
        /// <summary>
        /// Rows are numbered from 1 and Amount is ten times the row number, so People(3) gives
        /// ("Osoba 1", 10), ("Osoba 2", 20) and ("Osoba 3", 30); a count of 0 or less leaves the
        /// table empty.
        /// </summary>
        public static DataSet People(int count)
        {
            var ds = new DataSet("Data");
            var t = ds.Tables.Add("Data");
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("Amount", typeof(decimal));
            for (int i = 1; i <= count; i++)
                t.Rows.Add("Osoba " + i, i * 10m);
            return ds;
        }

        /// <summary>
        /// Every box gets the same 900 by 100 size. When a binding is given, its C# expression is
        /// added as the source of the Text property, so the static text passed in matters only for
        /// unbound boxes.
        /// </summary>
        static TextBox Text(string name, float x, float y, string text, string binding = null)
        {
            var tb = new TextBox { Name = name, Text = text, Location = new Vector(x, y), Size = new Vector(900, 100) };
            if (binding != null)
                tb.DataBindings.Add(new ReportDataBinding { PropertyName = "Text", Expression = binding });
            return tb;
        }

        public static Document Template()
        {
            var doc = new Document { Name = "Sestava", ScriptLanguage = ScriptLanguage.CSharp };
            var page = new Page { Name = "Page1" };
            doc.Pages.Add(page);
            var header = new PageHeader { Name = "PageHeader1", Location = new Vector(0, 0), Size = new Vector(100, 200) };
            header.Controls.Add(Text("Title", 200, 60, "Seznam osob"));
            // The data source names the "Data" table of the "Data" set from People; the band's
            // header, detail and footer are added to it below.
            var band = new DataBand { Name = "DataBand1", DataSource = "DataSource.Data", Location = new Vector(0, 300), Size = new Vector(100, 700) };
            var bandHeader = new Header { Name = "Header1", Location = new Vector(0, 50), Size = new Vector(100, 150) };
            bandHeader.Controls.Add(Text("NameHead", 200, 45, "Jméno"));
            var detail = new Detail { Name = "Detail1", Location = new Vector(0, 250), Size = new Vector(100, 150) };
            // The expression reads the "Name" column of the current row of DataBand1.
            detail.Controls.Add(Text("NameBox", 200, 45, "", "DataBand1[\"Name\"].ToString()"));
            var footer = new Footer { Name = "Footer1", Location = new Vector(0, 450), Size = new Vector(100, 150) };
            // The footer text joins a fixed label with the band's LineNumber.
            footer.Controls.Add(Text("CountBox", 200, 45, "", "\"Počet: \" + DataBand1.LineNumber"));
            band.Controls.Add(bandHeader);
            band.Controls.Add(detail);
            band.Controls.Add(footer);
            var pageFooter = new PageFooter { Name = "PageFooter1", Location = new Vector(0, 3000), Size = new Vector(100, 150) };
            pageFooter.Controls.Add(Text("PageBox", 200, 20, "", "\"Stránka \" + PageNumber"));
            page.Controls.Add(header);
            page.Controls.Add(band);
            page.Controls.Add(pageFooter);
            return doc;
        }

        /// <summary>
        /// The file path is returned so the caller can load or delete the saved template.
        /// </summary>
        public static string SaveTemplate(string dir)
        {
            string file = Path.Combine(dir, "osoby.rst");
            new XmlSerializationManager().Serialize(Template(), file);
            return file;
        }
    }
}
