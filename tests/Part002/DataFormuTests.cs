/*
 * Tests cDataFormu's open path in local mode against files built here. projekt assembles a minimal
 * DataProjektu set with empty project and participant rows and the header properties. uloz writes
 * that set through a separate cDataFormu, and each test then opens it through caMain.DataFormu.
 * The constructor puts each test in local mode with a fresh caMain.DataFormu, and Dispose removes
 * the file, so tests share only the static currency id.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CYVETO.EDS.Base;
using CYVETO.Prizpusobeni;
using Xunit;

namespace CYVETO.Tests.Part002
{
	/// <summary>
	/// cDataFormu in local mode: a project file is written, checked and read back.
	/// </summary>
	[Collection("EDS")]
	public class DataFormuTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test case, so every case writes its own file and
		/// Dispose deletes exactly that one.
		/// </summary>
		private readonly string soubor = Path.Combine(Path.GetTempPath(), "Part002_" + Guid.NewGuid().ToString("N") + ".EDS");
		/// <summary>
		/// Static so the id written into each file can be compared with what VratDefaultMena
		/// returns after opening.
		/// </summary>
		private static readonly Guid mena = Guid.NewGuid();

		public DataFormuTests()
		{
			CYVETO.Sys.AvTrace.SetBezimBezDatabaze(true);
			CYVETOAplication.Instance.ApplicationIdentifier = CYVETOAplication.ApplicationIdentifierEnum.SMP_OPPI;
			caMain.DataFormu = new cDataFormu();
		}

		public void Dispose()
		{
			File.Delete(soubor);
		}

		/// <summary>
		/// The ID cells start empty; the first test expects opening to give the project an ID and
		/// link both rows to each other. The default aplikace "E" is the value accepted files
		/// carry.
		/// </summary>
		private static DataSet projekt(string verze, string obsah, DateTime expirace, string aplikace = "E")
		{
			DataSet ds = new DataSet("DataProjektu");
			foreach (string t in new[] { "_eProjekt", "_eProjektUcastnik" })
			{
				DataTable dt = ds.Tables.Add(t);
				dt.Columns.Add("ID", typeof(string));
				dt.Columns.Add(t == "_eProjekt" ? "eProjektUcastnik_ID" : "eProjekt_ID", typeof(string));
				dt.Rows.Add("", "");
			}
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.projektEDS.ToString(), aplikace);
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.Verze.ToString(), verze);
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.Obsah.ToString(), obsah);
			// The tests set expiry one day before or after now, so a file lands on either side of
			// the expiry check.
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.DatumExpirace.ToString(), expirace.ToString("yyyy/MM/dd HH:mm:ss"));
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.DefaultStat_ID.ToString(), Guid.NewGuid().ToString());
			ds.ExtendedProperties.Add(KlicovaSlovaEDS.DefaultMena_ID.ToString(), mena.ToString());
			foreach (KlicovaSlovaEDS k in new[] { KlicovaSlovaEDS.PovinnostBilance, KlicovaSlovaEDS.PovinnostHarmonogram, KlicovaSlovaEDS.PovinnostParametry, KlicovaSlovaEDS.PovinnostIndikatory })
				ds.ExtendedProperties.Add(k.ToString(), "A");
			return ds;
		}

		private void uloz(DataSet ds)
		{
			cDataFormu zapis = new cDataFormu();
			zapis.DsCiselniky = new DataSet("Ciselniky");
			zapis.DsProjektu = ds;
			zapis.SouborPracovni = soubor;
			zapis.UlozitDataDoSouboru();
		}

		[Fact]
		public void SavedProjectOpensAndLinksProjectWithParticipant()
		{
			uloz(projekt("1.0.1.6", "Projekt", DateTime.Now.AddDays(-1)));

			cDataFormu df = caMain.DataFormu;
			df.SouborPracovni = soubor;
			Assert.True(df.OtevriSouborProjektu());

			DataRow p = df.DsProjektu.Tables["_eProjekt"].Rows[0];
			DataRow u = df.DsProjektu.Tables["_eProjektUcastnik"].Rows[0];
			Assert.NotEqual("", p["ID"].ToString());
			Assert.Equal(p["ID"].ToString(), u["eProjekt_ID"].ToString());
			Assert.Equal(u["ID"].ToString(), p["eProjektUcastnik_ID"].ToString());
			Assert.Equal(mena, cIsprofinMain.VratDefaultMena(null));
			Assert.Equal(soubor, df.SouborPracovni);
		}

		[Theory]
		[InlineData("1.0.1.5", "Projekt", 1)]
		[InlineData("1.0.1.6", "DotacniTitul", -1)]
		[InlineData("1.0.1.6", "Neco", 1)]
		[InlineData("1.0.1.6", "Projekt", 1, "S")]
		public void RejectedFileIsNotAdopted(string verze, string obsah, int expiraceZaDni, string aplikace = "E")
		{
			uloz(projekt(verze, obsah, DateTime.Now.AddDays(expiraceZaDni), aplikace));

			cDataFormu df = caMain.DataFormu;
			df.SouborPracovni = soubor;
			// A rejected file shows a message and then the open dialog; both are closed as they appear.
			Timer zavirac = new Timer { Interval = 200 };
			// The tick runs on the UI thread while the modal dialogs pump messages; break stops
			// after one Close because closing changes Application.OpenForms during enumeration.
			zavirac.Tick += (s, e) => { foreach (Form f in Application.OpenForms) { f.Close(); break; } };
			zavirac.Start();
			bool otevren;
			try { otevren = df.OtevriSouborProjektu(); }
			finally { zavirac.Stop(); }

			Assert.False(otevren);
			Assert.Null(df.DsProjektu);
		}

		[Fact]
		public void TemplateOpensAsMatrixNotAsWorkingFile()
		{
			uloz(projekt("1.0.1.6", "DotacniTitul", DateTime.Now.AddDays(1)));

			cDataFormu df = caMain.DataFormu;
			df.SouborPracovni = soubor;
			Assert.True(df.OtevriSouborProjektu());
			// A template is never the working file: the first save asks for a new name.
			Assert.Null(df.SouborPracovni);
			// The template's path is kept as the matrix source instead.
			Assert.Equal(soubor, df.SouborMatriceDT);
		}
		[Fact]
		public void ProjectFromTheTemplateIsSavedAndReopenedAsTheWorkingFile()
		{
			cDataFormu df = caMain.DataFormu;
			df.SouborPracovni = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Vzor.VydajovyTitul.SMVS");
			Assert.True(df.OtevriSouborProjektu());
			CYVETO.EDS.Akce.cProjekt projekt = df.Nacti<CYVETO.EDS.Akce.cProjekt>();
			projekt.Nazev = "Rekonstrukce mostu";
			CYVETO.EDS.Akce.cProjektUcastnik ucastnik = df.Nacti<CYVETO.EDS.Akce.cProjektUcastnik>();
			// The save asks for a name (the template is never the working file): the name is given as the argument.
			df.Soubor2Argument = soubor;
			df.UlozData(projekt, ucastnik, null, null, 2025, 2029, 2025, 2029, null, null, null, null, null, KlicovaSlovaEDS.Projekt);

			// A fresh instance makes the reopen read only what reached the disk.
			caMain.DataFormu = new cDataFormu();
			caMain.DataFormu.SouborPracovni = soubor;
			Assert.True(caMain.DataFormu.OtevriSouborProjektu());
			Assert.Equal(soubor, caMain.DataFormu.SouborPracovni);
			Assert.Equal("Rekonstrukce mostu", caMain.DataFormu.Nacti<CYVETO.EDS.Akce.cProjekt>().Nazev.ToString());
		}
	}
}
