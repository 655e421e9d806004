using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Web;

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
