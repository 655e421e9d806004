namespace CYVETO.WinControls.Utils
{
	/// <summary>
	/// Kroky po prvním přihlášení klienta.
	/// </summary>
	public class StartUpUtils
	{
		/// <summary>
		/// Načte nastavení, zda se popisky prvků a sloupců berou z texty.xml, a pokud ano, soubor stáhne a načte.
		/// </summary>
		public static void NactiTextyXML()
		{
			Texty.InitNacitaniPopZTextyXml();
		}
	}
}
