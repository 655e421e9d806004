namespace CYVETO.DMS
{
    /// <summary>How a document is to be added: which capture dialog opens.</summary>
    public enum EloDocumentAdderType
    {
        None,
        File,
        Scanner,
        Mail,
        Printer,
        ElektronickaFaktura
    }
}
