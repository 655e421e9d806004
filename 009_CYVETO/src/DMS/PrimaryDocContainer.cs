/*
 * Container for a record's main document; the parameterless form makes a general (Obecny)
 * container with no entity name, the other sets both.
 */
using System;

namespace CYVETO.DMS
{
    /// <summary>Container of the main document of a record.</summary>
    [Serializable]
    public class PrimaryDocContainer : BaseDocContainer
    {
        public PrimaryDocContainer()
            : this(EloDocumentType.Obecny, null)
        {
        }

        public PrimaryDocContainer(EloDocumentType documentType, string entityName)
            : base(documentType)
        {
            EntityName = entityName;
        }
    }
}
