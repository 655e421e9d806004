using System;
using System.Data.SqlClient;
using System.IO;
using CYVETO.Sys;
using CYVETO.Sys.Obj;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [CollectionDefinition("AvTrace settings", DisableParallelization = true)]
    public class AvTraceSettingsCollection
    {
    }

    /// <summary>
    /// Local mode comes from the shipped client.config; the server path reaches SqlConnection with the
    /// database named in server.config. Both change AvTrace's process-wide settings, so they run in one class.
    /// </summary>
    [Collection("AvTrace settings")]
    public class DataAccessTests
    {
        [Fact]
        public void ShippedConfigRunsWithoutDatabaseAndDataLayerRefuses()
        {
            Assert.True(AvTrace.BezimBezDatabaze);
            Exception ex = Assert.Throws<Exception>(() => new DBOService(false));
            Assert.Contains("není podporováno", ex.Message);
        }

        [Fact]
        public void ConnectUsesDatabaseFromServerConfigUpToSqlConnection()
        {
            using (new ServerModeConfig())
            {
                DBOService db = new DBOService(false);
                ArgumentException neznama = Assert.Throws<ArgumentException>(() => db.Connect(Guid.NewGuid().ToString(), "localhost,1", "JINA"));
                Assert.Contains("JINA", neznama.Message);
                string sid = Guid.NewGuid().ToString();
                Exception spojeni = Record.Exception(() => db.Connect(sid, "localhost,1", "CYVETO_TEST"));
                Assert.DoesNotContain(sid, ConnectionStack.GetSessionIds());
                Assert.False(ConnectionStack.IsInTransaction(sid));
                while (spojeni != null && !(spojeni is SqlException) && spojeni.InnerException != null)
                    spojeni = spojeni.InnerException;
                Assert.IsType<SqlException>(spojeni);
            }
        }

        /// <summary>A record whose server-side deletes only note the id they were given.</summary>
        private class Zaznam : CYVETO.CYVETOFramework.SmallHistoricObject
        {
            public readonly System.Collections.Generic.List<string> Smazano = new System.Collections.Generic.List<string>();
            public override void ServerDelete(string guid) { Smazano.Add(guid); }
            public override void ServerHardDelete(string guid) { Smazano.Add("hard " + guid); }
        }

        // On the client a loaded record asked to delete another id deletes that id, as the server path does.
        [Fact]
        public void ClientDeleteDeletesTheIdAskedFor()
        {
            Zaznam zaznam = new Zaznam { ID = "nacteny" };
            bool klient = CYVETO.CYVETOFramework.Session.IsClient;
            CYVETO.CYVETOFramework.Session.IsClient = true;
            try
            {
                zaznam.ClientDelete("jiny");
                zaznam.ClientHardDelete("treti");
            }
            finally
            {
                CYVETO.CYVETOFramework.Session.IsClient = klient;
            }
            Assert.Equal(new[] { "jiny", "hard treti" }, zaznam.Smazano);
        }
    }
}
