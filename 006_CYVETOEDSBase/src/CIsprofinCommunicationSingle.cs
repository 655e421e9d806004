/*
 * Server-side class deriving from cBaseForSingl that declares only an empty public constructor.
 */
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Attribute;

namespace CYVETO.EDS.Base
{
	[ServerSideAttribute(ServerMode.Server)]
	public class cIsprofinCommunicationSingle : cBaseForSingl
	{
		public cIsprofinCommunicationSingle()
		{
		}
	}
}
