using System;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Položka číselníku _eKodyPravniForma: Kód právní formy účastníka, načítaná podle ID (historie změn projektu ukazuje místo ID kód).
	/// </summary>
	[Serializable]
	public class cKodyPravniForma : cIsprofinCommunicationBezHistorie
	{
		private DBString kodPravniForma;

		public cKodyPravniForma(DBGuid sId) : base(sId) { }

		public override string SQLObjectName { get { return "_eKodyPravniForma"; } }

		/// <summary>
		/// Bez nalezeného řádku zůstane kód prázdný.
		/// </summary>
		public override void ServerLoad(string Guid)
		{
			kodPravniForma = NactiKody(Guid, "kodPravniForma")[0];
		}

		public DBString KodPravniForma { get { return kodPravniForma; } }
	}
}
