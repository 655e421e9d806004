/*
 * Server-side file access: GetServerFilePath turns a relative path into a full path under the
 * application directory or the temp directory. The other methods take that full path to get its
 * length, read or write one block at a given offset, or delete it. Every call opens and closes its
 * own stream, so no handle is kept between calls.
 */
using System;
using System.IO;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Soubory na aplikacnim serveru (pod adresarem aplikace, nebo v docasnem adresari serveru): cesta, delka,
    /// cteni a zapis po castech, smazani. Volaji ho ServerFileStream a cServerFileStream_Proxy.
    /// </summary>
    [ServerSide(ServerMode.Server)]
    internal class cServerFileStream : cBaseForSingl
    {
        [MethodSingl]
        public string GetServerFilePath(string filePath, bool temp)
        {
            // Backslashes become the platform separator and leading separators are dropped, so
            // "\data\a.txt" is combined under the root rather than treated as rooted; GetFullPath
            // then resolves "." and ".." segments.
            string koren = temp ? Path.GetTempPath() : Enviroment.GetAppPath();
            return Path.GetFullPath(Path.Combine(koren, filePath.Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar)));
        }

        [MethodSingl]
        public long GetLength(string serverFilePath)
        {
            return new FileInfo(serverFilePath).Length;
        }

        [MethodSingl]
        public byte[] Read(string serverFilePath, FileMode mode, long position, int count)
        {
            using (FileStream fs = new FileStream(serverFilePath, mode, FileAccess.Read, FileShare.Read))
            {
                fs.Position = position;
                // The buffer holds count bytes, but no more than remain after position and never
                // fewer than zero: a 100-byte file read at position 90 with count 50 gives 10
                // bytes, and a position past the end gives an empty array.
                byte[] buffer = new byte[(int)Math.Max(0, Math.Min(count, fs.Length - position))];
                int precteno = 0;
                // FileStream.Read may return fewer bytes than asked, so it repeats until the
                // buffer is full or a read returns zero.
                while (precteno < buffer.Length)
                {
                    int n = fs.Read(buffer, precteno, buffer.Length - precteno);
                    if (n == 0) break;
                    precteno += n;
                }
                return buffer;
            }
        }

        [MethodSingl]
        public void Write(string serverFilePath, FileMode mode, byte[] array, long position)
        {
            // Missing parent directories are created before the stream opens.
            string adresar = Path.GetDirectoryName(serverFilePath);
            if (!string.IsNullOrEmpty(adresar) && !Directory.Exists(adresar))
                Directory.CreateDirectory(adresar);
            using (FileStream fs = new FileStream(serverFilePath, mode, FileAccess.Write, FileShare.None))
            {
                // A stream opened with FileMode.Append writes only at the end, so position is
                // ignored in that mode.
                if (mode != FileMode.Append)
                    fs.Position = position;
                fs.Write(array, 0, array.Length);
            }
        }

        [MethodSingl]
        public void DeleteFile(string serverFilePath)
        {
            // Deleting a file that does not exist does nothing.
            if (File.Exists(serverFilePath))
                File.Delete(serverFilePath);
        }
    }
}
