using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy
{
    /// <summary>
    /// Rozšířený stav smlouvy nebo objednávky.
    /// </summary>
    public class cStavRozsireny : DropDownSeznam
    {
        public cStavRozsireny()
        {
            this.Items = new DropDownSeznam("smlouvyAObjednavky", "stavRozsireny").Items;
        }
    }
}
