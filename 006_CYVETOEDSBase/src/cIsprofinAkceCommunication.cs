/*
 * Serializable subclass of cIsprofinCommunication that adds no members and only forwards its
 * constructors to the base.
 */
using System;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.Sys.Data;

namespace CYVETO.EDS.Base
{
	/// <summary>
	/// Summary description for cIsprofinAkceCommunication.
	/// </summary>
	[Serializable]
	public class cIsprofinAkceCommunication: cIsprofinCommunication
	{
		protected cIsprofinAkceCommunication():base()
		{
		}

		/// <summary>
		/// Passing sId to the base constructor also runs of_DataVychozi.
		/// </summary>
		public cIsprofinAkceCommunication(DBGuid sId):base(sId)
		{
		}			
	}
}
