using System;
using System.IO;

namespace CYVETO.DMS
{
    /// <summary>
    /// One version of a document in a container: the original file and, when it was signed or
    /// converted, the signed file beside it.
    /// </summary>
    [Serializable]
    public class EloDocument
    {
        /// <summary>Which of the two files SaveDocFileAs writes.</summary>
        public enum UlozitDokumentEnum
        {
            Template,
            Podepsany,
            TemplateAPodepsany
        }

        /// <summary>Paths SaveDocFileAs wrote; null for a file it did not write.</summary>
        public class SaveDocFileAsBack
        {
            public string OriginalFileName;
            public string SignedFileName;
        }

        private readonly EloDocumentContainer container;
        private byte[] content;
        private byte[] signedContent;
        private string signedExtension;

        public string Version;

        /// <summary>The new document becomes part of the container.</summary>
        public EloDocument(EloDocumentContainer container)
        {
            this.container = container;
            container.Documents.Add(this);
        }

        public EloDocumentContainer Container
        {
            get { return container; }
        }

        public bool HasContent
        {
            get { return content != null || signedContent != null; }
        }

        /// <summary>
        /// Reads the file and the signed file (either may be null) into the document. With
        /// smazatSoubory the input files are deleted once read.
        /// </summary>
        public void InputDocFile(string fileName, string signedFileName, bool smazatSoubory)
        {
            if (!string.IsNullOrEmpty(fileName))
                content = File.ReadAllBytes(fileName);
            if (!string.IsNullOrEmpty(signedFileName))
            {
                signedContent = File.ReadAllBytes(signedFileName);
                signedExtension = Path.GetExtension(signedFileName);
            }
            container.DocSource = EloDocSource.File;
            if (smazatSoubory)
            {
                if (!string.IsNullOrEmpty(fileName)) File.Delete(fileName);
                if (!string.IsNullOrEmpty(signedFileName)) File.Delete(signedFileName);
            }
        }

        public SaveDocFileAsBack SaveDocFileAs(string destFileName)
        {
            return SaveDocFileAs(destFileName, UlozitDokumentEnum.Template);
        }

        /// <summary>
        /// Writes the original to destFileName and the signed file beside it, as
        /// "name.podepsany.ext" with the signed file's extension.
        /// </summary>
        public SaveDocFileAsBack SaveDocFileAs(string destFileName, UlozitDokumentEnum coUlozit)
        {
            SaveDocFileAsBack back = new SaveDocFileAsBack();
            if (content != null && coUlozit != UlozitDokumentEnum.Podepsany)
            {
                File.WriteAllBytes(destFileName, content);
                back.OriginalFileName = destFileName;
            }
            if (signedContent != null && coUlozit != UlozitDokumentEnum.Template)
            {
                back.SignedFileName = Path.ChangeExtension(destFileName, ".podepsany" + signedExtension);
                File.WriteAllBytes(back.SignedFileName, signedContent);
            }
            return back;
        }
    }
}
