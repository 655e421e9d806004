using System;
using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.Servis
{
	/// <summary>
	/// Informační zprávy pro uživatele: najde nepřečtené zprávy přihlášeného uživatele (cZpravaInfoUzivatel),
	/// ukáže je v uživatelské schránce a označí je jako přečtené.
	/// </summary>
	public class IZServe
	{
		/// <summary>
		/// Zjistí nové zprávy uživatele a ukáže je; poPrihlaseni: volá se hned po přihlášení (jinak z časovače).
		/// </summary>
		public static void NoveZpravy(bool poPrihlaseni)
		{
			if (Enviroment.BezimBezDatabaze || Session.Current.ID.IsNull)
				return;
			DataTable zpravy = VratZpravy(true);
			if (zpravy == null || zpravy.Rows.Count == 0)
				return;
			frmUzivatelskeSchranky frm = new frmUzivatelskeSchranky(zpravy);
			frm.Text = poPrihlaseni ? "Zprávy pro uživatele" : "Nové zprávy pro uživatele";
			frm.ShowAsDialog();
			OznacPrectene(zpravy);
		}

		/// <summary>Zprávy přihlášeného uživatele (jen nepřečtené, nebo všechny).</summary>
		public static DataTable VratZpravy(bool jenNeprectene)
		{
			Hashtable parametry = new Hashtable();
			parametry["cUzivatel_id"] = Session.Current.CUzivatel_id.ToString();
			if (jenNeprectene) parametry["neprectene"] = 1;
			return cBaseDataCommunication.VratTabulkuZSQL("cZpravaInfoUzivatel", Session.Current.ID, null, parametry);
		}

		/// <summary>Označí zprávy (řádky s id) jako přečtené.</summary>
		public static void OznacPrectene(DataTable zpravy)
		{
			foreach (DataRow r in zpravy.Rows)
			{
				if (!zpravy.Columns.Contains("id") || (zpravy.Columns.Contains("precteno") && r["precteno"] != DBNull.Value))
					continue;
				cZpravaInfoUzivatel z = new cZpravaInfoUzivatel(Session.Current.ID);
				z = (cZpravaInfoUzivatel)z.ClientLoad(r["id"].ToString());
				z.Precteno = (DBDateTime)DateTime.Now;
				z.ClientSave();
			}
		}
	}
}
