/*
 * Nullable wrapper for uniqueidentifier columns with Null and AccessDeny states; Empty wraps
 * Guid.Empty and is a real value, not Null. Text enters only through the string constructor or the
 * implicit conversion, both of which use the private Parse. Conversions between DBGuid and
 * DBString keep AccessDeny.
 */
using System;

namespace CYVETO.CYVETOFramework
{
    /// <summary>
    /// Identifikator (uniqueidentifier) sloupce databaze: muze byt Null nebo AccessDeny. Prazdny retezec se prevadi na Null.
    /// </summary>
    [Serializable]
    public struct DBGuid : IComparable
    {
        private Guid value;
        private bool notNull;
        private bool accessDeny;

        public static readonly DBGuid Null = new DBGuid();
        public static readonly DBGuid Empty = new DBGuid(Guid.Empty);
        public static readonly DBGuid AccessDeny = new DBGuid { accessDeny = true };

        public DBGuid(Guid value)
        {
            this.value = value;
            this.notNull = true;
            this.accessDeny = false;
        }

        public DBGuid(string value)
        {
            this = Parse(value);
        }

        public static DBGuid NewGuid() { return new DBGuid(Guid.NewGuid()); }

        private static DBGuid Parse(string s)
        {
            if (s == null || s.Trim().Length == 0) return Null;
            // Text that is not in a valid GUID format throws FormatException from the Guid
            // constructor.
            return new DBGuid(new Guid(s.Trim()));
        }

        public bool IsNull { get { return !notNull; } }
        public bool IsAccessDeny { get { return accessDeny; } }
        public object Value { get { return IsNull ? (object)DBNull.Value : value; } }
        /// <summary>
        /// Null maps to Guid.Empty, so after ToGuid or the explicit cast, Null and Empty look the
        /// same.
        /// </summary>
        public Guid ToGuid() { return IsNull ? Guid.Empty : value; }

        public override string ToString() { return IsNull ? "" : value.ToString(); }
        public override bool Equals(object obj) { return obj is DBGuid && this == (DBGuid)obj; }
        public override int GetHashCode() { return IsNull ? 0 : value.GetHashCode(); }
        /// <summary>
        /// Ordering goes through ToGuid, so Null and Empty compare as 0 even though == tells them
        /// apart.
        /// </summary>
        public int CompareTo(object obj) { return ToGuid().CompareTo(obj == null ? Guid.Empty : ((DBGuid)obj).ToGuid()); }

        public static implicit operator DBGuid(string s) { return Parse(s); }
        public static implicit operator DBGuid(Guid g) { return new DBGuid(g); }
        public static explicit operator Guid(DBGuid g) { return g.ToGuid(); }
        /// <summary>
        /// Null converts to a null string, not "".
        /// </summary>
        public static explicit operator string(DBGuid g) { return g.IsNull ? null : g.ToString(); }
        /// <summary>
        /// An AccessDeny DBString stays AccessDeny; any other DBString goes through Parse, so a
        /// Null DBString becomes Null.
        /// </summary>
        public static explicit operator DBGuid(DBString s) { return s.IsAccessDeny ? AccessDeny : Parse(s); }

        public static DBBool operator ==(DBGuid a, DBGuid b) { return a.notNull == b.notNull && a.accessDeny == b.accessDeny && (!a.notNull || a.value == b.value); }
        public static DBBool operator !=(DBGuid a, DBGuid b) { return !(a == b); }
    }
}
