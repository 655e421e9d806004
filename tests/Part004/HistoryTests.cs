/*
 * Tests replaying a record's history backwards. Zmena builds one SmallHistoricItem from a one-row
 * table shaped like a loaded history row. SmallHistoricObjectUtils applies a collection of such
 * items to a cAdresa, undoing changes newer than a date (VratStavNaDatum) or back through a given
 * item id (VratStavPredID). An empty history changes nothing.
 */
using System;
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests.Part004
{
    public class HistoryTests
    {
        private static SmallHistoricItem Zmena(string vlastnost, string stara, DateTime kdy, string id, int poradi)
        {
            // Rows of the history as the loader reads them (ordered by poradi).
            System.Data.DataTable t = new System.Data.DataTable();
            foreach (string c in new[] { "id", "staraHodnota", "novaHodnota", "PoradoveCisloZmeny", "property", "cas", "idObjektu", "poradi", "idUzivatel" })
                t.Columns.Add(c);
            // Only the old value matters for undoing, so the new value is left empty. poradi fills
            // both order columns.
            t.Rows.Add(id, stara, "", poradi, vlastnost, kdy, "", poradi, "");
            SmallHistoricItem item = new SmallHistoricItem(DBGuid.Null, "cHistoryGeneral");
            item.NactiItemZDataRow(t.Rows[0]);
            return item;
        }

        [Fact]
        public void ReplayUndoesChangesNewerThanDateOrUpToGivenItem()
        {
            DateTime t0 = new DateTime(2024, 1, 1);
            SmallHistoricItemCollection historie = new SmallHistoricItemCollection();
            // Items are added newest first. z2 changed Ulice three days in, and z1 changed Obec
            // one day in.
            historie.AddItem(Zmena("Ulice", "Stará 1", t0.AddDays(3), "z2", 2));
            historie.AddItem(Zmena("Obec", "Praha", t0.AddDays(1), "z1", 1));

            cAdresa adresa = new cAdresa(DBGuid.Null) { Ulice = "Nová 5", Obec = "Brno" };
            // The object is passed by ref as its base type, and the asserts read adresa, so the
            // same instance must be changed in place.
            SmallHistoricObject objekt = adresa;
            // With a cut at day 2, z2 (day 3) is newer and is undone, so Ulice becomes Stará 1. z1
            // (day 1) is older, so Obec stays Brno.
            SmallHistoricObjectUtils.VratStavNaDatum(ref objekt, t0.AddDays(2), historie);
            Assert.Equal("Stará 1", adresa.Ulice.ToString());
            Assert.Equal("Brno", adresa.Obec.ToString());

            // Ulice is reset so the next replay starts from the current values again.
            adresa.Ulice = "Nová 5";
            // Undoing back through z1 reverts both z2 and z1 itself, so Ulice becomes Stará 1 and
            // Obec becomes Praha.
            SmallHistoricObjectUtils.VratStavPredID(ref objekt, "z1", historie);
            Assert.Equal("Stará 1", adresa.Ulice.ToString());
            Assert.Equal("Praha", adresa.Obec.ToString());
        }

        [Fact]
        public void RollbackOfObjectWithoutHistoryLeavesItAsItIs()
        {
            cAdresa adresa = new cAdresa(DBGuid.Null) { Ulice = "Nová 5" };
            SmallHistoricObject objekt = adresa;
            SmallHistoricObjectUtils.VratStavNaDatum(ref objekt, new DateTime(2024, 1, 1), new SmallHistoricItemCollection());
            Assert.Equal("Nová 5", adresa.Ulice.ToString());
        }
    }
}
