/*
 * Defines a drop-down list control with six fixed choices, each built from a one-letter code and a
 * label, set once in the constructor.
 */
using System.Windows.Forms;
using CYVETO.Sys.XamlPrizpusobeni;

using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi.Seznamy
{
    public class cCharakter : DropDownSeznam
    {
        public cCharakter()
            : base()
        {

            // Replaces whatever Items the base constructor left; the length must match the six
            // assignments below, or an extra one throws IndexOutOfRangeException.
            this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[6];
            this.Items[0] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("A", "Aktivní");
            this.Items[1] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("P", "Pasivní");
            this.Items[2] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("V", "Výnosový");
            this.Items[3] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("N", "Nákladový");
            this.Items[4] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("O", "Podrozvahový");
            this.Items[5] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("X", "Ostatní");
        }
    }
}
