/*
 * Follows a call from a server-class proxy to its server class: in process, the proxy and
 * CallProcedure.inner_Invoke give the same id, and a repeated attempt reuses a stored result; in
 * client mode, an unreachable application server ends in a WebException.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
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
            // Attempt 1 under a new action id returns the id; attempt 2 under the same action id
            // returns it even for a method that does not exist, so that value is the stored one.
            Assert.Equal(id, gateway.inner_Invoke(typeof(cServerGuid), "GetCurrentID", new object[0], 1, akce));
            Assert.Equal(id, gateway.inner_Invoke(typeof(cServerGuid), "NeexistujiciMetoda", new object[0], 2, akce));

            string jina = Guid.NewGuid().ToString();
            // This action id already has an entry in RetKolekce, so a call under it fails with
            // this message.
            RetKolekce.Instance[jina] = new object();
            Exception ex = Assert.Throws<Exception>(() => gateway.inner_Invoke(typeof(cServerGuid), "GetCurrentID", new object[0], 2, jina));
            Assert.Contains("nebylo možné uložit", ex.Message);
        }

        // A client whose application server doesn't answer, the user answering Yes to every retry question: the call
        // ends in the network error once the attempts run out, it never runs the server's work on the client.
        [Fact]
        public void ClientCallEndsInNetworkErrorWhenEveryRetryFails()
        {
            // With port 0 the system picks a free port; the listener stops at once, so nothing
            // answers there.
            TcpListener volny = TcpListener.Create(0);
            volny.Start();
            int port = ((IPEndPoint)volny.LocalEndpoint).Port;
            volny.Stop();
            Program.registrujSluzby();
            // Every 200 ms, presses Yes on each visible form, answering the retry questions.
            Timer odpovidac = new Timer { Interval = 200 };
            odpovidac.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                    f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes")?.PerformClick();
            };
            using (new AppServerClientConfig("http://localhost:" + port + "/CYVETOOneProxyService.asmx"))
            {
                // With no proxy, the request goes straight to localhost.
                WebRequest.DefaultWebProxy = null;
                odpovidac.Start();
                try
                {
                    Assert.Throws<WebException>(() => cServerGuid_Proxy.GetCurrentID());
                }
                finally
                {
                    odpovidac.Stop();
                }
            }
        }
    }
}
