/*
 * Three-valued boolean for database bit columns: a value is True, False, Null or AccessDeny.
 * AccessDeny has no value and counts as Null in IsNull, Value, ToString and the logical operators.
 * Equality always returns True or False, never Null, and two Nulls compare as equal. The & and |
 * operators follow three-valued logic, and the true and false operators let a DBBool drive if, &&
 * and ||.
 */
using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Logicka hodnota (bit) sloupce databaze: true, false, Null nebo AccessDeny. Prazdny retezec se prevadi na Null.
    /// Value vraci object, aby se dal primo zapsat do DataRow (Null dava DBNull.Value).
    /// </summary>
    [Serializable]
    public struct DBBool : IComparable
    {
        private bool value;
        /// <summary>
        /// notNull is false in the default struct, so default(DBBool) and new DBBool() are Null.
        /// </summary>
        private bool notNull;
        private bool accessDeny;

        public static readonly DBBool Null = new DBBool();
        public static readonly DBBool True = new DBBool(true);
        public static readonly DBBool False = new DBBool(false);
        public static readonly DBBool AccessDeny = new DBBool { accessDeny = true };

        public DBBool(bool value)
        {
            this.value = value;
            this.notNull = true;
            this.accessDeny = false;
        }

        public DBBool(string value)
        {
            this = Parse(value);
        }

        public static DBBool Parse(string s)
        {
            if (s == null || s.Trim().Length == 0) return Null;
            s = s.Trim().ToLower();
            // The true spellings are "1", "true", "ano", "a" and "-1", in any letter case. Any
            // other non-blank text, such as "yes" or "0", becomes False rather than an error.
            return new DBBool(s == "1" || s == "true" || s == "ano" || s == "a" || s == "-1");
        }

        public bool IsNull { get { return !notNull; } }
        public bool IsAccessDeny { get { return accessDeny; } }
        public bool IsTrue { get { return notNull && value; } }
        public bool IsFalse { get { return notNull && !value; } }
        public object Value { get { return IsNull ? (object)DBNull.Value : value; } }
        public bool ToBoolean() { return IsTrue; }

        public override string ToString() { return IsNull ? "" : value.ToString(); }
        public override bool Equals(object obj) { return obj is DBBool && this == (DBBool)obj; }
        /// <summary>
        /// Hash codes are 1 for true, 0 for false and 2 for both Null and AccessDeny, which only ==
        /// tells apart.
        /// </summary>
        public override int GetHashCode() { return IsNull ? 2 : value.GetHashCode(); }
        /// <summary>
        /// Orders Null below false below true by mapping them to -1, 0 and 1. A null argument
        /// counts as Null, and an argument that is not a DBBool throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj) { return (IsNull ? -1 : value ? 1 : 0).CompareTo(obj == null || ((DBBool)obj).IsNull ? -1 : ((DBBool)obj).value ? 1 : 0); }

        public static implicit operator DBBool(string s) { return Parse(s); }
        public static implicit operator DBBool(bool b) { return new DBBool(b); }
        public static implicit operator bool(DBBool b) { return b.IsTrue; }

        public static DBBool operator ==(DBBool a, DBBool b) { return a.notNull == b.notNull && a.accessDeny == b.accessDeny && (!a.notNull || a.value == b.value); }
        public static DBBool operator !=(DBBool a, DBBool b) { return !(a == b); }
        public static DBBool operator !(DBBool a) { return a.IsNull ? a : new DBBool(!a.value); }
        /// <summary>
        /// False dominates: False &amp; Null is False, while True &amp; Null is Null.
        /// </summary>
        public static DBBool operator &(DBBool a, DBBool b) { return a.IsFalse || b.IsFalse ? False : (a.IsNull || b.IsNull ? Null : True); }
        public static DBBool operator |(DBBool a, DBBool b) { return a.IsTrue || b.IsTrue ? True : (a.IsNull || b.IsNull ? Null : False); }
        public static bool operator true(DBBool a) { return a.IsTrue; }
        /// <summary>
        /// Null and False both count as false here, so a &amp;&amp; b returns a without evaluating
        /// b whenever a is not True.
        /// </summary>
        public static bool operator false(DBBool a) { return !a.IsTrue; }
    }
}
