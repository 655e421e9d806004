/*
 * Starts the automatic imports on a separate thread named "Import RZ", passing the current session
 * ID, so the caller does not wait for them.
 */
using CYVETO.CYVETOFramework;
using System.Threading;

namespace CYVETO.LanbeVan.RegistrZamestnancu
{
    public class UtilityProRegistrZamestnancu
    {
        public static void SpusteniAutomatickehoImportu() {
            // IsBackground is not set, so this stays a foreground thread and keeps the process
            // running until the import returns.
            Thread startThread = new Thread(SpustImport);
            startThread.Name = "Import RZ";
            startThread.Start();
        }
        private static void SpustImport() {
            try {
                // The empty catch discards any exception from the import, so nothing is reported.
                CYVETO.LanbeVan.RegistrZamestnancu.cImport_Proxy.SpustAutomatickeImporty(Session.Current.ID);                
            }
            catch { }
        }
    }
}
