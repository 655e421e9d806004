using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Popis pole DBF souboru pro zapis (DBF_worker.VytvorSoubor): jmeno pole, sloupec tabulky, typ, delka, desetinna mista.
    /// </summary>
    [Serializable]
    public class FieldDescription
    {
        public string FieldName;
        public string DtColumnName;
        public char FieldType;
        public short FieldLen;
        public int Count;

        public FieldDescription(string fieldName, string dtColumnName, char fieldType, short fieldLen)
            : this(fieldName, dtColumnName, fieldType, fieldLen, 0)
        {
        }

        public FieldDescription(string fieldName, string dtColumnName, char fieldType, short fieldLen, int count)
        {
            FieldName = fieldName;
            DtColumnName = dtColumnName;
            FieldType = fieldType;
            FieldLen = fieldLen;
            Count = count;
        }
    }
}
