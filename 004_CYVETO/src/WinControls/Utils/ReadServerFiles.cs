using System;
using System.IO;
using System.Security.Cryptography;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Utils
{
    /// <summary>
    /// Pomocna trida pro cteni souboru na serveru
    /// </summary>
	public class ReadServerFiles
	{   private byte[] bNewFile;

        /// <summary>
        /// bNewFile only carries a buffer from the server read to saveToDisk, which sets it to null
        /// after writing.
        /// </summary>
        public ReadServerFiles()
		{
		}

        /// <summary>
        /// Kontrola, jestli soubor existuje na serveru (zadana relativni cesta)
        /// </summary>
        /// <param name="sFileName">Nazev souboru k prohledani</param>
        /// <param name="sServerPath">Cesta k souboru relativne k cestam nastavenym v config souboru</param>
        /// <returns>true - soubor existuje, false - soubor neexistuje</returns>
        public bool FileExistOnServerDisk(string sFileName, string sServerPath)
        {
            return cReadServerFile_Proxy.FileExists(sFileName, sServerPath);
        }

        /// <summary>
        /// Smazani souboru na serveru (zadana relativni cesta)
        /// </summary>
        /// <param name="sFileName">Nazev souboru k odstraneni</param>
        /// <param name="sServerPath">Cesta k souboru relativne k cestam nastavenym v config souboru</param>
        public void DeleteFromServerDisk(string sFileName, string sServerPath)
        {
            cReadServerFile_Proxy.DeleteFromDisk(sFileName, sServerPath);
        }

        /// <summary>
        /// Smazani souboru na serveru (zadana cesta s nazvem souboru)
        /// </summary>
        /// <param name="sFullFileName">Plna cesta k souboru</param>
        public void DeleteFromServerDiskFullFileName(string sFullFileName)
        {
            cReadServerFile_Proxy.DeleteFromDiskFullFileName(sFullFileName);
        }

        /// <summary>
        /// Zapis souboru na lokalnim disku na server
        /// </summary>
        /// <param name="sFileName">Nazev souboru</param>
        /// <param name="sLocalPath">Lokalni cesta ke zdrojovemu souboru</param>
        /// <param name="sServerPath">Cesta k zapsani souboru relativne k cestam nastavenym v config souboru</param>
        public void SaveToServerDisk(string sFileName, string sLocalPath, string sServerPath)
        {
            SaveToServerDisk(sFileName, sFileName, sLocalPath, sServerPath, true);
        }

        /// <summary>
        /// With replaceDirectory true, sLocalPath is taken relative to the application folder;
        /// otherwise it is used as given. The negated flag goes to SaveToDisk.
        /// </summary>
        public void SaveToServerDisk(string sFileName, string newFileName, string sLocalPath, string sServerPath, bool replaceDirectory)
        {
            if (replaceDirectory)                
                sLocalPath = Enviroment.GetAppPath() + @"\" + sLocalPath;
           
                // DirectoryInfo only normalises the combined path and splits off the last segment,
                // so sFileName may include subfolders. For example, data plus sub\a.txt reads
                // ...\data\sub\a.txt.
                DirectoryInfo sDir = new DirectoryInfo(sLocalPath + @"\" + sFileName);
                sLocalPath = sDir.FullName.ToString().Replace(@"\"+sDir.Name, "");
                FileStream fs = new FileStream(sLocalPath + @"\" + sDir.Name, FileMode.Open, FileAccess.Read);
                BinaryReader dataReader = new BinaryReader(fs);
                // The whole file is read into memory; files of 2 GB or more make ToInt32 throw.
                Byte[] big = dataReader.ReadBytes(Convert.ToInt32(dataReader.BaseStream.Length));
                fs.Close();
                dataReader.Close();
                cReadServerFile_Proxy.SaveToDisk(newFileName, sServerPath, big, !replaceDirectory);
        }

        public void SaveToServerDiskToNemazat(string sLocalFileNameWithFullPath, string sServerFileName, string sServerRelPath, bool createDirectory)
        {
            // The using blocks close the file even when the proxy call throws.
            using (FileStream fs = new FileStream(sLocalFileNameWithFullPath, FileMode.Open, FileAccess.Read))
            using (BinaryReader dataReader = new BinaryReader(fs))
            {
                Byte[] big = dataReader.ReadBytes(Convert.ToInt32(dataReader.BaseStream.Length));
                cReadServerFile_Proxy.SaveToDiskToNemazat(sServerFileName, sServerRelPath, big, createDirectory);
            }
        }

        /// <summary>
        /// Vraci lokalni cestu k zadanemu souboru, pokud neexistuje,
        /// vytvori adresare a nacte soubor ze serveru.
        /// </summary>
        /// <param name="sFileName">Nazev souboru</param>
        /// <param name="sLocalPath">Kam ulozit na lokalnim disku</param>
        /// <param name="sServerPath">Odkud cist na serveru</param>
        /// <returns></returns>
        public string ReturnLocation(string sFileName, string sLocalPath, string sServerPath)
        {

            // sLocalPath is always taken relative to the application folder, and any subfolders in
            // sFileName are created when missing.
            sLocalPath = Enviroment.GetAppPath() + @"\" + sLocalPath;
            DirectoryInfo sDir = new DirectoryInfo(sLocalPath + @"\" + sFileName);
            sLocalPath = sDir.Parent.FullName;


            //pokud neexistuje adresar, vytvori se
            //pokud neexistuje soubor, nacte se ze serveru
            if (!System.IO.File.Exists(sLocalPath + @"\" + sDir.Name))
            {
                if (!System.IO.Directory.Exists(sLocalPath))
                {
                    System.IO.Directory.CreateDirectory(sLocalPath);
                }

                bNewFile = cReadServerFile_Proxy.ReadFile(sFileName, sServerPath);
                saveToDisk(sLocalPath + @"\" + sDir.Name, ref bNewFile);
            }
            else
            {
                FileStream fs = new FileStream(sLocalPath + @"\" + sDir.Name, FileMode.Open, FileAccess.Read);
                BinaryReader dataReader = new BinaryReader(fs);
                Byte[] big = dataReader.ReadBytes(Convert.ToInt32(dataReader.BaseStream.Length));
                fs.Close();
                dataReader.Close();

                //compute hashcode from existing file, this hashcode I send to the server with filename
                //pokud se soubory na disku a na serveru lisi (kontrola podle MD5 hashcode), 
                //sahnu si na server pro aktualni soubor
                MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
                // The server gets the MD5 of the local copy. A reply of 0 or 1 bytes keeps the
                // local file, and a longer reply replaces it.
                byte[] hash = md5Hasher.ComputeHash(big);
                // Drops the only reference to the file bytes before the server call.
                big = null;
                bNewFile = cReadServerFile_Proxy.ReadFile(sFileName, hash, sServerPath);
                if (bNewFile.Length > 1)
                    saveToDisk(sLocalPath + @"\" + sDir.Name, ref bNewFile);
            }

            return sLocalPath + @"\" + sDir.Name;
        }

        /// <summary>
        /// Writes the buffer, creating or truncating the file, then sets the caller's buffer to
        /// null.
        /// </summary>
        private static void saveToDisk(string sPath, ref Byte[] buffer)
        {
            // FileMode.Create on a read-only file throws, so the flag is cleared first. XOR clears
            // only that bit because it was just tested as set.
            if (System.IO.File.Exists(sPath))
                if ((System.IO.File.GetAttributes(sPath) & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                    System.IO.File.SetAttributes(sPath, System.IO.File.GetAttributes(sPath) ^ System.IO.FileAttributes.ReadOnly);

            System.IO.FileStream fs = new System.IO.FileStream(sPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.IO.BinaryWriter dataWriter = new System.IO.BinaryWriter(fs);
            dataWriter.Write(buffer);
            dataWriter.Close();
            fs.Close();
            buffer = null;
        }

        public byte[] ReadFile(string fileName, string serverPath)
        {
            return cReadServerFile_Proxy.ReadFile(fileName, serverPath);
        }

        public void CopyFile(string fileName, string clientFullPath, string serverPath) 
        {
            this.CopyFile(fileName, fileName, clientFullPath, serverPath);        
        }

        /// <summary>
        /// Always downloads and overwrites, with no hash check. clientFullPath must already exist,
        /// because FileStream does not create folders.
        /// </summary>
        public void CopyFile(string clientFileName, string serverFileName, string clientFullPath, string serverPath) 
        {
            bNewFile = cReadServerFile_Proxy.ReadFile(serverFileName, serverPath);
            saveToDisk(clientFullPath + @"\" + clientFileName, ref bNewFile);
        }




    }
}
