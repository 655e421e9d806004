/*
 * Serves list data from a DataTable handed over through SetDataTable instead of querying a server.
 * Until a table is set, both LoadTable overloads return null. SQLObjectName, SessionId,
 * AdditionalParms and PermanentConnection are stored here, but neither LoadTable overload uses
 * them.
 */
using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Zdroj dat seznamu z tabulky, kterou už klient má (bez dotazu na server); LoadTable(key) vrátí řádek s daným id.
	/// </summary>
	public class DataProSeznamFromDataTable : IDataSource
	{
		private DataTable table;
		private string sqlObjectName;
		private DBGuid sessionId = new DBGuid();
		private string where;
		private Hashtable additionalParms = new Hashtable();
		private DBBool permanentConnection = new DBBool();

		public DataProSeznamFromDataTable()
		{
		}

		public DataProSeznamFromDataTable(string sqlObjectName, DBGuid sessionId)
		{
			this.sqlObjectName = sqlObjectName;
			this.sessionId = sessionId;
		}

		public void SetDataTable(DataTable table)
		{
			this.table = table;
		}

		public string SQLObjectName { get { return sqlObjectName; } set { sqlObjectName = value; } }
		public DBGuid SessionId { get { return sessionId; } set { sessionId = value; } }
		/// <summary>Filtr řádků tabulky (výraz DataView.RowFilter).</summary>
		public string Where { get { return where; } set { where = value; } }
		public Hashtable AdditionalParms { get { return additionalParms; } set { additionalParms = value ?? new Hashtable(); } }
		public DBBool PermanentConnection { get { return permanentConnection; } set { permanentConnection = value; } }

		public DataTable LoadTable()
		{
			if (table == null) return null;
			// With no filter, a copy is returned, so changes made by the caller do not reach the
			// held table.
			if (string.IsNullOrEmpty(where)) return table.Copy();
			DataView dv = new DataView(table);
			// Setting RowFilter throws when the expression is not a valid DataView filter.
			dv.RowFilter = where;
			return dv.ToTable();
		}

		public DataTable LoadTable(string key)
		{
			if (table == null) return null;
			// Clone copies only the schema. Rows whose id text equals key are imported; for
			// example, key "5" with ids 5 and 7 gives one row. With no id column or no match, the
			// result is an empty table with the same columns.
			DataTable vysledek = table.Clone();
			if (table.Columns.Contains("id"))
				foreach (DataRow r in table.Rows)
					if (r["id"].ToString() == key) vysledek.ImportRow(r);
			return vysledek;
		}
	}
}
