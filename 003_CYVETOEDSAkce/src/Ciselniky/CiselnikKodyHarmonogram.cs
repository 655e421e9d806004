/*
 * Code list of schedule row codes: id is the key, kodRadku the shown value and popisRadku the
 * detail. Init runs last with IDProCache plus is_SQLPostfix, so IDProCache must be assigned before
 * it.
 */
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    /// <summary>
    /// Kódy řádků harmonogramu.
    /// </summary>
    public class CiselnikKodyHarmonogram : ciselnikPredek
    {
        public CiselnikKodyHarmonogram()
        {
            Name = "CiselnikKodyHarmonogram";
            KeyField = "id";
            DisplayField = "kodRadku";
            DetailField = "popisRadku";
            IDProCache = is_SQLSpPrefix + "eKodyHarmonogram";
            AddPopupColumn("kodRadku", "Kód", 60);
            AddPopupColumn("popisRadku", "Popis", 250);

            Init(IDProCache + is_SQLPostfix);
        }
    }
}
