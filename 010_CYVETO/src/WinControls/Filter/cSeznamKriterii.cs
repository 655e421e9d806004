using System;
using System.Data;
using System.IO;
using CYVETO.CYVETOFramework.TransparentProxy;

namespace CYVETO.WinControls.Filter
{
	/// <summary>
	/// The saved filter criteria (named selections) of one list, kept in the user config under
	/// AvSeznamKriteria\&lt;guid of the list&gt; as one table: the columns shown by the filter
	/// dialog's grid (name, criteriaCZ, logicOperatorCZ, implicit, count) and those it reads back
	/// (criteria, logicOperator, nazvyPodseznamu, vyrazyPodseznamu, identifikaceGridu).
	/// The row marked implicit is applied when the list opens.
	/// </summary>
	public class cSeznamKriterii
	{
		private const string Sekce = "AvSeznamKriteria";
		private readonly string guid;
		private readonly DataTable tabulka;

		public cSeznamKriterii(string guid)
		{
			this.guid = guid;
			tabulka = NovaTabulka();
			string xml = AvClientUserConfigSingl.GetProperty(Sekce + @"\" + guid, "");
			if (xml.Length > 0)
				tabulka.ReadXml(new StringReader(xml));
		}

		/// <summary>The criteria of the list, one row each.</summary>
		public DataTable Tabulka { get { return tabulka; } }

		private static DataTable NovaTabulka()
		{
			DataTable dt = new DataTable("kriteria");
			foreach (string s in new[] { "name", "criteria", "criteriaCZ", "logicOperator", "logicOperatorCZ",
				"nazvyPodseznamu", "vyrazyPodseznamu", "identifikaceGridu" })
				dt.Columns.Add(s, typeof(string));
			dt.Columns.Add("implicit", typeof(bool)).DefaultValue = false;
			dt.Columns.Add("count", typeof(bool)).DefaultValue = true;
			return dt;
		}

		/// <summary>Writes the criteria back to the user config.</summary>
		public void Uloz()
		{
			StringWriter sw = new StringWriter();
			tabulka.WriteXml(sw, XmlWriteMode.IgnoreSchema);
			AvClientUserConfigSingl.SetProperty(Sekce + @"\" + guid, sw.ToString());
		}

		/// <summary>The criterion marked implicit, or null.</summary>
		public DataRow VratImplicit()
		{
			foreach (DataRow dr in tabulka.Rows)
				if (dr["implicit"] != DBNull.Value && (bool)dr["implicit"])
					return dr;
			return null;
		}

		/// <summary>
		/// Reads the implicit criterion of the list guid: its WHERE text, name, Czech text, the
		/// names and syntaxes of its sub-lists and the grid it was made for. existujeImplicit tells
		/// whether one is set; the other values stay as they were when none is.
		/// </summary>
		public static void GetImplicitKompletniWhere(string guid, ref string where, ref string nazev, ref bool existujeImplicit,
			ref string cs, ref string[] nazvyPodseznamu, ref string[] vyrazyPodseznamu, ref string identifikaceGridu)
		{
			DataRow dr = new cSeznamKriterii(guid).VratImplicit();
			existujeImplicit = dr != null;
			if (dr == null)
				return;
			where = Text(dr, "criteria");
			nazev = Text(dr, "name");
			cs = Text(dr, "criteriaCZ");
			identifikaceGridu = Text(dr, "identifikaceGridu");
			string n = Text(dr, "nazvyPodseznamu");
			if (!String.IsNullOrEmpty(n))
			{
				nazvyPodseznamu = n.Replace(@"/**/", "|").Split('|');
				vyrazyPodseznamu = (Text(dr, "vyrazyPodseznamu") ?? "").Replace(@"/**/", "|").Split('|');
			}
		}

		private static string Text(DataRow dr, string sloupec)
		{
			return dr[sloupec] == DBNull.Value ? null : (string)dr[sloupec];
		}
	}
}
