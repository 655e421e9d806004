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
            // As at the program's start, the application's customisation exists before its identifier is set
            // (creating it sets an identifier of its own).
            CYVETOAplication.ApplicationIdentifierEnum aplikace = CYVETOAplication.Instance.ApplicationIdentifier;
            GC.KeepAlive(CYVETO.WinControls.Prizpusobeni.HlavniTrida.Instance);
            CYVETOAplication.Instance.ApplicationIdentifier = aplikace;
            CYVETO.Sys.AvTrace.SetBezimBezDatabaze(true);
            CYVETOAplication.Instance.SetCYVETOErrorsObject(this);
            // As at the program's start, an error in the windows' messages goes to the error object.
            Application.ThreadException += chybaVlakna;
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
                // The newest first: a box opened over a dialog (Mono's print preview without a printer) closes before it.
                List<Form> okna = new List<Form>(GetOpenForms());
                okna.Reverse();
                foreach (Form f in okna)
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
            // Answers dialogs for the agenda's whole life (the form asks for a file when it is first entered).
            odpovidac.Start();
            Okno.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// File the next file dialog picks (typed into its name box and confirmed). An open dialog goes to the file's
        /// folder first (the folder typed into its name box) and the files it then lists are kept in Nabidka.
        /// </summary>
        public string Soubor;
        public readonly List<string> Nabidka = new List<string>();
        private Form vSlozce;

        private bool vyplnSoubor(Form f)
        {
            ComboBox jmeno = null;
            Button potvrd = null;
            ListView seznam = null;
            najdi(f, ref jmeno, ref potvrd, ref seznam);
            if (jmeno == null || potvrd == null) return false;
            if (vSlozce != f && potvrd.Text.Contains("Open"))
            {
                vSlozce = f;
                jmeno.Text = Path.GetDirectoryName(Soubor);
            }
            else
            {
                Nabidka.Clear();
                foreach (ListViewItem i in seznam.Items) Nabidka.Add(i.Text);
                jmeno.Text = Soubor;
                Soubor = null;
            }
            potvrd.PerformClick();
            return true;
        }

        private static void najdi(Control c, ref ComboBox jmeno, ref Button potvrd, ref ListView seznam)
        {
            foreach (Control d in c.Controls)
            {
                if (d is ComboBox && ((ComboBox)d).DropDownStyle == ComboBoxStyle.DropDown && jmeno == null) jmeno = (ComboBox)d;
                if (d is Button && (d.Text == "Open" || d.Text == "Save" || d.Text == "&Open" || d.Text == "&Save")) potvrd = (Button)d;
                if (d is ListView) seznam = (ListView)d;
                najdi(d, ref jmeno, ref potvrd, ref seznam);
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

        /// <summary>Selects a tab of the form, as a click on it does.</summary>
        public void Zalozka(string jmeno)
        {
            TabControl zalozky = Panel<TabControl>("avTab");
            zalozky.SelectedTab = zalozky.TabPages[jmeno];
            Application.DoEvents();
        }

        /// <summary>
        /// Types a value into a field of a panel, as a user can only where the field shows and is enabled: a look-up
        /// takes the item's code (as typed and left), other fields the text.
        /// </summary>
        public static void Zadej(Control panel, string pole, string hodnota)
        {
            Control c = Pole<Control>(panel, pole);
            if (!c.Visible || !c.Enabled) throw new InvalidOperationException(pole + " is not there for a user");
            if (c is CYVETO.WinControls.Custom.AvCiselnik) ((CYVETO.WinControls.Custom.AvCiselnik)c).Display = hodnota;
            else c.Text = hodnota;
        }

        /// <summary>A grid row: Přidat of the grid's panel, then texts typed into the new row's cells (column, text, column, text …).</summary>
        public static void Radek(Control panel, string gridJmeno, params string[] bunky)
        {
            Klik(panel, "Přidat");
            DataGridView grid = Pole<DataGridView>(panel, gridJmeno);
            for (int i = 0; i < bunky.Length; i += 2) Bunka(grid, grid.Rows.Count - 1, bunky[i], bunky[i + 1]);
        }

        /// <summary>A cell entered, the text typed into it (null: nothing typed) and left.</summary>
        public static void Bunka(DataGridView grid, int radek, string sloupec, string text)
        {
            grid.CurrentCell = grid.Rows[radek].Cells[sloupec];
            if (grid.CurrentCell.ReadOnly) throw new InvalidOperationException(sloupec + " is read-only");
            grid.BeginEdit(true);
            if (text != null)
            {
                grid.EditingControl.Text = text;
                grid.NotifyCurrentCellDirty(true);
            }
            grid.EndEdit();
        }

        /// <summary>Clicks a button of a panel that a user can reach.</summary>
        public static void Klik(Control panel, string text)
        {
            (najdiTlacitko(panel, text) ?? throw new InvalidOperationException(text + " is not there for a user")).PerformClick();
            Application.DoEvents();
        }

        private static Button najdiTlacitko(Control c, string text)
        {
            foreach (Control d in c.Controls)
            {
                if (d is Button && d.Text == text && d.Enabled && d.Visible) return (Button)d;
                Button b = najdiTlacitko(d, text);
                if (b != null) return b;
            }
            return null;
        }

        private void chybaVlakna(object sender, System.Threading.ThreadExceptionEventArgs e) { Chyby.Add(e.Exception); }
        public void UserErrors(Exception ex) { Chyby.Add(ex); }
        public void UserErrors(Exception ex, DBGuid session, DBString loginName) { Chyby.Add(ex); }

        public void Dispose()
        {
            Application.ThreadException -= chybaVlakna;
            odpovidac.Stop();
            odpovidac.Dispose();
            Okno.Close();
            Okno.Dispose();
        }
    }
}
