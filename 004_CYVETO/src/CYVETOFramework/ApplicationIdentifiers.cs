/*
 * Static helpers that test which application the running CYVETOAplication instance identifies as.
 * The private constructor prevents creating instances.
 */
namespace CYVETO.CYVETOFramework
{
    public class ApplicationIdentifiers
    {
        private ApplicationIdentifiers()
        {
        }

        public static bool IsPeltaVan()
        {
            bool bReturn = false;
            if (CYVETO.Prizpusobeni.CYVETOAplication.Instance.ApplicationIdentifier == CYVETO.Prizpusobeni.CYVETOAplication.ApplicationIdentifierEnum.PeltaVan)
                bReturn = true;
            return bReturn;
        }
    }
}
