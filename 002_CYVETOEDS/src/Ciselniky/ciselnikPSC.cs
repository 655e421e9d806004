using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    public partial class ciselnikPSC : ciselnikPredek// Designer CYVETO.EDS;Designer controls;CYVETO.WinControls.Custom.dll;CYVETO.WinControls.Custom.ciselnikPredek;ciselnikPSC
    {
    #region ....properties
    #endregion
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Konstruktor pro ciselnikPSC.
        /// </summary>
        public ciselnikPSC()
        {
            // InitializeComponent sets DisplayWidth to 50, which the constructor later replaces
            // with the control width.
            InitializeComponent();

            KeyField = "ID";
            DisplayField = "psc";
            DetailField = "obec";
            IDProCache = is_SQLSpPrefix +"ePSC";
            AddPopupColumn("psc", "PSČ", 60);
            AddPopupColumn("obec", "Obec", 150);
            AddPopupColumn("posta", "Doručovací pošta", 150);
            // The box shows the full control width, taken after the designer size is applied.
            DisplayWidth = this.Width;

            // Loads from the cache id plus is_SQLPostfix, so both share the "ePSC" base name.
            Init(IDProCache + is_SQLPostfix);
        }

        #region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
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

        /// <summary>
        /// Agenda id used by the lookup's button to open the postal code agenda.
        /// </summary>
        public override string GetIdProAgenduNaCudliku()
        {
            return "EDS_PSC";
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ciselnikPSC
            // 
            this.DisplayWidth = 50;
            this.Name = "ciselnikPSC";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
