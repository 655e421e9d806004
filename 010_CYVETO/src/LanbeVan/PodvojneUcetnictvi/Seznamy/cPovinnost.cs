/*
 * Defines a drop-down list control with three fixed choices, each a one-letter code paired with a
 * label, filled in by the constructor.
 */
using System.Windows.Forms;
using CYVETO.Sys.XamlPrizpusobeni;

using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi.Seznamy
{
    public class cPovinnost : DropDownSeznam
    {
        public cPovinnost()
            : base()
        {

            // The array length must match the three assignments that follow.
            this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[3];
            this.Items[0] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("A", "Ano");
            this.Items[1] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("M", "Možná");
            this.Items[2] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("N", "Ne");
        }
    }
}
