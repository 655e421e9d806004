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
    // server knows no connection for this session (no SQL Server runs to log in), the error window names
    // ConnectionStack.GetConnectionInfo and no file is written. In local mode no one logs in, so nothing is saved.
    [Collection("AvTrace settings")]
    public class CacheNaDiskuTests
    {
        static System.Collections.Generic.IEnumerable<string> Texty(System.Windows.Forms.Control c)
        {
            yield return c.Text;
            foreach (System.Windows.Forms.Control x in c.Controls) foreach (string t in Texty(x)) yield return t;
        }

        [Fact]
        public void UlozeniCacheDojdeKVerziZDatabaze()
        {
            Session.Current.NastavSiNoveSessionID(new DBGuid(Guid.NewGuid()), "test");
            // the program start test closes its main window, which marks the closing (no error windows) for the rest of the run
            System.Reflection.FieldInfo zavirani = typeof(Enviroment).GetField("zaviraniAplikaceZahajeno", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object puvodne = zavirani.GetValue(null);
            zavirani.SetValue(null, DateTime.MaxValue);
            System.Collections.Generic.List<string> okna = new System.Collections.Generic.List<string>();
            Dialogy d = new Dialogy(f => { okna.Add(string.Join(";", Texty(f))); f.Close(); });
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
                for (int i = 0; i < 50 && okna.Count == 0; i++) { System.Windows.Forms.Application.DoEvents(); System.Threading.Thread.Sleep(100); }
                Assert.Contains(okna, o => o.Contains("ConnectionStack.GetConnectionInfo"));
                Assert.Empty(System.IO.Directory.GetFiles(Enviroment.GetAppPath(), "DataCache.cmp", System.IO.SearchOption.AllDirectories));
            }
            finally
            {
                d.Dispose();
                zavirani.SetValue(null, puvodne);
                AvCompConfigSingl.SetProperty(Session.Current.ID, Environment.MachineName, @"NastaveniAplikace\UkladatCacheNaDisk", "false");
                CiselnikCacheTabulky.SmazCache();
                Session.Current.NastavSiNoveSessionID(DBGuid.Null, "test");
            }
        }
    }
}
