using System;
using System.Net;
using System.Xml;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;

namespace CYVETO.Tests.Part004
{
    /// <summary>
    /// Client-server mode for one test: the client calls its application server's web service at the given address
    /// (also again after each reload of client.config by the config watcher); the machine's proxy setting is the test's
    /// to set. Dispose brings back local mode, the shipped settings and the proxy setting.
    /// </summary>
    internal sealed class AppServerClientConfig : IDisposable
    {
        private readonly string dodany = CYVETOAplication.ClientConfigCache;
        private readonly bool klient = Session.IsClient, zakazano = AvTrace.ZakazatRemoting;
        private readonly IWebProxy puvodniProxy = WebRequest.DefaultWebProxy;
        private readonly XmlDocument config = new XmlDocument();

        public AppServerClientConfig(string adresaSluzby)
        {
            config.LoadXml("<configuration><misc onlyOneProxyWS=\"true\" bezimBezDatabaze=\"false\" /><appSettings>" +
                "<add key=\"CYVETO.Sys.CYVETOWebProxy.CYVETOOneProxyService\" value=\"" + adresaSluzby + "\" /></appSettings></configuration>");
            AvTrace.ZmenaConfigEvent += nastav;
            nastav(null, null);
            Session.IsClient = true;
            AvTrace.ZakazatRemoting = false;
        }

        private void nastav(object sender, EventArgs e)
        {
            AvTrace.NactiConfigZXML(config);
            CYVETOAplication.ClientConfigCache = config.OuterXml;
        }

        public void Dispose()
        {
            AvTrace.ZmenaConfigEvent -= nastav;
            WebRequest.DefaultWebProxy = puvodniProxy;
            Session.IsClient = klient;
            AvTrace.ZakazatRemoting = zakazano;
            CYVETOAplication.ClientConfigCache = dodany;
            XmlDocument puvodni = new XmlDocument();
            puvodni.LoadXml(dodany);
            AvTrace.NactiConfigZXML(puvodni);
        }
    }
}
