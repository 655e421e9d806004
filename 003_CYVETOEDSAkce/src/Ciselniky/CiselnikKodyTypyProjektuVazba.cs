using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Typy projektu platné pro aplikaci.
    /// </summary>
    public class CiselnikKodyTypyProjektuVazba : ciselnikPredek
    {
        public CiselnikKodyTypyProjektuVazba()
        {
            Name = "CiselnikKodyTypyProjektuVazba";
            KeyField = "ID";
            DisplayField = "kodTypProjektu";
            DetailField = "popis";
            IDProCache = is_SQLSpPrefix + "eKodyTypyProjektuVazba";
            AddPopupColumn("kodTypProjektu", "Kód", 60);
            AddPopupColumn("popis", "Popis", 250);

            Init(IDProCache + is_SQLPostfix);
        }
    }
}
