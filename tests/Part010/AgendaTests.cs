/*
 * Defines a minimal partner object and an agenda grid that loads its list from an in-memory static
 * table instead of a server procedure. The test then runs one agenda through start, reload, a
 * server-checked command and close, in the main window that MainWindowTests opens.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.WinControls.Agendy;
using CYVETO.WinControls.Interfaces;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // An agenda chosen in the agenda list opens in the main window: its list loads in the background, its menu joins
    // the main menu and the toolbar, the list reloads, the toolbar's commands ask the server, and closing takes it all out again.
    [Collection("AvTrace settings")]
    public class AgendaTests
    {
        public class Partner : SmallBaseObject
        {
            public Partner() { }
            public Partner(DBGuid s) : base(s) { }
            public override string SQLObjectName { get { return "cTestPartner"; } }
        }

        public class AgendaPartneru : AgendaGrid
        {
            /// <summary>
            /// Static and shared by every instance, so a row added during the test appears at the
            /// next reload; the added row stays for the rest of the process.
            /// </summary>
            internal static readonly DataTable Data = new DataTable();
            static AgendaPartneru()
            {
                Data.Columns.Add("id"); Data.Columns.Add("kod"); Data.Columns.Add("nazev");
                Data.Rows.Add(Guid.NewGuid().ToString(), "P1", "Partner Praha");
            }
            public AgendaPartneru(IDefiniceAgendy a) : base(a) { }
            public override string ProceduraProNacteni { get { return "cTestPartner"; } }
            public override SmallBaseObject GetBusinessObject() { return new Partner(Session.Current.ID); }
            /// <summary>
            /// Swaps the grid's load source for one that reads Data, so the list fills without a
            /// server.
            /// </summary>
            public override void AfterInitGridProZobrazeniDat()
            {
                DataProSeznamFromDataTable zdroj = new DataProSeznamFromDataTable("cTestPartner", Session.Current.ID);
                zdroj.SetDataTable(Data);
                ((ISeznamProMenu)GridProZobrazeniDat).ObjektProLoad = zdroj;
            }
        }

        /// <summary>
        /// Pumps the message loop until pocet equals ocekavano, so background loading can finish.
        /// It stops after 100 tries of 50 ms (about 5 s) and returns the last count, so a failed
        /// assertion shows the actual count.
        /// </summary>
        internal static int pockej(Func<int> pocet, int ocekavano)
        {
            for (int i = 0; i < 100 && pocet() != ocekavano; i++) { Application.DoEvents(); Thread.Sleep(50); }
            return pocet();
        }

        [Fact]
        public void OtevreniObnoveniAZavreniAgendy()
        {
            MainMdiContainer m = MainWindowTests.otevri();
            try
            {
                AvSeznamAgend.Item definice = new AvSeznamAgend.Item { ID = "TEST_PARTNERI", Label = "Partneři", Picture = "",
                    AssemblyName = "CYVETO.Tests", ClassName = typeof(AgendaPartneru).FullName };
                Agendy.SpustAgendu(definice, m);
                PraAgenda agenda = Agendy.SpusteneAgendy["TEST_PARTNERI"];
                AvSeznamSCudly seznam = (AvSeznamSCudly)agenda.Seznam;
                // The table is null until the first load finishes, and that counts as 0 rows.
                Assert.Equal(1, pockej(() => seznam.GetDataTable() == null ? 0 : seznam.GetDataTable().Rows.Count, 1));
                MenuStrip menu = m.Controls.OfType<MenuStrip>().First(x => x.Visible);
                Assert.Contains("Partneři", menu.Items.Cast<ToolStripItem>().Select(i => i.Text));

                AgendaPartneru.Data.Rows.Add(Guid.NewGuid().ToString(), "P2", "Partner Brno");
                seznam.Requery();
                Assert.Equal(2, pockej(() => seznam.GetDataTable().Rows.Count, 2));
                // The toolbar's commands first check the rights of the database the user works in (on the server).
                using (new Part004.ServerModeConfig())
                {
                    Exception ex = Assert.ThrowsAny<Exception>(() => agenda.AvMenu.UIDToItem("REFRESH").ItemClick(null));
                    Assert.StartsWith(PasswordTests.ChybaSqlServeru(), ex.Message);
                }

                Agendy.ZavriAgendu(agenda, m);
                Assert.False(Agendy.JeSpustenaAgenda(definice));
                // The menu checked here is the one found before the reload, so the agenda's item
                // has been taken out of it.
                Assert.DoesNotContain("Partneři", menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            }
            finally
            {
                // Closing the window in finally means a failed assertion does not leave it open
                // for later tests.
                m.Close();
            }
        }
    }
}
