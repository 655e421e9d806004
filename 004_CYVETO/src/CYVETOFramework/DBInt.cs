/*
 * Nullable wrapper for int columns with Null and AccessDeny states; AccessDeny also reports
 * IsNull. Text is parsed in the current culture, comparisons return DBBool, and + and - yield Null
 * when either side is Null.
 */
using System;
using System.Globalization;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Cele cislo (int) sloupce databaze: muze byt Null nebo AccessDeny. Prazdny retezec se prevadi na Null.
    /// Value vraci object, aby se dal primo zapsat do DataRow (Null dava DBNull.Value).
    /// </summary>
    [Serializable]
    public struct DBInt : IComparable
    {
        private int value;
        /// <summary>
        /// notNull starts false, so default(DBInt) is Null.
        /// </summary>
        private bool notNull;
        private bool accessDeny;

        public static readonly DBInt Null = new DBInt();
        public static readonly DBInt AccessDeny = new DBInt { accessDeny = true };

        public DBInt(int value)
        {
            this.value = value;
            this.notNull = true;
            this.accessDeny = false;
        }

        public DBInt(string value)
        {
            this = Parse(value);
        }

        public static DBInt Parse(string s)
        {
            if (s == null || s.Trim().Length == 0) return Null;
            // Only surrounding whitespace is trimmed; inner spaces are not stripped the way
            // DBDecimal strips them. Text that is not a number throws FormatException, and a
            // number outside the int range throws OverflowException.
            return new DBInt(int.Parse(s.Trim(), NumberStyles.Any, CultureInfo.CurrentCulture));
        }

        public bool IsNull { get { return !notNull; } }
        public bool IsAccessDeny { get { return accessDeny; } }
        public object Value { get { return IsNull ? (object)DBNull.Value : value; } }
        /// <summary>
        /// Null and AccessDeny give 0 here and through the explicit int cast, so check IsNull to
        /// tell a missing value from zero.
        /// </summary>
        public int ToInt32() { return IsNull ? default(int) : value; }

        public override string ToString() { return IsNull ? "" : value.ToString(); }
        public string ToString(string format) { return IsNull ? "" : value.ToString(format); }
        public override bool Equals(object obj) { return obj is DBInt && this == (DBInt)obj; }
        public override int GetHashCode() { return IsNull ? 0 : value.GetHashCode(); }
        public int CompareTo(object obj)
        {
            DBInt o = obj == null ? Null : (DBInt)obj;
            // Null sorts before every number and equals another Null; comparing 3 with Null gives
            // 1.
            if (IsNull || o.IsNull) return IsNull == o.IsNull ? 0 : (IsNull ? -1 : 1);
            return value.CompareTo(o.value);
        }

        public static implicit operator DBInt(string s) { return Parse(s); }
        public static implicit operator DBInt(int v) { return new DBInt(v); }
        public static explicit operator int(DBInt v) { return v.ToInt32(); }

        /// <summary>
        /// Equality is never Null: Null == Null is True, and AccessDeny equals only AccessDeny.
        /// </summary>
        public static DBBool operator ==(DBInt a, DBInt b) { return a.notNull == b.notNull && a.accessDeny == b.accessDeny && (!a.notNull || a.value == b.value); }
        public static DBBool operator !=(DBInt a, DBInt b) { return !(a == b); }
        /// <summary>
        /// These return False when either side is Null, so both Null &lt; 1 and Null &gt;= 1 are
        /// False.
        /// </summary>
        public static DBBool operator <(DBInt a, DBInt b) { return a.notNull && b.notNull && a.value < b.value; }
        public static DBBool operator >(DBInt a, DBInt b) { return a.notNull && b.notNull && a.value > b.value; }
        public static DBBool operator <=(DBInt a, DBInt b) { return a.notNull && b.notNull && a.value <= b.value; }
        public static DBBool operator >=(DBInt a, DBInt b) { return a.notNull && b.notNull && a.value >= b.value; }
        /// <summary>
        /// Null propagates: 2 + Null is Null, and AccessDeny operands also give Null.
        /// </summary>
        public static DBInt operator +(DBInt a, DBInt b) { return a.IsNull || b.IsNull ? Null : new DBInt(a.value + b.value); }
        public static DBInt operator -(DBInt a, DBInt b) { return a.IsNull || b.IsNull ? Null : new DBInt(a.value - b.value); }
    }
}
