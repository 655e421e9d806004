/*
 * Puts a money box on a shown form, sets it to 100 and raises '*' as a key release. This opens a
 * frmTextBoxMoneyAdd and disables the box. Typing 23.5 there and raising Enter closes that form,
 * re-enables the box and leaves 100 + 23.5 = 123.5 in it. The form is closed in finally.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The money box's calculator: '*' opens a small box over it, the amount typed there and confirmed with Enter is
    // added to the box's value.
    public class MoneyBoxTests
    {
        /// <summary>
        /// Invokes the protected OnKeyUp through reflection, standing in for a real key release
        /// without keyboard input.
        /// </summary>
        private static void klavesa(Control c, Keys k)
        {
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(k) });
        }

        [Fact]
        public void KalkulackaPricteCastku()
        {
            Form f = new Form();
            AvTextBoxMoney castka = new AvTextBoxMoney();
            f.Controls.Add(castka);
            f.Show();
            try
            {
                castka.Hodnota = (DBDecimal)100m;
                klavesa(castka, Keys.Multiply);
                // Single fails unless exactly one calculator form is open at this point.
                frmTextBoxMoneyAdd kalkulacka = Application.OpenForms.OfType<frmTextBoxMoneyAdd>().Single();
                Assert.False(castka.Enabled);
                AvTextBoxMoney pricist = Dialogy.Pole<AvTextBoxMoney>(kalkulacka, "avTextBoxMoney");
                pricist.Hodnota = (DBDecimal)23.5m;
                klavesa(pricist, Keys.Enter);
                Assert.Empty(Application.OpenForms.OfType<frmTextBoxMoneyAdd>());
                Assert.True(castka.Enabled);
                Assert.Equal(123.5m, castka.Hodnota.ToDecimal());
            }
            finally
            {
                f.Close();
            }
        }
    }
}
