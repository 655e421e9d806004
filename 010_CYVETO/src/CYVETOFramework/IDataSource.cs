using System.Collections;
using System.Data;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Where a list gets its rows: the server object (dsp_&lt;SQLObjectName&gt;_select), the session, the WHERE text and further parameters.
	/// </summary>
	public interface IDataSource
	{
		string SQLObjectName { get; set; }
		DBGuid SessionId { get; set; }
		string Where { get; set; }
		Hashtable AdditionalParms { get; set; }
		DBBool PermanentConnection { get; set; }
		DataTable LoadTable();
		DataTable LoadTable(string key);
	}
}
