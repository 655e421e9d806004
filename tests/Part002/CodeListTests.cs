using System;
using System.IO;
using CYVETO.EDS.Base;
using CYVETO.EDS.Ciselniky;
using Xunit;

namespace CYVETO.Tests.Part002
{
	/// <summary>
	/// In local mode the EDS look-ups read the code lists of the opened data file (here the grant-title template).
	/// </summary>
	[Collection("EDS")]
	public class CodeListTests
	{
		[Fact]
		public void LookupFindsItemsOfTheOpenedFile()
		{
			CYVETO.Sys.AvTrace.SetBezimBezDatabaze(true);
			caMain.DataFormu = new cDataFormu();
			caMain.DataFormu.SouborPracovni = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Vzor.VydajovyTitul.SMVS");
			Assert.True(caMain.DataFormu.OtevriSouborProjektu());

			CiselnikStat stat = new CiselnikStat();
			stat.Display = "sk";
			Assert.Equal("00000000-0000-0000-0002-000000000002", stat.Key);
			Assert.Equal("Slovenská republika", stat.DisplayDetail);

			CiselnikKodyRadku radek = new CiselnikKodyRadku();
			radek.Display = "1100";
			Assert.Equal("Stavby", radek.DisplayDetail);
		}
	}
}
