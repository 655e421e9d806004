using System.Data;
using CYVETO.WinControls.Agendy;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The organisation-structure picker reloads from the table it already holds: the list must honour the
    // data source's Where, and loading one key must return just that row, without touching the held table.
    public class DataProSeznamFromDataTableTests
    {
        [Fact]
        public void NacteniZDrzeneTabulky()
        {
            DataTable t = new DataTable();
            t.Columns.Add("id", typeof(string));
            t.Columns.Add("nazev", typeof(string));
            t.Rows.Add("u1", "Ředitelství");
            t.Rows.Add("u2", "Odbor");
            DataProSeznamFromDataTable zdroj = new DataProSeznamFromDataTable();
            zdroj.SetDataTable(t);

            zdroj.Where = "nazev = 'Odbor'";
            DataTable filtr = zdroj.LoadTable();
            Assert.Single(filtr.Rows);
            Assert.Equal("u2", filtr.Rows[0]["id"]);

            DataTable jeden = zdroj.LoadTable("u1");
            Assert.Single(jeden.Rows);
            Assert.Equal("Ředitelství", jeden.Rows[0]["nazev"]);
            Assert.Equal(2, t.Rows.Count);
        }
    }
}
