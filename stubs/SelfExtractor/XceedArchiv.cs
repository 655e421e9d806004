// Stand-in for the self-extracting archive library: the settings types of the SFX installer.
using System.Collections.Generic;

namespace CYVETO.Sys.Compression.Zip
{
	public class XceedArchiv
	{
		public enum SpecialFolderPlaceholderEnum { ApplicationData, ProgramFiles, Personal, Temp }

		/// <summary>A placeholder the extractor replaces with the folder on the target machine.</summary>
		public static string GetSpecialFolderPlaceholder(SpecialFolderPlaceholderEnum folder)
		{
			return "[" + folder.ToString() + "]";
		}

		public class SFXExecuteAfter
		{
			public readonly string FileName;
			public readonly string Parameters;
			public SFXExecuteAfter(string fileName, string parameters) { FileName = fileName; Parameters = parameters; }
		}

		public class SFXExtensionsToAssociateWithExe
		{
			public readonly string Extension;
			public readonly string FileName;
			public readonly string Description;
			public SFXExtensionsToAssociateWithExe(string extension, string fileName, string description) { Extension = extension; FileName = fileName; Description = description; }
		}

		public class SFXStartMenuProgramGroupItem
		{
			public readonly string FileName;
			public readonly string Description;
			public SFXStartMenuProgramGroupItem(string fileName, string description) { FileName = fileName; Description = description; }
		}

		public class SFXStartMenuProgramGroup
		{
			public string Title;
			public readonly List<SFXStartMenuProgramGroupItem> Items = new List<SFXStartMenuProgramGroupItem>();
		}
	}
}
