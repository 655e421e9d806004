using System;
using System.Data.SqlClient;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
using CYVETO.Tests.Part004;
using Xunit;

namespace CYVETO.Tests.Part002
{
	/// <summary>
	/// The EDS jobs that need the database or the application server, in server mode: no SQL Server runs here, so each
	/// must get as far as opening the connection (or, for the upload and its queries, as far as the login).
	/// </summary>
	[Collection("AvTrace settings")]
	public class EdsServerJobsTests
	{
		public EdsServerJobsTests()
		{
			// The program's start registers the state server that keeps the sessions' connections.
			if (!CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven)
				CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetStateServerObject(new CYVETO.Sys.StateServer());
		}

		private static void dojdeKeSpojeni(Action uloha)
		{
			using (new ServerModeConfig())
			{
				Exception ex = Record.Exception(uloha);
				Assert.NotNull(ex);
				// The state server (the sessions' connections) passes a failed connection on as a plain exception with
				// the SqlClient message.
				Exception sql = ex;
				while (sql != null && !(sql is SqlException))
					sql = sql.InnerException;
				Assert.True(sql != null || ex.Message.Contains("Snix_Connect"), ex.ToString());
			}
		}

		[Fact]
		public void PrintLooksUpTheReportInTheDatabase()
		{
			dojdeKeSpojeni(() => cTisk.ZobrazObecnouSestavu("EDS", "01", null, null));
		}

		[Fact]
		public void SaveToDatabaseGoesThroughTheProjectService()
		{
			cProjekt projekt = new cProjekt(new DBGuid());
			cProjektUcastnik ucastnik = new cProjektUcastnik(new DBGuid());
			cDataFormu df = new cDataFormu();
			df.KamUkladamData = KamSDatyEnum.Databaze;
			dojdeKeSpojeni(() => df.UlozData(projekt, ucastnik, null, null, 2026, 2026, 2026, 2026, null, null, null, null, null, KlicovaSlovaEDS.Projekt));
		}

		[Fact]
		public void ConnectionTestNeedsALoginToTheServer()
		{
			// Without a database nobody can log in, so the test stops before calling the server.
			bool lokalne = CYVETO.Sys.AvTrace.BezimBezDatabaze;
			CYVETO.Sys.AvTrace.SetBezimBezDatabaze(true);
			try
			{
				Assert.Throws<NeprihlasenoException>(() => new cDataFormu().TestSpojeni());
			}
			finally
			{
				CYVETO.Sys.AvTrace.ZakazatRemoting = true;
				CYVETO.Sys.AvTrace.SetBezimBezDatabaze(lokalne);
			}
		}
	}
}
