using System;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Položka číselníku _eKodyUcelovyZnak: Účelový znak řádku bilance, načítaná podle ID (historie změn projektu ukazuje místo ID kód).
	/// </summary>
	[Serializable]
	public class cKodyUcelovyZnak : cIsprofinCommunicationBezHistorie
	{
		private DBString kodUcelovyZnak;

		public cKodyUcelovyZnak(DBGuid sId) : base(sId) { }

		public override string SQLObjectName { get { return "_eKodyUcelovyZnak"; } }

		/// <summary>
		/// Bez nalezeného řádku zůstane kód prázdný.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			kodUcelovyZnak = NactiKody(Guid, "ucelovyZnak")[0];
		}

		public DBString KodUcelovyZnak { get { return kodUcelovyZnak; } }
	}
}
