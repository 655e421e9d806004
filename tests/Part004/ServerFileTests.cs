/*
 * Tests that a file sent to the server lands under the application's folder and comes back byte
 * for byte, and that a new file saved into an existing server folder reads back the same. Each
 * test deletes what it created in finally.
 */
using System;
using System.IO;
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class ServerFileTests
    {
        [Fact]
        public void FileGoesToServerFolderAndComesBackWhole()
        {
            // A fresh name each run keeps the CreateNew check below from meeting a file left by an
            // earlier run.
            string jmeno = "DTD\\test_" + Guid.NewGuid().ToString("N") + ".xml";
            string zdroj = Path.GetTempFileName(), cil = Path.GetTempFileName();
            byte[] obsah = new byte[70000];
            new Random(1).NextBytes(obsah);
            string naServeru = null;
            try
            {
                File.WriteAllBytes(zdroj, obsah);
                naServeru = ServerFileStream.WriteFileToServer(jmeno, ServerFileStreamFileMode.Create, zdroj);
                Assert.StartsWith(Path.Combine(Enviroment.GetAppPath(), "DTD"), naServeru);
                // The first write already created this name, so CreateNew must throw.
                Assert.Throws<IOException>(() => ServerFileStream.WriteFileToServer(jmeno, ServerFileStreamFileMode.CreateNew, zdroj));

                ServerFileStream.WriteFileToClient(jmeno, cil, false, ServerFileStreamFileMode.Create);
                Assert.Equal(obsah, File.ReadAllBytes(cil));
            }
            finally
            {
                File.Delete(zdroj);
                File.Delete(cil);
                // naServeru stays null if the first write threw, so nothing on the server is
                // deleted then.
                if (naServeru != null) File.Delete(naServeru);
            }
        }

        [Fact]
        public void NewFileIsSavedIntoExistingServerFolder()
        {
            string slozka = "test_" + Guid.NewGuid().ToString("N");
            string cesta = Path.Combine(Enviroment.GetAppPath(), slozka);
            // The folder exists before SaveToDisk is called, which is the case this test covers.
            Directory.CreateDirectory(cesta);
            try
            {
                cReadServerFile_Proxy.SaveToDisk("novy.txt", slozka, new byte[] { 1, 2, 3 });
                Assert.Equal(new byte[] { 1, 2, 3 }, cReadServerFile_Proxy.ReadFile("novy.txt", slozka));
            }
            finally
            {
                Directory.Delete(cesta, true);
            }
        }
    }
}
