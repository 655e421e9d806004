/*
 * Empty abstract base whose subclasses are marshaled by reference.
 */
using System;
using Microsoft.Win32;
using CYVETO.CYVETOFramework;

namespace CYVETO.CYVETOFramework
{
	public abstract class cBaseForSingltOn: MarshalByRefObject
	{

		public cBaseForSingltOn()
		{
		}
	}
}
