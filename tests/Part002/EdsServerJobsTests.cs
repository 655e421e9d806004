using System;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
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
		private static void dojdeKeSpojeni(Action uloha)
		{
			CYVETO.Tests.Part006.ConnectionAssert.DojdeKeSpojeni(uloha);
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

		public static readonly object[][] UlohyServeru =
		{
			new object[] { "test spojeni", (Action<cDataFormu>)(df => df.TestSpojeni()) },
			new object[] { "stav projektu", (Action<cDataFormu>)(df => df.DejStav(Guid.NewGuid().ToString())) },
			new object[] { "odeslani projektu", (Action<cDataFormu>)(df =>
			{
				df.KamUkladamData = KamSDatyEnum.Webservice;
				df.UlozData(new cProjekt(new DBGuid()), new cProjektUcastnik(new DBGuid()), null, null, 2026, 2026, 2026, 2026, null, null, null, null, null, KlicovaSlovaEDS.Projekt);
			}) },
		};

		[Theory]
		[MemberData(nameof(UlohyServeru))]
		public void CentralServerJobsNeedALogin(string uloha, Action<cDataFormu> volani)
		{
			// Without a database nobody can log in, so the job stops before calling the central server.
			bool lokalne = CYVETO.Sys.AvTrace.BezimBezDatabaze;
			CYVETO.Sys.AvTrace.SetBezimBezDatabaze(true);
			try
			{
				Assert.NotNull(uloha);
				Assert.Throws<NeprihlasenoException>(() => volani(new cDataFormu()));
			}
			finally
			{
				CYVETO.Sys.AvTrace.ZakazatRemoting = true;
				CYVETO.Sys.AvTrace.SetBezimBezDatabaze(lokalne);
			}
		}
	}
}
