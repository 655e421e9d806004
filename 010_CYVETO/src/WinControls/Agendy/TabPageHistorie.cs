/*
 * Tab page that fills its whole area with one history form and passes loading, memory release and
 * the table and object-name settings straight on to that form. The page itself keeps no history
 * state.
 */
using CYVETO.WinControls.Basic;
using System.ComponentModel;

namespace CYVETO.WinControls.Agendy
{
    public class TabPageHistorie: AvTabPage
    {

        #region Atributy
        private frmHistorieDoDetailu frmHistorie;
		#endregion

        #region Konstruktory

        public TabPageHistorie()
		{
			// The form is created once for each page and lives as long as the page does. Every
			// member below works through it.
			frmHistorie = new frmHistorieDoDetailu();		
			
			this.Controls.Add(frmHistorie);
			frmHistorie.Dock = System.Windows.Forms.DockStyle.Fill;
			//Nastavení textu pro záložku Historie
            this.Text = "Historie";
		}

		#endregion

        #region Metody



		/// <summary>
		/// Uvolňuje paměť po forě Historie
		/// </summary>
		public void FreeMemory()
		{
			frmHistorie.FreeMemory();
		}


		public void NactiHistorii(string idObjektu)
		{
			frmHistorie.NactiHistorii(idObjektu);
		}


        #endregion

        #region Vlastnosti




		/// <summary>
		/// The designer default is the form's own constant, so the page and the form agree on what
		/// "no table" means.
		/// </summary>
		[DefaultValue(frmHistorieDoDetailu.BezTabulky)]
		public string ObjectTable
		{
			get { return frmHistorie.ObjectTable; }
			set { frmHistorie.ObjectTable = value; }
		}


		[DefaultValue(frmHistorieDoDetailu.BezTabulky)]
		public string SQLObjectName
		{
			get { return frmHistorie.SQLObjectName; }
			set { frmHistorie.SQLObjectName = value; }
		}



        #endregion
    }

}
