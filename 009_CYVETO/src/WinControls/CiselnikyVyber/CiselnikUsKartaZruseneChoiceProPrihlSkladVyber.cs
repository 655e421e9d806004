/*
 * Passes the static Prihlaseni_UsSklad.ID_Skladu to the frmUsKartaZruseneChoiceBrowse base
 * constructor and adds nothing else.
 */
namespace CYVETO.WinControls.CiselnikyVyber
{
    public class CiselnikUsKartaZruseneChoiceProPrihlSkladVyber : frmUsKartaZruseneChoiceBrowse
    {
        public CiselnikUsKartaZruseneChoiceProPrihlSkladVyber() : base(CYVETO.LanbeVan.UcetniSklad.Prihlaseni_UsSklad.ID_Skladu)
        {
        }
    }
}
