/*
 * Exception for a file missing on the server, carrying the file name and the full path as two
 * extra strings. GetObjectData writes them under the keys "file" and "path", and the protected
 * constructor reads the same keys back, so the two methods must stay in step. The class shares its
 * short name with System.IO.FileNotFoundException, so the namespace imports decide which type a
 * catch block refers to.
 */
using System;
using System.Runtime.Serialization ;

namespace CYVETO.CYVETOFramework.Exceptions
{

    /// <summary>
    /// Soubor nenalezen na serveru 
    /// </summary>
    [Serializable]
    public class FileNotFoundException : Exception
    {

        private string file = null; //nazev souboru
        private string path = null; //cela cesta


        public FileNotFoundException()
        {
        }


        public FileNotFoundException(string message)
            : base(message)
        {
        }

        protected FileNotFoundException
            (SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // These key names must match the ones added in GetObjectData below.
            file = info.GetString("file");
            path = info.GetString("path");
        }

        public override void GetObjectData
     (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("file", file);
            info.AddValue("path", path);
        }


        public string File
        {
            get { return file; }
            set { file = value; }
        }


        public string Path
        {
            get { return path; }
            set { path = value; }
        }
    }
}
