/*
 * Exposes one singleton server method that clears all tables of the state server through its
 * proxy.
 */
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.Sys
{
    [ServerSideAttribute(ServerMode.Singleton)]
    class StateServerSingle : cBaseForSingl
    {
        [MethodSingl]
        public void VymazStateServer()
        {
            innerStateServerSingl_Proxy.DeletAllTables();
        }

    }
}
