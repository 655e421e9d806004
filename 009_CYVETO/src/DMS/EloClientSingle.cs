using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CYVETO.CYVETOFramework;
using ELO.IX;

namespace CYVETO.DMS
{
    /// <summary>
    /// Server service of the document server: logs in to the IndexServer with the DMS parameters
    /// of module "EL" (ELOUrl, ELOAdminUsername, ELOAdminPassword) and checks containers in and out.
    /// </summary>
    public class EloClientSingle : cBaseForSingl
    {
        private static string Parametr(DBGuid sessionId, string key)
        {
            cParametr par = new cParametr(sessionId);
            par.Modul = "EL";
            par.Organizace = "OO";
            par.ServerLoad(key);
            return par.Hodnota.ToString();
        }

        private static IXConnection Connect(DBGuid sessionId)
        {
            return new IXConnection(Parametr(sessionId, "ELOUrl"), Parametr(sessionId, "ELOAdminUsername"),
                EloLoginProfiles.Decrypt(Parametr(sessionId, "ELOAdminPassword")));
        }

        /// <summary>The container stored under the id, or null when the server has none.</summary>
        public EloDocumentContainer GetDocumentById(DBGuid sessionId, DBGuid dmsId)
        {
            if (dmsId.IsNull)
                return null;
            using (IXConnection conn = Connect(sessionId))
            {
                byte[] data = conn.Checkout((Guid)dmsId);
                if (data == null)
                    return null;
                using (MemoryStream ms = new MemoryStream(data))
                    return (EloDocumentContainer)new BinaryFormatter().Deserialize(ms);
            }
        }

        /// <summary>Stores the container (its name, delete flag and all versions) and returns it.</summary>
        public EloDocumentContainer CheckInDocument(DBGuid sessionId, EloDocumentContainer container)
        {
            using (IXConnection conn = Connect(sessionId))
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, container);
                conn.Checkin(container.Guid, ms.ToArray());
            }
            return container;
        }

        public bool IsConnected(string sessionId)
        {
            using (IXConnection conn = Connect(sessionId))
                return conn.IsAlive;
        }
    }
}
