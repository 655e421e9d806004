using System;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Ciselniky
{
	/// <summary>
	/// Položka číselníku _eKodyCinnost: kód činnosti výkonové struktury (při uložení z webu se
	/// hledá činnost s kódem 'V').
	/// </summary>
	[Serializable]
	public class cVsKodyCinnost : cIsprofinCommunicationBezHistorie
	{
		public cVsKodyCinnost(DBGuid sId) : base(sId) { }

		public override string SQLObjectName { get { return "_eKodyCinnost"; } }
	}
}
