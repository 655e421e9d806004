/*
 * Starts a one-shot local HTTP listener that answers with a chosen status and an optional
 * Proxy-Authenticate header, and captures the WebException a plain request gets. The test then
 * checks that NetKredence.JeToChyba407 accepts only a 407 carrying that header, even when it is
 * wrapped as an inner exception.
 */
using System;
using System.Net;
using System.Threading;
using CYVETO.Client;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // A remote call answered by the HTTP proxy with 407 and Proxy-Authenticate is what makes the client ask for the
    // proxy's credentials; any other failure is not.
    public class ProxyTests
    {
        private static WebException odpoved(int kod, bool autentizace)
        {
            HttpListener l = new HttpListener();
            int port = new Random().Next(20000, 60000);
            l.Prefixes.Add("http://localhost:" + port + "/");
            l.Start();
            Thread t = new Thread(() =>
            {
                HttpListenerContext c = l.GetContext();
                c.Response.StatusCode = kod;
                if (autentizace) c.Response.AddHeader("Proxy-Authenticate", "Basic realm=\"proxy\"");
                c.Response.Close();
            });
            t.Start();
            try
            {
                // GetResponse throws a WebException for the 407 and 500 answers, and Assert.Throws
                // hands that exception back to the caller.
                return Assert.Throws<WebException>(() => WebRequest.Create("http://localhost:" + port + "/").GetResponse());
            }
            finally
            {
                // Waits up to five seconds for the listener thread to finish answering before the
                // listener is stopped.
                t.Join(5000);
                l.Stop();
            }
        }

        [Fact]
        public void Chyba407ChceKredenceProProxy()
        {
            Assert.True(NetKredence.JeToChyba407(new Exception("remoting", odpoved(407, true))));
            Assert.False(NetKredence.JeToChyba407(odpoved(407, false)));
            Assert.False(NetKredence.JeToChyba407(odpoved(500, true)));
        }
    }
}
