/*
 * Provides three pick lists. The first has the fixed codes S, U and C; the other two copy their
 * items from a DropDownSeznam built from "cRozZaznam" and a second string.
 */
using System.Windows.Forms;

using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Custom;
using DevExpress.XtraEditors;


namespace CYVETO.LanbeVan.Rozpocet.Seznamy
{
	public class cRORozpad_castka : DropDownSeznam
	{
        public cRORozpad_castka()
            : base()
        {
            // Codes S, U and C, in that order.
            this.Items = new CYVETO.WinControls.Custom.DropDownSeznam.DDItem[]
            {
                new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("S", "Částka schválená"),
                new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("U", "Částka upravená"),
                new CYVETO.WinControls.Custom.DropDownSeznam.DDItem("C", "Částka čerpaná")
            };
        }
    }

    public class cRORozZaznamStav : DropDownSeznam
    {
        public cRORozZaznamStav()
            : base()
        {
            // A temporary DropDownSeznam is built only to read its Items, so the content depends
            // on that two-argument constructor and not on this class.
            this.Items = new DropDownSeznam("cRozZaznam", "Stav").Items;
        }
    }

    public class cRORozZaznamFormaZaznamu : DropDownSeznam
    {
        public cRORozZaznamFormaZaznamu()
            : base()
        {
            // Same pattern as cRORozZaznamStav, with "formaZaznamu" as the second string.
            this.Items = new DropDownSeznam("cRozZaznam", "formaZaznamu").Items;
        }
    }
}
