using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;

namespace CYVETO.WinControls.Agendy
{
	/// <summary>
	/// Zdroj dat seznamu: serverový objekt (dsp_&lt;SQLObjectName&gt;_select) pro danou session s podmínkou Where
	/// a dalšími parametry. ID omezí načtení na záznamy nadřízeného objektu (např. dokumenty jednoho záznamu).
	/// </summary>
	public class DataProSeznam : IDataSource
	{
		private string sqlObjectName;
		private DBGuid sessionId;
		private string where;
		private Hashtable additionalParms = new Hashtable();
		private DBBool permanentConnection = new DBBool();
		private string id;

		public DataProSeznam(string sqlObjectName, DBGuid sessionId)
		{
			this.sqlObjectName = sqlObjectName;
			this.sessionId = sessionId;
		}

		public string SQLObjectName
		{
			get { return sqlObjectName; }
			set { sqlObjectName = value; }
		}

		public DBGuid SessionId
		{
			get { return sessionId; }
			set { sessionId = value; }
		}

		public string Where
		{
			get { return where; }
			set { where = value; }
		}

		public Hashtable AdditionalParms
		{
			get { return additionalParms; }
			set { additionalParms = value ?? new Hashtable(); }
		}

		/// <summary>
		/// Načítat přes trvalé spojení session (nenastaveno: ano).
		/// </summary>
		public DBBool PermanentConnection
		{
			get { return permanentConnection; }
			set { permanentConnection = value; }
		}

		/// <summary>
		/// ID nadřízeného záznamu, jehož podřízené záznamy se načítají (null: všechny).
		/// </summary>
		public string ID
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>Všechny záznamy (podle Where a parametrů).</summary>
		public DataTable LoadTable()
		{
			return cBaseDataCommunication.VratTabulkuZSQL(id, sqlObjectName, sessionId, where, additionalParms, vratPermanentConnection());
		}

		/// <summary>Jeden záznam podle klíče.</summary>
		public DataTable LoadTable(string key)
		{
			return cBaseDataCommunication.VratTabulkuZSQL(key, sqlObjectName, sessionId, where, additionalParms, vratPermanentConnection());
		}

		private bool vratPermanentConnection()
		{
			return permanentConnection.IsNull || permanentConnection.ToBoolean();
		}
	}
}
