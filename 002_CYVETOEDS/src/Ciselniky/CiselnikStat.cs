using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Ciselniky
{
    public partial class CiselnikStat : ciselnikPredek// Designer CYVETO.EDS;Designer controls;CYVETO.WinControls.Custom.dll;CYVETO.WinControls.Custom.ciselnikPredek;CiselnikStat
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Country lookup; the shown text is the short country code, with the name as detail.
        /// </summary>
        public CiselnikStat()
        {
            InitializeComponent();
            KeyField = "id";
            DisplayField = "kodStatuZkraceny";
            DetailField = "stat";
            // Fixed name with no is_SQLSpPrefix, so the cache id and the source are the same
            // string.
            IDProCache = "cCiselnikStat";
            AddPopupColumn("kodStatuZkraceny", "Kód", 50);
            AddPopupColumn("stat", "Stat", 150);

            // Keep this in step with IDProCache above; both name the same source.
            Init("cCiselnikStat");
        }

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CiselnikStat
            // 
            this.Name = "CiselnikStat";
            this.Size = new System.Drawing.Size(495, 23);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
