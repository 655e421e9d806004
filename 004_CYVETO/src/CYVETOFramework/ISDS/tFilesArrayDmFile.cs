using System;

namespace CYVETO.CYVETOFramework.ISDS
{
    /// <summary>
    /// Soubor datove zpravy ISDS (typ sluzby datovych schranek): obsah v Item, popis a typ souboru.
    /// </summary>
    [Serializable]
    public class tFilesArrayDmFile
    {
        public object Item;
        public string dmMimeType;
        public tFilesArrayDmFileDmFileMetaType dmFileMetaType;
        public string dmFileGuid;
        public string dmUpFileGuid;
        public string dmFileDescr;
        public string dmFormat;
    }
}
