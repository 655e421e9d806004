using System;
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
			kodPolozky = NactiKody(Guid, "kodPolozky")[0];
		}

		public DBString KodPolozky { get { return kodPolozky; } }
	}
}
