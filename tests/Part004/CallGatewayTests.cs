using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class CallGatewayTests
    {
        [Fact]
        public void ProxyReachesServerClassInProcessAndRetryGetsStoredResult()
        {
            string id = cServerGuid_Proxy.GetCurrentID();
            Assert.True(Guid.TryParse(id, out _));
            Assert.Equal(id, cServerGuid_Proxy.GetCurrentID());

            string akce = Guid.NewGuid().ToString();
            CallProcedure gateway = new CallProcedure();
            Assert.Equal(id, gateway.inner_Invoke(typeof(cServerGuid), "GetCurrentID", new object[0], 1, akce));
            Assert.Equal(id, gateway.inner_Invoke(typeof(cServerGuid), "NeexistujiciMetoda", new object[0], 2, akce));

            string jina = Guid.NewGuid().ToString();
            RetKolekce.Instance[jina] = new object();
            Exception ex = Assert.Throws<Exception>(() => gateway.inner_Invoke(typeof(cServerGuid), "GetCurrentID", new object[0], 2, jina));
            Assert.Contains("nebylo možné uložit", ex.Message);
        }

        // A client whose application server doesn't answer, the user answering Yes to every retry question: the call
        // ends in the network error once the attempts run out, it never runs the server's work on the client.
        [Fact]
        public void ClientCallEndsInNetworkErrorWhenEveryRetryFails()
        {
            TcpListener volny = TcpListener.Create(0);
            volny.Start();
            int port = ((IPEndPoint)volny.LocalEndpoint).Port;
            volny.Stop();
            string dodany = CYVETOAplication.ClientConfigCache;
            XmlDocument config = new XmlDocument();
            config.LoadXml("<configuration><misc onlyOneProxyWS=\"true\" bezimBezDatabaze=\"false\" /><appSettings>" +
                "<add key=\"CYVETO.Sys.CYVETOWebProxy.CYVETOOneProxyService\" value=\"http://localhost:" + port + "/CYVETOOneProxyService.asmx\" /></appSettings></configuration>");
            bool klient = Session.IsClient, zakazano = AvTrace.ZakazatRemoting;
            IWebProxy puvodniProxy = WebRequest.DefaultWebProxy;
            Program.registrujSluzby();
            Timer odpovidac = new Timer { Interval = 200 };
            odpovidac.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                    f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes")?.PerformClick();
            };
            try
            {
                AvTrace.NactiConfigZXML(config);
                CYVETOAplication.ClientConfigCache = config.OuterXml;
                Session.IsClient = true;
                AvTrace.ZakazatRemoting = false;
                WebRequest.DefaultWebProxy = null;
                odpovidac.Start();
                Assert.Throws<WebException>(() => cServerGuid_Proxy.GetCurrentID());
            }
            finally
            {
                odpovidac.Stop();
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
}
