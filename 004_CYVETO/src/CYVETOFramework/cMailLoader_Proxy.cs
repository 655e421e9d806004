using System;
using CYVETO.Sys;

namespace CYVETO.CYVETOFramework
{
	/// <summary>
	/// Static gateway: each method either sends the call through CallProcedure when
	/// AvTrace.OnlyOneProxy is set, or runs it on a new local cMailLoader.
	/// </summary>
	public class cMailLoader_Proxy
	{
		public static void TestSpojeni(string server, Int16 port, bool ssl, string uzivatel, string heslo)
		{
			if (AvTrace.OnlyOneProxy)
				CallProcedure.Invoke(typeof(cMailLoader), "TestSpojeni", new object[] { server, port, ssl, uzivatel, heslo });
			else
				new cMailLoader().TestSpojeni(server, port, ssl, uzivatel, heslo);
		}
	}
}
