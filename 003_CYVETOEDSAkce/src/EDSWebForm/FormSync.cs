/*
 * SOAP client proxy for the form service. Each public method packs its arguments into an object
 * array and calls Invoke with the operation name, then casts the first returned value to string.
 * The endpoint comes from the EDSWebFormUrl app setting when the proxy is constructed.
 */
using System.Configuration;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace CYVETO.EDS.Base.EDSWebForm
{
    /// <summary>
    /// Klient SOAP služby formulářů EDS (synchronizace s centrálním serverem): test spojení,
    /// stav projektu a uložení dat projektu. Adresu služby bere z nastavení "EDSWebFormUrl"
    /// v konfiguraci klienta.
    /// </summary>
    [WebServiceBinding(Name = "FormSyncSoap", Namespace = Ns)]
    public class FormSync : SoapHttpClientProtocol
    {
        /// <summary>
        /// One namespace serves the binding, the SOAP action URIs and the request and response
        /// elements, so changing it changes all three at once and it must match the service.
        /// </summary>
        private const string Ns = "urn:EDSWebForm";

        public FormSync()
        {
            Url = ConfigurationManager.AppSettings["EDSWebFormUrl"];
        }

        [SoapDocumentMethod(Ns + "/TestSpojeni", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string TestSpojeni(string test)
        {
            return (string)Invoke("TestSpojeni", new object[] { test })[0];
        }

        [SoapDocumentMethod(Ns + "/DejStav", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string DejStav(string ID)
        {
            return (string)Invoke("DejStav", new object[] { ID })[0];
        }

        [SoapDocumentMethod(Ns + "/UlozData", RequestNamespace = Ns, ResponseNamespace = Ns)]
        public string UlozData(string eProjekt_ID, object projekt, object ucastnik,
            DataTable investTable, DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN,
            DataTable harmonogramTable, DataTable parametryTable, DataTable cileTable, DataTable indikatoryTable, DataTable poznamkyTable)
        {
            // The array order must follow this method's parameter list, because Invoke serializes
            // the values by position against that signature; reordering either side alone would
            // send values under the wrong element names.
            return (string)Invoke("UlozData", new object[] { eProjekt_ID, projekt, ucastnik, investTable, neinvestTable,
                ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable })[0];
        }
    }
}
