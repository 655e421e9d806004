/*
 * Exposes three server-side calls: a list of objects against a last known checksum, a change of
 * every version and a change of one object's version. Each passes straight to the
 * CiselnikCacheCislaVerziServer singleton.
 */
using CYVETO.CYVETOFramework.Attribute;
using System.Data;

namespace CYVETO.CYVETOFramework
{
    [ServerSide(ServerMode.ServerExecution)]
    class CiselnikCacheCislaVerzi : cBaseForSingl
    {
        [MethodSinglAttribute]
        public DataTable GetSeznamObjektu(int posledniKontrolniSoucet)
        {
            return CiselnikCacheCislaVerziServer.Instance.GetSeznamObjektu(posledniKontrolniSoucet);
        }

        [MethodSinglAttribute]
        public void ZmenVsechnyVerze()
        {
            CiselnikCacheCislaVerziServer.Instance.ZmenVsechnyVerze();
        }

        [MethodSinglAttribute]
        public void ZmenVerzi(string objektID)
        {
            CiselnikCacheCislaVerziServer.Instance.ZmenVerzi(objektID);
        }
    }
}
