using System;
using System.Text.RegularExpressions;
using CYVETO.WinControls.CiselnikyWhere;

namespace CYVETO.WinControls.Filter
{
	/// <summary>Helpers of the filter dialog shared by its tabs.</summary>
	public static class FilterSluzby
	{
		/// <summary>
		/// The Czech form of a WHERE text for the user: each column name is replaced by its
		/// caption, the logic operator by "a"/"nebo"; the conditions on sub-lists are appended
		/// by the sub-list's name. Sub-list columns (type AvSeznamSCudlyWhere) keep no caption.
		/// </summary>
		public static string VratCSSynataxi(string where, string[] columnNames, string[] names, string[] types)
		{
			return VratCSSynataxi(where, columnNames, names, types, null, null);
		}

		public static string VratCSSynataxi(string where, string[] columnNames, string[] names, string[] types,
			AvSeznamSCudlyWhere[] podseznamy, string logicOperator)
		{
			string cs = where ?? "";
			if (columnNames != null && names != null)
				for (int i = 0; i < columnNames.Length && i < names.Length; i++)
				{
					if (String.IsNullOrEmpty(columnNames[i]))
						continue;
					if (types != null && i < types.Length && types[i] == typeof(AvSeznamSCudlyWhere).FullName)
						continue;
					cs = Regex.Replace(cs, @"(?<![\w.'])" + Regex.Escape(columnNames[i]) + @"(?![\w'])", "[" + names[i] + "]");
				}
			cs = cs.Replace(" and ", " a ").Replace(" AND ", " a ").Replace(" or ", " nebo ").Replace(" OR ", " nebo ");
			if (podseznamy != null)
				foreach (AvSeznamSCudlyWhere p in podseznamy)
					if (p != null && !String.IsNullOrEmpty(p.Syntax))
						cs += (cs.Length > 0 ? (logicOperator == " or " ? " nebo " : " a ") : "") + p.UID + ": " + p.Syntax;
			return cs;
		}
	}
}
