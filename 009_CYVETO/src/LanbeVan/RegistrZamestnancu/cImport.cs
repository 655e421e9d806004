using CYVETO.CYVETOFramework;

namespace CYVETO.LanbeVan.RegistrZamestnancu
{
    /// <summary>Server service of the employee register imports.</summary>
    public class cImport : cBaseForSingl
    {
        /// <summary>Runs the imports of the employee register that are set to run automatically.</summary>
        public void SpustAutomatickeImporty(DBGuid sessionId)
        {
            cBaseDataCommunication.VratTabulkuZSQL("cImport_AutomatickeImporty", sessionId);
        }
    }
}
