/*
 * Defines a drop-down list control limited to two fixed choices, set in the constructor by
 * replacing the Items array inherited from DropDownSeznam.
 */
using System.Windows.Forms;
using CYVETO.Sys.XamlPrizpusobeni;

using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.PodvojneUcetnictvi.Seznamy
{
    public class cZauctovaciKlic : DropDownSeznam
    {
        public cZauctovaciKlic()
            : base()
        {

            // Two slots, one for each assignment below.
            this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[2];
            this.Items[0] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("B", "Běžné účetní období");
            this.Items[1] = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("N", "Nastavení počátečních stavů");

        }
    }
}
