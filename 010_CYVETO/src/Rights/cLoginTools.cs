using System;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;

namespace CYVETO.Rights
{
	/// <summary>
	/// Přihlášení a odhlášení uživatele klienta: přihlašovací okno (frmLogin) nastaví novou session,
	/// odhlášení smaže přihlášení (cLogin) na serveru a session zruší. Bez databáze se přihlásit nelze.
	/// </summary>
	public class cLoginTools
	{
		/// <summary>
		/// Otevře přihlášení (s automatickým přihlášením, je-li povoleno); vrátí true, je-li uživatel přihlášen.
		/// </summary>
		public static bool Login(bool automaticky)
		{
			if (Enviroment.BezimBezDatabaze)
				return false;
			frmLogin frm = new frmLogin();
			try
			{
				frm.AutoLogin = automaticky;
				frm.NactiLogin();
				frm.ShowAsDialog();
			}
			finally
			{
				frm.OdstranSeZPameti();
			}
			return !Session.Current.ID.IsNull;
		}

		/// <summary>
		/// Odhlásí přihlášeného uživatele: smaže jeho přihlášení na serveru a zruší session klienta.
		/// </summary>
		public static void Logout()
		{
			DBGuid id = Session.Current.ID;
			if (id.IsNull)
				return;
			try
			{
				if (!Enviroment.BezimBezDatabaze)
					new cLogin().ClientDelete(id.ToString());
			}
			finally
			{
				Session.Current.NastavSiNoveSessionID(DBGuid.Null, "CYVETO.Rights.cLoginTools.Logout");
			}
		}
	}
}
