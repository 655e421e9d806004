using System;
using System.Web.Services.Protocols;
using System.IO;
using System.Xml;
using CYVETO.Prizpusobeni;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Summary description for WebServicesUtils.
	/// </summary>
	public sealed class WebServicesUtils
	{
        /// <summary>
        /// Static helpers only; no instances.
        /// </summary>
        private WebServicesUtils()
        {

        }

        /// <summary>
        /// Vrati adresu WS urcenou v klientskem configu (appSettings, klic je plne jmeno typu WS).
        /// Kdyz adresa neni v klientskem configu nastavena, 
        /// vrati adresu, kterou ma nastavenu samotna WS.
        /// </summary>
        /// <param name="servis"></param>
        /// <returns></returns>
        public static String VratAdresuWeServisu(SoapHttpClientProtocol servis)
        {
            String url = null;

            Type type = servis.GetType();
            string altName = type.FullName; //"CYVETO.Servis.WSCoreSystem";

            // client.config is resolved against the current working directory. Cached config text,
            // when present, wins over the file.
            if (File.Exists("client.config") || !string.IsNullOrEmpty(CYVETOAplication.ClientConfigCache))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                if (string.IsNullOrEmpty(CYVETOAplication.ClientConfigCache))
                    doc.Load("client.config");
                else
                    doc.InnerXml = CYVETOAplication.ClientConfigCache;

                // Only the first appSettings element is searched, and the first add whose key
                // equals the service type's full name wins.
                XmlNodeList nl = doc.GetElementsByTagName("appSettings");
                if (nl.Count > 0 && nl[0].HasChildNodes)
                {
                    foreach (XmlNode currentNode in nl[0].ChildNodes)
                    {
                        if (currentNode.Name == "add")
                        {
                            // Every add element must carry key and value attributes; a missing one
                            // throws NullReferenceException.
                            if (currentNode.Attributes["key"].Value == altName)
                            {
                                url = currentNode.Attributes["value"].Value;
                                break;
                            }
                        }
                    }
                }
            }

            // With no config entry, the URL already set on the proxy is kept.
            if (url == null)
                url = servis.Url;

            return url;
        }
    }
}
