using System.Data;
using System.Windows.Forms;
using CYVETO.WinControls.CiselnikyVyber;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // A multi-select picker (asset types): the rows chosen give the codes and names the report filter takes, and
    // choosing all of them is told apart.
    [Collection("AvTrace settings")]
    public class VyberTests
    {
        [Fact]
        public void VyberTypuMajetku()
        {
            DataTable t = new DataTable();
            t.Columns.Add("druh"); t.Columns.Add("kod"); t.Columns.Add("popis");
            t.Rows.Add("DHM", "01", "Budovy");
            t.Rows.Add("DHM", "02", "Stroje");
            t.Rows.Add("DNM", "03", "Software");
            CiselnikTypMajetkuVyber v = new CiselnikTypMajetkuVyber();
            Form f = new Form();
            f.Controls.Add(v);
            f.Show();
            try
            {
                int pocet = -1;
                v.SelectionChange += p => pocet = p;
                v.PripojData(t);
                v.SelectRows("kod", new[] { "01", "03" });
                Assert.Equal(2, pocet);
                Assert.Equal(new[] { "01", "03" }, v.Selected);
                Assert.Equal(new[] { "Budovy", "Software" }, v.SelectedPopis);
                Assert.False(v.SelectedAll);
                v.SelectAll();
                Assert.True(v.SelectedAll);
            }
            finally
            {
                f.Close();
            }
        }

        // Closing the window the picker stands in tells whoever watches the picker that it is gone.
        [Fact]
        public void ZavrenimOknaSeOznamiUvolneni()
        {
            CiselnikTypMajetkuVyber v = new CiselnikTypMajetkuVyber();
            Form f = new Form();
            f.Controls.Add(v);
            f.Show();
            bool uvolnen = false;
            v.Disposed += delegate { uvolnen = true; };
            f.Close();
            Assert.True(uvolnen);
        }
    }
}
