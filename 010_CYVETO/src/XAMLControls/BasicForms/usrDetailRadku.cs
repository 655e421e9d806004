/*
 * Subclass of usrDetailRadku2 whose InitializeComponent passes itself and its HorniPanel to
 * PseudoTridyXaml.Utils.PrevedXAML2Control.
 */
namespace CYVETO.XAMLControls.BasicForms
{
    public class usrDetailRadku : CYVETO.WinControls.BasicForms.usrDetailRadku2
    {
        public void InitializeComponent()
        {
            CYVETO.PseudoTridyXaml.Utils.PrevedXAML2Control(this, this.HorniPanel);
        }

    }
}
