using System;
using System.Collections;
using CYVETO.CYVETOFramework;
using System.IO;


namespace CYVETO.CYVETOFramework.ISDS
{
    /// <summary>
    /// Collects files for an outgoing message. FileInfos and FullFileNames are created and appended
    /// together, so the same index in both refers to the same file.
    /// </summary>
    public class ISDSSendOutFiles
    {
        private ArrayList FileInfos = null;
        private ArrayList FullFileNames = null;

        /// <summary>
        /// Add another file to queue. 
        /// </summary>
        /// <param name="FullFileName">Name of the file to be send including setail path.</param>
        /// <param name="MimeType">Mime type.</param>
        /// <param name="MetaType">Type of file (default main)</param>
		/// <param name="Guid">Internal guid for file</param>
		/// <param name="UpFileGuid">Guid reference to main file</param>
		/// <param name="FileDescr">Descrption of file</param>
		/// <param name="Format">Description of the file format</param>

        public void AddFile(string FullFileName, string MimeType, tFilesArrayDmFileDmFileMetaType MetaType, string Guid, string UpFileGuid, string FileDescr, string Format)
        {
            tFilesArrayDmFile item = new tFilesArrayDmFile();
            
            item.dmFileDescr = FileDescr;
            item.dmFileGuid = Guid;
            item.dmFileMetaType = MetaType;
            item.dmFormat = Format;
            item.dmMimeType = MimeType;
            item.dmUpFileGuid = UpFileGuid;
            // Contents are read when the file is added, so later changes on disk are not sent, and
            // an unreadable file throws before the queue is changed.
            item.Item = File.ReadAllBytes(FullFileName);

            if (FileInfos == null)
            {
                FileInfos = new ArrayList();
                FullFileNames = new ArrayList();
            }
            FileInfos.Add(item);
            FullFileNames.Add(FullFileName);
        }

        /// <summary>
        /// Add another file to queue. 
        /// </summary>
        /// <param name="FullFileName">Name of the file to be send including setail path.</param>

        public void AddFile(string FullFileName)
        {
            tFilesArrayDmFileDmFileMetaType Meta;
            // The first file added becomes the main document and every later one an enclosure, so
            // the order of AddFile calls decides which file is main.
            if (FileInfos == null)
            {
                Meta = tFilesArrayDmFileDmFileMetaType.main;
            }
            else
            {
                Meta = tFilesArrayDmFileDmFileMetaType.enclosure;
            }
            this.AddFile(FullFileName, "", Meta, "", "", Path.GetFileName(FullFileName), "");
        }

        /// <summary>
        /// Return array of tFilesArrayDmFile object. This function is called from the back-end.
        /// </summary>
        internal tFilesArrayDmFile[] GetFiles()
        {
            // Requires at least one AddFile call, because FileInfos is only created by the first
            // one.
            return (tFilesArrayDmFile[])(FileInfos.ToArray(typeof(tFilesArrayDmFile)));
        }
    }

}
