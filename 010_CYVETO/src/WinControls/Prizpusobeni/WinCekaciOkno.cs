/*
 * Forwards each wait-window call of ICekaciOkno unchanged to the static WinForms CekaciOkno and
 * returns its result.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// Čekací okno aplikace pro CYVETOAplication (WinForms: CekaciOkno).
	/// </summary>
	public class WinCekaciOkno : CYVETO.Prizpusobeni.ICekaciOkno
	{
		public string NahodOkno(string text)
		{
			return CYVETO.WinControls.Custom.CekaciOkno.NahodOkno(text);
		}

		public string NahodOkno(string text, bool zobrazOkno)
		{
			// The bool is cast to DBBool to match the CekaciOkno overload.
			return CYVETO.WinControls.Custom.CekaciOkno.NahodOkno(text, (DBBool)zobrazOkno);
		}

		public void ShodOkno(string guid)
		{
			CYVETO.WinControls.Custom.CekaciOkno.ShodOkno(guid);
		}
	}
}
