/*
 * Converts text to and from GZip-compressed UTF-8 bytes, and packs and unpacks directories as ZIP
 * archives through SharpZipLib, optionally with a password. TextCompress and TextDecompress are
 * inverses of each other. DirectoryCompress stamps each entry with the file's last write time, and
 * ZipDecompress uses that time in Prepisovat mode to decide whether an existing file is replaced.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Komprese textu pro prenos (GZip, UTF-8) a prace se ZIP archivy (volitelne s heslem).
    /// </summary>
    public static class Compression
    {
        public enum PrepsatSouborEnum { PrepisovatVzdyNove = 0, Neprepisovat = 1, Prepisovat = 2 }
        public enum OriznoutCestuEnum { Neoriznout = 0, Oriznout = 1 }

        /// <summary>
        /// A null text is compressed as an empty string, so decompressing the result gives ""
        /// rather than null.
        /// </summary>
        public static byte[] TextCompress(string text)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The GZip trailer is written only when this stream is disposed, which is why the
                // bytes are read from the MemoryStream after the inner using ends.
                using (GZipOutputStream gz = new GZipOutputStream(ms))
                {
                    byte[] b = Encoding.UTF8.GetBytes(text ?? "");
                    gz.Write(b, 0, b.Length);
                }
                return ms.ToArray();
            }
        }

        public static string TextDecompress(byte[] data)
        {
            using (GZipInputStream gz = new GZipInputStream(new MemoryStream(data)))
            using (StreamReader sr = new StreamReader(gz, Encoding.UTF8))
                return sr.ReadToEnd();
        }

        public static void ZipDecompress(string zipSourceFile, string destDir)
        {
            // Extracts every entry into destDir, with no password, replacing existing files.
            ZipDecompress(null, false, zipSourceFile, destDir, null, false, PrepsatSouborEnum.PrepisovatVzdyNove);
        }

        /// <summary>
        /// Rozbali archiv do adresare; PrepisovatVzdyNove prepise existujici soubory, jen novejsi (Prepisovat) nebo zadne (Neprepisovat).
        /// </summary>
        public static void ZipDecompress(object progress, bool zobrazitProgress, string zipSourceFile, string destDir, string heslo, bool jenSeznam, PrepsatSouborEnum prepsat)
        {
            using (ZipFile zf = new ZipFile(zipSourceFile))
            {
                if (!string.IsNullOrEmpty(heslo)) zf.Password = heslo;
                foreach (ZipEntry e in zf)
                {
                    // Backslashes in entry names become forward slashes before the name is joined
                    // to destDir.
                    string cil = Path.Combine(destDir, e.Name.Replace('\\', '/'));
                    // Directory entries are created even when jenSeznam is set; jenSeznam only
                    // skips writing files.
                    if (e.IsDirectory) { Directory.CreateDirectory(cil); continue; }
                    if (jenSeznam || !e.IsFile) continue;
                    // With Prepisovat, an existing file is kept when its last write time is equal
                    // to or later than the entry's time. A file saved at 10:05 survives an entry
                    // stamped 10:00 but is replaced by one stamped 10:10.
                    if (File.Exists(cil) && (prepsat == PrepsatSouborEnum.Neprepisovat || (prepsat == PrepsatSouborEnum.Prepisovat && File.GetLastWriteTime(cil) >= e.DateTime)))
                        continue;
                    // Files may appear without a directory entry of their own, so the parent
                    // folder is created for each file.
                    Directory.CreateDirectory(Path.GetDirectoryName(cil));
                    using (Stream s = zf.GetInputStream(e))
                    using (FileStream fs = File.Create(cil))
                        s.CopyTo(fs);
                }
            }
        }

        /// <summary>
        /// Zabali adresar do archivu; Oriznout uklada cesty relativne k adresari.
        /// </summary>
        public static void DirectoryCompress(object progress, string sourceDir, string zipFile, bool zobrazitProgress, OriznoutCestuEnum oriznout, string heslo)
        {
            using (ZipOutputStream zs = new ZipOutputStream(File.Create(zipFile)))
            {
                if (!string.IsNullOrEmpty(heslo)) zs.Password = heslo;
                // Trailing separators are trimmed so that Substring(koren.Length + 1) removes
                // exactly the root plus one separator. For root C:\data\ and file C:\data\a\b.txt,
                // the name becomes a\b.txt before CleanName.
                string koren = Path.GetFullPath(sourceDir).TrimEnd('/', '\\');
                foreach (string f in Directory.GetFiles(koren, "*", SearchOption.AllDirectories))
                {
                    // Without Oriznout, the full path is kept minus any leading slashes, and
                    // CleanName turns it into an entry name.
                    string jmeno = oriznout == OriznoutCestuEnum.Oriznout ? f.Substring(koren.Length + 1) : f.TrimStart('/', '\\');
                    // The entry time comes from the file's last write time, which ZipDecompress
                    // compares against in Prepisovat mode.
                    zs.PutNextEntry(new ZipEntry(ZipEntry.CleanName(jmeno)) { DateTime = File.GetLastWriteTime(f) });
                    using (FileStream fs = File.OpenRead(f))
                        fs.CopyTo(zs);
                    zs.CloseEntry();
                }
            }
        }
    }
}
