/*
 * Reads, writes, deletes and checks files and folders on the server, relative to the application
 * path unless a path contains a colon, in which case it is taken as it stands. The save and read
 * methods find the target folder through readPath, which returns the folder of an existing file or
 * the string "0" as a not-found marker. On "0" they throw the framework's FileNotFoundException
 * with the file and path parts split out. The hash-taking ReadFile uses readVersion to compare an
 * MD5 of the file with the caller's hash, and returns the file's bytes only when the two differ.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using CYVETO.CYVETOFramework.Attribute;
using CYVETO.CYVETOFramework.Exceptions;
using FileNotFoundException = CYVETO.CYVETOFramework.Exceptions.FileNotFoundException;

namespace CYVETO.CYVETOFramework
{
	[ServerSideAttribute(ServerMode.ServerSideOnly)]
	sealed class cReadServerFile : cBaseForSingl
	{
		private static byte[] buffer;

		public cReadServerFile()
		{
		}

        [MethodSinglAttribute]
        public void DeleteFromDisk(string sFileName, string sPath)
        {
            // A missing file is skipped by the Exists check, so a missing file or folder is not an
            // error here.
            string sSourceFileName = Enviroment.GetAppPath()
                                     + "\\" + sPath + "\\" + sFileName;
            // The bare throw rethrows with the original stack, so errors such as access denied
            // reach the caller unchanged.
            try
            {
                if (File.Exists(sSourceFileName)) File.Delete(sSourceFileName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        [MethodSinglAttribute]
        public void DeleteFromDiskFullFileName(string sFullFileName)
        {
            try
            {
                if (File.Exists(sFullFileName)) File.Delete(sFullFileName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        [MethodSinglAttribute]
        public void SaveToDiskToNemazat(string sFileName, string sRelPath, byte[] buffer, bool createDirectory)
        {
            // If sRelPath is rooted, Path.Combine returns it alone and the application folders are
            // dropped.
            string path = System.IO.Path.Combine(
				                System.IO.Path.Combine(
					                Enviroment.GetAppPath(), 
					                Enviroment.AdresarKterySeNemaze), 
				                sRelPath);
			// Without createDirectory, a missing folder makes the FileStream constructor throw
			// DirectoryNotFoundException.
			if (createDirectory)
			{
				if (!System.IO.Directory.Exists(path))
				{
					System.IO.Directory.CreateDirectory(path);
				}
			}

            // FileMode.Create truncates an existing file or creates a new one.
            FileStream fsSource = new FileStream(
				System.IO.Path.Combine(path, sFileName), 
				FileMode.Create, 
				FileAccess.Write);					

            BinaryWriter brSource = new BinaryWriter(fsSource);
            try
            {
                brSource.Write(buffer);
            }
            finally
            {
                // Closing in finally releases the file handle even when Write throws.
                brSource.Close();
                fsSource.Close();
                buffer = null;
            }
        }
		
		[MethodSinglAttribute]
		public void SaveToDisk(string sFileName, string sPath, byte[] buffer)
		{
			// With createDirectory false, either the file must already exist or its folder must,
			// or the call throws.
			SaveToDisk(sFileName, sPath, buffer, false);			
		}

		[MethodSinglAttribute]
		public void SaveToDisk(string sFileName, string sPath, byte[] buffer, bool createDirectory)
		{
			// "0" is the same not-found marker that readPath returns.
			string sSourceAddress = "0";

			if (createDirectory)
			{
				// This branch always prefixes the application path, even when sPath contains a
				// colon, unlike the else branch.
				string finalPath = Enviroment.GetAppPath() + "\\" + sPath;

				if (!System.IO.Directory.Exists(finalPath))
					System.IO.Directory.CreateDirectory(finalPath);

				sSourceAddress = finalPath;
			}
			else
			{
				// readPath only succeeds when the file is already on disk.
				sSourceAddress = readPath(sFileName, sPath);
				// A file not there yet is saved into its folder, which must exist.
				if (sSourceAddress == "0" && DirectoryExists(sPath))
					sSourceAddress = (0 <= sPath.IndexOf(':') ? "" : Enviroment.GetAppPath() + "\\") + sPath;
			}
						

			// For example, sFileName "Sub\\a.xml" splits into "Sub" and "a.xml", so File is
			// "a.xml" and Path ends with sPath followed by "\\Sub".
			if (sSourceAddress == "0")
			{
				FileNotFoundException sException = new FileNotFoundException();

				string sSoubor = "";
				string sCesta = "";

				string[] pole = sFileName.Split(Convert.ToChar("\\"));
				if (pole.Length > 0)
				{
					sSoubor = pole[pole.Length - 1].ToString();
					for (int i = 0; i < pole.Length - 1; i++)
						sCesta = sCesta + "\\" + pole[i];
				}

				sException.File = sSoubor;
				sException.Path = Enviroment.GetAppPath() + "\\" + sPath + sCesta;
				throw sException;
			}
			
			// sFileName may carry subfolders, which are appended again to the folder resolved
			// above.
			FileStream fsSource = new FileStream(
				sSourceAddress + "\\" + sFileName, 
				FileMode.Create, 
				FileAccess.Write);

			BinaryWriter brSource = new BinaryWriter(fsSource);
			brSource.Write(buffer);			
			brSource.Close();
			fsSource.Close();
			buffer = null;
		}

		[MethodSinglAttribute]
		public byte[] ReadFile(string sFileName, string sPath)
		{
			string sSourceAddress = readPath(sFileName, sPath);
			if (sSourceAddress == "0")
			{
				FileNotFoundException sException = new FileNotFoundException();

				string sSoubor = "";
				string sCesta = "";

				string[] pole = sFileName.Split(Convert.ToChar("\\"));
				if (pole.Length > 0)
				{
					sSoubor = pole[pole.Length - 1].ToString();
					for (int i = 0; i < pole.Length - 1; i++)
						sCesta = sCesta + "\\" + pole[i];
				}

				sException.File = sSoubor;
				sException.Path = Enviroment.GetAppPath() + "\\" + sPath + sCesta;
				throw sException;
			}
			return readNew(sSourceAddress + "\\" + sFileName);
		}

		[MethodSinglAttribute]
		public byte[] ReadFile(string sFileName, byte[] tmpHash, string sPath)
		{
			// A single zero byte is the reply when the caller's hash matches the file.
			byte[] tmpArray = new byte[1];
			tmpArray[0] = 0;

			string sSourceAddress = readPath(sFileName, sPath);

			// Only for programmer users, a path under OutputDlls may be redirected to a
			// business-class folder chosen by the application identifier.
			if (CYVETO.Sys.AvTrace.UserType == CYVETO.Sys.AvTrace.UserTypeEnum.TypeProgramator)
			{
				string testSourceAddress = null;

				switch(CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier)
				{
					case CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.LanbeVan:
					case CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.Profiss:
					case CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.Zafir:
					case CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.AsvlsS31:
						testSourceAddress = sSourceAddress.Replace("OutputDlls", "LanbeVanBusinessClasses");
						break;
					case CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.LanbeVanIsProfin:
						if (sSourceAddress.ToLower().IndexOf("outputdlls") > -1)
						{
							// The application's subfolder prefix is stripped so the file is looked
							// up directly in the business-class folder.
							sFileName = sFileName.Replace("Isprofin\\", "");
							testSourceAddress = sSourceAddress.Replace("OutputDlls", "IsprofinBusinessClasses");
						}
						break;
					case CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.EDS:
					case CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.EDSReadOnly:
					case CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.EDSClient:
						if (sSourceAddress.ToLower().IndexOf("outputdlls") > -1)
						{
							sFileName = sFileName.Replace("EDS\\", "");
							testSourceAddress = sSourceAddress.Replace("OutputDlls", "EDSBusinessClasses");
						}
						break;
				}

				// Names containing GeneratorSestav keep their path, and the redirect is used only
				// when the target folder exists; Directory.Exists returns false for a null
				// testSourceAddress.
				if (sFileName.LastIndexOf("GeneratorSestav") == -1)
				{				
					if (System.IO.Directory.Exists(testSourceAddress))
						sSourceAddress = testSourceAddress;
				}
			}
			
			if (sSourceAddress == "0")
			{
				FileNotFoundException sException = new FileNotFoundException();

				string sSoubor = "";
				string sCesta = "";

				string[] pole = sFileName.Split(Convert.ToChar("\\"));
				if (pole.Length > 0)
				{
					sSoubor = pole[pole.Length - 1].ToString();
					for (int i = 0; i < pole.Length - 1; i++)
						sCesta = sCesta + "\\" + pole[i];
				}

				sException.File = sSoubor;
				sException.Path = Enviroment.GetAppPath() + "\\" + sPath + sCesta;
				throw sException;
			}

			// readVersion returns 0 when the hashes differ, so the caller gets the contents, and
			// -1 when they match.
			if (readVersion(tmpHash, sSourceAddress + "\\" + sFileName) == 0)
				return readNew(sSourceAddress + "\\" + sFileName);
			else
				return tmpArray;
		}

		private static int readVersion(byte[] tmpHash, string sFile)
		{
			// The whole file is read into memory, and Convert.ToInt32 throws OverflowException for
			// lengths above int.MaxValue.
			FileStream fs = new FileStream(sFile, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(fs);
            byte[] buffer = br.ReadBytes(Convert.ToInt32(br.BaseStream.Length));			
			fs.Close();
			br.Close();
			MD5CryptoServiceProvider alg = new MD5CryptoServiceProvider();
			byte[] hash = alg.ComputeHash(buffer);
			bool najdeno = false;
			
			// MD5 gives 16 bytes, so a tmpHash of any other length never matches and the file
			// counts as changed.
			if(hash.Length == tmpHash.Length)
			{
				int i = 0;
				// The loop stops at the first differing byte, so i reaches hash.Length only when
				// every byte is equal.
				while((i < hash.Length) && (hash[i] == tmpHash[i]))
					i++;
				if (i == hash.Length)
					najdeno = true;
			}
			
			hash = null;
			tmpHash = null;
			if (najdeno == false) 
				return 0; 
			else 
				return -1;
		}

		/// <summary>
		/// This does the same whole-file read as readVersion, without hashing.
		/// </summary>
		private static byte[] readNew(string sFile)
		{
			FileStream fs = new FileStream(sFile, FileMode.Open, FileAccess.Read);
			BinaryReader br = new BinaryReader(fs);
			byte[] buffer = br.ReadBytes(Convert.ToInt32(br.BaseStream.Length));			
			fs.Close();
			br.Close();
			return buffer;
		}

		/// <summary>
		/// A colon in sPath, as in "D:\\Data", marks an absolute path, so the application path and
		/// its separator are dropped.
		/// </summary>
		private static string readPath(string sRptName, string sPath)
		{			
			string sSlash = "\\";
			string sDirectory = Enviroment.GetAppPath();
			
			if (0 <= sPath.IndexOf(':'))
			{
				sDirectory = "";
				sSlash = "";
			}
			
			
			// For example, sPath "Reports" and sRptName "Sub\\a.rpt" give a full name ending in
			// Reports\\Sub\\a.rpt. Removing the 9 characters of sRptName plus 1 for the separator
			// leaves the folder ending in Reports.
			if (File.Exists(sDirectory + sSlash + sPath + "\\" + sRptName))
			{
				DirectoryInfo dInfo = new DirectoryInfo(sDirectory + sSlash + sPath + "\\" + sRptName);
				// The folder is the full name less the file's own part (under Mono the full name has "/" for "\\").
				return dInfo.FullName.Substring(0, dInfo.FullName.Length - sRptName.Length - 1);
			}
			else
				return "0";
		}
		
		[MethodSinglAttribute]
		public string FullNameDTD(string Name)
		{
            // Only the DTD folder under the application path is searched; otherwise a plain
            // Exception naming the file is thrown.
            string sRptName = Enviroment.GetAppPath() + "\\DTD\\" + Name;
            if (File.Exists(sRptName)) return sRptName; else throw(new Exception("Soubor " + Name + " nebyl nalezen."));
		}

    	
		[MethodSinglAttribute]
		public bool FileExists(string sRptName, string sPath)
		{
			// The same colon rule as readPath applies, but the answer is only whether the file
			// exists.
			string sSlash = "\\";
			string sDirectory = Enviroment.GetAppPath();
			
			if (0 <= sPath.IndexOf(':'))
			{
				sDirectory = "";
				sSlash = "";
			}
			
			if (File.Exists(sDirectory + sSlash + sPath + "\\" + sRptName))
				return true;
			else
				return false;
		}

		[MethodSinglAttribute]
		public bool DirectoryExists(string sPath)
		{
			// SaveToDisk calls this to decide whether a not-yet-existing file can be placed in its
			// folder.
			string sSlash = "\\";
			string sDirectory = Enviroment.GetAppPath();
			
			if (0 <= sPath.IndexOf(':'))
			{
				sDirectory = "";
				sSlash = "";
			}
			
			if (Directory.Exists(sDirectory + sSlash + sPath))
				return true;
			else
				return false;
		}

        [MethodSinglAttribute]
        public void DirectoryCreate(string sPath)
        {
            string sSlash = "\\";
            string sDirectory = Enviroment.GetAppPath();

            if (0 <= sPath.IndexOf(':'))
            {
                sDirectory = "";
                sSlash = "";
            }

            // Directory.CreateDirectory creates any missing parent folders and does nothing if the
            // folder already exists.
            Directory.CreateDirectory(sDirectory + sSlash + sPath);
        }
    }
}
