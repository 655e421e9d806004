using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Položka číselníku _eKodyRadku: Kód řádku bilance, načítaná podle ID (historie změn projektu ukazuje místo ID kód).
	/// </summary>
	[Serializable]
	public class cKodyRadku : cIsprofinCommunicationBezHistorie
	{
		private DBString kodRadku;

		public cKodyRadku(DBGuid sId) : base(sId) { }

		public override string SQLObjectName { get { return "_eKodyRadku"; } }

		/// <summary>
		/// Bez nalezeného řádku zůstane kód prázdný.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			DataSet data = LoadDataset(Guid);
			kodRadku = null;
			if (data.Tables[0].Rows.Count == 1)
			{
				kodRadku = (DBString)data.Tables[0].Rows[0]["kodRadku"].ToString();
			}
			ID = Guid;
		}

		public DBString KodRadku { get { return kodRadku; } }
	}
}
