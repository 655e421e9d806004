using CYVETO.LanbeVan.RegistrZamestnancu.Seznamy;
using CYVETO.WinControls.Custom;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // A fixed drop-down list (cPohlavi) in its combo box: the code selects its text, a removed code is no longer
    // offered, and with an empty value allowed the list offers it too.
    [Collection("AvTrace settings")]
    public class DropDownTests
    {
        [Fact]
        public void PevnySeznamVComboBoxu()
        {
            DropDownComboBox c = new DropDownComboBox();
            c.DDItems = new cPohlavi();
            Assert.Equal(2, c.VisibleCount);
            c.Kod = "Z";
            Assert.Equal("Žena", c.Popis);
            Assert.True(c.IsValid());
            Assert.Equal("Muž", c.DDItems.DejPopis("M"));

            c.OdstranKody(new[] { "Z" });
            Assert.Equal(1, c.VisibleCount);
            Assert.Null(c.Kod);
            c.PovolitPrazdne = true;
            Assert.Equal(2, c.VisibleCount);
        }

        // A list reloaded while an empty value is allowed offers the empty value again, and a blank code selects it.
        [Fact]
        public void ObnovenySeznamSPrazdnouHodnotou()
        {
            DropDownComboBox c = new DropDownComboBox();
            c.PovolitPrazdne = true;
            c.DDItems = new cPohlavi();
            c.Obnovit(new cPohlavi());
            Assert.Equal(3, c.VisibleCount);
            c.Kod = DropDownComboBox.EmptyValue;
            Assert.Equal(DropDownComboBox.EmptyValue, c.Kod);
        }
    }
}
