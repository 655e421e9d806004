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
				// The state server passes a failed connection on as a plain exception with the SqlClient message.
				Exception sql = ex;
				while (sql != null && !(sql is SqlException))
					sql = sql.InnerException;
				Assert.True(sql != null || ex.Message.Contains("Snix_Connect"), ex.ToString());
			}
		}
	}
}
