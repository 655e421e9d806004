using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy
{
    /// <summary>
    /// Výsledek kontroly párování smlouvy nebo objednávky s doklady.
    /// </summary>
    public class cKontrolaParovani : DropDownSeznam
    {
        public cKontrolaParovani()
        {
            this.Items = new DropDownSeznam("smlouvyAObjednavky", "kontrolaParovani").Items;
        }
    }
}
