/*
 * Nullable wrapper for decimal columns that holds an amount plus flags for Null and AccessDeny;
 * AccessDeny also reports IsNull. Parsing removes spaces and accepts any number style of the
 * current culture. Comparisons return DBBool, and arithmetic returns Null as soon as either
 * operand is Null.
 */
using System;
using System.Globalization;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Castka (decimal) sloupce databaze: muze byt Null nebo AccessDeny. Prazdny retezec se prevadi na Null.
    /// Value vraci object, aby se dal primo zapsat do DataRow (Null dava DBNull.Value).
    /// </summary>
    [Serializable]
    public struct DBDecimal : IComparable
    {
        private decimal value;
        /// <summary>
        /// notNull starts false, so default(DBDecimal) is Null.
        /// </summary>
        private bool notNull;
        private bool accessDeny;

        public static readonly DBDecimal Null = new DBDecimal();
        public static readonly DBDecimal AccessDeny = new DBDecimal { accessDeny = true };

        public DBDecimal(decimal value)
        {
            this.value = value;
            this.notNull = true;
            this.accessDeny = false;
        }

        public DBDecimal(string value)
        {
            this = Parse(value);
        }

        public static DBDecimal Parse(string s)
        {
            if (s == null || s.Trim().Length == 0) return Null;
            // Spaces are removed before parsing, so under a culture with a comma as decimal
            // separator, "1 234,50" becomes 1234.50. NumberStyles.Any also admits a currency
            // symbol, parentheses and an exponent. Unparsable text throws FormatException.
            return new DBDecimal(decimal.Parse(s.Trim().Replace(" ", ""), NumberStyles.Any, CultureInfo.CurrentCulture));
        }

        public bool IsNull { get { return !notNull; } }
        public bool IsAccessDeny { get { return accessDeny; } }
        public object Value { get { return IsNull ? (object)DBNull.Value : value; } }
        /// <summary>
        /// Null and AccessDeny give 0 here and through the explicit decimal cast, so a missing
        /// amount looks like zero unless IsNull is checked.
        /// </summary>
        public decimal ToDecimal() { return IsNull ? default(decimal) : value; }

        public override string ToString() { return IsNull ? "" : value.ToString(); }
        public string ToString(string format) { return IsNull ? "" : value.ToString(format); }
        public override bool Equals(object obj) { return obj is DBDecimal && this == (DBDecimal)obj; }
        public override int GetHashCode() { return IsNull ? 0 : value.GetHashCode(); }
        public int CompareTo(object obj)
        {
            DBDecimal o = obj == null ? Null : (DBDecimal)obj;
            // Null sorts before every amount and equals another Null.
            if (IsNull || o.IsNull) return IsNull == o.IsNull ? 0 : (IsNull ? -1 : 1);
            return value.CompareTo(o.value);
        }

        public static implicit operator DBDecimal(string s) { return Parse(s); }
        public static implicit operator DBDecimal(decimal v) { return new DBDecimal(v); }
        public static explicit operator decimal(DBDecimal v) { return v.ToDecimal(); }

        /// <summary>
        /// Equality is never Null: Null == Null is True, and AccessDeny equals only AccessDeny.
        /// </summary>
        public static DBBool operator ==(DBDecimal a, DBDecimal b) { return a.notNull == b.notNull && a.accessDeny == b.accessDeny && (!a.notNull || a.value == b.value); }
        public static DBBool operator !=(DBDecimal a, DBDecimal b) { return !(a == b); }
        /// <summary>
        /// Any Null operand makes these comparisons False.
        /// </summary>
        public static DBBool operator <(DBDecimal a, DBDecimal b) { return a.notNull && b.notNull && a.value < b.value; }
        public static DBBool operator >(DBDecimal a, DBDecimal b) { return a.notNull && b.notNull && a.value > b.value; }
        public static DBBool operator <=(DBDecimal a, DBDecimal b) { return a.notNull && b.notNull && a.value <= b.value; }
        public static DBBool operator >=(DBDecimal a, DBDecimal b) { return a.notNull && b.notNull && a.value >= b.value; }
        /// <summary>
        /// Null propagates through arithmetic, so 5 + Null is Null, and AccessDeny operands also
        /// give Null. A result too large for decimal throws OverflowException.
        /// </summary>
        public static DBDecimal operator +(DBDecimal a, DBDecimal b) { return a.IsNull || b.IsNull ? Null : new DBDecimal(a.value + b.value); }
        public static DBDecimal operator -(DBDecimal a, DBDecimal b) { return a.IsNull || b.IsNull ? Null : new DBDecimal(a.value - b.value); }
        public static DBDecimal operator *(DBDecimal a, DBDecimal b) { return a.IsNull || b.IsNull ? Null : new DBDecimal(a.value * b.value); }
        /// <summary>
        /// Dividing by a zero amount throws DivideByZeroException rather than returning Null.
        /// </summary>
        public static DBDecimal operator /(DBDecimal a, DBDecimal b) { return a.IsNull || b.IsNull ? Null : new DBDecimal(a.value / b.value); }
    }
}
