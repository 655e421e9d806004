using System;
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
            Assert.Equal(id, gateway.inner_Invoke(typeof(cServerGuid), "GetCurrentID", new object[0], 1, akce));
            Assert.Equal(id, gateway.inner_Invoke(typeof(cServerGuid), "NeexistujiciMetoda", new object[0], 2, akce));

            string jina = Guid.NewGuid().ToString();
            RetKolekce.Instance[jina] = new object();
            Exception ex = Assert.Throws<Exception>(() => gateway.inner_Invoke(typeof(cServerGuid), "GetCurrentID", new object[0], 2, jina));
            Assert.Contains("nebylo možné uložit", ex.Message);
        }
    }
}
