/*
 * Configures a row-limit picker whose key column, kodRadkuARPD, is filled in after loading rather
 * than read as loaded. AfterLoad computes it for every row from the row's id, rpd and
 * spolufinancovani through RDLUtils, so KeyField refers to values that exist only once AfterLoad
 * has run.
 */
using CYVETO.WinControls.Custom;
using System.ComponentModel;
using System.Data;
using CYVETO.EDS.Akce;

namespace CYVETO.EDS.Ciselniky
{
    public partial class CiselnikKodyRadkuLimity : ciselnikPredek
    {
        public CiselnikKodyRadkuLimity()
            : this(" 1 = 1 ")
        {
        }

        private System.ComponentModel.Container components = null;

        public CiselnikKodyRadkuLimity(string where)
        {
            InitializeComponent();
            AutoWidth = false;
            KeyField = "kodRadkuARPD";
            DisplayField = "kodRadku";
            DetailField = "popis";
            // The cache ID and the source name are the same string, both ending in is_SQLPostfix.
            IDProCache = is_SQLSpPrefix + "eKodyRaLimity" + is_SQLPostfix;
            AddPopupColumn("kodRadku", "Kód", 50);
            AddPopupColumn("popis", "Popis", 400);
            AddPopupColumn("rpd", "RPD", 50);
            AddPopupColumn("spolufinancovani", "Spolufinancování", 50);
            AddPopupColumn("ucelovyZnak", "Účelový znak", 50);

            Init(is_SQLSpPrefix + "eKodyRaLimity" + is_SQLPostfix);

            // Unlike the plain row picker, the filter is set once here and is not applied again on
            // each read.
            WHEre = where;
        }

        protected override void AfterLoad(DataTable table)
        {
            base.AfterLoad(table);

            foreach (DataRow r in table.Rows)
            {
                // The table must contain the kodRadkuARPD, id, rpd and spolufinancovani columns,
                // otherwise the row indexer throws.
                r["kodRadkuARPD"] = RDLUtils.VytvoreniKliceProUnikatnostRadkuRidiciDokumentace(r["id"].ToString(), r["rpd"].ToString(), r["spolufinancovani"].ToString());
            }

            // Accepts the written keys so the rows are not reported as modified.
            table.AcceptChanges();
        }

        /// <summary>
        /// Uvolnění použitých prostředků.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Metoda vyžadovaná pro podporu návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.DisplayWidth = 80;
        }
        #endregion
    }
}
