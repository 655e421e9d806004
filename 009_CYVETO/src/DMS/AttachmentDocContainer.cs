using System;

namespace CYVETO.DMS
{
    /// <summary>Container of a supplementary document, linked to the main document's record.</summary>
    [Serializable]
    public class AttachmentDocContainer : BaseDocContainer
    {
        public AttachmentDocContainer()
            : base(EloDocumentType.Priloha)
        {
        }
    }
}
