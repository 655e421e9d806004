/*
 * Round-trips a DataTable through cBaseDataCommunication's text transfer under cs-CZ. The schema
 * and the rows become strings, and the rows text is compressed. VratTabulkuPresStringInArray
 * rebuilds the table from the object array, keeping column types and DBNull.
 */
using System;
using System.Collections;
using System.Data;
using CYVETO.CYVETOFramework;
using Xunit;

namespace CYVETO.Tests.Part004
{
    [Collection("AvTrace settings")]
    public class StringTransferTests
    {
        [Fact]
        public void TableSentAsCompressedTextComesBackWithTypesAndNulls()
        {
            // Both sides run in the Czech culture, as the program does.
            System.Globalization.CultureInfo puvodni = System.Threading.Thread.CurrentThread.CurrentCulture;
            // cs-CZ uses a comma as decimal separator, so 12.5 must survive being formatted and
            // parsed in that culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("cs-CZ");
            try { PrenosTabulky(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = puvodni; }
        }

        private static void PrenosTabulky()
        {
            DataTable dt = new DataTable("cUserRights");
            dt.Columns.Add("guid", typeof(string));
            dt.Columns.Add("poradi", typeof(int));
            dt.Columns.Add("castka", typeof(decimal));
            dt.Rows.Add("a1", 1, 12.5m);
            dt.Rows.Add("b2", 2, DBNull.Value);

            // Index 0 holds the schema string. Index 1 holds an ArrayList whose first element is
            // an object array with the compressed rows text.
            object[] prenos = new object[2];
            prenos[0] = cBaseDataCommunication.GetStringFromSchemaTable(dt, true);
            prenos[1] = new ArrayList { new object[] { Compression.TextCompress(cBaseDataCommunication.GetStringFromTable(dt, true)) } };
            DataTable zpet = cBaseDataCommunication.VratTabulkuPresStringInArray(prenos, "cUserRights", 0);

            Assert.Equal(2, zpet.Rows.Count);
            Assert.Equal(typeof(decimal), zpet.Columns["castka"].DataType);
            Assert.Equal("a1", zpet.Rows[0]["guid"]);
            Assert.Equal(1, zpet.Rows[0]["poradi"]);
            Assert.Equal(12.5m, zpet.Rows[0]["castka"]);
            // A null decimal must come back as DBNull, not 0 or an empty string.
            Assert.Equal(DBNull.Value, zpet.Rows[1]["castka"]);
        }
    }
}
