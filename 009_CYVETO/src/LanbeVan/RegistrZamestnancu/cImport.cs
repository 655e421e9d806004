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

        /// <summary>The same imports started by the server scheduler (cSchedulerSingl), which runs without a session.</summary>
        public void SpustAutomatickeImporty()
        {
            SpustAutomatickeImporty(DBGuid.Null);
        }
    }
}
