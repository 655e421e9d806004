/*
 * Puts the picker on a shown form, loads three rows on the left and one on the right, selects id
 * 200 and moves it across. The right list then reads 900 then 200, and the left keeps two live
 * rows. Cancel restores three left rows and one right row and clears the changed state. The form
 * is closed in finally.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The two-list picker: the row chosen on the left moves to the right (and leaves the left), the picker then has
    // changes to save; Cancel (frmGrid2Grid2's Zpět) puts both lists back.
    [Collection("AvTrace settings")]
    public class Grid2GridTests
    {
        /// <summary>
        /// Gives the picker its key column id and its two SQL object names in the constructor.
        /// </summary>
        private class Vyber : AvGrid2GridW2
        {
            public Vyber()
            {
                PrimaryKeyName = "id";
                SetSQLObjectNames("cTestStrediskaVolna", "cTestStrediskaVybrana");
            }
        }

        private static DataTable tabulka(params string[] id)
        {
            DataTable t = new DataTable();
            t.Columns.Add("id"); t.Columns.Add("nazev");
            foreach (string s in id) t.Rows.Add(s, "Středisko " + s);
            // Leaves the rows Unchanged instead of Added before they reach the picker.
            t.AcceptChanges();
            return t;
        }

        [Fact]
        public void PresunDopravaAZpet()
        {
            Vyber v = new Vyber();
            Form f = new Form();
            f.Controls.Add(v);
            f.Show();
            try
            {
                v.LeftSetDataTable(tabulka("100", "200", "300"));
                v.RightSetDataTable(tabulka("900"));
                v.LeftGrid.SelectRows("id", "200");
                v.Left2Right();
                Assert.Equal(new[] { "900", "200" }, v.RightGrid.GetDataTable().Rows.Cast<DataRow>().Select(r => (string)r["id"]).ToArray());
                // Select() with no filter skips rows marked deleted, so this counts only rows
                // still on the left.
                Assert.Equal(2, v.LeftGrid.GetDataTable().Select().Length);
                Assert.True(v.IsDataChanged());

                v.Cancel();
                Assert.False(v.IsDataChanged());
                Assert.Equal(3, v.LeftGrid.GetDataTable().Select().Length);
                Assert.Single(v.RightGrid.GetDataTable().Rows);
            }
            finally
            {
                f.Close();
            }
        }
    }
}
