using CYVETO.WinControls.Custom;
using System;
using System.ComponentModel;

namespace CYVETO.EDS.Ciselniky
{
    public partial class CiselnikKodyRadkuTree : ciselnikPredek
    {
    #region ....properties
    #endregion
        private System.ComponentModel.Container components = null;

        public CiselnikKodyRadkuTree()
            : this("")
        {
        }

        public CiselnikKodyRadkuTree(string co)
        {
            InitializeComponent();
            AutoWidth = false;
            KeyField = "id";
            DisplayField = "kodRadku";
            DetailField = "popis";
            IDProCache = is_SQLSpPrefix + "eKodyRadku" + co;
            AddPopupColumn("kodRadku", "Kód", 50);
            AddPopupColumn("popis", "Popis", 500);
            AddPopupColumn("charakter", "Charakter", 50);
            AddPopupColumn("sr", "SVSR", 50);

            Init(is_SQLSpPrefix + "eKodyRadku" + is_SQLPostfix);

            WHEre = " kodFormulare = '" + (co ?? "").Replace("'", "''") + "'";
            Where = WHEre;
            

            AvCiselnik.AddTreeViewButtonParams atvbp = new AvCiselnik.AddTreeViewButtonParams();
            atvbp.Column_id = KeyField;
            atvbp.Column_parent_id = "eKodyRadku_ID";
            atvbp.UseRowFilter = true;
            atvbp.Column_text = "proStrom";
            atvbp.Column_imageIndexField = "ikona";
            atvbp.Column_isSelectAllowed = "vybratelny";
            atvbp.Width = 600;
            atvbp.Pictures = new string[] {@"\EDSImages\EDS_Vydaje.ico",@"\EDSImages\EDS_Vydaje_Bloky.ico",@"\EDSImages\EDS_Vydaje_Okruhy.ico",@"\EDSImages\EDS_Vydaje_Mnozina.ico"};
            AddTreeViewButton(atvbp);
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
