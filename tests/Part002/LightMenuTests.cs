using System;
using System.Linq;
using System.Windows.Forms;
using CYVETO.Client;
using CYVETO.EDS.Base;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Prizpusobeni;
using Xunit;

namespace CYVETO.Tests.Part002
{
	/// <summary>
	/// The EDS form application starts with the reduced main menu: File, the modules and agendas marked LightMenu in
	/// the agenda catalogue (Agendy.xml in local mode), Window and Help.
	/// </summary>
	[Collection("EDS")]
	public class LightMenuTests
	{
		[Fact]
		public void EdsFormStartsWithTheReducedMenu()
		{
			CYVETO.Sys.AvTrace.SetBezimBezDatabaze(true);
			IPrizpusobeni prizpusobeni = HlavniTrida.Instance;
			CYVETOAplication.ApplicationIdentifierEnum puvodni = CYVETOAplication.Instance.ApplicationIdentifier;
			CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.EDSForm;
			try
			{
				using (MainMdiContainer okno = Program.vytvorHlavniOkno())
				{
					Assert.IsType<MainMdiContainerIsprofin>(okno);
					cLightMenu menu = okno.Controls.OfType<cLightMenu>().Single();
					Assert.Equal(new[] { "mnuSoubor", "d68a8d00-169e-4f2f-8833-0de6a517feab", "mnuOkno", "mnuNapoveda" },
						menu.MenuItems.Cast<ToolStripItem>().Select(i => ((CYVETO.WinControls.Basic.AvMenuItem)i).UID).ToArray());
					cLightMenuItem agenda = ((cLightMenuItem)menu.MenuItems[1]).MenuItems.OfType<cLightMenuItem>().Single();
					Assert.Equal("3045f03f-08ec-4cae-8cdf-b1565caa9c50", agenda.Guid);
					Assert.Equal("EDS", agenda.Text);
					// A click starts the agenda of the item's Guid (MainMdiContainerIsprofin.UdalostMenu) from the agenda
					// catalogue, which the window loads in the background.
					for (int i = 0; i < 100 && CYVETO.Client.Agendy.GetAgendyXMLFileZCache() == null; i++)
						System.Threading.Thread.Sleep(50);
					CYVETO.CYVETOFramework.IDefiniceAgendy definice = CYVETO.WinControls.Agendy.AvSeznamDefinovanychAgend.VratDefiniciAgendy(agenda.Guid) as CYVETO.CYVETOFramework.IDefiniceAgendy;
					Assert.Equal("CYVETO.EDS.Akce.AgendaEDS", definice.ClassName);
				}
			}
			finally
			{
				CYVETOAplication.Instance.ApplicationIdentifier = puvodni;
			}
		}
	}
}
