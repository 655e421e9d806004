using System;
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
			DBString[] kody = NactiKody(Guid, "kodTypProjektu", "popis");
			kodTypProjektu = kody[0];
			popis = kody[1];
		}

		public DBString KodTypProjektu { get { return kodTypProjektu; } }

		public DBString Popis { get { return popis; } }
	}
}
