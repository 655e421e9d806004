namespace CYVETO.DMS
{
    /// <summary>
    /// What a capture dialog works on: the main container and record, and once the main document
    /// is done (primaryContainerDone), the supplementary container and record being edited
    /// (both null for a new one). primaryEntity is the business record the main document is
    /// linked to on its first save.
    /// </summary>
    public class EloDocFrmParametr
    {
        public PrimaryDocContainer primaryContainer;
        public cDokumentDMS primaryRecord;
        public bool primaryContainerDone;
        public BaseDocContainer activeContainer;
        public cDokumentDMS activeRecord;
        public IObjectDMS primaryEntity;

        /// <summary>Parameters for a new main document in the given (or a new) container.</summary>
        public static EloDocFrmParametr CreatePrimary(PrimaryDocContainer container)
        {
            EloDocFrmParametr param = new EloDocFrmParametr();
            param.primaryContainer = container != null ? container : new PrimaryDocContainer();
            return param;
        }
    }
}
