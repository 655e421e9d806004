/*
 * Gives a code-list control that names an agenda for its items a " •" caption button. Pressing
 * that button looks up the agenda and starts it for the control's window.
 */
using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Custom;
using CYVETO.WinControls.Interfaces;

namespace CYVETO.WinControls.BasicForms
{
	/// <summary>
	/// Okno agendy spouštěné z číselníku: číselník, který nabízí agendu svých položek
	/// (GetIdProAgenduNaCudliku), dostane tlačítko, jež tu agendu spustí.
	/// </summary>
	public class frmOknoProAgendu
	{
		public static void ZviditelniCudlikNaCiselniku(AvCiselnik ciselnik)
		{
			// No button is added when the control is null or names no agenda.
			if (ciselnik == null || ciselnik.GetIdProAgenduNaCudliku() == null) return;
			ciselnik.ButtonCaptionPressed += new EventHandler(ciselnik_ButtonCaptionPressed);
			ciselnik.AddButtonCaption(" •");
		}

		private static void ciselnik_ButtonCaptionPressed(object sender, EventArgs e)
		{
			AvCiselnik ciselnik = (AvCiselnik)sender;
			IDefiniceAgendy agenda = AvSeznamDefinovanychAgend.VratDefiniciAgendy(ciselnik.GetIdProAgenduNaCudliku());
			if (agenda == null) return;
			Form okno = ciselnik.FindForm();
			// The agenda opens under the MDI parent if there is one, otherwise under the form
			// itself. It gets null when the control has no form or that window is not an
			// IFormProAgendu.
			CYVETO.Client.Agendy.SpustAgendu(agenda, okno == null ? null : (okno.MdiParent ?? okno) as IFormProAgendu);
		}
	}
}
