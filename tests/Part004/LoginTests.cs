using System;
using System.Data.SqlClient;
using System.IO;
using CYVETO.CYVETOFramework.Security;
using CYVETO.Rights;
using CYVETO.Sys;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class LoginTests
    {
        [Fact]
        public void LoginSaveGoesThroughGatewayAndDataLayerToSqlServerFromConfig()
        {
            using (new ServerModeConfig())
            {
                CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetStateServerObject(new StateServer());
                Cipher c = new Cipher();
                cLogin login = new cLogin();
                login.Login = c.Encrypt("jnovak");
                login.Heslo = c.Encrypt(new Password("tajne").Hash.ToString());
                login.Trusted = false;
                login.DbServerName = "localhost,1";
                login.DbName = "CYVETO_TEST";

                // The state server (asked for the session's connection) re-throws what it meets as a plain Exception
                // with that message: it is the SqlClient error of the database named in server.config.
                // AvTrace re-reads the shipped client.config (local mode) when it sees the file touched; a call
                // during which that happened is made again.
                Exception ex = null;
                for (int pokus = 0; pokus < 3; pokus++)
                {
                    AvTrace.SetBezimBezDatabaze(false);
                    ex = Assert.ThrowsAny<Exception>(() => login.ClientSave());
                    if (!AvTrace.BezimBezDatabaze) break;
                }
                int pool = 0, timeout = 0;
                SqlException sql = Assert.ThrowsAny<SqlException>(() => new SqlConnection(CYVETO.DBCore.DbSvr.ConfigOne.GetConnectionString("localhost,1", "CYVETO_TEST", ref pool, ref timeout, true)).Open());
                Assert.StartsWith(sql.Message, ex.Message);
            }
        }
    }
}
