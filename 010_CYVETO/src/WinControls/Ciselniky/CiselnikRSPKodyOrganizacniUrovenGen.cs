/*
 * Configures a code-list control for organisational-level codes, keyed by "id", displaying "kod"
 * with "popis" as detail and both in the popup.
 */
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Ciselník kódů organizačních úrovní MMR
    /// </summary>
    public class CiselnikRSPKodyOrganizacniUrovenGen : AvCiselnik, AvICiselnik
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CiselnikRSPKodyOrganizacniUrovenGen()
        {
            KeyField = "id";
            IDProCache = "cRSPKodyOrganizacniUroven";
            DisplayField = "kod";
            AddPopupColumn("kod", "Kód organizační úrovně", 80);
            DetailField = "popis";
            AddPopupColumn("popis", "Popis organizační úrovně", 80);
            // Init runs last, after all fields and popup columns are set, using the same name as
            // IDProCache.
            Init("cRSPKodyOrganizacniUroven");
        }
    }
}
