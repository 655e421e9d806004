// Stand-in for the self-extracting archive library (the SFX installer builder behind CYVETO.Sys.Compression.Zip).
// The real library writes a Windows executable with an embedded extractor; this stand-in writes the same
// content as a plain zip archive and records the installer settings in the archive's "sfx.ini".
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace CYVETO.Sys.Compression.Zip
{
	public enum CompressionLevelEnum { None, Lowest, Normal, Highest }

	public enum CompressionMethodEnum { Stored, Deflated, Deflate64 }

	public class SelfExtractFile
	{
		private readonly List<string> polozky = new List<string>();

		public CompressionLevelEnum CompressionLevel = CompressionLevelEnum.Normal;
		public CompressionMethodEnum CompressionMethod = CompressionMethodEnum.Deflated;
		public string DefaultDestUnzipFolder;
		public string SFXTitle;
		public System.Drawing.Icon SFXIcon;
		public readonly List<XceedArchiv.SFXExecuteAfter> ExecuteAfter = new List<XceedArchiv.SFXExecuteAfter>();
		public readonly List<XceedArchiv.SFXExtensionsToAssociateWithExe> ExtToAssociateWithExe = new List<XceedArchiv.SFXExtensionsToAssociateWithExe>();
		public readonly XceedArchiv.SFXStartMenuProgramGroup StartMenuProgramGroup = new XceedArchiv.SFXStartMenuProgramGroup();

		/// <summary>A file goes to the archive root, a folder with its content under its own name.</summary>
		public void AddFileOrFolderToZip(string path)
		{
			if (!File.Exists(path) && !Directory.Exists(path))
				throw new FileNotFoundException("File or folder not found", path);
			polozky.Add(path);
		}

		public void CreateSFX(string targetFile)
		{
			// Lowest and Normal both give Fastest here, and CompressionMethod and SFXIcon are
			// never read, though the library applies them.
			CompressionLevel level = CompressionLevel == CompressionLevelEnum.None ? System.IO.Compression.CompressionLevel.NoCompression
				: CompressionLevel == CompressionLevelEnum.Highest ? System.IO.Compression.CompressionLevel.Optimal : System.IO.Compression.CompressionLevel.Fastest;
			using (FileStream fs = File.Create(targetFile))
			using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Create))
			{
				foreach (string path in polozky)
				{
					if (File.Exists(path))
						pridejSoubor(zip, path, Path.GetFileName(path), level);
					else
					{
						string root = Path.GetDirectoryName(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar));
						foreach (string f in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
							pridejSoubor(zip, f, Path.GetFullPath(f).Substring(root.Length + 1).Replace(Path.DirectorySeparatorChar, '/'), level);
					}
				}
				ZipArchiveEntry ini = zip.CreateEntry("sfx.ini");
				using (StreamWriter w = new StreamWriter(ini.Open(), Encoding.UTF8))
					w.Write(nastaveni());
			}
		}

		private static void pridejSoubor(ZipArchive zip, string soubor, string jmeno, CompressionLevel level)
		{
			ZipArchiveEntry e = zip.CreateEntry(jmeno, level);
			using (Stream z = e.Open())
			using (FileStream f = File.OpenRead(soubor))
				f.CopyTo(z);
		}

		private string nastaveni()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("Title=" + SFXTitle);
			sb.AppendLine("DefaultDestUnzipFolder=" + DefaultDestUnzipFolder);
			foreach (XceedArchiv.SFXExecuteAfter ea in ExecuteAfter)
				sb.AppendLine("ExecuteAfter=" + ea.FileName + " " + ea.Parameters);
			foreach (XceedArchiv.SFXExtensionsToAssociateWithExe ex in ExtToAssociateWithExe)
				sb.AppendLine("Associate=" + ex.Extension + "|" + ex.FileName + "|" + ex.Description);
			sb.AppendLine("StartMenuGroup=" + StartMenuProgramGroup.Title);
			foreach (XceedArchiv.SFXStartMenuProgramGroupItem it in StartMenuProgramGroup.Items)
				sb.AppendLine("StartMenuItem=" + it.FileName + "|" + it.Description);
			return sb.ToString();
		}
	}
}
