/*
 * Checks the two script outputs of cConvertTable for a DataTable. The first is a SQL Server script
 * with one INSERT line per row, where text is cleaned and quoted and DBNull becomes NULL. The
 * second is FoxPro text: a CREATE TABLE statement with column types mapped from .NET types, plus
 * INSERT statements. Input the formats cannot take must throw: a bool value for the SQL script,
 * and a FoxPro column name that is too long.
 */
using System;
using System.Data;
using System.IO;
using CYVETO.EDS.Base;
using Xunit;

namespace CYVETO.Tests.Part006
{
	/// <summary>
	/// cConvertTable: SQL Server insert script and FoxPro table script of a DataTable.
	/// </summary>
	public class ConvertTableTests
	{
		/// <summary>
		/// Row one has padded text containing an apostrophe and a newline, plus 7, 12.5m and 31 May
		/// 2024. Row two is entirely DBNull, to produce the NULL output.
		/// </summary>
		private static DataTable tabulka()
		{
			DataTable dt = new DataTable("radky");
			dt.Columns.Add("id", typeof(Guid));
			// A MaxLength of 300 goes over what a FoxPro char column holds, so the script caps it
			// at char(254).
			dt.Columns.Add("nazev", typeof(string)).MaxLength = 300;
			dt.Columns.Add("pocet", typeof(int));
			dt.Columns.Add("castka", typeof(decimal));
			dt.Columns.Add("datum", typeof(DateTime));
			dt.Rows.Add(new Guid("11111111-2222-3333-4444-555555555555"), " O'Brien\nx ", 7, 12.5m, new DateTime(2024, 5, 31));
			dt.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value);
			return dt;
		}

		[Fact]
		public void InsertScriptQuotesTextAndWritesNulls()
		{
			// Carriage returns are dropped so the split on '\n' works whichever line ending the
			// script uses.
			string[] radky = cConvertTable.GetInserts(tabulka(), "eRadky").Replace("\r", "").Split('\n');

			// The expected text shows the value is trimmed, the apostrophe is removed and the
			// newline becomes a comma. The date is written as dd.MM.yyyy inside single quotes.
			Assert.Equal("INSERT INTO [dbo].[eRadky] ( id, nazev, pocet, castka, datum ) VALUES ('11111111-2222-3333-4444-555555555555', 'OBrien,x', 7, 12.5, '31.05.2024' )", radky[0]);
			Assert.Equal("INSERT INTO [dbo].[eRadky] ( id, nazev, pocet, castka, datum ) VALUES (NULL, NULL, NULL, NULL, NULL )", radky[1]);
		}

		[Fact]
		public void FoxProScriptMapsColumnTypesAndValues()
		{
			DataTable dt = tabulka();
			// The expected mapping is Guid to char(36), string to char(254), int to I, decimal to
			// F(17.3) and DateTime to T.
			Assert.Equal("create table 'radky' (id char(36), nazev char(254), pocet I, castka F(17.3), datum T)", cConvertTable.GetFoxProCreateTableQuery(dt));

			StringWriter w = new StringWriter();
			// GetFoxInsertTypes supplies the "INSERT INTO table ( columns ) VALUES (" head.
			// GetFoxInserts then appends one row's values and the closing parenthesis.
			w.Write(cConvertTable.GetFoxInsertTypes(dt).ToString());
			cConvertTable.GetFoxInserts(dt.Rows[0], w);
			// Unlike the SQL script, the FoxPro text keeps the apostrophe, uses double quotes and
			// writes the date as a {^yyyy-MM-dd} literal.
			Assert.Equal("INSERT INTO radky ( id, nazev, pocet, castka, datum ) VALUES (\"11111111-2222-3333-4444-555555555555\", \"O'Brien,x\", 7, 12.5, {^2024-05-31})", w.ToString());
		}

		[Fact]
		public void FoxProInsertWritesBoolLongAndDoubleColumns()
		{
			DataTable dt = new DataTable("t");
			dt.Columns.Add("priznak", typeof(bool));
			dt.Columns.Add("velke", typeof(long));
			dt.Columns.Add("podil", typeof(double));
			dt.Rows.Add(true, 7L, 0.25);
			StringWriter w = new StringWriter();
			cConvertTable.GetFoxInserts(dt.Rows[0], w);
			// No head is written first, so only the values appear: true as 1, and the long and
			// double as plain numbers with a dot.
			Assert.Equal("1, 7, 0.25)", w.ToString());
		}

		[Fact]
		public void UnsupportedValuesAndLongFoxProNamesAreRefused()
		{
			DataTable dt = new DataTable("t");
			dt.Columns.Add("priznak", typeof(bool));
			dt.Rows.Add(true);
			// A bool value has no SQL insert form here, so GetInserts throws a plain Exception.
			Assert.Throws<Exception>(() => cConvertTable.GetInserts(dt, "t"));

			dt.Columns.Add("nazevDelsiNez10", typeof(string));
			// The added column name has 15 characters, too many for a FoxPro column, so an
			// ArgumentException is expected.
			Assert.Throws<ArgumentException>(() => cConvertTable.GetFoxProCreateTableQuery(dt));
		}
	}
}
