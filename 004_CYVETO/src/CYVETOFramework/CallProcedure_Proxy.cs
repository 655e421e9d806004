/*
 * Declares an empty public class that has no members to call.
 */
using System.Web.Services.Protocols;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	public class CallProcedure_Proxy
	{
	}
}
