using System;
using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework.XMLConfig;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Klientska kopie uzivatelskych nastaveni (SQL objekt cXmlConfig) po uzivatelich: nacte se pri prvnim dotazu,
    /// zmeny se drzi v tabulce, dokud je AvClientUserConfigSingl neposle na server. Bez databaze zustava jen v pameti.
    /// Nastaveni uzivatele ma prednost pred vychozim (prazdne id uzivatele), to pred zadanou vychozi hodnotou.
    /// </summary>
    public static class cXmlConfigClientCache
    {
        private static readonly Hashtable cache = new Hashtable();

        private static DataTable prazdnaTabulka()
        {
            DataTable dt = new DataTable("cXmlConfig");
            dt.Columns.Add("id", typeof(string));
            dt.Columns.Add("cUzivatel_id", typeof(string));
            dt.Columns.Add("kod", typeof(string));
            dt.Columns.Add("hodnota", typeof(string));
            dt.Columns.Add("pcname", typeof(string));
            return dt;
        }

        /// <summary>
        /// Nastaveni uzivatele (klic je id uzivatele malymi pismeny, prazdne Guid pro vychozi nastaveni).
        /// </summary>
        public static DataView GetDV(string uzivatel)
        {
            lock (typeof(cXmlConfigClientCache))
            {
                DataView dv = (DataView)cache[uzivatel];
                if (dv == null)
                {
                    DataTable dt = null;
                    if (!Enviroment.BezimBezDatabaze && !Session.Current.ID.IsNull)
                        dt = cXmlConfig_NewSingl_Proxy.VratNastaveniUzivatele(Session.Current.ID, (DBGuid)uzivatel);
                    if (dt == null)
                        dt = prazdnaTabulka();
                    dt.AcceptChanges();
                    dv = new DataView(dt);
                    cache[uzivatel] = dv;
                }
                return dv;
            }
        }

        private static DataRow najdi(string uzivatel, string cesta, string pocitac)
        {
            foreach (DataRowView r in GetDV(uzivatel))
            {
                string pc = r["pcname"] == DBNull.Value ? null : r["pcname"].ToString();
                if (string.Equals(r["kod"].ToString(), cesta, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(string.IsNullOrEmpty(pc) ? null : pc, string.IsNullOrEmpty(pocitac) ? null : pocitac, StringComparison.OrdinalIgnoreCase))
                    return r.Row;
            }
            return null;
        }

        public static string GetProperty(string uzivatel, string cesta, string vychozi, string pocitac)
        {
            DataRow r = najdi(uzivatel, cesta, pocitac);
            if (r == null && uzivatel != Guid.Empty.ToString())
                r = najdi(Guid.Empty.ToString(), cesta, pocitac);
            return r == null || r["hodnota"] == DBNull.Value ? vychozi : r["hodnota"].ToString();
        }

        public static void SetProperty(string uzivatel, string cesta, string hodnota, string pocitac)
        {
            lock (typeof(cXmlConfigClientCache))
            {
                DataRow r = najdi(uzivatel, cesta, pocitac);
                if (r == null)
                {
                    DataTable dt = GetDV(uzivatel).Table;
                    r = dt.NewRow();
                    r["cUzivatel_id"] = uzivatel;
                    r["kod"] = cesta;
                    r["pcname"] = (object)pocitac ?? DBNull.Value;
                    dt.Rows.Add(r);
                }
                r["hodnota"] = (object)hodnota ?? DBNull.Value;
            }
        }

        public static void SmazCache()
        {
            lock (typeof(cXmlConfigClientCache))
                cache.Clear();
        }

        /// <summary>
        /// Odstrani z kopie nastaveni, jejichz id jsou v tabulce deleted.
        /// </summary>
        public static void SmazKonkretniNastaveniZCache(DataTable deleted)
        {
            if (deleted == null) return;
            lock (typeof(cXmlConfigClientCache))
            {
                foreach (DataView dv in cache.Values)
                    foreach (DataRow d in deleted.Rows)
                        foreach (DataRow r in dv.Table.Select("id = '" + d["id"].ToString().Replace("'", "''") + "'"))
                        {
                            r.Delete();
                            r.AcceptChanges();
                        }
            }
        }
    }
}
