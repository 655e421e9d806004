/*
 * Nullable wrapper for datetime columns that holds a DateTime plus flags for Null and AccessDeny;
 * AccessDeny also reports IsNull. Text is parsed in the current culture, the comparison operators
 * return DBBool, and CompareTo sorts Null before every date.
 */
using System;
using System.Globalization;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Datum a cas (datetime) sloupce databaze: muze byt Null nebo AccessDeny. Prazdny retezec se prevadi na Null.
    /// Value vraci object, aby se dal primo zapsat do DataRow (Null dava DBNull.Value).
    /// </summary>
    [Serializable]
    public struct DBDateTime : IComparable
    {
        private DateTime value;
        /// <summary>
        /// notNull starts false, so default(DBDateTime) is Null.
        /// </summary>
        private bool notNull;
        private bool accessDeny;

        public static readonly DBDateTime Null = new DBDateTime();
        public static readonly DBDateTime AccessDeny = new DBDateTime { accessDeny = true };

        public DBDateTime(DateTime value)
        {
            this.value = value;
            this.notNull = true;
            this.accessDeny = false;
        }

        public DBDateTime(string value)
        {
            this = Parse(value);
        }

        public static DBDateTime Parse(string s)
        {
            if (s == null || s.Trim().Length == 0) return Null;
            // Parsing follows the current culture's date format, so the same text can give
            // different dates on differently configured machines. Text that cannot be parsed
            // throws FormatException.
            return new DBDateTime(DateTime.Parse(s.Trim(), CultureInfo.CurrentCulture));
        }

        public bool IsNull { get { return !notNull; } }
        public bool IsAccessDeny { get { return accessDeny; } }
        public object Value { get { return IsNull ? (object)DBNull.Value : value; } }
        /// <summary>
        /// Null and AccessDeny give DateTime.MinValue, as does the explicit cast to DateTime, so
        /// check IsNull to tell them from a real minimum date.
        /// </summary>
        public DateTime ToDateTime() { return IsNull ? default(DateTime) : value; }

        public override string ToString() { return IsNull ? "" : value.ToString(); }
        public string ToString(string format) { return IsNull ? "" : value.ToString(format); }
        public override bool Equals(object obj) { return obj is DBDateTime && this == (DBDateTime)obj; }
        public override int GetHashCode() { return IsNull ? 0 : value.GetHashCode(); }
        public int CompareTo(object obj)
        {
            DBDateTime o = obj == null ? Null : (DBDateTime)obj;
            // Null is less than any date and equal to another Null, so comparing Null with any
            // date gives -1. AccessDeny is treated like Null here.
            if (IsNull || o.IsNull) return IsNull == o.IsNull ? 0 : (IsNull ? -1 : 1);
            return value.CompareTo(o.value);
        }

        public static implicit operator DBDateTime(string s) { return Parse(s); }
        public static implicit operator DBDateTime(DateTime v) { return new DBDateTime(v); }
        public static explicit operator DateTime(DBDateTime v) { return v.ToDateTime(); }

        /// <summary>
        /// Equality never yields Null: two Nulls are True, and AccessDeny equals only AccessDeny.
        /// </summary>
        public static DBBool operator ==(DBDateTime a, DBDateTime b) { return a.notNull == b.notNull && a.accessDeny == b.accessDeny && (!a.notNull || a.value == b.value); }
        public static DBBool operator !=(DBDateTime a, DBDateTime b) { return !(a == b); }
        /// <summary>
        /// The ordering operators return False, not Null, when either side is Null, so Null &lt; x
        /// and Null &gt;= x are both False.
        /// </summary>
        public static DBBool operator <(DBDateTime a, DBDateTime b) { return a.notNull && b.notNull && a.value < b.value; }
        public static DBBool operator >(DBDateTime a, DBDateTime b) { return a.notNull && b.notNull && a.value > b.value; }
        public static DBBool operator <=(DBDateTime a, DBDateTime b) { return a.notNull && b.notNull && a.value <= b.value; }
        public static DBBool operator >=(DBDateTime a, DBDateTime b) { return a.notNull && b.notNull && a.value >= b.value; }
    }
}
