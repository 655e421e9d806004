/*
 * Checks the validated input controls of the EDS forms one at a time, each created without a form.
 * Checks that may pop a message box run through overZavrenimZprav, which closes open forms from a
 * timer and reports whether one appeared. Other tests invoke the protected OnKeyPress by
 * reflection, read a grid's code-to-text map, and mark required boxes on a form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYVETO.CYVETOFramework;
using CYVETO.EDS.Base;
using CYVETO.EDS.Base.DDDW;
using CYVETO.WinControls.Basic;
using CYVETO.WinControls.Custom;
using Xunit;

namespace CYVETO.Tests.Part002
{
	/// <summary>
	/// The validated input boxes of the EDS forms (they need a display: run under xvfb-run).
	/// </summary>
	public class InputBoxTests
	{
		/// <summary>Runs the check and closes the message box it may show.</summary>
		private static bool overZavrenimZprav(Func<bool> kontrola, out bool zprava)
		{
			// The result of kontrola is taken before finally runs, so zprava covers every box the
			// check showed.
			bool videno = false;
			Timer zavirac = new Timer { Interval = 200 };
			// break after one Close because closing changes Application.OpenForms while it is
			// enumerated; a later tick closes any next box.
			zavirac.Tick += (s, e) => { foreach (Form f in Application.OpenForms) { videno = true; f.Close(); break; } };
			zavirac.Start();
			try { return kontrola(); }
			finally { zavirac.Stop(); zprava = videno; }
		}

		/// <summary>
		/// An ICO shorter than eight digits is left-padded with zeros (19 becomes 00000019) and
		/// passes; 12345678 is refused with a message and kept as typed.
		/// </summary>
		[Theory]
		[InlineData("19", true, "00000019")]
		[InlineData("12345678", false, "12345678")]
		[InlineData("", false, "")]
		public void IcoIsPaddedAndChecked(string zadano, bool platne, string text)
		{
			isICO ico = new isICO();
			ico.Text = zadano;
			bool zprava;
			Assert.Equal(platne, overZavrenimZprav(ico.IsValid, out zprava));
			Assert.Equal(text, ico.Text);
			// Only a wrong number is reported; an empty box is just not valid.
			Assert.Equal(!platne && zadano != "", zprava);
		}

		/// <summary>
		/// Only the last digit separates the first two cases, nine digits are accepted and eight
		/// refused; the tooltip text follows the result.
		/// </summary>
		[Theory]
		[InlineData("7801011230", true)]
		[InlineData("7801011231", false)]
		[InlineData("451231123", true)]
		[InlineData("0501011236", true)]
		[InlineData("78010112", false)]
		public void BirthNumberIsChecked(string zadano, bool platne)
		{
			isRodneCislo rc = new isRodneCislo();
			rc.Text = zadano;
			bool zprava;
			Assert.Equal(platne, overZavrenimZprav(rc.IsValid, out zprava));
			Assert.Equal(!platne, zprava);
			Assert.Equal(platne ? "Špatně či neúplně vyplněno." : "Nevyhovující rodné číslo.", rc.ErrorMessageToolTipNadVykricnikemProNevyplneny);
		}

		[Fact]
		public void CharCheckBoxReadsAndWritesItsCodes()
		{
			IsCheckBoxChar chk = new IsCheckBoxChar();
			// Values are matched case-insensitively and shown upper-case: a lowercase a checks the
			// box and reads back as A.
			Assert.Equal("N", chk.Value.ToString());

			chk.Value = (DBString)"a";
			Assert.True(chk.Checked);
			Assert.Equal("A", chk.Text.ToString());

			chk.Value = (DBString)"";
			Assert.True(chk.Checked);

			chk.CheckedChar = (DBString)"x";
			chk.UnCheckedChar = (DBString)"o";
			// After the codes become x and o, O matches the unchecked code, while the old A is
			// refused and an empty code cannot be set.
			chk.Value = (DBString)"O";
			Assert.False(chk.Checked);
			Assert.Throws<ArgumentException>(() => chk.Value = (DBString)"A");
			Assert.Throws<ArgumentException>(() => chk.CheckedChar = (DBString)"");
		}
		/// <summary>
		/// The cases expect nine digits, a dash, two letters and two digits: the second has the
		/// same length but the dash one place earlier.
		/// </summary>
		[Theory]
		[InlineData("123456789-AB12", true)]
		[InlineData("12345678-AB123", false)]
		[InlineData("123456789-AB1", false)]
		public void EvidenceNumberFollowsItsMask(string zadano, bool platne)
		{
			isEvidCis ec = new isEvidCis();
			ec.Text = zadano;
			Assert.Equal(platne, ec.IsValid());
		}

		[Theory]
		[InlineData('7', true)]
		[InlineData(',', false)]
		[InlineData('-', false)]
		public void WholeAmountConditionTakesOnlyDigits(char znak, bool prijato)
		{
			IsTextBoxDecimalWhere0DP podminka = new IsTextBoxDecimalWhere0DP();
			Assert.Equal(2, podminka.Controls.OfType<AvTextBoxMoney>().Count());
			foreach (AvTextBoxMoney castka in podminka.Controls.OfType<AvTextBoxMoney>())
			{
				KeyPressEventArgs stisk = new KeyPressEventArgs(znak);
				// Handled set to true means the box swallowed the key.
				typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(castka, new object[] { stisk });
				Assert.Equal(prijato, !stisk.Handled);
			}
		}

		[Fact]
		public void DateBoxRejectsADayTheMonthHasNot()
		{
			IsTextBoxDatum datum = new IsTextBoxDatum();
			// 2028 is a leap year and 2027 is not, so only the first date exists.
			datum.Text = "29.2.2028";
			Assert.True(datum.IsValid());
			Assert.Equal(new DateTime(2028, 2, 29), datum.Datum.ToDateTime());
			datum.Text = "29.2.2027";
			Assert.False(datum.IsValid());
			datum.SetErrorMessageToolTipNadVykricnikemProNevyplneny("Datum neexistuje.");
			Assert.Equal("Datum neexistuje.", datum.ErrorMessageToolTipNadVykricnikemProNevyplneny);
		}

		[Fact]
		public void GridDropDownCellShowsTheTextOfItsCode()
		{
			// The grid marks the process as the client while it reads the cells' items: the mark is put back for the
			// server-side tests.
			bool klient = Session.IsClient;
			try
			{
				AvGridView grid = new AvGridView();
				grid.AddMetaDataInfo("spolufinancovani", "Spolufinancování", false, typeof(DDSpolufinancovaniGrid), Color.Empty);
				grid.AddMetaDataInfo("zavaznost", "Závaznost", false, typeof(DDZavaznostBilanceGrid), Color.Empty);
				Assert.Equal("Výdaj neuznatelný EU", grid.KeyDisplay["NEUZ"]);
				Assert.Equal("Interval", grid.KeyDisplay["INT"]);
			}
			finally
			{
				Session.IsClient = klient;
			}
		}
		[Fact]
		public void RequiredBoxesAreMarkedOnTheirForm()
		{
			AvFormBasedOnUserControl formular = new AvFormBasedOnUserControl();
			isICO ico = new isICO();
			// Only the box marked Povinne gets the marker picture; the birth-number box stays
			// without one.
			ico.Povinne = true;
			isRodneCislo rc = new isRodneCislo();
			formular.Controls.Add(ico);
			formular.Controls.Add(rc);

			formular.ZvyrazniPovinne(formular, true);

			Assert.NotNull(ico.PictureBoxProNevyplneny);
			Assert.False(ico.PictureBoxProNevyplneny.Skryta);
			Assert.Null(rc.PictureBoxProNevyplneny);
		}
	}
}
