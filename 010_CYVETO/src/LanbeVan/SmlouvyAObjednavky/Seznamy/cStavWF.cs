using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy
{
    /// <summary>
    /// Stav schvalovacího workflow smlouvy nebo objednávky.
    /// </summary>
    public class cStavWF : DropDownSeznam
    {
        public cStavWF()
        {
            this.Items = new DropDownSeznam("smlouvyAObjednavky", "stavWF").Items;
        }
    }
}
