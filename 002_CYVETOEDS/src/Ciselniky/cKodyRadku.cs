using System;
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
			kodRadku = NactiKody(Guid, "kodRadku")[0];
		}

		public DBString KodRadku { get { return kodRadku; } }
	}
}
