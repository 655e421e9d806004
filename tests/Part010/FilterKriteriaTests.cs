using System;
using System.Data;
using CYVETO.WinControls.Filter;
using Xunit;

namespace CYVETO.Tests.Part010
{
    [Collection("AvTrace settings")]
    public class FilterKriteriaTests
    {
        [Fact]
        public void ImplicitSavedSelectionIsReadBackForTheListWithItsSubListConditions()
        {
            // A fresh GUID gives an id that nothing is saved under, so the first lookup can only
            // find nothing.
            string guid = "Seznam" + Guid.NewGuid().ToString("N");
            string where = null, nazev = null, cs = null, grid = null;
            string[] nazvy = null, vyrazy = null;
            // Starts true, so the assert shows that the call itself cleared it.
            bool existuje = true;
            cSeznamKriterii.GetImplicitKompletniWhere(guid, ref where, ref nazev, ref existuje, ref cs, ref nazvy, ref vyrazy, ref grid);
            Assert.False(existuje);

            cSeznamKriterii k = new cSeznamKriterii(guid);
            DataRow a = k.Tabulka.NewRow();
            a["name"] = "Vše z Prahy"; a["criteria"] = "mesto = 'Praha'";
            k.Tabulka.Rows.Add(a);
            DataRow b = k.Tabulka.NewRow();
            b["name"] = "Letošní"; b["criteria"] = "rok = 2026 and stav <> 'S'"; b["criteriaCZ"] = "[Rok] = 2026 a [Stav] <> 'S'";
            b["implicit"] = true; b["nazvyPodseznamu"] = "Polozky/**/Platby"; b["vyrazyPodseznamu"] = "castka > 0/**/zaplaceno = 1";
            k.Tabulka.Rows.Add(b);
            k.Uloz();

            cSeznamKriterii.GetImplicitKompletniWhere(guid, ref where, ref nazev, ref existuje, ref cs, ref nazvy, ref vyrazy, ref grid);
            Assert.True(existuje);
            Assert.Equal("Letošní", nazev);
            Assert.Equal("rok = 2026 and stav <> 'S'", where);
            Assert.Equal("[Rok] = 2026 a [Stav] <> 'S'", cs);
            Assert.Equal(new[] { "Polozky", "Platby" }, nazvy);
            Assert.Equal(new[] { "castka > 0", "zaplaceno = 1" }, vyrazy);
        }
    }
}
