/*
 * Drop-down whose items are copied from a DropDownSeznam built with the keys smlouvyAObjednavky
 * and povaha.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.LanbeVan.SmlouvyAObjednavky.Seznamy
{
    /// <summary>
    /// Povaha smlouvy nebo objednávky.
    /// </summary>
    public class cPovaha : DropDownSeznam
    {
        public cPovaha()
        {
            this.Items = new DropDownSeznam("smlouvyAObjednavky", "povaha").Items;
        }
    }
}
