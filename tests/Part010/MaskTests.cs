using System;
using System.Reflection;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // Masked boxes: a positive amount mask refuses a sign and too many digits and fills the decimals on leaving;
    // a positional mask (postal code "### ##") puts its space in by itself while typing and requires only the positions MaskBit marks.
    public class MaskTests
    {
        private static void napis(AvTextBoxMask t, string text)
        {
            MethodInfo stisk = typeof(AvTextBoxMask).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char c in text)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                stisk.Invoke(t, new object[] { e });
                if (!e.Handled) t.SelectedText = c.ToString();
            }
        }

        [Fact]
        public void CastkaAPsc()
        {
            AvTextBoxMask castka = new AvTextBoxMask();
            castka.Mask = "%#6,2KF";
            napis(castka, "-12");
            Assert.Equal("12", castka.Text);
            castka.Text = "12345";
            Assert.False(castka.IsValid());
            castka.Text = "1234";
            Assert.True(castka.IsValid());
            typeof(AvTextBoxMask).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(castka, new object[] { EventArgs.Empty });
            Assert.Equal(1234m.ToString("0.00"), castka.Text);

            AvTextBoxMask psc = new AvTextBoxMask();
            psc.Mask = "### ##";
            napis(psc, "11000");
            Assert.Equal("110 00", psc.Text);
            Assert.True(psc.IsValid());

            // A house number: no position is required without MaskBit, each marked 1 is with it.
            AvTextBoxMask cislo = new AvTextBoxMask();
            cislo.Mask = "####";
            cislo.Text = "12";
            Assert.True(cislo.IsValid());
            cislo.MaskBit = "1111";
            Assert.False(cislo.IsValid());
        }
    }
}
