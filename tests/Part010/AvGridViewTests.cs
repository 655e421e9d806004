using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The editable grid: a column declared with a drop-down type gets the drop-down cell, which shows the item's
    // text for the stored code (whatever its case and spaces), under the declared header; summed columns add up.
    public class AvGridViewTests
    {
        public class DDStav : DropDownComboBox, ISupportDDAvGridView
        {
            public Dictionary<string, string> DDDItems
            {
                get { return new Dictionary<string, string> { { "A", "Aktivní" }, { "S", "Storno" } }; }
            }
            public object DDKey { get; set; }
        }

        [Fact]
        public void RozbalovaciBunkaASoucet()
        {
            DataTable t = new DataTable();
            t.Columns.Add("stav", typeof(string));
            t.Columns.Add("castka", typeof(decimal));
            t.Rows.Add("a ", 100m);
            t.Rows.Add("S", 50m);
            // Declaring the column marks the process as the client (Session.IsClient); server-side tests need it back.
            bool klient = CYVETO.CYVETOFramework.Session.IsClient;
            AvGridView g = new AvGridView();
            g.AddMetaDataInfo("stav", "Stav", false, typeof(DDStav), Color.White);
            Form f = new Form();
            f.Controls.Add(g);
            f.Show();
            try
            {
                g.DataSource = t;
                Application.DoEvents();
                Assert.IsType<AvDDVirtualCell>(g.Columns["stav"].CellTemplate);
                Assert.Equal("Stav", g.Columns["stav"].HeaderText);
                Assert.Equal("Aktivní", g.Rows[0].Cells["stav"].FormattedValue);
                Assert.Equal("Storno", g.Rows[1].Cells["stav"].FormattedValue);
                g.AddColumnToSumColumns("castka");
                g.CountAgregate();
                Assert.Equal(150m, g.SumColumns["castka"]);
            }
            finally
            {
                f.Close();
                CYVETO.CYVETOFramework.Session.IsClient = klient;
            }
        }
    }
}
