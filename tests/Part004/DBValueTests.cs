using System;
using System.Data;
using CYVETO.CYVETOFramework;
using CYVETO.Sys.Data;
using Xunit;

namespace CYVETO.Tests.Part004
{
    public class DBValueTests
    {
        [Theory]
        [InlineData("")]
        [InlineData(null)]
        public void EmptyColumnTextLoadsAsNullAndSavesAsDBNull(string text)
        {
            DBGuid g = text;
            DBDecimal d = text;
            DBDateTime dt = text;
            Assert.True(g.IsNull && d.IsNull && dt.IsNull);
            Assert.Equal(DBNull.Value, g.Value);
            Assert.Equal(DBNull.Value, d.Value);
            Assert.True(g == DBGuid.Null);
            Assert.Equal(0m, d.ToDecimal());
        }

        [Fact]
        public void ValuesRoundTripThroughRowTextAndCompare()
        {
            Guid id = Guid.NewGuid();
            DBGuid g = id.ToString();
            Assert.Equal(id, g.ToGuid());
            Assert.True(g != (DBGuid)null);
            DBDecimal a = 12.5m.ToString(), b = 3m;
            Assert.True(a > b);
            Assert.False(a < DBDecimal.Null);
            Assert.Equal(15.5m, (a + b).ToDecimal());
            DBBool t = "True";
            Assert.True(t.IsTrue);
            Assert.True((t & DBBool.Null).IsNull);
            Assert.True((DBBool.False & DBBool.Null).IsFalse);
        }

        [Fact]
        public void AccessDenyIsNoValueButShowsItsText()
        {
            Assert.True(DBString.AccessDeny.IsNull && DBString.AccessDeny.IsAccessDeny);
            string shown = DBString.AccessDeny;
            Assert.Equal(DBString.AccessDenyText, shown);
            Assert.True(((DBString)DBGuid.AccessDeny).IsAccessDeny);
            Assert.False(DBGuid.AccessDeny == DBGuid.Null);
        }

        [Fact]
        public void CharCheckBoxTakesItsCodeAsTextInAnyCase()
        {
            using (CYVETO.EDS.Base.IsCheckBoxChar box = new CYVETO.EDS.Base.IsCheckBoxChar())
            {
                box.Value = "a";
                Assert.True(box.Checked);
                box.Text = "N";
                Assert.False(box.Checked);
                Assert.Throws<ArgumentException>(() => box.Value = "X");
            }
        }

        [Fact]
        public void DataSetMainStampsVersionOfChangedRowsAndIdOfNewRows()
        {
            DataSetMain ds = new DataSetMain();
            DataTable t = ds.Tables.Add("cTest");
            t.Columns.Add("id", typeof(string));
            t.Columns.Add("lastVersion", typeof(int));
            t.Rows.Add("a", 3);
            ds.AcceptChanges();
            t.Rows[0]["lastVersion"] = 3;
            t.Rows.Add(null, 0);

            ds.IncVersion("cTest");
            ds.SetGuid("cTest");
            DataSetMain copy = ds.Copy();

            Assert.Equal(4, t.Rows[0]["lastVersion"]);
            Assert.True(Guid.TryParse(t.Rows[1]["id"].ToString(), out _));
            Assert.Equal(DataRowState.Added, copy.Tables[0].Rows[1].RowState);
        }
    }
}
