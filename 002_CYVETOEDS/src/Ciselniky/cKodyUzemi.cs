using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Položka číselníku _eKodyUzemi: Kód území (kraj, okres, obec), načítaná podle ID (historie změn ukazuje místo ID kód).
	/// </summary>
	[Serializable]
	public class cKodyUzemi : cIsprofinCommunicationBezHistorie
	{
		private DBString kodUzemi;

		public cKodyUzemi(DBGuid sId) : base(sId) { }

		public override string SQLObjectName { get { return "_eKodyUzemi"; } }

		/// <summary>
		/// Bez nalezeného řádku zůstane kód prázdný.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			DataSet data = LoadDataset(Guid);
			kodUzemi = null;
			if (data.Tables[0].Rows.Count == 1)
				kodUzemi = (DBString)data.Tables[0].Rows[0]["kodUzemi"].ToString();
			ID = Guid;
		}

		public DBString KodUzemi { get { return kodUzemi; } }
	}
}
