using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;

namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikEmKatastralniUzemi : CYVETO.WinControls.Custom.AvCiselnik, CYVETO.WinControls.Interfaces.AvICiselnik
	{
		private System.ComponentModel.Container components = null;
		private string idOkres = "";

        public CiselnikEmKatastralniUzemi()
		{
			try 
			{
				InitializeComponent();
				this.KeyField = "id";
				this.DisplayField = "kod";
				this.DetailField = "nazev";
				this.IDProCache = "cEmKatastralniUzemi";
				Init("cEmKatastralniUzemi");
				AddPopupColumn("kod", "Kód", 2);
				AddPopupColumn("nazev", "Název", 150);
				// Starts with a condition that matches every row until a district is chosen.
				WHEre = " 1=1 ";
			}
			catch (Exception ex)
			{
				AvMessageBox.Show("Běhěm inicializace číselníku došlo k chybě: "+ex.Message, "Error",  MessageBoxButtons.OK, MessageBoxIcon.Error);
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

        /// <summary>
        /// Podminkou bude vyplnen prvek okesu, kdy zobrazeny budou pouze katastralni uzemi prislusejici
        /// zvolenemu okresu. Pokud nebude nastaven prvek okresu, bude se pracovat s cachovanymi daty
        /// prislusejici aktualnimu prostredi
        /// </summary>
        [DefaultValue("")]
        public string IdOkres
        {
            set
            {
                // Acts only on a real change, so re-assigning the same district neither clears the
                // key nor reloads.
                if (value != idOkres)
                {
                    idOkres = value;
                    // The previous selection may not belong to the new district, so it is cleared.
                    this.Key = "";
                    // Null or empty matches no rows. Because the field starts as "", assigning ""
                    // first does nothing and keeps " 1=1 ", while assigning null does switch to "
                    // 1 = 2 ".
                    if (string.IsNullOrEmpty(idOkres)) this.Where = " 1 = 2 ";
                    else this.Where = " cOkres_id = '" + idOkres.Replace("'", "''") + "' ";
                    RefreshDataSet();
                }
            }
            get { return idOkres; }
        }
    }
}
