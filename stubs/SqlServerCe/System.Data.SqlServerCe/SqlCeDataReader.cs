// Stand-in for SQL Server Compact 4.0: a reader over the rows a command returned.
using System.Collections;
using System.Data.Common;
using System.Globalization;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly Result result;
        private readonly DbConnection closeWith;
        private int position = -1;
        private bool closed;

        internal SqlCeDataReader(Result result, DbConnection closeWith)
        {
            this.result = result;
            this.closeWith = closeWith;
        }

        private object Value(int ordinal)
        {
            if (position < 0 || position >= result.Rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
            return result.Rows[position][ordinal];
        }

        private T Get<T>(int ordinal)
        {
            var v = Value(ordinal);
            if (v == null) throw new InvalidCastException("The value is null (column " + result.Names[ordinal] + ").");
            return v is T t ? t : (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture);
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return result.Names.Length; } }
        public override bool HasRows { get { return result.Rows.Count > 0; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return result.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read()
        {
            if (closed) throw new InvalidOperationException("The reader is closed.");
            if (position < result.Rows.Count) position++;
            return position < result.Rows.Count;
        }

        public override bool NextResult()
        {
            position = result.Rows.Count;
            return false;
        }

        public override void Close()
        {
            if (closed) return;
            closed = true;
            if (closeWith != null) closeWith.Close();
        }

        public override string GetName(int ordinal) { return result.Names[ordinal]; }

        public override int GetOrdinal(string name)
        {
            int i = Array.FindIndex(result.Names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new IndexOutOfRangeException(name);
            return i;
        }

        public override Type GetFieldType(int ordinal) { return result.Types[ordinal]; }
        /// <summary>
        /// Gives the CLR type name, such as Int32 or String, whereas SQL Server Compact gives the
        /// store type name, such as int or nvarchar.
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return result.Types[ordinal].Name; }
        public override object GetValue(int ordinal) { return Value(ordinal) ?? DBNull.Value; }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override bool IsDBNull(int ordinal) { return Value(ordinal) == null; }
        public override bool GetBoolean(int ordinal) { return Get<bool>(ordinal); }
        public override byte GetByte(int ordinal) { return Get<byte>(ordinal); }
        public override char GetChar(int ordinal) { return Get<char>(ordinal); }
        public override DateTime GetDateTime(int ordinal) { return Get<DateTime>(ordinal); }
        public override decimal GetDecimal(int ordinal) { return Get<decimal>(ordinal); }
        public override double GetDouble(int ordinal) { return Get<double>(ordinal); }
        public override float GetFloat(int ordinal) { return Get<float>(ordinal); }
        public override Guid GetGuid(int ordinal) { return Get<Guid>(ordinal); }
        public override short GetInt16(int ordinal) { return Get<short>(ordinal); }
        public override int GetInt32(int ordinal) { return Get<int>(ordinal); }
        public override long GetInt64(int ordinal) { return Get<long>(ordinal); }
        public override string GetString(int ordinal) { return Get<string>(ordinal); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var data = Get<byte[]>(ordinal);
            if (buffer == null) return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var data = Get<string>(ordinal);
            if (buffer == null) return data.Length;
            int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }
    }
}
