namespace CYVETO.DMS
{
    /// <summary>
    /// Where the content of a container comes from. A Local container stays on the client and is
    /// not checked in to the document server.
    /// </summary>
    public enum EloDocSource
    {
        Local,
        File,
        Mail,
        Printer
    }
}
