using CYVETO.Rights;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Přihlášení k aplikačnímu serveru pro odeslání projektu a dotazy na jeho stav (volající předtím povolí remoting).
	/// </summary>
	public class cCallAppServer
	{
		private cCallAppServer()
		{
		}

		/// <summary>
		/// Přihlásí uživatele (přihlašovacím oknem); když se přihlásit nepodaří, vyhodí NeprihlasenoException.
		/// </summary>
		public static void LoginAppServer()
		{
			if (!cLoginTools.Login(false))
				throw new NeprihlasenoException("Nepodařilo se přihlásit k aplikačnímu serveru.");
		}

		public static void OdhlasSe()
		{
			cLoginTools.Logout();
		}
	}
}
