using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Ciselniky;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;
using CYVETO.WinControls.Filter;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Prizpusobeni;
using CYVETO.WinControls.Agendy;

namespace CYVETO.WinControls.Ciselniky
{
    /// <summary>
    /// Generovany ciselnik pro buňky seznamu ZaltevexSeznamRSPKodyTypZavaznyParametr
    /// </summary>
    public class CiselnikRSPKodyTypZavaznyParametrGen : AvCiselnik, AvICiselnik
    {
        /// <summary>
        /// Sets the cache key column, cache name and popup columns before Init, which receives the
        /// same cache name.
        /// </summary>
        public CiselnikRSPKodyTypZavaznyParametrGen()
        {

            #region sekce nastavujici parametry pro cache

            /// <summary>
            /// hodnota pro klicovy sloupec v cache
            /// </summary>
            this.KeyField = "id";

            /// <summary>
            /// nazev cache
            /// </summary>
            this.IDProCache = "cRSPKodyTypZavaznyParametr";

            #endregion

            #region sekce nastavujici pro ciselnik

            /// <summary>
            /// hodnota pro na ktere sloupci se ma ciselnik nastavit
            /// </summary>
            this.DisplayField = "kod";

            /// <summary>
            /// definice hlavniho sloupce v ciselniku
            /// </summary>
            this.AddPopupColumn("kod", "Kód typu závazného parametru", 80);

            /// <summary>
            /// definice sloupce v ciselniku
            /// </summary>
            this.DetailField = "popis";
            // The popis column is both the detail field and the second popup column.
            this.AddPopupColumn("popis", "Popis typu závazného parametru", 80);

            #endregion

            this.Init("cRSPKodyTypZavaznyParametr");

        }
    }
}
