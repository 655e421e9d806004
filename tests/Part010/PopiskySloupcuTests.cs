using System.Linq;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The column-caption editor of agenda lists: a box per column; an emptied caption is refused with a message,
    // OK takes the edited captions in the columns' order.
    [Collection("AvTrace settings")]
    public class PopiskySloupcuTests
    {
        [Fact]
        public void UpravaPopiskuSloupcu()
        {
            CYVETO.Client.Program.registrujSluzby();
            frmPopiskySloupcu frm = new frmPopiskySloupcu();
            frm.VytvorTextBoxy(new[] { "kod", "nazev" }, new[] { "Kód", "Název" }, new[] { "kod", "nazev" });
            Dialogy d = null;
            d = new Dialogy(f =>
            {
                AvTextBox[] pole = frm.HorniPanel.Controls.OfType<AvTextBox>().ToArray();
                pole.First(t => t.UID == "nazev").Text = "";
                frm.btnOK.PerformClick();
                pole.First(t => t.UID == "nazev").Text = "Název partnera";
                frm.btnOK.PerformClick();
            });
            using (d)
                frm.ShowAsDialog();
            Assert.Contains(d.Zpravy, z => z.StartsWith("Popisek nemůže být prázdný."));
            Assert.Equal(new[] { "Kód", "Název partnera" }, frm.NovePublicNames);
        }
    }
}
