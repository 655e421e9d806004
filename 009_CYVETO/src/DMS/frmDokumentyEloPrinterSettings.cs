/*
 * Edits and applies the label settings. The constructor lists the installed printers and loads the
 * printer, width and height from the user config, and the save item writes them back. Print turns
 * an id into bar and space widths with KodCarovy and draws them on one label together with the
 * name. Print reads the current values of the form's controls, so it uses whatever is shown even
 * if it was not saved.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.TransparentProxy;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.BasicForms;

namespace CYVETO.DMS
{
    /// <summary>
    /// Settings of the barcode label (printer, label size), kept in the user config under
    /// DMS\NastaveniStitku, and the printing of a label: the document name and its id as a
    /// Code 39 barcode.
    /// </summary>
    public class frmDokumentyEloPrinterSettings : frmUlozAPridej
    {
        /// <summary>
        /// Prefix of every config key; each setting is stored under this prefix plus Tiskarna,
        /// Sirka or Vyska.
        /// </summary>
        private const string Klic = "DMS\\NastaveniStitku\\";

        // Code 39: each character is 9 elements (bar, space, ... bar), n = narrow, w = wide.
        private const string Znaky = "0123456789ABCDEF*";
        /// <summary>
        /// Pattern i encodes character i of Znaky, so both must keep the same order and the same
        /// count.
        /// </summary>
        private static readonly string[] Vzory =
        {
            "nnnwwnwnn", "wnnwnnnnw", "nnwwnnnnw", "wnwwnnnnn", "nnnwwnnnw", "wnnwwnnnn", "nnwwwnnnn",
            "nnnwnnwnw", "wnnwnnwnn", "nnwwnnwnn", "wnnnnwnnw", "nnwnnwnnw", "wnwnnwnnn", "nnnnwwnnw",
            "wnnnwwnnn", "nnwnwwnnn", "nwnnwnwnn"
        };

        private AvLabel lblTiskarna;
        private ComboBox cmbTiskarna;
        private AvLabel lblSirka;
        private NumericUpDown numSirka;
        private AvLabel lblVyska;
        private NumericUpDown numVyska;

        public frmDokumentyEloPrinterSettings()
        {
            InitializeComponent();
            foreach (string tiskarna in PrinterSettings.InstalledPrinters)
                cmbTiskarna.Items.Add(tiskarna);
            // A stored printer that is not in the list still shows as text; an empty text later
            // leaves the default printer in use.
            cmbTiskarna.Text = AvClientUserConfigSingl.GetProperty(Klic + "Tiskarna", "");
            // NumericUpDown throws if a stored value lies outside 10–300, so the bounds set in
            // InitializeComponent must cover it; stored text that is not an integer falls back to
            // 70 and 36 mm.
            numSirka.Value = NactiCislo("Sirka", 70);
            numVyska.Value = NactiCislo("Vyska", 36);
            this.NadpisNadForm = "Nastavení tisku štítku";
            this.btnUloz.ItemUlozAPridej.Visible = false;
            this.btnUloz.ItemUloz.Click += new EventHandler(ItemUloz_Click);
        }

        /// <summary>
        /// Returns the stored integer, or the default when the stored text does not parse as an
        /// integer.
        /// </summary>
        private static int NactiCislo(string nazev, int vychozi)
        {
            int hodnota;
            return Int32.TryParse(AvClientUserConfigSingl.GetProperty(Klic + nazev, vychozi.ToString()), out hodnota) ? hodnota : vychozi;
        }

        private void ItemUloz_Click(object sender, EventArgs e)
        {
            AvClientUserConfigSingl.SetProperty(Klic + "Tiskarna", cmbTiskarna.Text);
            AvClientUserConfigSingl.SetProperty(Klic + "Sirka", numSirka.Value.ToString());
            AvClientUserConfigSingl.SetProperty(Klic + "Vyska", numVyska.Value.ToString());
            if (Thisform != null)
                Thisform.Close();
        }

        /// <summary>Widths (in narrow units) of the bars and spaces of the text as Code 39, with start and stop signs.</summary>
        public static int[] KodCarovy(string text)
        {
            // Start and stop asterisks wrap the upper-cased text. Each character takes 9 elements
            // plus one narrow gap before the next, with no gap after the last: "AB" becomes "*AB*"
            // with 4 characters and 4*10-1 = 39 elements. Wide elements count 3 units and narrow
            // ones 1; any character not in Znaky throws ArgumentException.
            string kod = "*" + text.ToUpperInvariant() + "*";
            int[] prvky = new int[kod.Length * 10 - 1];
            for (int i = 0; i < kod.Length; i++)
            {
                int index = Znaky.IndexOf(kod[i]);
                if (index < 0)
                    throw new ArgumentException("Znak '" + kod[i] + "' nelze zakódovat do čárového kódu.");
                for (int j = 0; j < 9; j++)
                    prvky[i * 10 + j] = Vzory[index][j] == 'w' ? 3 : 1;
                if (i < kod.Length - 1)
                    prvky[i * 10 + 9] = 1;
            }
            return prvky;
        }

        /// <summary>Prints one label with the name and the barcode of the id on the chosen printer.</summary>
        public void Print(string barcode, string name)
        {
            int[] prvky = KodCarovy(barcode);
            using (PrintDocument pd = new PrintDocument())
            {
                // An empty printer text keeps the default printer. The paper size turns
                // millimetres into hundredths of an inch by dividing by 0.254 and truncating, so
                // the 70 × 36 mm default gives 275 × 141.
                if (!string.IsNullOrEmpty(cmbTiskarna.Text))
                    pd.PrinterSettings.PrinterName = cmbTiskarna.Text;
                // Paper size is in hundredths of an inch.
                pd.DefaultPageSettings.PaperSize = new PaperSize("Stitek", (int)((float)numSirka.Value / 0.254f), (int)((float)numVyska.Value / 0.254f));
                // Margins are also in hundredths of an inch, so this is 0.05 inch on each side.
                pd.DefaultPageSettings.Margins = new Margins(5, 5, 5, 5);
                pd.PrintPage += delegate(object sender, PrintPageEventArgs e)
                {
                    // The name fills the top third of the label. The bars start at one third of
                    // the height and are half the height tall, and the id text starts at five
                    // sixths.
                    RectangleF r = e.MarginBounds;
                    using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
                    {
                        e.Graphics.DrawString(name ?? "", font, Brushes.Black, new RectangleF(r.X, r.Y, r.Width, r.Height / 3));
                        int jednotek = 0;
                        foreach (int p in prvky) jednotek += p;
                        // One unit's width is the margin width divided by the total units, so the
                        // barcode spans the full width. Even indices are bars and odd ones are
                        // spaces, which matches the bar-first order of each pattern.
                        float modul = r.Width / jednotek;
                        float x = r.X;
                        for (int i = 0; i < prvky.Length; i++)
                        {
                            if (i % 2 == 0)
                                e.Graphics.FillRectangle(Brushes.Black, x, r.Y + r.Height / 3, prvky[i] * modul, r.Height / 2);
                            x += prvky[i] * modul;
                        }
                        e.Graphics.DrawString(barcode, font, Brushes.Black, r.X, r.Y + r.Height * 5 / 6);
                    }
                };
                pd.Print();
            }
        }

        private void InitializeComponent()
        {
            this.lblTiskarna = new AvLabel();
            this.cmbTiskarna = new ComboBox();
            this.lblSirka = new AvLabel();
            this.numSirka = new NumericUpDown();
            this.lblVyska = new AvLabel();
            this.numVyska = new NumericUpDown();
            this.HorniPanel.SuspendLayout();
            this.SuspendLayout();
            this.lblTiskarna.Location = new Point(8, 10);
            this.lblTiskarna.Size = new Size(92, 13);
            this.lblTiskarna.Text = "Tiskárna:";
            this.cmbTiskarna.Location = new Point(107, 7);
            this.cmbTiskarna.Size = new Size(260, 21);
            this.cmbTiskarna.TabIndex = 0;
            this.lblSirka.Location = new Point(8, 36);
            this.lblSirka.Size = new Size(92, 13);
            this.lblSirka.Text = "Šířka štítku (mm):";
            this.numSirka.Location = new Point(107, 33);
            this.numSirka.Maximum = 300;
            this.numSirka.Minimum = 10;
            this.numSirka.TabIndex = 1;
            this.lblVyska.Location = new Point(8, 62);
            this.lblVyska.Size = new Size(92, 13);
            this.lblVyska.Text = "Výška štítku (mm):";
            this.numVyska.Location = new Point(107, 59);
            this.numVyska.Maximum = 300;
            this.numVyska.Minimum = 10;
            this.numVyska.TabIndex = 2;
            this.HorniPanel.Controls.Add(this.lblTiskarna);
            this.HorniPanel.Controls.Add(this.cmbTiskarna);
            this.HorniPanel.Controls.Add(this.lblSirka);
            this.HorniPanel.Controls.Add(this.numSirka);
            this.HorniPanel.Controls.Add(this.lblVyska);
            this.HorniPanel.Controls.Add(this.numVyska);
            this.HorniPanel.Size = new Size(380, 90);
            this.Name = "frmDokumentyEloPrinterSettings";
            this.Size = new Size(380, 130);
            this.HorniPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
