using System.Web.Services.Protocols;
using CYVETO.Sys;
using CYVETO.Servis.Security;
using CYVETO.Servis.Security.Views;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Empty class with no members to call.
	/// </summary>
	public class CallProcedureStateServer_Proxy
	{
	}
}
