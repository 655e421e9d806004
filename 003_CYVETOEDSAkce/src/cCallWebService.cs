/*
 * Thin wrapper over the FormSync web service: each call builds a fresh client through DejKlienta
 * and forwards to the matching service method, appending the measured response time for the
 * connection test and the status query.
 */
using System;
using System.Web.Services.Protocols;
using System.Net;
using EDSWebForm = CYVETO.EDS.Base.EDSWebForm;

namespace CYVETO.EDS.Akce
{
    class cCallWebService
    {
        public string TestSpojeni()
        {
            string test = "Spojení";

            EDSWebForm.FormSync webService = DejKlienta();
            DateTime time = DateTime.Now;

            // The service call runs before DateTime.Now is read again, so the reported seconds
            // include the whole round trip.
            return webService.TestSpojeni(test) + " Odezva v čase " + (DateTime.Now - time).TotalSeconds + " vteřin.";
        }
         
        public string DejStav(string ID)
        {
            EDSWebForm.FormSync webService = DejKlienta();
            DateTime time = DateTime.Now;

            // Two line breaks separate the service's status text from the timing line.
            return webService.DejStav(ID) + "\n\r" +
                "\n\r" +
                "Odezva v čase " + (DateTime.Now - time).TotalSeconds + " vteřin.";

        }

        /// <summary>
        /// The project ID is sent in its string form; the other arguments are passed through
        /// unchanged.
        /// </summary>
        public string UlozData(CYVETO.CYVETOFramework.DBGuid eProjekt_ID, cProjekt projekt, cProjektUcastnik ucastnik,
            System.Data.DataTable investTable, System.Data.DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN,
            System.Data.DataTable harmonogramTable, System.Data.DataTable parametryTable, System.Data.DataTable cileTable, System.Data.DataTable indikatoryTable, System.Data.DataTable poznamkyTable)
        {

            EDSWebForm.FormSync webService = DejKlienta();
            DateTime time = DateTime.Now;

            return webService.UlozData(eProjekt_ID.ToString(), projekt, ucastnik, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable);
        }
        string user = "";
        string password = null;
        string proxy = null;
        /// <summary>
        /// -1 is the web client's value for no time limit.
        /// </summary>
        int timeout = -1;
        
        public EDSWebForm.FormSync DejKlienta()
        {
            // With user empty and proxy null as set, the client keeps its default credentials and
            // proxy.
            EDSWebForm.FormSync webService = new EDSWebForm.FormSync();

            if (!String.IsNullOrEmpty(user))
            {
                NetworkCredential netCred = new NetworkCredential(user, password);
                webService.Credentials = netCred;
            }

            if (!String.IsNullOrEmpty(proxy))
            {
                WebProxy wp = new WebProxy(proxy);
                webService.Proxy = wp;
            }

            webService.Timeout = timeout;

            return webService;

        }
        

    }
}
