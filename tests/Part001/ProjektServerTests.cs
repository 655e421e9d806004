using System;
using System.Data;
using System.IO;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Akce;
using CYVETO.Sys;
using Xunit;

namespace CYVETO.Tests.Part001
{
    // The server objects of the EDS agenda through their proxies: the calls that need no database run
    // for real, the others go from the proxy through CallProcedure and the business objects to the
    // SqlConnection of the database named in server.config.
    [Collection("AvTrace settings")]
    public class ProjektServerTests
    {
        [Fact]
        public void TestSpojeniOdpoviServer()
        {
            Assert.Equal("Server odpověděl", cProjektSingle_Proxy.TestSpojeni());
        }

        // A project without a stored budget gets the year window from two years back to three ahead.
        [Fact]
        public void PrazdnaBilanceMaOknoLetKolemZadanehoRoku()
        {
            NH_DT_DT_Int_Int_Int_Int bilance = cBilanceGridSingle_Proxy.NactiData(new DBGuid(), Guid.Empty.ToString(), null, 2026);
            Assert.Equal(2024, bilance.MinRokInvest);
            Assert.Equal(2029, bilance.MaxRokNeInvest);
            Assert.Equal("BilanceI", bilance.RetDataTableI.TableName);
            Assert.True(bilance.RetDataTableN.Columns.Contains("R2024") && bilance.RetDataTableN.Columns.Contains("R2029"));
            Assert.Empty(bilance.RetDataTableI.Rows);
        }

        // Each job's arguments are built first (in local mode); the returned call then runs in server
        // mode. The proxies call their service directly, as where no remoting host is configured.
        public static readonly object[][] Ulohy =
        {
            new object[] { "ulozeni projektu", (Func<Action>)(() =>
            {
                cProjekt projekt = new cProjekt(new DBGuid());
                cProjektUcastnik ucastnik = new cProjektUcastnik(new DBGuid());
                return () => cProjektSingle_Proxy.UlozData(new DBGuid(), new DBGuid(), projekt, ucastnik,
                    null, null, 2026, 2026, 2026, 2026, null, null, null, null, null);
            }) },
            new object[] { "ulozeni z webu", (Func<Action>)(() =>
            {
                cProjekt projekt = new cProjekt(new DBGuid());
                cProjektUcastnik ucastnik = new cProjektUcastnik(new DBGuid());
                return () => cProjektSingle_Proxy.UlozDataZWebu(new DBGuid(), new DBGuid(), projekt, ucastnik,
                    null, null, 2026, 2026, 2026, 2026, null, null, null, null, null);
            }) },
            new object[] { "export do souboru", (Func<Action>)(() =>
            {
                cProjekt projekt = new cProjekt(new DBGuid());
                return () => cProjektSingle_Proxy.GetDataProUlozeniDoSouboru(projekt);
            }) },
            new object[] { "stav projektu", (Func<Action>)(() => () => cProjektSingle_Proxy.DejStav(new DBGuid(), Guid.NewGuid().ToString(), true)) },
            new object[] { "schvaleni ridici dokumentace", (Func<Action>)(() =>
            {
                cRidiciDokumentace dokument = new cRidiciDokumentace(new DBGuid());
                dokument.ID = Guid.NewGuid().ToString();
                cProjekt projekt = new cProjekt(new DBGuid());
                return () => cRidiciDokumentaceSingl_Proxy.OpravDatumSchvaleni(dokument, projekt);
            }) },
            new object[] { "limitni prikaz", (Func<Action>)(() =>
            {
                cLimitPrikaz prikaz = new cLimitPrikaz(new DBGuid());
                return () => cLimitPrikazSingl_Proxy.UlozLimitPrikaz(prikaz, new cLimitPrikazRadek[0], new System.Collections.ArrayList());
            }) },
        };

        [Theory]
        [MemberData(nameof(Ulohy))]
        public void ServerovaUlohaDojdeAzKeSpojeniSDatabazi(string uloha, Func<Action> priprava)
        {
            // The program's start registers the state server that keeps the sessions' connections.
            if (!CYVETO.Prizpusobeni.CYVETOAplication.Instance.StateServerNastaven)
                CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetStateServerObject(new StateServer());
            Action volani = priprava();
            string config = Path.Combine(SharedFramework.GetAppPath(), "server.config");
            bool lokalne = AvTrace.BezimBezDatabaze, jedenProxy = AvTrace.OnlyOneProxy;
            File.WriteAllText(config, "<configuration><database alias=\"Test\" server=\"localhost,1\" name=\"CYVETO_TEST\" commandTimeout=\"5\" /></configuration>");
            try
            {
                AvTrace.SetBezimBezDatabaze(false);
                AvTrace.SetOnlyOneProxy(false);
                // No SQL Server runs here: the job fails where the data layer opens the connection.
                Exception chyba = Record.Exception(volani);
                Assert.NotNull(chyba);
                Assert.False(chyba is NullReferenceException, uloha + ": " + chyba);
                Assert.Contains("CYVETO.Sys.Obj.DBOService", chyba.ToString());
            }
            finally
            {
                AvTrace.SetBezimBezDatabaze(lokalne);
                AvTrace.SetOnlyOneProxy(jedenProxy);
                File.Delete(config);
            }
        }
    }
}
