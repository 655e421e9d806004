/*
 * Public class that declares no members and holds no state.
 */
using CYVETO.CYVETOFramework;

namespace CYVETO.EDS.Base
{
	public class cIsprofinCommunicationSingle_Proxy
	{
	}
}
