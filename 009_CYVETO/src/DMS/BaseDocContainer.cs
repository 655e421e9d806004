using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.DMS
{
    /// <summary>
    /// Container of a document of a business record: its type, the record it is filed for and the
    /// folders (enlistments) it is filed under in the document server.
    /// </summary>
    [Serializable]
    public abstract class BaseDocContainer : EloDocumentContainer
    {
        private static readonly string[,] typy =
        {
            // type abbreviation, nominative, genitive
            { "D", "dokument", "dokumentu" },
            { "A", "doplňující dokument", "doplňujícího dokumentu" },
            { "P", "písemnost", "písemnosti" },
            { "F", "přijatá faktura", "přijaté faktury" },
            { "V", "vydaná faktura", "vydané faktury" },
            { "B", "bankovní výpis", "bankovního výpisu" },
            { "S", "smlouva", "smlouvy" },
            { "O", "objednávka", "objednávky" },
            { "M", "majetek", "majetku" },
        };

        public EloDocumentType DocumentType;
        public string EntityName;
        public string CYVETOAppName;
        public string BasicEnlistment;
        public string AdditionalEnlistment;

        protected BaseDocContainer(EloDocumentType documentType)
        {
            DocumentType = documentType;
        }

        /// <summary>Writes the container's id, name, type and delete flag into the record.</summary>
        public void PopulateRecord(cDokumentDMS record)
        {
            record.DmsID = ID;
            record.Jmeno = Name;
            record.Typ = DocumentTypeAsAbbrev(DocumentType);
            record.Deleted = IsDeleted ? "A" : "N";
        }

        public static string DocumentTypeAsAbbrev(EloDocumentType type)
        {
            return typy[(int)type, 0];
        }

        /// <summary>The type of an abbreviation stored in cDokumentDMS.Typ; an unknown one throws.</summary>
        public static EloDocumentType AbbrevAsDocumentType(string abbrev)
        {
            for (int i = 0; i < typy.GetLength(0); i++)
                if (typy[i, 0] == abbrev)
                    return (EloDocumentType)i;
            throw new ArgumentException("Neznámý typ dokumentu '" + abbrev + "'");
        }

        public static string DocumentTypeAsString(EloDocumentType type)
        {
            return typy[(int)type, 1];
        }

        public static string DocumentTypeAsStringGenitive(EloDocumentType type)
        {
            return typy[(int)type, 2];
        }
    }
}
