using System;
using System.Data.SqlClient;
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
			using (new CYVETO.Tests.Part004.ServerModeConfig())
			{
				Exception ex = Record.Exception(() => cZamek.JeZamceno(Guid.NewGuid().ToString(), (DBGuid)Guid.NewGuid().ToString()));
				while (ex != null && !(ex is SqlException))
					ex = ex.InnerException;
				Assert.IsType<SqlException>(ex);
			}
		}
	}
}
