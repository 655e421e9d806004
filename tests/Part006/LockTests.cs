using System;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using Xunit;

namespace CYVETO.Tests.Part006
{
	/// <summary>
	/// The project and programme lock checks read _eProjektZamek/_eProgramZamek through the data layer: in server mode
	/// they reach SqlConnection.
	/// </summary>
	[Collection("AvTrace settings")]
	public class LockTests
	{
		public static readonly object[][] Kontroly =
		{
			new object[] { "projekt", (Func<string, DBGuid, string>)cZamek.JeZamceno },
			new object[] { "program", (Func<string, DBGuid, string>)cZamekProgram.JeZamceno },
		};

		[Theory]
		[MemberData(nameof(Kontroly))]
		public void LockCheckGoesToTheDatabase(string zamek, Func<string, DBGuid, string> kontrola)
		{
			Assert.NotNull(zamek);
			ConnectionAssert.DojdeKeSpojeni(() => kontrola(Guid.NewGuid().ToString(), (DBGuid)Guid.NewGuid().ToString()));
		}
	}
}
