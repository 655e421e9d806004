/*
 * Tests ISDS message files. The first file added to ISDSSendOutFiles becomes the main file and
 * later ones become enclosures, each with its file name as description and its bytes as Item.
 * Saving a delivered file whose description is empty throws.
 */
using System.IO;
using CYVETO.CYVETOFramework.ISDS;
using Xunit;

namespace CYVETO.Tests.Part004
{
    public class IsdsFilesTests
    {
        [Fact]
        public void FirstFileIsMainOthersAreEnclosuresWithTheirContent()
        {
            string a = Path.GetTempFileName(), b = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(a, new byte[] { 1, 2, 3 });
                File.WriteAllBytes(b, new byte[] { 4 });
                ISDSSendOutFiles zprava = new ISDSSendOutFiles();
                // The order of AddFile calls decides which file is main.
                zprava.AddFile(a);
                zprava.AddFile(b);
                tFilesArrayDmFile[] soubory = zprava.GetFiles();
                Assert.Equal(tFilesArrayDmFileDmFileMetaType.main, soubory[0].dmFileMetaType);
                Assert.Equal(tFilesArrayDmFileDmFileMetaType.enclosure, soubory[1].dmFileMetaType);
                Assert.Equal(Path.GetFileName(b), soubory[1].dmFileDescr);
                Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])soubory[0].Item);

                // A delivered file with an empty description and no bytes, which
                // SaveFilesToDirectory must refuse.
                ISDSDeliveredFiles dorucene = new ISDSDeliveredFiles { Files = new[] { new tFilesArrayDmFile { dmFileDescr = "", Item = new byte[0] } } };
                Assert.Throws<System.Exception>(() => dorucene.SaveFilesToDirectory(Path.GetTempPath()));
            }
            finally
            {
                File.Delete(a);
                File.Delete(b);
            }
        }
    }
}
