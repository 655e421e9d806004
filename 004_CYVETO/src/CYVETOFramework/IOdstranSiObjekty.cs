namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Objekt, ktery pri zavreni agendy uvolni sve podrizene objekty.
    /// </summary>
    public interface IOdstranSiObjekty
    {
        void OdstranSiObjekty();
    }
}
