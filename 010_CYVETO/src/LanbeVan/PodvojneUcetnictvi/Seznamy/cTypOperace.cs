/*
 * Defines a drop-down list control with exactly two fixed choices, a one-letter code and a label
 * each, set in the constructor.
 */
using System.Windows.Forms;
using CYVETO.Sys.XamlPrizpusobeni;

using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi.Seznamy
{
    public class cTypOperace : DropDownSeznam
    {
        public cTypOperace()
            : base()
        {
            // Replaces the inherited Items array rather than appending to it.
            this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[2];
            this.Items[0] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("J", "Jednostranné");
            this.Items[1] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("O", "Oboustranné");
        }
    }
}
