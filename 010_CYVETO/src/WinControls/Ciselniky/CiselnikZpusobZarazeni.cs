/*
 * Lookup control for the cZpusobZarazeni list, shown by movement number with its description,
 * whose row filter always excludes rows where cisloPohybu is 22.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikZpusobZarazeni : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;

        public CiselnikZpusobZarazeni()
		{
			// Exceptions from any setup step are caught and discarded without a message, leaving
			// the control partly configured.
			try 
			{
				InitializeComponent();
				this.KeyField = "id";
				this.DisplayField = "cisloPohybu";
				this.DetailField = "popis";
				AddPopupColumn("cisloPohybu", "Kód", 30);
				AddPopupColumn("popis", "Popis", 150);
				Init("cZpusobZarazeni");
			}
			catch {}
		}

        /// <summary>
        /// A null or empty base filter gives just the exclusion; otherwise "and" joins them, so "a
        /// = 1" becomes "a = 1 and  cisloPohybu &lt;&gt; 22 ".
        /// </summary>
        public override string VratRowFilter()
        {
            string vysl = base.VratRowFilter();
            if ((vysl != null) && (vysl.Length > 0)) vysl += " and ";
            vysl += " cisloPohybu <> 22 ";
            return vysl;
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
