/*
 * Packs an uploaded EDS data file together with the application's EDS_Formular folder into a
 * self-extracting executable and returns that executable's bytes. The work happens in a per-call
 * folder under Temp named with a new GUID, so concurrent calls never share files. The finally
 * block clears file attributes and deletes that folder whether or not packing succeeded.
 */
using System;
using System.IO;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.Sys.Compression.Zip;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Base
{
	[ServerSideAttribute(ServerMode.Server)]	
	internal class ExportFormSingl : cBaseForSingl
	{
		[MethodSingl]
		public byte[] GetSFXEDSForm(string dataFileName, byte[] dataFile)
		{
			byte[] result = null;

			string pathTemp = Path.Combine(Path.Combine(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze), "Temp"), "SFXEDSForm_" + Guid.NewGuid().ToString());
			try
			{
				Directory.CreateDirectory(pathTemp);
				// Drops any directory part of the caller's name, so the file is written inside the
				// temp folder. For example, C:\x\my form.eds becomes my form.eds, and the
				// resulting executable is later named my form.exe.
				dataFileName = Path.GetFileName(dataFileName);
				File.WriteAllBytes(Path.Combine(pathTemp, dataFileName), dataFile);

				SelfExtractFile self = new SelfExtractFile();
				self.CompressionLevel = CompressionLevelEnum.Highest;
				self.CompressionMethod = CompressionMethodEnum.Deflate64;
				// The default extraction target is the application-data placeholder followed by
				// CYVETO and EDSForm subfolders.
				self.DefaultDestUnzipFolder = XceedArchiv.GetSpecialFolderPlaceholder(XceedArchiv.SpecialFolderPlaceholderEnum.ApplicationData) + Path.DirectorySeparatorChar + @"CYVETO" + Path.DirectorySeparatorChar + "EDSForm";
				// After extraction the installer runs EDSformular.exe, passing it the data file
				// name (quoted when it holds a space) and the move switch.
				self.ExecuteAfter.Add(new XceedArchiv.SFXExecuteAfter("EDSformular.exe", (dataFileName.Contains(" ") ? "\"" + dataFileName + "\"" : dataFileName) + " moveEDSFileToDocuments"));

				self.ExtToAssociateWithExe.Add(new XceedArchiv.SFXExtensionsToAssociateWithExe("eds", "EDSformular.exe", "EDS formulář"));
				self.StartMenuProgramGroup.Title = "EDS";
				self.StartMenuProgramGroup.Items.Add(new XceedArchiv.SFXStartMenuProgramGroupItem("EDSformular.exe", "EDS Form"));
				self.SFXTitle = "EDS Form";
				self.SFXIcon = System.Drawing.Icon.ExtractAssociatedIcon(Path.Combine(Enviroment.GetAppPath() + Path.DirectorySeparatorChar + "EDS_Formular", "EDSFrm.exe"));

				self.AddFileOrFolderToZip(Enviroment.GetAppPath() + Path.DirectorySeparatorChar + "EDS_Formular");
				self.AddFileOrFolderToZip(Path.Combine(pathTemp, dataFileName));

				// The executable is written beside the data file, using the data file's base name
				// with .exe, and the next step reads back that same path.
				self.CreateSFX(Path.Combine(pathTemp, Path.GetFileNameWithoutExtension(dataFileName) + ".exe"));

				result = File.ReadAllBytes(Path.Combine(pathTemp, Path.GetFileNameWithoutExtension(dataFileName) + ".exe"));
			}
			finally
			{
				SetAttributesNormal(pathTemp);
				if (Directory.Exists(pathTemp))
					Directory.Delete(pathTemp, true);
			}

			return result;
		}

		/// <summary>
		/// Recursively sets every file under the path to Normal attributes, so the recursive
		/// Directory.Delete is not blocked by read-only files. The folders themselves keep their
		/// attributes.
		/// </summary>
		public static void SetAttributesNormal(string path)
		{
			string[] filesToNormal = Directory.GetFiles(path);
			foreach (string fileToNormal in filesToNormal)
				File.SetAttributes(fileToNormal, FileAttributes.Normal);

			string[] foldersToNromal = Directory.GetDirectories(path);
			foreach (string foldersToNromala in foldersToNromal)
				SetAttributesNormal(foldersToNromala);
		}
	}
}
