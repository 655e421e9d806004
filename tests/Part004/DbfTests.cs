/*
 * Writes a DataTable to a DBF file with DBF_worker_Proxy.VytvorSoubor and reads it back with
 * VratTabulkuZDBF. FieldDescription gives the layout, and text uses code page 852. The first test
 * runs under cs-CZ and checks Czech text, a decimal, a date and a null date, and that a directory
 * of ../.. is refused. The second checks that a number wider than its field leaves the following
 * field readable. Each test writes into its own directory under the app path's
 * AdresarKterySeNemaze folder and deletes it in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests.Part004
{
    /// <summary>
    /// Joins the collection that has parallelization disabled, so this class never runs alongside
    /// the other classes that change shared settings.
    /// </summary>
    [Collection("AvTrace settings")]
    public class DbfTests
    {
        [Fact]
        public void WrittenFileReadsBackWithItsCodePage()
        {
            // CurrentCulture belongs to the thread, so it is saved here and put back in finally
            // for the tests that run on this thread later.
            CultureInfo puvodni = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
            // The "N" format gives 32 hex digits without hyphens, so each run gets a fresh
            // directory name.
            string adresar = "dbf_" + Guid.NewGuid().ToString("N");
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("Nazev", typeof(string));
                dt.Columns.Add("R", typeof(decimal));
                dt.Columns.Add("Datzap", typeof(DateTime));
                dt.Rows.Add("Oprava mostu přes Úhlavu", 12.5m, new DateTime(2024, 3, 5));
                dt.Rows.Add("Škola", 7m, DBNull.Value);
                // The first argument is the DBF field name read back later, and the second is the
                // DataTable column. The standard dBASE types used are C, N and D. R is 20 wide
                // with 3 decimals, and a D field is 8 characters.
                List<FieldDescription> pole = new List<FieldDescription>
                {
                    new FieldDescription("NAZEV", "Nazev", 'C', 40),
                    new FieldDescription("R", "R", 'N', 20, 3),
                    new FieldDescription("DATZAP", "Datzap", 'D', 8),
                };
                Encoding kodovani = Encoding.GetEncoding(852);
                // The server file helper joins paths with a Windows separator; the target directory is made here.
                Directory.CreateDirectory(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze, adresar));
                DBF_worker_Proxy.VytvorSoubor(dt, "akce.dbf", adresar, pole, kodovani);

                string soubor = Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze, adresar, "akce.dbf");
                DataTable nacteno = DBF_worker_Proxy.VratTabulkuZDBF(soubor, true, null, false);
                Assert.Equal(2, nacteno.Rows.Count);
                Assert.Equal("Oprava mostu přes Úhlavu", nacteno.Rows[0]["NAZEV"]);
                Assert.Equal(12.5m, nacteno.Rows[0]["R"]);
                Assert.Equal(new DateTime(2024, 3, 5), nacteno.Rows[0]["DATZAP"]);
                // The row with DBNull for the date must read back as DBNull, not as a default
                // date.
                Assert.Equal(DBNull.Value, nacteno.Rows[1]["DATZAP"]);
                // A directory argument of ../.. must make the writer throw.
                Assert.ThrowsAny<Exception>(() => DBF_worker_Proxy.VytvorSoubor(dt, "x.dbf", "../..", pole, kodovani));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = puvodni;
                string cesta = Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze, adresar);
                if (Directory.Exists(cesta)) Directory.Delete(cesta, true);
                string windowsCesta = Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze;
                // On non-Windows systems, a path joined with a backslash becomes one oddly named
                // directory beside the app, so it is removed as well.
                if (Path.DirectorySeparatorChar != '\\' && Directory.Exists(windowsCesta)) Directory.Delete(windowsCesta, true);
            }
        }

        [Fact]
        public void NumberLongerThanItsFieldLeavesTheNextFieldsInPlace()
        {
            string adresar = "dbf_" + Guid.NewGuid().ToString("N");
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("R", typeof(decimal));
                dt.Columns.Add("Nazev", typeof(string));
                // 1234567 has 7 digits, more than the 4-character R field. 12 fits.
                dt.Rows.Add(1234567m, "Most");
                dt.Rows.Add(12m, "Škola");
                List<FieldDescription> pole = new List<FieldDescription>
                {
                    new FieldDescription("R", "R", 'N', 4),
                    new FieldDescription("NAZEV", "Nazev", 'C', 10),
                };
                Directory.CreateDirectory(Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze, adresar));
                DBF_worker_Proxy.VytvorSoubor(dt, "akce.dbf", adresar, pole, Encoding.GetEncoding(852));

                string soubor = Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze, adresar, "akce.dbf");
                DataTable nacteno = DBF_worker_Proxy.VratTabulkuZDBF(soubor, true, null, false);
                // Row 0's overlong number must not spill into NAZEV, so Most reads back whole and
                // row 1 stays aligned.
                Assert.Equal("Most", nacteno.Rows[0]["NAZEV"]);
                Assert.Equal(12m, nacteno.Rows[1]["R"]);
                Assert.Equal("Škola", nacteno.Rows[1]["NAZEV"]);
            }
            finally
            {
                string cesta = Path.Combine(Enviroment.GetAppPath(), Enviroment.AdresarKterySeNemaze, adresar);
                if (Directory.Exists(cesta)) Directory.Delete(cesta, true);
                string windowsCesta = Enviroment.GetAppPath() + "\\" + Enviroment.AdresarKterySeNemaze;
                if (Path.DirectorySeparatorChar != '\\' && Directory.Exists(windowsCesta)) Directory.Delete(windowsCesta, true);
            }
        }
    }
}
