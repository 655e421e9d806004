using System;
using System.Data.SqlClient;
using CYVETO.CYVETOFramework;
using CYVETO.DMS;
using CYVETO.Sys;
using CYVETO.Tests.Part004;
using Xunit;

namespace CYVETO.Tests.Part009
{
    [Collection("AvTrace settings")]
    public class DmsServerTests
    {
        [Fact]
        public void DocumentRecordSaveGoesThroughTheDataLayerToSqlServerFromConfig()
        {
            using (new ServerModeConfig())
            {
                CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetStateServerObject(new StateServer());
                PrimaryDocContainer cont = new PrimaryDocContainer(EloDocumentType.Pisemnost, "Písemnost 1");
                cDokumentDMS zaznam = new cDokumentDMS((DBGuid)(string)null);
                cont.PopulateRecord(zaznam);

                // AvTrace re-reads the shipped client.config when it sees the file touched; a call during which
                // that happened is made again.
                Exception ex = null;
                for (int pokus = 0; pokus < 3; pokus++)
                {
                    AvTrace.SetBezimBezDatabaze(false);
                    ex = Assert.ThrowsAny<Exception>(() => zaznam.ClientSave());
                    if (!AvTrace.BezimBezDatabaze) break;
                }
                int pool = 0, timeout = 0;
                SqlException sql = Assert.ThrowsAny<SqlException>(() => new SqlConnection(CYVETO.DBCore.DbSvr.ConfigOne.GetConnectionString("localhost,1", "CYVETO_TEST", ref pool, ref timeout, true)).Open());
                // the data layer passes the SqlClient error of the database named in server.config on
                Assert.StartsWith(sql.Message.Split('\n')[0].TrimEnd('\r'), ex.Message);
            }
        }
    }
}
