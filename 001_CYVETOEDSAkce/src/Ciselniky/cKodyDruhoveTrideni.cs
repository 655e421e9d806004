using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Položka číselníku _eKodyDruhoveTrideni: Položka druhového třídění řádku bilance, načítaná podle ID (historie změn projektu ukazuje místo ID kód).
	/// </summary>
	[Serializable]
	public class cKodyDruhoveTrideni : cIsprofinCommunicationBezHistorie
	{
		private DBString kodPolozky;

		public cKodyDruhoveTrideni(DBGuid sId) : base(sId) { }

		public override string SQLObjectName { get { return "_eKodyDruhoveTrideni"; } }

		/// <summary>
		/// Bez nalezeného řádku zůstane kód prázdný.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			DataSet data = LoadDataset(Guid);
			kodPolozky = null;
			if (data.Tables[0].Rows.Count == 1)
			{
				kodPolozky = (DBString)data.Tables[0].Rows[0]["kodPolozky"].ToString();
			}
			ID = Guid;
		}

		public DBString KodPolozky { get { return kodPolozky; } }
	}
}
