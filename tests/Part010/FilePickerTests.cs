/*
 * Drives the file picker by calling its private button handler through reflection. Meanwhile a
 * Dialogy scope types a new temp file's path into the dialog's editable combo box and clicks Open.
 * The test checks that AfterDialogResultOK fired and that the path landed in Text. The temp file
 * is deleted in finally, whether or not the asserts pass.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYVETO.WinControls.Custom;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The file picker box: its button opens the file dialog, the file chosen there fills the box and raises
    // AfterDialogResultOK.
    [Collection("AvTrace settings")]
    public class FilePickerTests
    {
        /// <summary>
        /// Yields the control and then, depth first, each control nested under it, so dialog parts
        /// inside panels are found too.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> vse(Control c)
        {
            yield return c;
            foreach (Control d in c.Controls)
                foreach (Control e in vse(d))
                    yield return e;
        }

        [Fact]
        public void VyberSouboru()
        {
            // The GUID in the name keeps repeated or parallel runs from sharing one file.
            string soubor = Path.Combine(Path.GetTempPath(), "vypis" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(soubor, "1");
            AvTextBoxFileOpenDialog box = new AvTextBoxFileOpenDialog();
            bool vybrano = false;
            box.AfterDialogResultOK += delegate { vybrano = true; };
            try
            {
                using (new Dialogy(f =>
                {
                    vse(f).OfType<ComboBox>().First(c => c.Visible && c.DropDownStyle == ComboBoxStyle.DropDown).Text = soubor;
                    vse(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                }))
                    typeof(AvTextBoxFileOpenDialog).GetMethod("avTextBox3Point1_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(box, new object[] { null, EventArgs.Empty });
                Assert.True(vybrano);
                Assert.Equal(soubor, box.Text);
            }
            finally
            {
                File.Delete(soubor);
            }
        }
    }
}
