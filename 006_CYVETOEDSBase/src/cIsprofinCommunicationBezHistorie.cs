using System;
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	[Serializable()]
	public class cIsprofinCommunicationBezHistorie : cIsprofinCommunication
	{
		/// <summary>
		/// Same communication, but history is not saved automatically.
		/// </summary>
		public cIsprofinCommunicationBezHistorie(DBGuid asId) : base(asId)
		{
			AutoSaveHistory = false;
		}
	}
}
