using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.Sys;
using CYVETO.Tests.Part004;
using Xunit;

namespace CYVETO.Tests.Part009
{
    /// <summary>The agenda of a record whose screens the tests open (a letter, an invoice ...).</summary>
    internal class NadAgenda : PraAgenda
    {
        public NadAgenda() : base(new CYVETO.WinControls.Agendy.AvSeznamAgend.Item { ID = "OP_PARTNER", Label = "Záznam", Picture = "" }) { Operace = "ADD"; }
    }

    internal sealed class TicheCekani : CYVETO.Prizpusobeni.ICekaciOkno
    {
        public string NahodOkno(string text) { return text; }
        public string NahodOkno(string text, bool zobrazOkno) { return text; }
        public void ShodOkno(string guid) { }
    }

    /// <summary>
    /// Runs a job of a screen in server mode (server.config names a SQL Server that is not there) and returns what the
    /// user is told: the exception it throws, else the texts of the error windows it opens (closed afterwards).
    /// </summary>
    internal static class SqlServerJob
    {
        private sealed class Chyby : CYVETO.Prizpusobeni.ISSWErrors
        {
            public readonly List<Exception> Seznam = new List<Exception>();
            public void UserErrors(Exception ex) { Seznam.Add(ex); }
            public void UserErrors(Exception ex, DBGuid session, DBString loginName) { Seznam.Add(ex); }
        }

        /// <summary>The client's main window (the login state of cash desks and warehouses follows its logout; agendas open in it).</summary>
        public static CYVETO.Client.MainMdiContainer HlavniOkno()
        {
            if (CYVETO.Client.MainMdiContainer.HlavniOknoAplikace == null)
            {
                CYVETO.Client.MainMdiContainer okno = new CYVETO.Client.MainMdiContainer();
                CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetMainAppFormObject(okno);
                NeukazaneOkno(okno);
                // the launcher's wait window, without a window
                CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetCekaciOknoObject(new TicheCekani());
            }
            return CYVETO.Client.MainMdiContainer.HlavniOknoAplikace;
        }

        /// <summary>
        /// The main window is not shown in the tests: its start wait window goes as its Load would take it, and its
        /// keep-alive timer stops (it would call the server from other tests' message loops).
        /// </summary>
        public static void NeukazaneOkno(CYVETO.Client.MainMdiContainer okno)
        {
            CYVETO.WinControls.Custom.CekaciOkno.ShodOknoZaKazdouCenu();
            ((Timer)typeof(CYVETO.Client.MainMdiContainer).GetField("timerProClientRefreshEvent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(okno)).Stop();
        }

        /// <summary>The first line of the SqlClient error of the server the test config names.</summary>
        public static string ChybaPripojeni()
        {
            int pool = 0, timeout = 0;
            SqlException sql = Assert.ThrowsAny<SqlException>(() => new SqlConnection(CYVETO.DBCore.DbSvr.ConfigOne.GetConnectionString("localhost,1", "CYVETO_TEST", ref pool, ref timeout, true)).Open());
            return sql.Message.Split('\n')[0].TrimEnd('\r');
        }

        /// <summary>Runs the job and asserts it stopped at the connection to SQL Server.</summary>
        public static void DojdeKPripojeni(Action job)
        {
            string ocekavano;
            string zprava = "";
            using (new ServerModeConfig())
            {
                CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetStateServerObject(new StateServer());
                ocekavano = ChybaPripojeni();
                Chyby chyby = new Chyby();
                System.Reflection.FieldInfo pole = typeof(CYVETO.Prizpusobeni.CYVETOAplication).GetField("cyvetoErrors", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                CYVETO.Prizpusobeni.ISSWErrors puvodni = (CYVETO.Prizpusobeni.ISSWErrors)pole.GetValue(CYVETO.Prizpusobeni.CYVETOAplication.Instance);
                CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetCYVETOErrorsObject(chyby);
                // a logged-in user without restrictions (the rights come from SQL Server at login)
                System.Reflection.FieldInfo prava = typeof(CYVETO.CYVETOFramework.Security.AccessRights).GetField("seznam", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                object puvodniPrava = prava.GetValue(Session.Current.Rights);
                System.Data.DataTable t = new System.Data.DataTable();
                foreach (string sloupec in new[] { "guid", "typPristupu", "us", "podminky" }) t.Columns.Add(sloupec);
                t.PrimaryKey = new[] { t.Columns[0], t.Columns[1], t.Columns[2] };
                System.Data.DataSet ds = new System.Data.DataSet();
                ds.Tables.Add(t);
                prava.SetValue(Session.Current.Rights, ds);
                try
                {
                    for (int pokus = 0; pokus < 3; pokus++)
                    {
                        AvTrace.SetBezimBezDatabaze(false);
                        zprava += ZachytOkna(() =>
                        {
                            try { job(); }
                            catch (Exception ex) { chyby.Seznam.Add(ex); }
                        });
                        if (!AvTrace.BezimBezDatabaze) break;
                    }
                }
                finally
                {
                    CYVETO.Prizpusobeni.CYVETOAplication.Instance.SetCYVETOErrorsObject(puvodni);
                    prava.SetValue(Session.Current.Rights, puvodniPrava);
                }
                foreach (Exception ex in chyby.Seznam)
                    zprava += "\n" + ex;
            }
            Assert.Contains(ocekavano, zprava);
        }

        /// <summary>Runs the action and returns the texts of the windows it opened (modal ones too), closing them.</summary>
        public static string ZachytOkna(Action akce)
        {
            string texty = "";
            HashSet<Form> predtim = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            // (not the main window, nor the one wait window the client keeps and hides)
            Timer zavirac = new Timer { Interval = 300 };
            zavirac.Tick += delegate { texty += zavriNova(predtim); };
            zavirac.Start();
            try { akce(); }
            finally
            {
                zavirac.Stop();
                texty += zavriNova(predtim);
            }
            return texty;
        }

        private static string zavriNova(HashSet<Form> predtim)
        {
            string texty = "";
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !predtim.Contains(f) && !(f is CYVETO.Client.MainMdiContainer) && f.GetType().Name != "frmWorking").ToList())
            {
                texty += "\n" + VsechnyTexty(f);
                f.Close();
            }
            return texty;
        }

        private static string VsechnyTexty(Control c)
        {
            string t = c.Text;
            // Mono's message box draws its text itself
            System.Reflection.FieldInfo zprava = c.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (zprava != null) t += "\n" + zprava.GetValue(c);
            foreach (Control d in c.Controls) t += "\n" + VsechnyTexty(d);
            return t;
        }
    }
}
