using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;
using CYVETO.XAMLControls.Basic;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The generic edit form builds its controls from the pseudo-XAML embedded beside its class (frmPartner.xaml):
    // each element becomes its control at its canvas position, named fields get their controls, and the form takes
    // the markup's size; the business object of the form is created for the session.
    [Collection("AvTrace settings")]
    public class EditFormTests
    {
        public class frmPartner : CYVETOFormUlozAPridej<AgendaTests.Partner>
        {
            public AvLabel lblNazev;
            public CYVETOCheckBox chkAktivni;
            public frmPartner() : base(null) { }
        }

        // The same markup on a form without a business object (nested, so it takes frmPartner.xaml).
        public static class BezObjektu
        {
            public class frmPartner : CYVETOFormUlozAPridej<CYVETO.CYVETOFramework.SmallBaseObject>
            {
                public frmPartner() : base(null) { }
            }
        }

        public class frmPartnerSDeklaraci : CYVETOFormUlozAPridej<AgendaTests.Partner>
        {
            public AvLabel lblNazev;
            public frmPartnerSDeklaraci() : base(null) { }
        }

        [Fact]
        public void FormularZPseudoXaml()
        {
            frmPartner f = new frmPartner();
            Assert.Equal("Název partnera", f.lblNazev.Text);
            Assert.Equal(40, f.chkAktivni.Top);
            Assert.Same(f.HorniPanel, f.chkAktivni.Parent.Parent);
            Assert.Equal(90 + 45, f.Height);
        }

        // OK saves and closes the dialog, which then returns to the code that opened it.
        [Fact]
        public void OkUloziAZavreDialog()
        {
            BezObjektu.frmPartner f = new BezObjektu.frmPartner();
            using (new Dialogy(o => f.btnUloz.ItemOK.PerformClick()))
                f.ShowAsDialog();
            Assert.Equal(CYVETO.Prizpusobeni.CYVETODialogResult.Zavri, f.CYVETODialogResult);
        }

        // Markup that starts with an XML declaration and a comment builds the same controls.
        [Fact]
        public void PseudoXamlSDeklaraci()
        {
            frmPartnerSDeklaraci f = new frmPartnerSDeklaraci();
            Assert.NotNull(f.lblNazev);
            Assert.Equal("Název partnera", f.lblNazev.Text);
        }

        // A box whose access was denied shows the access-denied text; once the form's security check grants access
        // (local mode grants all), the box shows its value again.
        [Fact]
        public void PoPovoleniPristupuBoxUkazeHodnotu()
        {
            AvTextBox t = new AvTextBox();
            t.Pristup = CYVETO.CYVETOFramework.Security.Pristupnosti.Zakaz;
            t.Text = "Novák";
            Assert.Equal(CYVETO.CYVETOFramework.DBString.AccessDenyText, t.Text);
            t.GuidProPravo = "prijmeni";
            CYVETO.WinControls.Custom.AvFormBasedOnUserControl.CheckSecurity(t);
            Assert.Equal("Novák", t.Text);
        }
    }
}
