namespace CYVETO.CYVETOFramework.Security
{
    /// <summary>
    /// Format podepsanych dat (SignedData).
    /// </summary>
    public enum SignedDataFormat
    {
        Other = 0,
        PDF = 1,
        PdfData = 2,
        Rtf = 3,
        Word = 4,
        Tif = 5,
        SIGNATURE = 6
    }
}
