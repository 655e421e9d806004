namespace CYVETO.CYVETOFramework.ISDS
{
    /// <summary>
    /// Role souboru v datove zprave ISDS: hlavni dokument, priloha, podpis, metadata.
    /// </summary>
    public enum tFilesArrayDmFileDmFileMetaType
    {
        main,
        enclosure,
        signature,
        meta
    }
}
