/*
 * Lookup control for operation links, keyed by operace_id and shown by operation code with its
 * name as detail. The Vse and KurzovyRozdil flags each keep a private copy for their getter and
 * push every assigned value, false included, into the additional parameters through
 * PridejAdditionalParms.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikUtOperaceVazba : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
        public bool Vse
        {
            get { return vse; }
            set
            {
                vse = value;
                PridejAdditionalParms("vse", value);
            }
        }        
        
        public bool KurzovyRozdil
        {
            get { return kurzovyRozdil; }
            set
            {
                kurzovyRozdil = value;
                PridejAdditionalParms("kurzovyRozdil", value);
            }
        }        
        /// <summary>
        /// The parameterless constructor passes aktual false.
        /// </summary>
        public CiselnikUtOperaceVazba()
        : this(false)
        {
        }
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Both flags start false, but no parameter is added for them until a setter runs.
        /// </summary>
        bool vse = false;
        bool kurzovyRozdil = false;

		/// <summary>
		/// Exceptions from any step are caught and shown in a message box, so a partly configured
		/// control can still be returned.
		/// </summary>
		public CiselnikUtOperaceVazba(bool aktual)
		{
			try
			{
				InitializeComponent();
				this.KeyField = "operace_id";
				this.DisplayField = "kodOperace";
				this.DetailField = "nazevOperace";
				this.IDProCache = "cUT3Vazba";
				
				this.Aktual = aktual;
				
				AddPopupColumn("kodOperace", "Kód operace", 30);
				AddPopupColumn("nazevOperace", "Název operace", 80);
				Init("cCiselnikUtVazba");
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message , "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
    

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
			this.components = new System.ComponentModel.Container();
		}
		#endregion


	}
}
