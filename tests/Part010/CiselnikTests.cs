using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Custom;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The country look-up: the code typed in the box selects the row with that code and shows its name beside it;
    // the rows are kept in the code-list cache, so the next look-up of the same list takes them from there.
    [Collection("AvTrace settings")]
    public class CiselnikTests
    {
        [Fact]
        public void KodVybereStatAZustaneVCache()
        {
            DataTable t = new DataTable("cCiselnikStat");
            t.Columns.Add("id"); t.Columns.Add("kodStatu"); t.Columns.Add("stat");
            string cz = Guid.NewGuid().ToString(), sk = Guid.NewGuid().ToString();
            t.Rows.Add(cz, "CZ", "Česko");
            t.Rows.Add(sk, "SK", "Slovensko");
            CiselnikStat c = new CiselnikStat();
            // as loaded from the server (local mode gives an empty list, and the cache keeps what it holds)
            CiselnikCacheTabulky.SmazCache();
            c.LoadSeznam(t);
            c.SetCacheNew(t);
            string zmena = null;
            c.AfterKeyChangeEvent += (s, k) => zmena = k;
            Dialogy.Pole<TextBox>(c, "txtDisplay").Text = "sk";
            // leaving the box
            c.GetType().BaseType.GetMethod("txtDisplay_Leave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(c, new object[] { null, EventArgs.Empty });
            Assert.Equal(sk, c.Key);
            Assert.Equal(sk, zmena);
            Assert.Equal("Slovensko", c.DisplayDetail);

            CiselnikStat dalsi = new CiselnikStat();
            Assert.Equal(2, dalsi.Data.Rows.Count);
            CiselnikCacheTabulky.SmazCache();
        }

        // The report-sums look-up takes its rows from the code-list cache like the others.
        [Fact]
        public void SestavySeznamSouctyZCache()
        {
            DataTable t = new DataTable("cCiselnikSestavySeznamSoucty");
            t.Columns.Add("id"); t.Columns.Add("text");
            t.Rows.Add("a", "Součty podle středisek");
            CiselnikSestavySeznamSoucty c = new CiselnikSestavySeznamSoucty();
            CiselnikCacheTabulky.SmazCache();
            c.LoadSeznam(t);
            c.SetCacheNew(t);
            Assert.Equal(1, new CiselnikSestavySeznamSoucty().Data.Rows.Count);
            CiselnikCacheTabulky.SmazCache();
        }

        // The account look-up: an account the form excludes is no longer offered, the others stay.
        [Fact]
        public void VynechanyUcetSeNenabizi()
        {
            DataTable t = new DataTable("cCiselnikUcetAnal");
            t.Columns.Add("id"); t.Columns.Add("cisloUctu"); t.Columns.Add("nazevUctu");
            t.Rows.Add("a", "211000", "Pokladna");
            t.Rows.Add("b", "221000", "Bankovní účty");
            CiselnikUcetAnal c = new CiselnikUcetAnal();
            c.LoadSeznam(t);
            c.VynechUcty(new[] { "a" });
            Assert.Equal("b", Assert.Single(c.CurrentDataView.Cast<DataRowView>())["id"]);
        }
    }
}
