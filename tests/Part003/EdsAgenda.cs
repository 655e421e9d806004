using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CYVETO.Client;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Akce;
using CYVETO.EDS.Base;
using CYVETO.Prizpusobeni;
using CYVETO.WinControls.Agendy;

namespace CYVETO.Tests.Part003
{
    /// <summary>
    /// The EDS agenda as the main window starts it in local mode: definition from the shipped agenda catalogue,
    /// AgendaEDS with its menu and frmEDS, data through caMain.DataFormu. Errors the form reports are collected
    /// instead of shown, dialogs that open while a step runs are answered (Yes/OK) and their texts kept.
    /// </summary>
    internal class EdsAgenda : IDisposable, ISSWErrors
    {
        public readonly List<Exception> Chyby = new List<Exception>();
        public readonly List<string> Dialogy = new List<string>();
        public AgendaEDS Agenda;
        public frmEDS Formular;
        public Form Okno;
        private readonly Timer odpovidac = new Timer();

        /// <summary>Starts the agenda; soubor is the file chosen when the form asks for one on entering (null: none).</summary>
        public EdsAgenda(string soubor)
        {
            Soubor = soubor;
            CYVETO.Sys.AvTrace.SetBezimBezDatabaze(true);
            CYVETOAplication.Instance.SetCYVETOErrorsObject(this);
            caMain.DataFormu = new cDataFormu();
            Agendy.NactiSeznamAgend();
            IDefiniceAgendy definice = null;
            for (int i = 0; i < 100 && definice == null; i++)
            {
                System.Threading.Thread.Sleep(50);
                definice = AvSeznamDefinovanychAgend.VratDefiniciAgendy("3045f03f-08ec-4cae-8cdf-b1565caa9c50");
            }
            odpovidac.Interval = 300;
            odpovidac.Tick += delegate
            {
                foreach (Form f in new List<Form>(GetOpenForms()))
                {
                    if (f == Okno || !f.Modal) continue;
                    if (Soubor != null && vyplnSoubor(f)) continue;
                    Dialogy.Add(f.Text + ": " + texty(f));
                    f.DialogResult = f.AcceptButton != null ? DialogResult.Yes : DialogResult.OK;
                    f.Close();
                }
            };
            Agenda = (AgendaEDS)Activator.CreateInstance(typeof(AgendaEDS), definice);
            Formular = (frmEDS)Agenda.Seznam;
            Okno = new Form { Width = 1100, Height = 800 };
            Formular.Dock = DockStyle.Fill;
            Okno.Controls.Add(Formular);
            // Answers dialogs for the agenda's whole life: the form asks for a file whenever it gets the focus.
            odpovidac.Start();
            Okno.Show();
            Application.DoEvents();
        }

        /// <summary>File the next file dialog picks (typed into its name box and confirmed).</summary>
        public string Soubor;

        private bool vyplnSoubor(Form f)
        {
            ComboBox jmeno = null;
            Button potvrd = null;
            najdi(f, ref jmeno, ref potvrd);
            if (jmeno == null || potvrd == null) return false;
            jmeno.Text = Soubor;
            Soubor = null;
            potvrd.PerformClick();
            return true;
        }

        private static void najdi(Control c, ref ComboBox jmeno, ref Button potvrd)
        {
            foreach (Control d in c.Controls)
            {
                if (d is ComboBox && ((ComboBox)d).DropDownStyle == ComboBoxStyle.DropDown && jmeno == null) jmeno = (ComboBox)d;
                if (d is Button && (d.Text == "Open" || d.Text == "Save" || d.Text == "&Open" || d.Text == "&Save")) potvrd = (Button)d;
                najdi(d, ref jmeno, ref potvrd);
            }
        }

        private static IEnumerable<Form> GetOpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        private static string texty(Control c)
        {
            string s = "";
            FieldInfo zprava = c.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (zprava != null) s += " " + zprava.GetValue(c);
            foreach (Control d in c.Controls)
            {
                s += " " + d.Text + texty(d);
                if (d is ListView) foreach (ListViewItem i in ((ListView)d).Items) foreach (ListViewItem.ListViewSubItem si in i.SubItems) s += " " + si.Text;
            }
            return s;
        }

        /// <summary>Runs one menu item of the agenda as MenuEDS passes it on.</summary>
        public void Menu(string uid)
        {
            Formular.UdalostMenu(uid);
            Application.DoEvents();
        }

        public T Panel<T>(string jmeno) where T : Control
        {
            return (T)typeof(frmEDS).GetField(jmeno, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Formular);
        }

        public static T Pole<T>(object panel, string jmeno)
        {
            return (T)panel.GetType().GetField(jmeno, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(panel);
        }

        /// <summary>Required look-ups of a panel that are still empty get the first item the form offers.</summary>
        public static void VyberPovinne(Control c)
        {
            foreach (Control d in c.Controls)
            {
                CYVETO.WinControls.Custom.AvCiselnik cis = d as CYVETO.WinControls.Custom.AvCiselnik;
                if (cis != null && cis is CYVETO.WinControls.Interfaces.ICheckable && ((CYVETO.WinControls.Interfaces.ICheckable)cis).Povinne
                    && cis.Key == null && cis.CurrentDataView != null && cis.CurrentDataView.Count > 0)
                    cis.Key = cis.CurrentDataView[0][cis.KeyField].ToString();
                VyberPovinne(d);
            }
        }

        public void UserErrors(Exception ex) { Chyby.Add(ex); }
        public void UserErrors(Exception ex, DBGuid session, DBString loginName) { Chyby.Add(ex); }

        public void Dispose()
        {
            odpovidac.Stop();
            odpovidac.Dispose();
            Okno.Close();
            Okno.Dispose();
        }
    }
}
