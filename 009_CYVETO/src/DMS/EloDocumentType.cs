namespace CYVETO.DMS
{
    /// <summary>
    /// Kind of record a document container belongs to. Its name is part of the rights keys
    /// ("cDokumentDMS" + type + "_load"), its one-letter abbreviation is stored in cDokumentDMS.Typ.
    /// </summary>
    public enum EloDocumentType
    {
        Obecny,
        Priloha,
        Pisemnost,
        FakturaPrijata,
        FakturaVydana,
        BankovniVypis,
        Smlouva,
        Objednavka,
        Majetek
    }
}
