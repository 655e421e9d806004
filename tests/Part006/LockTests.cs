using System;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using Xunit;

namespace CYVETO.Tests.Part006
{
	/// <summary>
	/// The project lock check reads _eProjektZamek through the data layer: in server mode it reaches SqlConnection.
	/// </summary>
	[Collection("AvTrace settings")]
	public class LockTests
	{
		[Fact]
		public void ProjectLockCheckGoesToTheDatabase()
		{
			ConnectionAssert.DojdeKeSpojeni(() => cZamek.JeZamceno(Guid.NewGuid().ToString(), (DBGuid)Guid.NewGuid().ToString()));
		}
	}
}
