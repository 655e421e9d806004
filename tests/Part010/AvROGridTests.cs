using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The read-only grid of agenda lists and look-up popups: the row found by its key must be the one shown after
    // sorting, and the selected rows must be the data rows the user sees.
    public class AvROGridTests
    {
        private static AvROGrid grid()
        {
            DataTable t = new DataTable();
            t.Columns.Add("id", typeof(string));
            t.Columns.Add("kod", typeof(string));
            t.Columns.Add("castka", typeof(decimal));
            t.Rows.Add("a", "B", 10m);
            t.Rows.Add("b", "C", 5m);
            t.Rows.Add("c", "A", 7m);
            AvROGrid g = new AvROGrid();
            g.IDIdentifier = "id";
            g.ColumnMapping(new[] { "kod", "castka" }, new[] { "Kód", "Částka" });
            g.SetDataTable(t);
            Form f = new Form();
            f.Controls.Add(g);
            f.CreateControl();
            g.CreateControl();
            return g;
        }

        [Fact]
        public void VyberPodleKliceDoSerazenehoSeznamu()
        {
            AvROGrid g = grid();
            g.SetSortOrder(new[] { "kod" }, new[] { ColumnSortOrder.Ascending });
            Assert.Equal("kod ASC", g.GetSort());
            int radek = g.SelectRows("id", "a");
            Assert.Equal(1, radek);
            Assert.Equal("a", g.CurrentDataRow["id"]);
            Assert.Equal(new[] { "a" }, g.GetOznacenaID());
            Assert.Equal(-1, g.SelectRows("id", "x"));
        }

        [Theory]
        [InlineData(SummaryType.Sum, "22.00")]
        [InlineData(SummaryType.Max, "10.00")]
        [InlineData(SummaryType.Count, "3")]
        public void SouhrnSloupce(SummaryType funkce, string ocekavano)
        {
            AvROGrid g = grid();
            g.SetAggregateColumns(new[] { "castka" }, new[] { funkce }, new[] { "castka" }, new[] { "" });
            Assert.Equal(ocekavano, g.GetSummaryItem()[0].Replace(",", ".").Replace("\u00a0", ""));
        }
    
        // Range pickers (středisko od-do) type partial numbers: "1" to "2" must cover 10..29 of a
        // four-digit list, and a name typed in part finds the code beside it.
        [Fact]
        public void RozsahCastecneZadanychCiselAHledaniPodleNazvu()
        {
            DataTable t = new DataTable();
            t.Columns.Add("cislo", typeof(string));
            t.Columns.Add("nazev", typeof(string));
            foreach (string c in new[] { "0999", "1000", "1500", "2999", "3000" }) t.Rows.Add(c, "Středisko " + c);
            AvROGrid g = new AvROGrid();
            g.SetDataTable(t);
            Form f = new Form();
            f.Controls.Add(g);
            f.CreateControl();
            g.IsMultiSelect = true;
            g.SelectRows("cislo", "1", "2", 1, 4);
            Assert.Equal(3, g.GetSelectedRowsCount());
            Assert.Equal("1500", g.FindRecord("nazev", "cislo", "středisko 15"));
            Assert.Null(g.FindRecord("nazev", "cislo", "sklad"));
        }
}
}
