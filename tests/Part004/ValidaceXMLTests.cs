/*
 * Runs XSLTransform over small XML documents written to temporary files, using a stylesheet that
 * emits one error block for each polozka element without a castka attribute, then checks the
 * returned validity and the protocol text. A document whose items all have amounts gives true and
 * zero errors. A document with two items lacking amounts gives false and an error count of two. A
 * document that is not well formed must make Transform throw an XmlException. Each test deletes
 * both temporary files in finally.
 */
using System;
using System.IO;
using System.Text;
using CYVETO.CYVETOFramework.ValidaceXML;
using Xunit;

namespace CYVETO.Tests.Part004
{
    public class ValidaceXMLTests
    {
        /// <summary>
        /// For every polozka without castka, the stylesheet writes a "Chyba" line naming its id,
        /// followed by a blank line. The tests expect the protocol's error count to equal the
        /// number of these blocks: 0 for the first case and 2 for the second.
        /// </summary>
        private const string Kontrola =
            "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"text\"/>" +
            "<xsl:template match=\"/\"><xsl:for-each select=\"//polozka[not(@castka)]\">Chyba: polozka <xsl:value-of select=\"@id\"/> nema castku\n\n</xsl:for-each></xsl:template>" +
            "</xsl:stylesheet>";

        [Theory]
        [InlineData("<doklad><polozka id=\"1\" castka=\"5\"/></doklad>", true, 0)]
        [InlineData("<doklad><polozka id=\"1\"/><polozka id=\"2\"/></doklad>", false, 2)]
        public void StylesheetFindsErrorsAndProtocolCountsThem(string xml, bool platny, int pocetChyb)
        {
            string xmlPath = Path.GetTempFileName(), xslPath = Path.GetTempFileName();
            try
            {
                // Encoding.Unicode writes UTF-16 with a byte-order mark, so the transform reads a
                // UTF-16 file here, while the stylesheet is written with File.WriteAllText's
                // default encoding.
                File.WriteAllText(xmlPath, xml, Encoding.Unicode);
                File.WriteAllText(xslPath, Kontrola);
                XSLTransform t = new XSLTransform(xmlPath, xslPath);
                Assert.Equal(platny, t.Transform());
                // The protocol must contain the source file's path, which is checked two lines
                // below.
                string protokol = t.GetProtokol(DateTime.Now, "jnovak", "Jan Novák");
                Assert.Contains("Počet chyb: " + pocetChyb, protokol);
                Assert.Contains(xmlPath, protokol);
            }
            finally
            {
                File.Delete(xmlPath);
                File.Delete(xslPath);
            }
        }

        [Fact]
        public void MalformedXmlIsReportedToTheCaller()
        {
            string xmlPath = Path.GetTempFileName(), xslPath = Path.GetTempFileName();
            try
            {
                // The polozka element is never closed, so the document is not well formed.
                File.WriteAllText(xmlPath, "<doklad><polozka id=\"1\"></doklad>", Encoding.Unicode);
                File.WriteAllText(xslPath, Kontrola);
                Assert.Throws<System.Xml.XmlException>(() => new XSLTransform(xmlPath, xslPath).Transform());
            }
            finally
            {
                File.Delete(xmlPath);
                File.Delete(xslPath);
            }
        }
    }
}
