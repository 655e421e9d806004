/*
 * Exposes the static access log of AccessRightsStack through instance methods marked MethodSingl,
 * each passing the session id straight through. ClearLog removes the session's logged entries but
 * leaves its logging switched on.
 */
using System.Collections;

using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.CYVETOFramework.Security
{
	[ServerSideAttribute(ServerMode.OnlyStartObj)]
	sealed internal class cAccessLog : cBaseForSingl
	{

		public cAccessLog()
		{
		}

		~cAccessLog()
		{

		}

		
		[MethodSingl]
		public bool Logging(string sessionid)
		{
			return AccessRightsStack.Logging(sessionid);
		}

		[MethodSingl]
		public ArrayList GetLog(string sessionid)
		{
			return AccessRightsStack.GetLog(sessionid);
		}

		
		[MethodSingl]
		public void ClearLog(string sessionid)
		{
			AccessRightsStack.RemoveAccessFromlog(sessionid);
		}

		[MethodSingl]
		public void StartLogging(string sessionid)
		{
			AccessRightsStack.StartLogging(sessionid);
		}

		[MethodSingl]
		public void StopLogging(string sessionid)
		{
			AccessRightsStack.StopLogging(sessionid);
		}

	}

}
