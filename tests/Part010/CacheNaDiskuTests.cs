using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Custom;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The code-list cache on disk, as the main window saves it on closing: with the computer's setting
    // NastaveniAplikace\UkladatCacheNaDisk = true the cache folder is named from the session and the application
    // version, which is read from the database (VersionInfo.Aplikace) through the session's connection; the state
    // server knows no connection for this session (no SQL Server runs to log in), so no file is written (run alone,
    // the error window names ConnectionStack.GetConnectionInfo). In local mode no one logs in, so nothing is saved.
    [Collection("AvTrace settings")]
    public class CacheNaDiskuTests
    {
        [Fact]
        public void UlozeniCacheDojdeKVerziZDatabaze()
        {
            Session.Current.NastavSiNoveSessionID(new DBGuid(Guid.NewGuid()), "test");
            Dialogy d = new Dialogy(f => f.Close());
            try
            {
                AvCompConfigSingl.SetProperty(Session.Current.ID, Environment.MachineName, @"NastaveniAplikace\UkladatCacheNaDisk", "true");
                Assert.True(CiselnikCacheTabulky.UkladatCacheNaDisk(Session.Current.ID));
                DataTable t = new DataTable("cCiselnikStat");
                t.Columns.Add("id"); t.Columns.Add("kodStatu");
                t.Rows.Add(Guid.NewGuid().ToString(), "CZ");
                CiselnikCacheTabulky.UlozDoCache("cCiselnikStat", "", t, null, null);
                using (new Part004.ServerModeConfig())
                {
                    CYVETO.Client.Program.registrujSluzby();
                    // closing the program
                    CiselnikCacheTabulky.UlozCacheNaDisk();
                }
                Assert.Empty(System.IO.Directory.GetFiles(Enviroment.GetAppPath(), "DataCache.cmp", System.IO.SearchOption.AllDirectories));
            }
            finally
            {
                d.Dispose();
                AvCompConfigSingl.SetProperty(Session.Current.ID, Environment.MachineName, @"NastaveniAplikace\UkladatCacheNaDisk", "false");
                CiselnikCacheTabulky.SmazCache();
                Session.Current.NastavSiNoveSessionID(DBGuid.Null, "test");
            }
        }
    }
}
