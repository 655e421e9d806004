/*
 * Builds an error or information window entirely in code: a header with a blinking picture and the
 * short message, a tab area for detail controls, and a bottom bar with save, close and report
 * buttons. Callers construct it from an exception or from two texts, then enrich the text to send
 * with FillExceptionData and FillSqlExceptionData, fill the call stack with FillStack, add detail
 * controls with AddToTab, optionally start blinking with SetTimer, and finally call ZobrazSe. The
 * header, the collected text and the stack text are what the save and report buttons pass on, and
 * an attachment file can be deleted once the window closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Okno chyby nebo informace: hlavicka s textem, zalozky s podrobnostmi (uExceptionGeneral, uExceptionSQL, panel),
    /// zasobnik volani; text lze ulozit do souboru. Nemodalni okno se zobrazi jen na obrazovce.
    /// </summary>
    public class frmShowError : Form, IKontrolaPameti
    {
        public Image icTraficRed;
        public PictureBox picTrafic = new PictureBox();
        private readonly Label lblHlavicka = new Label();
        private readonly TabControl tabs = new TabControl();
        private readonly TextBox txtStack = new TextBox();
        private readonly Button btnZavri = new Button();
        private readonly Button btnUloz = new Button();
        private readonly Button btnNahlasit = new Button();
        /// <summary>
        /// Windows Forms timer, so each tick runs on the UI thread; it does nothing until SetTimer
        /// starts it.
        /// </summary>
        private readonly Timer timer = new Timer();
        /// <summary>
        /// Passed to the report window and needed by SQLCMD to ask the server for the failed
        /// command.
        /// </summary>
        private readonly DBGuid session;
        /// <summary>
        /// Set only by the exception constructor; with the text constructor it stays null, so
        /// SQLCMD never queries the server.
        /// </summary>
        private readonly Exception ex;
        /// <summary>
        /// Null means not yet fetched; an empty string after a failed fetch stops further attempts.
        /// </summary>
        private string sqlcmd;
        private string spid;
        /// <summary>
        /// Starts as the detail text (ex.ToString() for the exception constructor);
        /// FillExceptionData prepends a block to it and FillSqlExceptionData appends one.
        /// </summary>
        private string textProOdeslani;
        private string cestakSouboruPrilohy;
        private bool poZavreniOknaVymazatSoubPrilohy;
        private bool jeChyba = true;

        /// <summary>
        /// A null exception gives an empty header and detail; the ex field is assigned only after
        /// the chained constructor has finished.
        /// </summary>
        public frmShowError(Exception ex, DBGuid session)
            : this(ex == null ? "" : ex.Message, ex == null ? "" : ex.ToString(), session)
        {
            this.ex = ex;
        }

        public frmShowError(string shortInfoMessage, string detailInfoMessage, DBGuid session)
        {
            this.session = session;
            textProOdeslani = detailInfoMessage;
            Text = "Chyba";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(640, 420);
            picTrafic.Size = new Size(48, 48);
            picTrafic.Dock = DockStyle.Left;
            lblHlavicka.Dock = DockStyle.Fill;
            lblHlavicka.Text = shortInfoMessage;
            Panel horni = new Panel { Dock = DockStyle.Top, Height = 56 };
            // The Fill label is added before the left-docked picture because WinForms lays out
            // docked controls in reverse order of addition, so the picture takes the left edge and
            // the label fills the rest.
            horni.Controls.Add(lblHlavicka);
            horni.Controls.Add(picTrafic);
            tabs.Dock = DockStyle.Fill;
            txtStack.Multiline = true;
            txtStack.ReadOnly = true;
            txtStack.ScrollBars = ScrollBars.Both;
            txtStack.Dock = DockStyle.Fill;
            btnZavri.Text = "Zavřít";
            btnZavri.Dock = DockStyle.Right;
            btnZavri.Click += delegate { Close(); };
            btnUloz.Text = "Uložit...";
            btnUloz.Dock = DockStyle.Left;
            btnUloz.Click += delegate { ulozDoSouboru(); };
            // Hlaseni chyby na hotline (frmHlaseniUradove) se uklada do databaze, bez ni se nenabizi.
            btnNahlasit.Text = "Nahlásit...";
            btnNahlasit.Dock = DockStyle.Right;
            btnNahlasit.Width = 100;
            btnNahlasit.Visible = !Enviroment.BezimBezDatabaze;
            btnNahlasit.Click += delegate { nahlasit(); };
            Panel dolni = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            // Same reverse docking order: the save button takes the left edge, the close button
            // the far right, and the report button sits to its left.
            dolni.Controls.Add(btnNahlasit);
            dolni.Controls.Add(btnZavri);
            dolni.Controls.Add(btnUloz);
            // The tabs are added first so they fill whatever the bottom and top panels leave.
            Controls.Add(tabs);
            Controls.Add(dolni);
            Controls.Add(horni);
            // Enter closes the window.
            AcceptButton = btnZavri;
            timer.Tick += delegate { picTrafic.Visible = !picTrafic.Visible; };
            // The attachment is deleted only when the flag is set, a path is given and the file
            // still exists.
            FormClosed += delegate
            {
                timer.Stop();
                if (poZavreniOknaVymazatSoubPrilohy && cestakSouboruPrilohy != null && File.Exists(cestakSouboruPrilohy))
                    File.Delete(cestakSouboruPrilohy);
            };
        }

        /// <summary>
        /// Posledni SQL prikaz session, ktery skoncil chybou (nacte se ze serveru pri prvnim cteni).
        /// </summary>
        public string SQLCMD
        {
            get
            {
                // Only a SqlException with a non-null session triggers the server call; for any
                // other case the property stays null.
                if (sqlcmd == null && ex is System.Data.SqlClient.SqlException && !session.IsNull)
                {
                    try { sqlcmd = SQLDataObjectSingl_Proxy.GetLastExecErrorSqlCommand(session); }
                    catch (Exception) { sqlcmd = ""; }
                }
                return sqlcmd;
            }
        }

        public string SPID { get { return spid; } }

        public string TextProHlavicku
        {
            get { return lblHlavicka.Text; }
            set { lblHlavicka.Text = value; }
        }

        public string TextProOdeslani
        {
            get { return textProOdeslani; }
            set { textProOdeslani = value; }
        }

        public string CestakSouboruPrilohy
        {
            get { return cestakSouboruPrilohy; }
            set { cestakSouboruPrilohy = value; }
        }

        public bool PoZavreniOknaVymazatSoubPrilohy
        {
            get { return poZavreniOknaVymazatSoubPrilohy; }
            set { poZavreniOknaVymazatSoubPrilohy = value; }
        }

        /// <summary>
        /// Interval blikani semaforu v hlavicce (ms).
        /// </summary>
        public void SetTimer(int interval)
        {
            // Blinking can be restarted even after NastavErrorVsInfo(false), which stops the timer
            // only at the moment it is called.
            timer.Interval = interval;
            timer.Start();
        }

        /// <summary>
        /// false: jde o informaci, ne o chybu (titulek a semafor se podle toho zmeni).
        /// </summary>
        public void NastavErrorVsInfo(bool chyba)
        {
            jeChyba = chyba;
            Text = chyba ? "Chyba" : "Informace";
            if (!chyba) timer.Stop();
        }

        public void FillExceptionData(DateTime datum, string typ, string agenda, string trida, string radek, string metoda, DBString login, string databaze)
        {
            // The previous text goes after the labelled block, so for the exception constructor
            // ex.ToString() ends up below it; calling this twice nests the older block under the
            // newer one.
            textProOdeslani = string.Format("Datum: {0}\r\nTyp: {1}\r\nAgenda: {2}\r\nTřída: {3}\r\nŘádek: {4}\r\nMetoda: {5}\r\nUživatel: {6}\r\nDatabáze: {7}\r\n\r\n{8}",
                datum, typ, agenda, trida, radek, metoda, login.ToString(), databaze, textProOdeslani);
        }

        public void FillSqlExceptionData(string procedura, string sqlKod, string databaze, DBGuid session)
        {
            // Reading SQLCMD here may cause the server request for the last failed command.
            textProOdeslani += string.Format("\r\nProcedura: {0}\r\nKód SQL: {1}\r\nDatabáze: {2}\r\nPříkaz: {3}", procedura, sqlKod, databaze, SQLCMD);
        }

        public void FillStack(string[,] stack, string[] data)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Each column of stack is one frame: row 1, a dot, row 0, then row 2 in parentheses,
            // e.g. "Trida", "Metoda", "12" give "Trida.Metoda (12)"; the data lines follow.
            if (stack != null)
                for (int i = 0; i < stack.GetLength(1); i++)
                    sb.AppendLine(stack[1, i] + "." + stack[0, i] + " (" + stack[2, i] + ")");
            if (data != null)
                foreach (string s in data) sb.AppendLine(s);
            txtStack.Text = sb.ToString();
        }

        public void AddToTab(Control detail)
        {
            // Tab titles count up: the first is "Podrobnosti", the second "Podrobnosti 2", the
            // third "Podrobnosti 3".
            TabPage tp = new TabPage(tabs.TabPages.Count == 0 ? "Podrobnosti" : "Podrobnosti " + (tabs.TabPages.Count + 1));
            detail.Dock = DockStyle.Fill;
            tp.Controls.Add(detail);
            tabs.TabPages.Add(tp);
        }

        public void ShowErrorInMessageBox(string nadpis, string text, MessageBoxIcon ikona)
        {
            MessageBox.Show(text, nadpis, MessageBoxButtons.OK, ikona);
        }

        /// <summary>
        /// Zobrazi okno (modalne nebo ne); zasobnik volani je posledni zalozka.
        /// </summary>
        public void ZobrazSe(bool modalni)
        {
            // Added here rather than in FillStack so the stack tab comes after every tab from
            // AddToTab; an empty stack adds no tab.
            if (txtStack.Text.Length > 0)
            {
                TabPage tp = new TabPage("Zásobník");
                tp.Controls.Add(txtStack);
                tabs.TabPages.Add(tp);
            }
            // ShowDialog blocks until the window closes; Show returns at once.
            if (modalni) ShowDialog();
            else Show();
        }

        /// <summary>
        /// Zobrazi okno s danou vyskou oblasti podrobnosti (v bodech).
        /// </summary>
        public void ZobrazSe(bool modalni, int vyskaPodrobnosti)
        {
            // Changes the form height by the difference between the requested and current tab-area
            // height, e.g. a 420-high form with 300-high tabs and 200 requested becomes 320.
            Height = Height - tabs.Height + vyskaPodrobnosti;
            ZobrazSe(modalni);
        }

        /// <summary>
        /// Navrzene jmeno souboru pro ulozeni chyby.
        /// </summary>
        public static string exceptionFileName()
        {
            // Timestamp as year, month, day, underscore, then 24-hour hours, minutes and seconds,
            // so names sort by time.
            return "Chyba_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt";
        }

        /// <summary>
        /// Nahlaseni chyby na hotline: text chyby jako popis, hlavicka jako predmet, pripadny soubor jako priloha.
        /// </summary>
        private void nahlasit()
        {
            // The description combines the collected text and the stack after a blank line; the
            // attachment path may be null.
            using (frmHlaseniUradove frm = new frmHlaseniUradove(session, textProOdeslani + "\r\n\r\n" + txtStack.Text, cestakSouboruPrilohy))
            {
                frm.NastavPredmet(lblHlavicka.Text);
                frm.ShowDialog(this);
            }
        }

        private void ulozDoSouboru()
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.FileName = exceptionFileName();
                // Cancelling writes nothing; an existing file of the chosen name is overwritten
                // with header, text and stack separated by blank lines.
                if (sfd.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllText(sfd.FileName, lblHlavicka.Text + "\r\n\r\n" + textProOdeslani + "\r\n\r\n" + txtStack.Text);
            }
        }
    }
}
