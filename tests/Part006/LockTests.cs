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
				// The call hands on the SqlClient error of the database that server.config names.
				int pool = 0, timeout = 0;
				SqlException sql = Assert.ThrowsAny<SqlException>(() => new SqlConnection(CYVETO.DBCore.DbSvr.ConfigOne.GetConnectionString("localhost,1", "CYVETO_TEST", ref pool, ref timeout, true)).Open());
				Assert.NotNull(ex);
				Assert.StartsWith(sql.Message, ex.Message);
			}
		}
	}
}
