/*
 * Builds a one-row table whose columns are all strings, including dates and True/False flags. The
 * row goes to frmHotFix.Nacti, and the named controls are read back: the name, the start date, two
 * checkboxes and the save button's visibility.
 */
using System;
using System.Data;
using CYVETO.Client;
using CYVETO.WinControls.Basic;
using Xunit;

namespace CYVETO.Tests.Part010
{
    // The hotfix detail shows the row it is given (names, dates, flags), read-only.
    [Collection("AvTrace settings")]
    public class HotFixTests
    {
        [Fact]
        public void DetailHotfixuZRadku()
        {
            DataTable t = new DataTable();
            foreach (string s in new[] { "nazev", "distribuce", "spusteno", "uzivatel", "popis", "urcenoVerzi", "aplikovanoVerzi",
                "zmenaDat", "restartAS", "restartDB", "IsOpakovatelny", "urcenoUzlu" })
                t.Columns.Add(s);
            DateTime den = new DateTime(2026, 3, 14);
            // Dates go in as current-culture text and are compared back as DateTime. spusteno is
            // one day later than distribuce, so a swapped column would fail the date check.
            t.Rows.Add("HF-12 oprava výkazu", den.ToString(), den.AddDays(1).ToString(), "jnovak", "Oprava součtů", "5.2", "5.2.1",
                "True", "False", "True", "False", "Ředitelství");
            frmHotFix frm = new frmHotFix();
            frm.Nacti(null, t.Rows[0]);
            Assert.Equal("HF-12 oprava výkazu", Dialogy.Pole<AvTextBox>(frm, "txtNazev").Text);
            Assert.Equal(den.AddDays(1), Dialogy.Pole<AvTextBoxDatum>(frm, "txtSpusteno").Datum.ToDateTime());
            Assert.True(Dialogy.Pole<AvCheckBox>(frm, "chkRestartDB").Checked);
            Assert.False(Dialogy.Pole<AvCheckBox>(frm, "chkRestartAS").Checked);
            Assert.False(frm.btnUloz.Visible);
        }
    }
}
