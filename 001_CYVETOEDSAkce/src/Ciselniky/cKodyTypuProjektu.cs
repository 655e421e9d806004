using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Položka číselníku _eKodyTypuProjektu: Typ (stav) projektu, načítaná podle ID (historie změn projektu ukazuje místo ID kód).
	/// </summary>
	[Serializable]
	public class cKodyTypuProjektu : cIsprofinCommunicationBezHistorie
	{
		private DBString kodTypProjektu;
		private DBString popis;

		public cKodyTypuProjektu(DBGuid sId) : base(sId) { }

		public override string SQLObjectName { get { return "_eKodyTypuProjektu"; } }

		/// <summary>
		/// Bez nalezeného řádku zůstane kód prázdný.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			DataSet data = LoadDataset(Guid);
			kodTypProjektu = null;
			popis = null;
			if (data.Tables[0].Rows.Count == 1)
			{
				kodTypProjektu = (DBString)data.Tables[0].Rows[0]["kodTypProjektu"].ToString();
				popis = (DBString)data.Tables[0].Rows[0]["popis"].ToString();
			}
			ID = Guid;
		}

		public DBString KodTypProjektu { get { return kodTypProjektu; } }

		public DBString Popis { get { return popis; } }
	}
}
