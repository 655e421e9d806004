/*
 * Tests the windows that CYVETOError.UserErrors opens. A single exception shows frmShowError,
 * whose caption says the error could not be logged and whose controls contain the message. An
 * ExceptionCollection shows frmShowMultiError, listing each item with the text of its innermost
 * error. Two recursive helpers walk the control tree to find these texts and the list view.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.CYVETOFramework.Exceptions;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class ErrorWindowTests
    {
        [Fact]
        public void GeneralErrorOpensWindowWithItsTextAndSaysItWasNotLogged()
        {
            Exception chyba;
            // Throwing and catching gives the exception a real stack trace, as errors in the
            // program have.
            try { throw new Exception("Soubor EDS nelze otevřít."); }
            catch (Exception ex) { chyba = ex; }

            CYVETOError.UserErrors(chyba, DBGuid.Null, "jnovak", null, false);
            // The test expects the window to still be open after UserErrors returns, and takes the
            // newest one.
            frmShowError okno = Application.OpenForms.OfType<frmShowError>().Last();
            try
            {
                Assert.True(okno.Visible);
                Assert.EndsWith(" - chybu nelze zalogovat.", okno.Text);
                Assert.Contains("Soubor EDS nelze otevřít.", string.Join("\n", VsechnyTexty(okno)));
            }
            finally
            {
                okno.Close();
            }
        }

        [Fact]
        public void BatchErrorsListEachItemWithItsInnermostError()
        {
            ExceptionCollection chyby = new ExceptionCollection();
            chyby.Add(new HromadnaZmenaException("Projekt 1", new Exception("obal", new Exception("Chybí rozpočet.\r\nDoplňte ho.")), DBGuid.Null));
            chyby.Add(new HromadnaZmenaException("Projekt 2"));
            ListView seznam = null;
            // The list is read only after UserErrors returns, so it is captured from a Timer tick
            // while the window is open. The tick stops the timer before closing the window, so it
            // does this once.
            Timer casovac = new Timer { Interval = 100 };
            casovac.Tick += delegate
            {
                frmShowMultiError okno = Application.OpenForms.OfType<frmShowMultiError>().FirstOrDefault();
                // Until the window appears, the tick does nothing and the timer keeps running.
                if (okno == null) return;
                casovac.Stop();
                seznam = VsechnyPrvky(okno).OfType<ListView>().Single();
                okno.Close();
            };
            casovac.Start();
            CYVETOError.UserErrors(chyby, DBGuid.Null, "jnovak", null);

            // Rows are sorted by text so the checks do not depend on the order the window lists
            // them.
            ListViewItem[] radky = seznam.Items.Cast<ListViewItem>().OrderBy(r => r.Text).ToArray();
            Assert.Equal(new[] { "Projekt 1", "Projekt 2" }, radky.Select(r => r.Text));
            // The innermost of the nested exceptions is shown, with the line break turned into a
            // space: "Chybí rozpočet.\r\nDoplňte ho." becomes "Chybí rozpočet. Doplňte ho.".
            Assert.Equal("Chybí rozpočet. Doplňte ho.", radky[0].SubItems[1].Text);
            // An item with no inner error shows "-".
            Assert.Equal("-", radky[1].SubItems[1].Text);
        }

        /// <summary>
        /// Depth-first, each control is yielded before its children. The root itself is not
        /// included.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> VsechnyPrvky(Control c)
        {
            foreach (Control d in c.Controls)
            {
                yield return d;
                foreach (Control e in VsechnyPrvky(d))
                    yield return e;
            }
        }

        /// <summary>
        /// Unlike VsechnyPrvky, this includes the root's own text, which is the caption, before
        /// every descendant's text.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<string> VsechnyTexty(Control c)
        {
            yield return c.Text;
            foreach (Control d in c.Controls)
                foreach (string t in VsechnyTexty(d))
                    yield return t;
        }
    }
}
