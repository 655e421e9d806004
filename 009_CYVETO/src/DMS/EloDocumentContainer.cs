using System;
using System.Collections.Generic;
using CYVETO.CYVETOFramework;

namespace CYVETO.DMS
{
    /// <summary>
    /// An object of the document server: its id, name, file name and the versions of the document
    /// in it. The id is given when the container is made, so a barcode label can name it before
    /// any content is checked in.
    /// </summary>
    [Serializable]
    public class EloDocumentContainer
    {
        private Guid id = Guid.NewGuid();
        private readonly List<EloDocument> documents = new List<EloDocument>();

        public string Name;
        public string Filename;
        public bool IsDeleted;
        public EloDocSource DocSource = EloDocSource.Printer;

        public DBGuid ID
        {
            get { return id.ToString(); }
        }

        public Guid Guid
        {
            get { return id; }
        }

        public List<EloDocument> Documents
        {
            get { return documents; }
        }

        /// <summary>The id as printed in the barcode of a label (32 hex digits).</summary>
        public string IdForBarCode
        {
            get { return id.ToString("N").ToUpperInvariant(); }
        }

        /// <summary>
        /// The version with the highest number that holds file data, or null when no version
        /// does (e.g. only a label was printed).
        /// </summary>
        public EloDocument GetActiveDocument()
        {
            EloDocument active = null;
            int activeVer = int.MinValue;
            for (int i = 0; i < documents.Count; i++)
            {
                EloDocument doc = documents[i];
                if (!doc.HasContent) continue;
                int ver;
                if (!Int32.TryParse(doc.Version, out ver)) ver = 0;
                if (active == null || ver >= activeVer)
                {
                    active = doc;
                    activeVer = ver;
                }
            }
            return active;
        }

        public void RemoveDocument(EloDocument doc)
        {
            documents.Remove(doc);
        }
    }
}
