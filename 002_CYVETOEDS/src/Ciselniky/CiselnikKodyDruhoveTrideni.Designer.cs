using System.ComponentModel;
using CYVETO.WinControls.Custom;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
    public partial class CiselnikKodyDruhoveTrideni : ciselnikPredek
    {

        private System.ComponentModel.Container components = null;

        public CiselnikKodyDruhoveTrideni()
        {
            InitializeComponent();
            KeyField = "id";
            DisplayField = "kodPolozky";
            DisplayWidth = 100;
            DetailField = "nazevPolozky";
            IDProCache = is_SQLSpPrefix + "eKodyDruhoveTrideni";
            AddPopupColumn("kodPolozky", "Kód", 60);
            AddPopupColumn("nazevPolozky", "Název", 300);
            Init(is_SQLSpPrefix + "eKodyDruhoveTrideni" + is_SQLPostfix);
            if (CYVETO.Sys.SharedFramework.NotDesignMode)
            {
                Rok = caMain.Rok;
            }
        }

        public int Rok
        {
            set
            {
                Where = " D.rok = 2009"; //2009 - protože z těchto dokumentů se tuto data nejsou pro starší verze dohledatelná 
            }

        }

        #region Component Designer generated code

        /// <summary>
        /// Metoda vyžadovaná pro podporu návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.DisplayWidth = 80;
            // 
            // ciselnikKodyDruhoveTrideni
            // 
            this.Name = "ciselnikKodyDruhoveTrideni";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
