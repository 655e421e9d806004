using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Prizpusobeni
{
	/// <summary>
	/// Informační okno aplikace pro CYVETOAplication (WinForms: InfoWindow).
	/// </summary>
	public class WinInfoWindow : CYVETO.Prizpusobeni.IInfoWindow
	{
		public void UserInfo(string shortInfoMessage, string detailInfoMessage, DBGuid sessionId)
		{
			InfoWindow.UserInfo(shortInfoMessage, detailInfoMessage, sessionId);
		}
	}
}
