using System;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace CYVETO.Sys.CYVETOWebProxy
{
    /// <summary>
    /// Klient webove sluzby aplikacniho serveru s jedinou operaci WebInvoke (CallProcedure.ByWSInvoke na serveru):
    /// typ, metoda, parametry serializovane do Base64, cislo pokusu a id akce; vysledek se vraci take v Base64.
    /// Adresa sluzby se bere z client.config (WebServicesUtils.VratAdresuWeServisu).
    /// </summary>
    [WebServiceBinding(Name = "CYVETOOneProxyServiceSoap", Namespace = "http://tempuri.org/")]
    public class CYVETOOneProxyService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/WebInvoke", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public string WebInvoke(string typ, string metoda, string[] parametry, int pokusCislo, string idAkce)
        {
            object[] vysledek = Invoke("WebInvoke", new object[] { typ, metoda, parametry, pokusCislo, idAkce });
            return (string)vysledek[0];
        }
    }
}
