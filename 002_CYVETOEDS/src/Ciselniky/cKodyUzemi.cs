using System;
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
			kodUzemi = NactiKody(Guid, "kodUzemi")[0];
		}

		public DBString KodUzemi { get { return kodUzemi; } }
	}
}
