using System;
using System.Data.SqlClient;
using CYVETO.Tests.Part004;
using Xunit;

namespace CYVETO.Tests.Part006
{
	/// <summary>
	/// Server mode for one EDS job: no SQL Server runs here, so the job must fail where the data layer opens the connection.
	/// </summary>
	internal static class ConnectionAssert
	{
		public static void DojdeKeSpojeni(Action uloha)
		{
			// The program's start registers the state server that keeps the sessions' connections.
			if (!CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven)
				CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetStateServerObject(new CYVETO.Sys.StateServer());
			using (new ServerModeConfig())
			{
				Exception ex = Record.Exception(uloha);
				Assert.NotNull(ex);
				// The job hands on the SqlClient error of the database that server.config names (the state server passes it
				// on as a plain exception with the same message).
				int pool = 0, timeout = 0;
				SqlException sql = Assert.ThrowsAny<SqlException>(() => new SqlConnection(CYVETO.DBCore.DbSvr.ConfigOne.GetConnectionString("localhost,1", "CYVETO_TEST", ref pool, ref timeout, true)).Open());
				// (Its first line: the message repeats it once per address tried.)
				string chyba = sql.Message.Split('\n')[0].Trim();
				Exception e = ex;
				while (e != null && !e.Message.StartsWith(chyba))
					e = e.InnerException;
				Assert.True(e != null, ex.ToString());
			}
		}
	}
}
