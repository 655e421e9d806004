using System;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Položka číselníku _eKodyHarmonogram: Kód řádku harmonogramu projektu, načítaná podle ID (historie změn ukazuje místo ID kód).
	/// </summary>
	[Serializable]
	public class cKodyHarmonogram : cIsprofinCommunicationBezHistorie
	{
		private DBString kodRadku;

		public cKodyHarmonogram(DBGuid sId) : base(sId) { }

		public override string SQLObjectName { get { return "_eKodyHarmonogram"; } }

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
