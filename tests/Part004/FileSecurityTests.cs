/*
 * Checks FileSecurity on an XML file. Content that was never authorized fails CheckXMLSignature,
 * and AuthorizeXMLFile makes it pass, also when repeated. Changing the value 120 to 121 afterwards
 * makes the check fail again.
 */
using System.IO;
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests.Part004
{
    public class FileSecurityTests
    {
        [Fact]
        public void AuthorizedXmlChecksUntilItsContentChanges()
        {
            string soubor = Path.GetTempFileName();
            try
            {
                File.WriteAllText(soubor, "<EDS><akce nazev=\"Most\">120</akce></EDS>");
                Assert.False(FileSecurity.CheckXMLSignature(soubor));
                FileSecurity.AuthorizeXMLFile(soubor);
                Assert.True(FileSecurity.CheckXMLSignature(soubor));
                // Authorizing an already authorized file must leave it valid.
                FileSecurity.AuthorizeXMLFile(soubor);
                Assert.True(FileSecurity.CheckXMLSignature(soubor));
                File.WriteAllText(soubor, File.ReadAllText(soubor).Replace(">120<", ">121<"));
                Assert.False(FileSecurity.CheckXMLSignature(soubor));
            }
            finally
            {
                File.Delete(soubor);
            }
        }
    }
}
