/*
 * Wraps a SqliteDataReader and converts values on the way out. GetValue, the indexers, GetValues,
 * GetBoolean and GetDateTime map the column's declared type through MapDeclaredType and convert
 * with ConvertTo. The other typed getters pass straight to the inner reader. Closing or disposing
 * the wrapper closes or disposes the inner reader, and through it the connection SQLiteHelper
 * opened with CloseConnection.
 */
using System;
using System.Data;
using System.Globalization;

using Microsoft.Data.Sqlite;

namespace GarveRel.DataAccess.Core
{
    /// <summary>
    /// A data reader over a SQLite result that gives each value the .NET type of its column's
    /// declared type (INT gives Int32, INTEGER Int64, BOOLEAN Boolean, DATETIME DateTime,
    /// DOUBLE Double, TEXT String, ...), the way the entity mappings cast them. Values of
    /// expressions without a declared type keep their storage type.
    /// </summary>
    public class SQLiteTypedDataReader : IDataReader
    {
        /// <summary>
        /// The wrapped reader, owned by this wrapper; every member reads through it.
        /// </summary>
        private readonly SqliteDataReader reader;

        public SQLiteTypedDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public object this[int i]
        {
            get { return GetValue(i); }
        }

        public object this[string name]
        {
            // The name is looked up by the inner reader, which throws for an unknown column, and
            // the value then converted as by index.
            get { return GetValue(reader.GetOrdinal(name)); }
        }

        public int Depth
        {
            get { return reader.Depth; }
        }

        public bool IsClosed
        {
            get { return reader.IsClosed; }
        }

        public int RecordsAffected
        {
            get { return reader.RecordsAffected; }
        }

        public int FieldCount
        {
            get { return reader.FieldCount; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public bool NextResult()
        {
            return reader.NextResult();
        }

        public void Close()
        {
            reader.Close();
        }

        public void Dispose()
        {
            reader.Dispose();
        }

        public DataTable GetSchemaTable()
        {
            return reader.GetSchemaTable();
        }

        public string GetName(int i)
        {
            return reader.GetName(i);
        }

        public int GetOrdinal(string name)
        {
            return reader.GetOrdinal(name);
        }

        public string GetDataTypeName(int i)
        {
            return reader.GetDataTypeName(i);
        }

        public Type GetFieldType(int i)
        {
            // A declared type MapDeclaredType doesn't know falls back to the inner reader's own
            // field type.
            return MapDeclaredType(reader.GetDataTypeName(i)) ?? reader.GetFieldType(i);
        }

        public bool IsDBNull(int i)
        {
            return reader.IsDBNull(i);
        }

        public object GetValue(int i)
        {
            // NULL is returned as DBNull before any conversion, whatever the declared type.
            if (reader.IsDBNull(i))
            {
                return DBNull.Value;
            }
            object value = reader.GetValue(i);
            Type type = MapDeclaredType(reader.GetDataTypeName(i));
            // A value already of the mapped type is returned as stored; SQLite stores every
            // integer as Int64, so an INTEGER column passes here while an INT column is converted.
            if (type == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            // Example: an INT column holding Int64 7 comes back as Int32 7 through ConvertTo.
            return ConvertTo(value, type);
        }

        public int GetValues(object[] values)
        {
            // Only as many values as both the array and the row hold are filled, and that count is
            // returned.
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public bool GetBoolean(int i)
        {
            // A NULL cell isn't caught here: ConvertTo gives DBNull and the cast throws, so
            // callers check IsDBNull first.
            return (bool)ConvertTo(reader.GetValue(i), typeof(bool));
        }

        public byte GetByte(int i)
        {
            // GetByte and the getters below pass straight to the inner reader without the
            // declared-type mapping.
            return reader.GetByte(i);
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
        {
            return reader.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
        }

        public char GetChar(int i)
        {
            return reader.GetChar(i);
        }

        public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
        {
            return reader.GetChars(i, fieldoffset, buffer, bufferoffset, length);
        }

        public IDataReader GetData(int i)
        {
            throw new NotSupportedException("SQLite has no nested result sets.");
        }

        public DateTime GetDateTime(int i)
        {
            // Same NULL rule as GetBoolean; text is parsed, Int64 read as ticks and Double as a
            // julian day, as ConvertTo does.
            return (DateTime)ConvertTo(reader.GetValue(i), typeof(DateTime));
        }

        public decimal GetDecimal(int i)
        {
            return reader.GetDecimal(i);
        }

        public double GetDouble(int i)
        {
            return reader.GetDouble(i);
        }

        public float GetFloat(int i)
        {
            return reader.GetFloat(i);
        }

        public Guid GetGuid(int i)
        {
            return reader.GetGuid(i);
        }

        public short GetInt16(int i)
        {
            return reader.GetInt16(i);
        }

        public int GetInt32(int i)
        {
            return reader.GetInt32(i);
        }

        public long GetInt64(int i)
        {
            return reader.GetInt64(i);
        }

        public string GetString(int i)
        {
            return reader.GetString(i);
        }

        /// <summary>
        /// The .NET type of a declared column type, by SQLite's affinity names; null when the
        /// column has no declared type.
        /// </summary>
        public static Type MapDeclaredType(string declaredType)
        {
            if (string.IsNullOrEmpty(declaredType))
            {
                return null;
            }
            // Trimming and upper-casing make the match ignore case and outer spaces. Example: "
            // varchar(50) " becomes VARCHAR and maps to string.
            string name = declaredType.Trim().ToUpperInvariant();
            int paren = name.IndexOf('(');
            // A size or precision in parentheses is dropped, so DECIMAL(10,2) maps as DECIMAL.
            if (paren >= 0)
            {
                name = name.Substring(0, paren).Trim();
            }

            // Multi-word names must match exactly: "DOUBLE PRECISION" isn't listed and falls to
            // default.
            switch (name)
            {
                case "INTEGER":
                case "BIGINT":
                case "INT64":
                case "INT8":
                case "UNSIGNED BIG INT":
                case "COUNTER":
                case "IDENTITY":
                    return typeof(long);
                case "INT":
                case "INT32":
                case "MEDIUMINT":
                    return typeof(int);
                case "SMALLINT":
                case "INT16":
                    return typeof(short);
                case "TINYINT":
                    return typeof(byte);
                case "BIT":
                case "BOOL":
                case "BOOLEAN":
                case "YESNO":
                case "LOGICAL":
                    return typeof(bool);
                case "DATETIME":
                case "DATE":
                case "TIME":
                case "TIMESTAMP":
                case "SMALLDATE":
                    return typeof(DateTime);
                case "REAL":
                case "DOUBLE":
                case "FLOAT":
                    return typeof(double);
                case "SINGLE":
                    return typeof(float);
                case "NUMERIC":
                case "DECIMAL":
                case "MONEY":
                case "CURRENCY":
                    return typeof(decimal);
                case "GUID":
                case "UNIQUEIDENTIFIER":
                    return typeof(Guid);
                case "BLOB":
                case "BINARY":
                case "VARBINARY":
                case "IMAGE":
                case "GENERAL":
                case "OLEOBJECT":
                    return typeof(byte[]);
                case "TEXT":
                case "NTEXT":
                case "CHAR":
                case "NCHAR":
                case "VARCHAR":
                case "NVARCHAR":
                case "STRING":
                case "CLOB":
                case "MEMO":
                case "NOTE":
                case "LONGTEXT":
                    return typeof(string);
                default:
                    // Any unlisted name gives null, and callers then keep the value's stored type.
                    return null;
            }
        }

        private static object ConvertTo(object value, Type type)
        {
            // NULL becomes DBNull whatever the target type.
            if (value == null || value is DBNull)
            {
                return DBNull.Value;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type == typeof(string))
            {
                // The invariant culture writes a Double 2.5 as "2.5" whatever the thread's
                // culture.
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (type == typeof(bool))
            {
                string text = value as string;
                if (text != null)
                {
                    long number;
                    // Numeric text is read as a number first: "0" is false and "2" true; other
                    // text must be true or false in any letter case, or bool.Parse throws.
                    if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    {
                        return number != 0;
                    }
                    return bool.Parse(text);
                }
                // Other values are true when their Int64 value is non-zero; Convert.ToInt64 rounds
                // a Double, so 0.4 is false and 0.6 true.
                return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            }
            if (type == typeof(DateTime))
            {
                string text = value as string;
                if (text != null)
                {
                    // Parsed with the invariant culture and no style flags; text without an offset
                    // comes back with Kind Unspecified.
                    return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.None);
                }
                if (value is long)
                {
                    // An Int64 is taken as a count of ticks (100-nanosecond units), not seconds.
                    return new DateTime((long)value);
                }
                if (value is double)
                {
                    // A julian day number, as SQLite's date functions give it.
                    return DateTime.FromOADate((double)value - 2415018.5);
                }
            }
            if (type == typeof(Guid))
            {
                byte[] bytes = value as byte[];
                // A blob must hold exactly 16 bytes for new Guid(byte[]); other values are read
                // from their text form.
                return bytes != null ? new Guid(bytes) : new Guid(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            if (type == typeof(byte[]))
            {
                string text = value as string;
                if (text != null)
                {
                    // Text in a blob column comes back as its UTF-8 bytes; other values fall
                    // through.
                    return System.Text.Encoding.UTF8.GetBytes(text);
                }
            }
            // Everything else, including a DateTime from a value that is neither text, Int64 nor
            // Double, goes through Convert.ChangeType. Example: Int64 7 for Int32 gives 7; a value
            // out of Int32 range throws OverflowException.
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
