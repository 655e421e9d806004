/*
 * Configures a row-code picker whose popup shows code, description, character and SVSR columns,
 * and whose row filter is kept in a private field. The filter passed to the constructor is stored
 * after Init and copied into WHEre at the start of every ReadData, so each load uses it.
 */
using CYVETO.EDS.Akce;
using CYVETO.WinControls.Custom;
using System.ComponentModel;
using System.Data;

namespace CYVETO.EDS.Ciselniky
{
    //Výdajvý rámec
    public partial class CiselnikKodyRadku : ciselnikPredek
    {
        string _where;

        /// <summary>
        /// The default filter " 1 = 1 " is true for every row, so nothing is excluded.
        /// </summary>
        public CiselnikKodyRadku()
            : this(" 1 = 1 ")
        {
        }

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The where argument is a condition text that is later handed to WHEre unchanged.
        /// </summary>
        public CiselnikKodyRadku(string where)
        {
            InitializeComponent();
            AutoWidth = false;
            KeyField = "id";
            DisplayField = "kodRadku";
            DetailField = "popis";
            IDProCache = is_SQLSpPrefix + "eKodyRadku";
            AddPopupColumn("kodRadku", "Kód", 50);
            AddPopupColumn("popis", "Popis", 500);
            AddPopupColumn("charakter", "Charakter", 50);
            AddPopupColumn("sr", "SVSR", 50);

            Init(is_SQLSpPrefix + "eKodyRadkuCiselnik" + is_SQLPostfix);

            _where = where;
        }

        public override void ReadData(System.Data.DataTable source)
        {
            // Applied again before each base read, so a WHEre value changed elsewhere is replaced
            // by the constructor's filter.
            WHEre = _where;
            base.ReadData(source);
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
