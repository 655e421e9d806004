/*
 * Shows text in a modal, read-only window with a monospaced font. The using block disposes the
 * form once ShowDialog returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CYVETO.WinControls.Basic
{
    /// <summary>
    /// Náhled delšího výpisu (protokolu) v okně jen pro čtení.
    /// </summary>
    public class LogPreview
    {
        public static void Show(string text)
        {
            using (Form f = new Form())
            {
                f.Text = "Výpis";
                f.StartPosition = FormStartPosition.CenterScreen;
                f.ShowInTaskbar = false;
                f.ClientSize = new Size(600, 400);
                TextBox txt = new TextBox();
                txt.Multiline = true;
                txt.ReadOnly = true;
                txt.ScrollBars = ScrollBars.Both;
                // With no wrapping and both scroll bars, long lines stay whole, so the columns of
                // a listing stay aligned.
                txt.WordWrap = false;
                txt.Font = new Font(FontFamily.GenericMonospace, 9f);
                txt.Dock = DockStyle.Fill;
                txt.Text = text;
                f.Controls.Add(txt);
                f.ShowDialog();
            }
        }
    }
}
