/*
 * Nullable wrapper for text columns: a null string marks Null, and AccessDeny carries a fixed
 * message while still counting as Null. ToString and the string helpers treat Null as "", but the
 * implicit conversion to string returns the raw value, which can be null. The explicit conversions
 * from the other DB types turn Null into Null, and they do the same with AccessDeny, except from
 * DBGuid.
 */
using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Textova hodnota sloupce databaze: muze byt Null (DBNull v radku) nebo AccessDeny (uzivatel nema pravo cist).
    /// Value vraci object, aby se dal primo zapsat do DataRow (Null dava DBNull.Value).
    /// </summary>
    [Serializable]
    public struct DBString : IComparable
    {
        public const string AccessDenyText = "Přístup odepřen";
        private string value;
        /// <summary>
        /// There is no notNull flag: Null is simply a null value. So default(DBString) is Null,
        /// while Empty holds "" and is not Null.
        /// </summary>
        private bool accessDeny;

        public static readonly DBString Null = new DBString();
        public static readonly DBString AccessDeny = new DBString(AccessDenyText, true);
        public static readonly DBString Empty = new DBString("");

        public DBString(string value)
        {
            this.value = value;
            this.accessDeny = false;
        }

        private DBString(string value, bool accessDeny)
        {
            this.value = value;
            this.accessDeny = accessDeny;
        }

        /// <summary>
        /// AccessDeny counts as Null, so Value writes DBNull.Value for it even though ToString
        /// returns AccessDenyText.
        /// </summary>
        public bool IsNull { get { return value == null || accessDeny; } }
        public bool IsAccessDeny { get { return accessDeny; } }
        public object Value { get { return IsNull ? (object)DBNull.Value : value; } }
        public int Length { get { return value == null ? 0 : value.Length; } }

        public string Replace(string oldValue, string newValue) { return ToString().Replace(oldValue, newValue); }
        public string Trim() { return ToString().Trim(); }
        public string ToUpper() { return ToString().ToUpper(); }
        public string ToLower() { return ToString().ToLower(); }
        /// <summary>
        /// These helpers work on ToString, so on Null they act on ""; Substring(1) of a Null
        /// therefore throws ArgumentOutOfRangeException.
        /// </summary>
        public string Substring(int start) { return ToString().Substring(start); }
        public string Substring(int start, int length) { return ToString().Substring(start, length); }

        public override string ToString() { return value ?? ""; }
        /// <summary>
        /// A plain string argument is wrapped and compared with ==, so Equals("x") behaves the same
        /// as comparing with a DBString holding "x".
        /// </summary>
        public override bool Equals(object obj) { return obj is string ? this == (DBString)(string)obj : obj is DBString && this == (DBString)obj; }
        public override int GetHashCode() { return value == null ? 0 : value.GetHashCode(); }
        /// <summary>
        /// Ordinal comparison of the raw values; a null argument or a Null value sorts before any
        /// text.
        /// </summary>
        public int CompareTo(object obj) { return string.CompareOrdinal(value, obj == null ? null : ((DBString)obj).value); }

        public static implicit operator DBString(string s) { return new DBString(s); }
        /// <summary>
        /// Returns the raw value, so Null converts to null, not "".
        /// </summary>
        public static implicit operator string(DBString s) { return s.value; }
        public static explicit operator DBString(DBGuid g) { return g.IsAccessDeny ? AccessDeny : g.IsNull ? Null : new DBString(g.ToString()); }
        public static explicit operator DBString(DBInt i) { return i.IsNull ? Null : new DBString(i.ToString()); }
        public static explicit operator DBString(DBDecimal d) { return d.IsNull ? Null : new DBString(d.ToString()); }
        public static explicit operator DBString(DBDateTime d) { return d.IsNull ? Null : new DBString(d.ToString()); }
        public static explicit operator DBString(DBBool b) { return b.IsNull ? Null : new DBString(b.ToString()); }

        /// <summary>
        /// Null equals Null and "" does not; AccessDeny equals only AccessDeny, because the flags
        /// must also match.
        /// </summary>
        public static DBBool operator ==(DBString a, DBString b) { return a.IsNull == b.IsNull && a.accessDeny == b.accessDeny && (a.IsNull || a.value == b.value); }
        public static DBBool operator !=(DBString a, DBString b) { return !(a == b); }
        /// <summary>
        /// Only two Nulls give Null; otherwise Null counts as "", so Null + "ab" is "ab".
        /// </summary>
        public static DBString operator +(DBString a, DBString b) { return a.IsNull && b.IsNull ? Null : new DBString(a.ToString() + b.ToString()); }
    }
}
