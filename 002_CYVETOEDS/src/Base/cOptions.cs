using System.Collections.Generic;
using System.Data;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Volby formuláře ukládané do datového souboru jako tabulka "Options" (klic, hodnota).
	/// </summary>
	public class cOptions
	{
		private Dictionary<string, string> hodnoty = new Dictionary<string, string>();

		/// <summary>
		/// Vrací novou tabulku "Options" s uloženými volbami (nová pro každé volání, aby šla přidat do dalšího DataSetu).
		/// </summary>
		public DataTable VratDT()
		{
			DataTable dt = new DataTable("Options");
			dt.Columns.Add("klic", typeof(string));
			dt.Columns.Add("hodnota", typeof(string));
			foreach (KeyValuePair<string, string> kv in hodnoty)
				dt.Rows.Add(kv.Key, kv.Value);
			return dt;
		}

		/// <summary>
		/// Převezme volby z tabulky "Options" načtené ze souboru.
		/// </summary>
		public void ZpracujDT(DataTable dt)
		{
			hodnoty.Clear();
			foreach (DataRow dr in dt.Rows)
				hodnoty[dr["klic"].ToString()] = dr["hodnota"].ToString();
		}
	}
}
