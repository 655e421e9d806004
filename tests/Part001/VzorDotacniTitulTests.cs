/*
 * Round-trips a project through an .EDS file in local mode. The grant-title template shipped
 * beside the test binaries is read, and its project and participant tables seed two new objects. A
 * few fields are changed, then the objects' file tables are saved with the template's code lists
 * and read back into fresh objects. The test passes when the edited values and the template's
 * default currency come back unchanged.
 */
using System;
using System.Data;
using System.IO;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
using Xunit;

namespace CYVETO.Tests.Part001
{
    // Local mode: the template shipped beside the program is opened, the project and participant are
    // filled, written to an .EDS file as the form saves it, and read back with the same data.
    [Collection("AvTrace settings")]
    public class VzorDotacniTitulTests
    {
        [Fact]
        public void ProjektZeVzoruSeUloziDoSouboruAZnovuNacte()
        {
            string vzor = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Vzor.VydajovyTitul.SMVS");
            // Index 0 of the result holds the code lists (it has cCiselnikMena) and index 1 the
            // template's data, whose extended properties carry content type, expiry and default
            // currency.
            DataSet[] dss = cFileDataEDS.NacistDDS(vzor, 2);
            Assert.Equal("DotacniTitul", dss[1].ExtendedProperties["Obsah"].ToString());
            // Once the shipped template's expiry date passes, this test fails without any code
            // change.
            Assert.True(Convert.ToDateTime(dss[1].ExtendedProperties["DatumExpirace"].ToString()) > DateTime.Now);
            // Exactly one code-list row must carry the default currency id, so the currency
            // compared at the end exists in the saved code lists.
            Assert.Single(dss[0].Tables["cCiselnikMena"].Select("id = '" + dss[1].ExtendedProperties["DefaultMena_ID"] + "'"));

            cProjekt projekt = new cProjekt(new DBGuid());
            projekt.NastavPropertyDleSouboru(dss[1].Tables[projekt.SQLObjectName]);
            projekt.Nazev = "Rekonstrukce mostu";
            projekt.Rok = 2026;
            cProjektUcastnik ucastnik = new cProjektUcastnik(new DBGuid());
            ucastnik.NastavPropertyDleSouboru(dss[1].Tables[ucastnik.SQLObjectName]);
            ucastnik.ObchodniJmeno = "Obec Lhota";
            ucastnik.IC = "00012345";

            DataSet data = new DataSet("DataProjektu");
            // Copy is needed because a DataTable can belong to only one DataSet: adding a table
            // still owned by dss[1] to data would throw.
            data.Tables.Add(projekt.GetDataProUlozeniDoSouboru(dss[1].Tables[projekt.SQLObjectName].Copy()));
            data.Tables.Add(ucastnik.GetDataProUlozeniDoSouboru(dss[1].Tables[ucastnik.SQLObjectName].Copy()));
            string soubor = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".EDS");
            try
            {
                cFileDataEDS.UlozitDDS(soubor, new[] { dss[0], data });
                DataSet[] znovu = cFileDataEDS.NacistDDS(soubor, 2);

                cProjekt nacteny = new cProjekt(new DBGuid());
                nacteny.NastavPropertyDleSouboru(znovu[1].Tables[nacteny.SQLObjectName]);
                cProjektUcastnik nactenyUcastnik = new cProjektUcastnik(new DBGuid());
                nactenyUcastnik.NastavPropertyDleSouboru(znovu[1].Tables[nactenyUcastnik.SQLObjectName]);
                Assert.Equal("Rekonstrukce mostu", nacteny.Nazev.ToString());
                Assert.Equal("2026", nacteny.Rok.ToString());
                // The currency is never set here; it has to come from the template's project table
                // and survive the save and reload.
                Assert.Equal(dss[1].ExtendedProperties["DefaultMena_ID"].ToString(), nacteny.EMena_id.ToString());
                Assert.Equal("Obec Lhota", nactenyUcastnik.ObchodniJmeno.ToString());
                Assert.Equal("00012345", nactenyUcastnik.IC.ToString());
            }
            finally
            {
                File.Delete(soubor);
            }
        }
    }
}
