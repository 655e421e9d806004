/*
 * Lays out the conversion options as public controls that the caller reads directly. LoadPDF then
 * shows the file name, page count and byte size, and pumps window messages until the user presses
 * Pokračovat or the window stops being visible. HoldMe is static, so every instance shares it; the
 * caller must set it true before LoadPDF, or the call returns as soon as the window is shown. The
 * button only hides the form, so the chosen options can still be read after LoadPDF returns.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using iTextSharp.text.pdf;

namespace CYVETO.Text.UI
{
    /// <summary>
    /// Shows the converted PDF and the options of the final conversion: size (radioButton4-6),
    /// quality (radioButton7-11), PDF version (radioButton1-3), signing (checkBox1), compression
    /// (checkBox2), time stamp (checkBox3), password (checkBox4) and the signature rectangle
    /// (MaskedTextBox1-4: X, width, height, Y). LoadPDF waits until the user goes on.
    /// </summary>
    public class PreviewWindow : Form
    {
        /// <summary>While true, LoadPDF keeps the caller waiting for the user.</summary>
        public static bool HoldMe;

        public RadioButton radioButton1, radioButton2, radioButton3, radioButton4, radioButton5, radioButton6,
            radioButton7, radioButton8, radioButton9, radioButton10, radioButton11;
        public CheckBox checkBox1, checkBox2, checkBox3, checkBox4;
        public MaskedTextBox MaskedTextBox1, MaskedTextBox2, MaskedTextBox3, MaskedTextBox4;

        private readonly Label lblNahled = new Label();
        private readonly GroupBox grpVelikost, grpKvalita, grpVerze;

        public PreviewWindow()
        {
            Text = "Náhled PDF dokumentu";
            ClientSize = new Size(560, 400);
            lblNahled.SetBounds(8, 8, 544, 60);
            // Each group is its own container, so WinForms keeps one radio button checked per
            // group. The field numbers do not follow the on-screen order; radioButton5,
            // radioButton11 and radioButton3 start checked.
            grpVelikost = Skupina("Velikost", 8, 76,
                radioButton4 = new RadioButton { Text = "Velká" },
                radioButton5 = new RadioButton { Text = "Střední", Checked = true },
                radioButton6 = new RadioButton { Text = "Malá" });
            grpKvalita = Skupina("Kvalita", 190, 76,
                radioButton8 = new RadioButton { Text = "Nejlepší" },
                radioButton9 = new RadioButton { Text = "Standardní" },
                radioButton7 = new RadioButton { Text = "Nejrychlejší" },
                radioButton10 = new RadioButton { Text = "Výchozí" },
                radioButton11 = new RadioButton { Text = "Podle nastavení", Checked = true });
            grpVerze = Skupina("Verze PDF", 372, 76,
                radioButton2 = new RadioButton { Text = "1.2" },
                radioButton1 = new RadioButton { Text = "1.3" },
                radioButton3 = new RadioButton { Text = "1.4", Checked = true });
            checkBox1 = new CheckBox { Text = "Podepsat", Location = new Point(8, 250), AutoSize = true };
            checkBox2 = new CheckBox { Text = "Komprimovat", Location = new Point(120, 250), AutoSize = true };
            checkBox3 = new CheckBox { Text = "Časové razítko", Location = new Point(240, 250), AutoSize = true };
            checkBox4 = new CheckBox { Text = "Zabezpečit heslem", Location = new Point(370, 250), AutoSize = true };
            Controls.AddRange(new Control[] { lblNahled, grpVelikost, grpKvalita, grpVerze, checkBox1, checkBox2, checkBox3, checkBox4 });
            Controls.Add(new Label { Text = "Podpis (X, šířka, výška, Y):", Location = new Point(8, 284), AutoSize = true });
            MaskedTextBox[] obdelnik = new MaskedTextBox[4];
            for (int i = 0; i < 4; i++)
            {
                // Mask 00000 takes up to five digits, so each value lies in 0–99999. The boxes sit
                // 70 px apart from x 180, in the order X, width, height, Y.
                obdelnik[i] = new MaskedTextBox { Mask = "00000", Location = new Point(180 + i * 70, 281), Width = 60, Text = "0" };
                Controls.Add(obdelnik[i]);
            }
            MaskedTextBox1 = obdelnik[0];
            MaskedTextBox2 = obdelnik[1];
            MaskedTextBox3 = obdelnik[2];
            MaskedTextBox4 = obdelnik[3];
            Button btnDale = new Button { Text = "Pokračovat", Location = new Point(460, 360), Width = 90 };
            // Clearing HoldMe ends the wait loop in LoadPDF. Hide rather than Close keeps the form
            // and its option values alive.
            btnDale.Click += delegate { HoldMe = false; Hide(); };
            Controls.Add(btnDale);
        }

        private GroupBox Skupina(string nazev, int x, int y, params RadioButton[] volby)
        {
            GroupBox grp = new GroupBox { Text = nazev, Location = new Point(x, y), Size = new Size(176, 160) };
            for (int i = 0; i < volby.Length; i++)
            {
                // Options stack 26 px apart from y 20, so a fifth option lands at y 124, inside
                // the 160 px high group.
                volby[i].Location = new Point(10, 20 + i * 26);
                volby[i].AutoSize = true;
                grp.Controls.Add(volby[i]);
            }
            return grp;
        }

        public void LoadPDF(string path)
        {
            LoadPDF(path, false);
        }

        /// <summary>
        /// Shows the document and waits until the user goes on (or closes the window). For an
        /// original PDF (puvodniPdf) the conversion options do not apply and are disabled.
        /// </summary>
        public void LoadPDF(string path, bool puvodniPdf)
        {
            // The whole file is read into memory just to count its pages. A missing or unreadable
            // PDF throws here, before the window is shown.
            int stran = new PdfReader(File.ReadAllBytes(path)).NumberOfPages;
            lblNahled.Text = Path.GetFileName(path) + Environment.NewLine + "Počet stran: " + stran
                + ", velikost: " + new FileInfo(path).Length.ToString("N0") + " B";
            // The chained assignment applies one flag to all four controls. The checkBox1–3 boxes
            // stay enabled even for an original PDF.
            grpVelikost.Enabled = grpKvalita.Enabled = grpVerze.Enabled = checkBox4.Enabled = !puvodniPdf;
            if (!Visible)
                Show();
            // DoEvents keeps the window responsive while the calling thread waits in this loop,
            // and the 20 ms sleep stops the loop from spinning. Hiding or closing the window also
            // ends it.
            while (HoldMe && Visible)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
