using System;
using System.IO;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Pomocne funkce pro soubory ukladane na server.
    /// </summary>
    public static class FileUtils
    {
        /// <summary>
        /// Jedinecne jmeno, pod kterym se soubor ulozi na server (pripona zustane).
        /// </summary>
        public static string NameOfFileToSave(string fileName)
        {
            return Guid.NewGuid().ToString() + Path.GetExtension(fileName);
        }
    }
}
