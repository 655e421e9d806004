using System;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Hlavní okno aplikací EDS: místo plného menu má zjednodušené menu cLightMenu
	/// (Soubor, moduly a agendy s LightMenu="True" z katalogu agend, Okno, Nápověda).
	/// </summary>
	public class MainMdiContainerIsprofin : CYVETO.Client.MainMdiContainer
	{
		public MainMdiContainerIsprofin() : base()
		{
			// Položky menu spouštějí agendy podle katalogu agend; bez přihlášení (bez databáze) by se jinak nenačetl.
			CYVETO.Client.Agendy.NactiSeznamAgend();
		}

		protected override void sestavMenuProApp()
		{
			hlavniMenuProApp = new cLightMenu(this);
			Controls.Add(hlavniMenuProApp);
			hlavniMenuProApp.SendToBack();
		}

		/// <summary>
		/// Vrací část menu hlavního okna: "soubor", "okno" nebo "napoveda".
		/// </summary>
		public AvMenuItem VratKusMenu(string kus)
		{
			switch (kus)
			{
				case "soubor":
					return vratMenuSoubor();
				case "okno":
					return vratMenuOkno();
				case "napoveda":
					return vratMenuNapoveda();
			}
			throw new ArgumentException("Neznámá část menu: " + kus);
		}

		/// <summary>
		/// Klik na položku cLightMenu: spustí agendu s Guidem položky, nebo se na ni přepne (položka modulu agendu nemá).
		/// </summary>
		public void UdalostMenu(object sender, EventArgs e)
		{
			cLightMenuItem polozka = sender as cLightMenuItem;
			if (polozka == null)
				return;
			IDefiniceAgendy agenda = AvSeznamDefinovanychAgend.VratDefiniciAgendy(polozka.Guid) as IDefiniceAgendy;
			if (agenda != null)
				SpustPodAgendu(agenda);
		}
	}
}
