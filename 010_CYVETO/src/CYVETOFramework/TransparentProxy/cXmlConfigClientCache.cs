using System;
using System.Collections;
using System.Data;
using System.Threading;

namespace CYVETO.CYVETOFramework.TransparentProxy
{
	/// <summary>
	/// Klientská cache nastavení uživatelů (tabulka cXmlConfig na serveru: cUzivatel_id, kod, hodnota, pcName).
	/// Nastavení uživatele se ze serveru načte při prvním čtení; změny se drží v tabulce cache a UlozNastaveni
	/// je pošle na server. Nastavení, které uživatel nemá, se čte z výchozího uživatele (prázdný Guid).
	/// Bez databáze se nastavení drží jen v cache.
	/// </summary>
	public class cXmlConfigClientCache
	{
		private static readonly Hashtable tabulky = new Hashtable();

		/// <summary>Pohled na nastavení uživatele (načte je, není-li v cache).</summary>
		public static DataView GetDV(string cUzivatel_id)
		{
			lock (typeof(cXmlConfigClientCache))
			{
				string klic = (cUzivatel_id ?? "").ToLower();
				DataTable t = (DataTable)tabulky[klic];
				if (t == null)
				{
					t = nactiZeServeru(klic);
					t.AcceptChanges();
					tabulky[klic] = t;
				}
				return new DataView(t);
			}
		}

		private static DataTable nactiZeServeru(string cUzivatel_id)
		{
			DataTable t = null;
			if (!Enviroment.BezimBezDatabaze && !Session.Current.ID.IsNull)
			{
				if (cUzivatel_id == Guid.Empty.ToString())
					t = cXmlConfig_NewSingl_Proxy.VratNastaveniDefaultUzivatele(Session.Current.ID);
				else
					t = cXmlConfig_NewSingl_Proxy.VratNastaveniUzivatele(Session.Current.ID, new DBGuid(cUzivatel_id));
			}
			if (t == null)
				t = new DataTable("cXmlConfig");
			foreach (string sloupec in new string[] { "cUzivatel_id", "kod", "hodnota", "pcName" })
				if (!t.Columns.Contains(sloupec)) t.Columns.Add(sloupec, typeof(string));
			return t;
		}

		private static DataRow najdi(DataTable t, string cUzivatel_id, string kod, string pcName)
		{
			foreach (DataRow r in t.Rows)
			{
				if (r.RowState == DataRowState.Deleted) continue;
				if (!string.Equals(r["kod"].ToString(), kod, StringComparison.OrdinalIgnoreCase)) continue;
				string pc = r["pcName"] == DBNull.Value ? "" : r["pcName"].ToString();
				if (!string.Equals(pc, pcName ?? "", StringComparison.OrdinalIgnoreCase)) continue;
				if (cUzivatel_id != null && t.Columns.Contains("cUzivatel_id") && r["cUzivatel_id"] != DBNull.Value
					&& !string.Equals(r["cUzivatel_id"].ToString(), cUzivatel_id, StringComparison.OrdinalIgnoreCase)) continue;
				return r;
			}
			return null;
		}

		/// <summary>
		/// Hodnota nastavení kod (pro počítač pcName, null: pro uživatele); není-li, hodnota výchozího uživatele, jinak vychozi.
		/// </summary>
		public static string GetProperty(string cUzivatel_id, string kod, string vychozi, string pcName)
		{
			lock (typeof(cXmlConfigClientCache))
			{
				DataRow r = najdi(GetDV(cUzivatel_id).Table, cUzivatel_id, kod, pcName);
				if (r == null && !string.Equals(cUzivatel_id, Guid.Empty.ToString(), StringComparison.OrdinalIgnoreCase))
					r = najdi(GetDV(Guid.Empty.ToString()).Table, null, kod, pcName);
				return r == null ? vychozi : r["hodnota"].ToString();
			}
		}

		/// <summary>Zapíše nastavení do cache (na server je pošle UlozNastaveni).</summary>
		public static void SetProperty(string cUzivatel_id, string kod, string hodnota, string pcName)
		{
			lock (typeof(cXmlConfigClientCache))
			{
				DataTable t = GetDV(cUzivatel_id).Table;
				DataRow r = najdi(t, cUzivatel_id, kod, pcName);
				if (r == null)
				{
					r = t.NewRow();
					r["cUzivatel_id"] = cUzivatel_id;
					r["kod"] = kod;
					r["pcName"] = string.IsNullOrEmpty(pcName) ? (object)DBNull.Value : pcName;
					r["hodnota"] = hodnota;
					t.Rows.Add(r);
				}
				else if (r["hodnota"].ToString() != hodnota)
					r["hodnota"] = hodnota;
			}
		}

		/// <summary>Zahodí nastavení všech uživatelů z cache.</summary>
		public static void SmazCache()
		{
			lock (typeof(cXmlConfigClientCache))
				tabulky.Clear();
		}

		/// <summary>Odebere z cache nastavení, která byla smazána na serveru (řádky s cUzivatel_id, kod, pcName).</summary>
		public static void SmazKonkretniNastaveniZCache(DataTable smazane)
		{
			if (smazane == null) return;
			lock (typeof(cXmlConfigClientCache))
			{
				foreach (DataRow s in smazane.Rows)
				{
					string uzivatel = s["cUzivatel_id"].ToString().ToLower();
					DataTable t = (DataTable)tabulky[uzivatel];
					if (t == null) continue;
					DataRow r = najdi(t, uzivatel, s["kod"].ToString(), s.Table.Columns.Contains("pcName") && s["pcName"] != DBNull.Value ? s["pcName"].ToString() : null);
					if (r != null)
					{
						t.Rows.Remove(r);
						t.AcceptChanges();
					}
				}
			}
		}

		/// <summary>Pošle změněná nastavení na server (ve vlákně); bez databáze je jen potvrdí v cache.</summary>
		public static void UlozNastaveni()
		{
			if (Enviroment.BezimBezDatabaze || Session.Current.ID.IsNull)
			{
				lock (typeof(cXmlConfigClientCache))
					foreach (DataTable t in tabulky.Values) t.AcceptChanges();
				return;
			}
			Thread vlakno = new Thread(new ThreadStart(new zapisNastaveniVThreadu().VrazTamNastaveni));
			vlakno.IsBackground = true;
			vlakno.Start();
		}
	}
}
