/*
 * Checks that the PDF preview blocks until the user goes on. The test writes a two-page PDF with
 * iTextSharp and sets HoldMe. A WinForms timer presses the "Pokračovat" button while LoadPDF
 * waits. After that, HoldMe has to be cleared and the conversion options for an original PDF have
 * to be disabled.
 */
using System.IO;
using System.Windows.Forms;
using CYVETO.Text.UI;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xunit;

namespace CYVETO.Tests.Part009
{
    public class PreviewWindowTests
    {
        [Fact]
        public void PreviewWaitsForTheUserAndLeavesAnOriginalPdfUnconverted()
        {
            string pdf = Path.GetTempFileName();
            using (FileStream fs = File.Create(pdf))
            {
                Document doc = new Document();
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                doc.Add(new Paragraph("1"));
                doc.NewPage();
                doc.Add(new Paragraph("2"));
                doc.Close();
            }
            using (PreviewWindow okno = new PreviewWindow())
            {
                // HoldMe is set before LoadPDF so that it waits. The timer ticks on the UI thread
                // every 200 ms.
                PreviewWindow.HoldMe = true;
                Timer casovac = new Timer { Interval = 200 };
                int tiku = 0;
                casovac.Tick += delegate
                {
                    tiku++;
                    // the user goes on: the "Pokračovat" button
                    foreach (Control c in okno.Controls)
                        if (c is Button && c.Text == "Pokračovat")
                            ((Button)c).PerformClick();
                };
                casovac.Start();
                // LoadPDF gets the file and true. A positive tick count afterwards shows that
                // messages were pumped while it waited.
                okno.LoadPDF(pdf, true);
                casovac.Stop();

                Assert.True(tiku > 0);
                // After the button press, HoldMe is expected to be false again.
                Assert.False(PreviewWindow.HoldMe);
                // For an original PDF, the radio group and checkBox4 are expected to be disabled,
                // while checkBox1 stays enabled.
                Assert.False(okno.radioButton5.Parent.Enabled);
                Assert.False(okno.checkBox4.Enabled);
                Assert.True(okno.checkBox1.Enabled);
            }
            File.Delete(pdf);
        }
    }
}
