/*
 * A drop-down list whose items are copied, when it is constructed, from a DropDownSeznam created
 * with the arguments "legislativniVykazy" and "vykaz". No other members are added.
 */
using System.Windows.Forms;
using CYVETO.Prizpusobeni;
using CYVETO.Sys;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Prizpusobeni;

namespace CYVETO.LanbeVan.UTPodvojneUcetnictvi.Seznamy
{
    public class cVykaz : DropDownSeznam
    {
        public cVykaz()
        {
            this.Items = new DropDownSeznam("legislativniVykazy", "vykaz").Items;
        }
    }
}
