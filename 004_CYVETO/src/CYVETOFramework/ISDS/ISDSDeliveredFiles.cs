/*
 * Writes the byte payloads of a delivered message's files into a chosen directory, naming each
 * file by its dmFileDescr and rejecting any name whose resolved path would not sit directly in
 * that directory. GetDeliveredFiles hands back the same internal array.
 */
using System;
using CYVETO.CYVETOFramework;
using System.IO;

namespace CYVETO.CYVETOFramework.ISDS
{
    public class ISDSDeliveredFiles
    {
        internal tFilesArrayDmFile[] Files = null;

        /// <summary>
        /// Save all files from delivered message.
        /// </summary>
        /// <param name="DirectoryName">Name of destination directory. For example: C:\Temp</param>
        public void SaveFilesToDirectory(string DirectoryName)
        {
            if (Files != null)
            {
                foreach (tFilesArrayDmFile item in Files)
                {
                    // An empty description throws at once, so files earlier in the array may
                    // already have been written.
                    if (item.dmFileDescr == "") throw new Exception("Ve zprávě není uveden název připojeného souboru");

                    string target = DirectoryName + @"\" + item.dmFileDescr;
                    // Names carrying subfolders or "..\" segments fail the check and throw before
                    // anything is written for that item.
                    if (!IsInsideDirectory(DirectoryName, target)) throw new Exception("Název připojeného souboru neodpovídá cílovému adresáři");

                    // Item is cast to byte[]; an existing file of the same name is overwritten.
                    File.WriteAllBytes(target, (byte[])item.Item);
                }
            }
        }

        private static bool IsInsideDirectory(string directoryName, string target)
        {
            // The trailing separator makes the prefix test match whole folder names only, so
            // C:\Temp2\x does not pass for base C:\Temp.
            string fullBase = Path.GetFullPath(directoryName + @"\");
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString())) fullBase += Path.DirectorySeparatorChar;
            string fullTarget = Path.GetFullPath(target);
            // The path must be longer than the base, start with it and have the base as its exact
            // parent; for example base C:\Temp with name "..\x" resolves to C:\x and fails.
            return fullTarget.Length > fullBase.Length
                && fullTarget.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase)
                && string.Equals(Path.GetDirectoryName(fullTarget) + Path.DirectorySeparatorChar, fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Return array of tFilesArrayDmFile for developers.
        /// </summary>
        public tFilesArrayDmFile[] GetDeliveredFiles()
        {
            return Files;
        }
    }
}
