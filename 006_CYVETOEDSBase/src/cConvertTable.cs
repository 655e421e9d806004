/*
 * Turns DataTable contents into text scripts for two targets: bracketed SQL INSERT statements, and
 * FoxPro CREATE TABLE and INSERT statements. Every method is static and writes to a TextWriter,
 * and the string-returning overloads wrap a StringBuilder. Values are rendered by dispatching on
 * the runtime type name. The FoxPro value writer handles its own types first and passes anything
 * else to the SQL writer, so an unsupported type ends in the same exception. Neither value writer
 * escapes quotes; each deletes them and replaces line feeds with commas.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using CYVETO.EDS.Base;

namespace CYVETO.EDS.Base
{
    public sealed class cConvertTable
    {
        /// <summary>
        /// Line feed character, which the value writers replace with a comma so each value stays on
        /// one line.
        /// </summary>
        private static char char10 = Convert.ToChar(10);

        /// <summary>
        /// Throws to prevent instantiation, so the class is used only through its static members.
        /// </summary>
        private cConvertTable()
        {
            throw new Exception();
        }

        public static string GetInserts(DataTable table, string tableName)
        {
            StringBuilder strBld = new StringBuilder();
            GetInserts(table, tableName, new StringWriter(strBld));
            return strBld.ToString();
        }

        /// <summary>
        /// Builds the column list once, then writes one statement per row, each ending with a
        /// newline. The table needs at least one column, because column 0 is read unconditionally.
        /// For example, columns id and name with the row (5, "O'Neil" LF " x") give INSERT INTO
        /// [dbo].[T] ( id, name ) VALUES (5, 'ONeil, x' ).
        /// </summary>
        public static void GetInserts(DataTable table, string tableName, TextWriter writer)
        {
            StringBuilder sbHeder = new StringBuilder();
            sbHeder.Append("INSERT INTO [dbo].[").Append(tableName).Append("] ( ");
            sbHeder.Append(table.Columns[0].ColumnName);
            for (int j = 1, k = table.Columns.Count; j < k; j++)
            {
                sbHeder.Append(", ");
                sbHeder.Append(table.Columns[j].ColumnName);
            }
            sbHeder.Append(" ) VALUES (");
            string strHeader = sbHeder.ToString();

            foreach (DataRow row in table.Rows)
            {
                writer.Write(strHeader);
                GetDBString(row[0, DataRowVersion.Current], writer);

                for (int j = 1, k = table.Columns.Count; j < k; j++)
                {
                    writer.Write(", ");
                    GetDBString(row[j, DataRowVersion.Current], writer);
                }
                writer.WriteLine(" )");
            }
        }

        /// <summary>
        /// Null and DBNull become NULL. Guid and String values are trimmed, stripped of apostrophes
        /// and wrapped in apostrophes, and Int32 is written as is. Any runtime type not listed here
        /// throws.
        /// </summary>
        public static void GetDBString(object obj, TextWriter writer)
        {
            if (obj == null || Convert.IsDBNull(obj))
            {
                writer.Write("NULL");
                return;
            }

            switch (obj.GetType().Name)
            {
                case "Guid":
                case "String":
                    writer.Write("'");
                    writer.Write(obj.ToString().Trim().Replace("'", "").Replace(char10, ','));
                    writer.Write("'");
                    return;

                case "Int32":
                    writer.Write((int)obj);
                    return;

                case "Decimal":
                    // Decimal is formatted with the current culture and then any comma becomes a
                    // dot, so 12,5 under a comma-decimal culture is written as 12.5.
                    writer.Write(((decimal)obj).ToString().Replace(",", "."));
                    return;

                case "DateTime":
                    writer.Write("'");
                    // Only the date part is kept, written as day.month.year in single quotes; the
                    // time of day is dropped.
                    writer.Write(((DateTime)obj).ToString("dd.MM.yyyy"));
                    writer.Write("'");
                    return;

                case "Byte[]":		//v originalu je typ jmeno = "Byte[]"
                    writer.Write("'");
                    // The bytes are read as ASCII text and then cleaned the same way as strings.
                    writer.Write(Encoding.ASCII.GetString((byte[])obj).Trim().Replace("'", "").Replace(char10, ','));
                    writer.Write("'");
                    return;
            }

            throw new Exception("*****Datatyp(" + obj.GetType() + ") pridat do zpracovani*****");
        }


        /*
		 *  Foxpro
		 */

        public static string GetFoxProCreateTableQuery(DataTable table)
        {
            StringBuilder strBld = new StringBuilder();
            GetFoxProCreateTableQuery(table, new StringWriter(strBld));
            return strBld.ToString();
        }

        /// <summary>
        /// Writes create table 'Name' (col type, ...), with a comma after every column except the
        /// last. A column name over 10 characters throws ArgumentException, but by then the text
        /// for earlier columns has already reached the writer.
        /// </summary>
        public static void GetFoxProCreateTableQuery(DataTable table, TextWriter writer)
        {
            writer.Write("create table '");
            writer.Write(table.TableName);
            writer.Write("' (");

            for (int i = 0, l = table.Columns.Count; i < l; i++)
            {
                DataColumn col = table.Columns[i];
                string colName = col.ColumnName;
                if (colName.Length > 10)
                    throw new ArgumentException("Jmeno sloupce delsi nez 10 znaku ('" + colName + "')");
                writer.Write(colName);
                writer.Write(" ");
                GetFoxProDBType(col, writer);
                if (i < l - 1)
                    writer.Write(", ");
            }

            writer.Write(")");
        }

        public static void GetFoxProDBType(DataColumn col, TextWriter writer)
        {
            Type type = col.DataType;
            TypeCode typeCode = Type.GetTypeCode(type);
            int maxLength = col.MaxLength;

            // Guid has TypeCode Object, so it is remapped to String with a fixed length of 36, the
            // length of its standard text form.
            if (type.Equals(typeof(Guid)))
            {
                typeCode = TypeCode.String;
                maxLength = 36;
            }

            switch (typeCode)
            {
                case TypeCode.String:
                    writer.Write("char(");
                    // MaxLength -1 means unlimited and gives char(254). Otherwise the length is
                    // capped at 254, so 20 gives char(20) and 500 gives char(254).
                    if (maxLength > -1)
                        writer.Write(Math.Min(maxLength, 254));
                    else writer.Write("254");
                    writer.Write(")");
                    break;

                case TypeCode.Boolean:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    writer.Write("I");
                    break;

                case TypeCode.Single:
                case TypeCode.Double:
                    writer.Write("F(10.3)");
                    break;

                case TypeCode.Decimal:
                    writer.Write("F(17.3)");
                    break;

                case TypeCode.DateTime:
                    writer.Write("T");
                    break;

                default:
                    throw new Exception("*****Datatyp(" + type + ") pridat do zpracovani*****");
            }
        }

        /// <summary>
        /// Returns only the statement head, INSERT INTO Name ( c1, c2 ) VALUES (, without the dbo
        /// schema or brackets. The caller writes this head before each GetFoxInserts call, which
        /// supplies the values and the closing parenthesis but no newline.
        /// </summary>
        public static StringBuilder GetFoxInsertTypes(DataTable table)
        {
            string tableName = table.TableName;
            StringBuilder sbHeder = new StringBuilder();
            sbHeder.Append("INSERT INTO ").Append(tableName).Append(" ( ");
            sbHeder.Append(table.Columns[0].ColumnName);
            for (int j = 1, k = table.Columns.Count; j < k; j++)
            {
                sbHeder.Append(", ");
                sbHeder.Append(table.Columns[j].ColumnName);
            }
            sbHeder.Append(" ) VALUES (");
            return sbHeder;
        }

        public static void GetFoxInserts(DataRow row, TextWriter writer)
        {
            GetFoxDbString(row[0, DataRowVersion.Current], writer);
            for (int j = 1, k = row.Table.Columns.Count; j < k; j++)
            {
                writer.Write(", ");
                GetFoxDbString(row[j, DataRowVersion.Current], writer);
            }
            writer.Write(")");
        }

        /// <summary>
        /// Strings and Guids go in double quotes with any double quotes removed, and dates become
        /// {^yyyy-MM-dd}. Boolean becomes 1 or 0, and the listed numeric types use the invariant
        /// culture, so fractions print with a dot.
        /// </summary>
        public static void GetFoxDbString(object obj, TextWriter writer)
        {
            if (obj == null || Convert.IsDBNull(obj))
            {
                writer.Write("NULL");
                return;
            }

            switch (obj.GetType().Name)
            {
                case "Guid":
                case "String":
                    writer.Write("\"");
                    writer.Write(obj.ToString().Trim().Replace("\"", "").Replace(char10, ','));
                    writer.Write("\"");
                    return;

                case "DateTime":
                    writer.Write("{^");
                    writer.Write(((DateTime)obj).ToString("yyyy-MM-dd"));
                    writer.Write("}");
                    return;

                case "Byte[]":		//v originalu je typ jmeno = "Byte[]"
                    writer.Write("\"");
                    writer.Write(Encoding.ASCII.GetString((byte[])obj).Trim().Replace("\"", "").Replace(char10, ','));
                    writer.Write("\"");
                    return;

                case "Boolean":
                    writer.Write((bool)obj ? "1" : "0");
                    return;

                case "SByte":
                case "Byte":
                case "Int16":
                case "UInt16":
                case "UInt32":
                case "Int64":
                case "UInt64":
                case "Single":
                case "Double":
                    writer.Write(Convert.ToString(obj, System.Globalization.CultureInfo.InvariantCulture));
                    return;
            }

            // Int32, Decimal and unlisted types fall through to the SQL writer, which formats the
            // first two and throws for the rest.
            GetDBString(obj, writer);
        }
    }
}
