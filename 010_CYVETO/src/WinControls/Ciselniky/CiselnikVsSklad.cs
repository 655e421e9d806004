/*
 * Lookup control for the cVsSklad list that returns the id into filters. Each read of
 * DataProCiselnik resets the condition to rows whose validity window contains the current date,
 * reloads the data, runs the nastavSiPrihlSklad hook with false and then returns the base view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikVsSklad : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{

        /// <summary>
        /// The default constructor passes the text "null" for all three filter-operator arguments.
        /// </summary>
        public CiselnikVsSklad()
            : this("null", "null", "null")
        {
        }
		private System.ComponentModel.Container components = null;
		
		public CiselnikVsSklad(string _povoleneOperatory, string _prednastavitOperator, string _hodnotaKPredvyplnen):
            base(_povoleneOperatory, _prednastavitOperator, _hodnotaKPredvyplnen)
		{
			try 
			{
				InitializeComponent();
                this.CoMamVracetDoFiltru = CoMamVracetDoFiltruEnum.ID;
                this.IDProCache = "cVsSklad";
				this.KeyField = "id";
				this.DisplayField = "kod";
				this.DetailField = "nazev";
				AddPopupColumn("kod", "Kód skladu", 50);
				AddPopupColumn("nazev", "Název skladu", 150);
                Init("cVsSklad");
				this.Aktual = true;
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: " + ex.Message , "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Does nothing here; a derived class can override it to act each time the data is read.
		/// </summary>
		protected virtual void nastavSiPrihlSklad(bool prihlasit)
		{}

        public override System.Data.DataView DataProCiselnik
        {
            get
            {
                // Assigned on every read, so any condition set elsewhere is replaced before the
                // manual reload.
                this.WHEre = "dbo.fnc_ValidOdDo(VS.platnostOd, VS.platnostDo, getDate()) = 1";
                NactiRucneData();
                nastavSiPrihlSklad(false);
                return base.DataProCiselnik;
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
