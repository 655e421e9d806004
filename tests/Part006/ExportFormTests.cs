/*
 * Builds the EDS form installer through ExportFormSingl_Proxy and opens the returned bytes as a
 * zip archive. The test first places two small executables in the EDS_Formular folder under the
 * application path. It then checks that the data file sits at the archive root under its bare
 * name, and that the form folder's executable is inside. It also checks that sfx.ini tells the
 * self-extractor to run EDSformular.exe with the data file and to associate the eds extension with
 * it. Finally, no SFXEDSForm_ working folder may remain in Temp.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using Xunit;

namespace CYVETO.Tests.Part006
{
	/// <summary>
	/// ExportFormSingl builds the EDS form installer from the EDS_Formular folder and the data file (on the self-extractor stand-in).
	/// </summary>
	public class ExportFormTests
	{
		[Fact]
		public void InstallerHoldsTheFormFolderAndTheDataFileAndLeavesNoTempFolder()
		{
			string formular = Path.Combine(Enviroment.GetAppPath(), "EDS_Formular");
			Directory.CreateDirectory(formular);
			File.WriteAllBytes(Path.Combine(formular, "EDSFrm.exe"), new byte[] { 1, 2, 3 });
			File.WriteAllBytes(Path.Combine(formular, "EDSformular.exe"), new byte[] { 4 });

			// The data file path has a parent-folder part, but only the bare name projekt.eds is
			// expected inside the archive.
			byte[] instalator = ExportFormSingl_Proxy.GetSFXEDSForm(Path.Combine("..", "projekt.eds"), new byte[] { 7, 8, 9 });

			using (ZipFile zip = new ZipFile(new MemoryStream(instalator)))
			{
				Assert.Equal(new byte[] { 7, 8, 9 }, precti(zip, "projekt.eds"));
				Assert.Equal(new byte[] { 4 }, precti(zip, "EDS_Formular/EDSformular.exe"));
				string ini = new StreamReader(zip.GetInputStream(zip.GetEntry("sfx.ini"))).ReadToEnd();
				Assert.Contains("ExecuteAfter=EDSformular.exe projekt.eds moveEDSFileToDocuments", ini);
				Assert.Contains("Associate=eds|EDSformular.exe|EDS formulář", ini);
			}
			// Working folders are made under Temp inside the folder named by
			// Enviroment.AdresarKterySeNemaze, and each one must be gone after the build.
			string temp = Path.Combine(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "Temp");
			Assert.Empty(Directory.GetDirectories(temp).Where(d => Path.GetFileName(d).StartsWith("SFXEDSForm_")));
		}

		/// <summary>
		/// Reads one archive entry fully into a byte array.
		/// </summary>
		private static byte[] precti(ZipFile zip, string jmeno)
		{
			MemoryStream ms = new MemoryStream();
			zip.GetInputStream(zip.GetEntry(jmeno)).CopyTo(ms);
			return ms.ToArray();
		}
	}
}
