using System;
using System.Windows.Forms;

using CYVETO.CYVETOFramework;

using CYVETO.WinControls.Custom;

using CYVETO.LanbeVan.UcetniSklad;
using CYVETO.LanbeVan;
namespace CYVETO.WinControls.Ciselniky
{
	public class CiselnikUsSkladPrihlaseny : CiselnikUsSklad
	{
		
		/// <summary>
		/// Makes the handle-created refresh run only on the first handle creation.
		/// </summary>
		bool panna = true;

		public CiselnikUsSkladPrihlaseny():base()
		{
			//Pokud je v poli povoleno pouze jedno volitelne pole, potom se doplni i v pripade, kdy povolena volba je -> tj pole neni povinne
			//Vyjimka tvori pole, ktera jsou nastavena, ze je mohou vyplnit pouze ryze uctujici polozky... potom se doplni pouze pokud je
			//tato volba pouze ryze uctujici polozky. Pokud je povoleno vice poli, tak se musi nastavit vyplnovaci povinnost.
            base.CoMamVracetDoFiltru = CYVETO.WinControls.Custom.AvCiselnik.CoMamVracetDoFiltruEnum.VeFiltruJsemOd;
			//Radeji koli pripadnym bugum desktopu
			Enabled=false;
			Povinne=true;
			base.DoplnovatHodnotuProPovinnePriJednomZaznamu=false;
			// Presets Key to the signed-in warehouse before the control is shown.
			nastavSiPrihlSklad(false);
			this.HandleCreated+=new EventHandler(CiselnikVsSkladPrihlaseny_HandleCreated);
		}

		protected override void nastavSiPrihlSklad(bool prihlasit)
		{
			// Key is only touched in VeFiltruJsemOd mode, which the constructor selects above.
			if (VeFiltruJsemOd)
			{
				if (Prihlaseni_UsSklad.ID_Skladu==null)
					this.Key = null;
				else
					this.Key = Prihlaseni_UsSklad.ID_Skladu;
			}
		}

		public override bool IsValid()
		{
			// Reads the signed-in warehouse again, so validation uses the current sign-in rather
			// than the one at construction.
			nastavSiPrihlSklad(true);
			return base.IsValid();
		}

		private void CiselnikVsSkladPrihlaseny_HandleCreated(object sender, EventArgs e)
		{
            // A handle can be recreated. The flag stops a later creation from resetting Key again.
            if (panna)
            {
                nastavSiPrihlSklad(true);
                panna = false;
            }
		
		}
	}
}
