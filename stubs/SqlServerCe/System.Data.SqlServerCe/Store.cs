// Stand-in for SQL Server Compact 4.0: the store behind a Data Source file. Tables, rows and foreign
// keys live in memory; the file holds them in a plain line format (see Write/Apply) to which every
// commit appends its changes. One lock per store serialises commands and transactions.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace System.Data.SqlServerCe
{
    internal sealed class Column
    {
        public string Name;
        public Type ClrType;
        public string StoreType;
        public bool Nullable;
        public bool Identity;
    }

    internal sealed class ForeignKey
    {
        public string Name;
        public string Principal;
        public string[] PrincipalColumns;
        public string Dependent;
        public string[] DependentColumns;
        public bool Cascade;
    }

    internal sealed class Table
    {
        public string Name;
        public List<Column> Columns = new List<Column>();
        public int[] Key = new int[0];
        public List<object[]> Rows = new List<object[]>();
        public Dictionary<RowKey, object[]> Index = new Dictionary<RowKey, object[]>();
        public long NextIdentity = 1;

        public int Ordinal(string column)
        {
            int i = Columns.FindIndex(c => string.Equals(c.Name, column, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new SqlCeException("The column name is not valid. [ Node name (if any) = " + Name + ", Column name = " + column + " ]");
            return i;
        }

        public RowKey KeyOf(object[] row)
        {
            return new RowKey(Key.Select(k => row[k]).ToArray());
        }
    }

    /// <summary>Key values compared as the store compares them (strings without case and trailing blanks).</summary>
    internal sealed class RowKey : IEquatable<RowKey>
    {
        private readonly object[] values;

        public RowKey(object[] values)
        {
            this.values = values.Select(Normalize).ToArray();
        }

        public static object Normalize(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is string s) return s.TrimEnd(' ').ToUpperInvariant();
            if (v is byte[] b) return "0x" + Convert.ToBase64String(b);
            if (v is bool || v is DateTime || v is Guid) return v;
            if (v is IConvertible) return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
            return v;
        }

        public bool Equals(RowKey other)
        {
            return other != null && values.Length == other.values.Length && values.Zip(other.values, Equals).All(e => e);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RowKey);
        }

        public override int GetHashCode()
        {
            int h = 17;
            foreach (var v in values) h = h * 31 + (v == null ? 0 : v.GetHashCode());
            return h;
        }
    }

    internal enum ChangeKind { Insert, Delete, Update, CreateTable, AddForeignKey }

    internal sealed class Change
    {
        public ChangeKind Kind;
        public Table Table;
        public object[] Row;
        public object[] Old;
        public ForeignKey ForeignKey;
    }

    /// <summary>Result of one command: the rows a reader returns, or the count of rows changed.</summary>
    internal sealed class Result
    {
        public string[] Names = new string[0];
        public Type[] Types = new Type[0];
        public List<object[]> Rows = new List<object[]>();
        public int RecordsAffected = -1;
    }

    /// <summary>Runs a command tree (set by the Entity Framework provider) against the store.</summary>
    internal delegate Result TreeExecutor(Store store, List<Change> log, SqlCeCommand command);

    internal sealed class Store
    {
        private const string Header = "SQLCE-STANDIN 1";
        private static readonly Dictionary<string, Store> open = new Dictionary<string, Store>();
        private static readonly DateTime MinDate = new DateTime(1753, 1, 1);

        public readonly string Path;
        public readonly object Sync = new object();
        public readonly Dictionary<string, Table> Tables = new Dictionary<string, Table>(StringComparer.OrdinalIgnoreCase);
        public readonly List<ForeignKey> ForeignKeys = new List<ForeignKey>();
        private int journalLines;

        private Store(string path)
        {
            Path = path;
        }

        #region open, create, delete

        /// <summary>True when the file holds a store of this format. A file of another format (a genuine
        /// SQL Server Compact database) is moved aside to "name.sqlce-backup" and counts as absent.</summary>
        public static bool Exists(string path)
        {
            lock (open)
            {
                if (open.ContainsKey(path)) return true;
                if (!File.Exists(path)) return false;
                string first;
                using (var reader = new StreamReader(path, Encoding.UTF8)) first = reader.ReadLine();
                if (first == Header) return true;
                string backup = path + ".sqlce-backup";
                for (int n = 1; File.Exists(backup); n++) backup = path + ".sqlce-backup" + n;
                File.Move(path, backup);
                return false;
            }
        }

        public static Store Open(string path)
        {
            lock (open)
            {
                Store store;
                // A loaded store stays in this table until Delete, so later opens of the path
                // reuse its in-memory tables and never reread the file. Writes made to the file by
                // another process are therefore not seen, as they would be with SQL Server
                // Compact.
                if (open.TryGetValue(path, out store)) return store;
                if (!Exists(path))
                    throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]");
                store = new Store(path);
                foreach (var line in File.ReadLines(path, Encoding.UTF8).Skip(1))
                {
                    if (line.Length == 0) continue;
                    store.Apply(line.Split('\t'), null);
                    store.journalLines++;
                }
                open[path] = store;
                if (store.journalLines > 1000 && store.journalLines > 2 * store.Tables.Values.Sum(t => t.Rows.Count)) store.Compact();
                return store;
            }
        }

        public static void Create(string path)
        {
            lock (open)
            {
                // Exists moves a file of another format aside, so a genuine SQL Server Compact
                // database at this path does not stop the create, as it would in SQL Server
                // Compact; a new empty store is written in its place.
                if (Exists(path)) throw new SqlCeException("File already exists. Try using a different database name. [ File name = " + path + " ]");
                string folder = System.IO.Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
                File.WriteAllText(path, Header + "\n", new UTF8Encoding(false));
                open[path] = new Store(path);
            }
        }

        public static void Delete(string path)
        {
            lock (open)
            {
                open.Remove(path);
                File.Delete(path);
            }
        }

        #endregion

        #region commands and transactions

        /// <summary>Runs one command under the store's lock. Outside a transaction the command commits
        /// itself; a failing command leaves no change behind in either case.</summary>
        public Result Execute(List<Change> transactionLog, Func<List<Change>, Result> command)
        {
            lock (Sync)
            {
                var log = transactionLog ?? new List<Change>();
                int mark = log.Count;
                try
                {
                    var result = command(log);
                    if (transactionLog == null) Commit(log);
                    return result;
                }
                catch
                {
                    Undo(log, mark);
                    throw;
                }
            }
        }

        public void Undo(List<Change> log, int mark)
        {
            for (int i = log.Count - 1; i >= mark; i--)
            {
                var c = log[i];
                switch (c.Kind)
                {
                    case ChangeKind.Insert:
                        c.Table.Rows.Remove(c.Row);
                        c.Table.Index.Remove(c.Table.KeyOf(c.Row));
                        break;
                    case ChangeKind.Delete:
                        c.Table.Rows.Add(c.Row);
                        c.Table.Index[c.Table.KeyOf(c.Row)] = c.Row;
                        break;
                    case ChangeKind.Update:
                        c.Table.Index.Remove(c.Table.KeyOf(c.Row));
                        Array.Copy(c.Old, c.Row, c.Old.Length);
                        c.Table.Index[c.Table.KeyOf(c.Row)] = c.Row;
                        break;
                    case ChangeKind.CreateTable:
                        Tables.Remove(c.Table.Name);
                        break;
                    case ChangeKind.AddForeignKey:
                        ForeignKeys.Remove(c.ForeignKey);
                        break;
                }
            }
            log.RemoveRange(mark, log.Count - mark);
        }

        /// <summary>Appends the changes of a transaction to the file.</summary>
        public void Commit(List<Change> log)
        {
            if (log.Count == 0) return;
            var text = new StringBuilder();
            foreach (var c in log)
            {
                switch (c.Kind)
                {
                    case ChangeKind.Insert: text.Append("+\t").Append(c.Table.Name).Append('\t').Append(Encode(c.Row)).Append('\n'); break;
                    case ChangeKind.Update: text.Append("=\t").Append(c.Table.Name).Append('\t').Append(Encode(c.Row)).Append('\n'); break;
                    case ChangeKind.Delete: text.Append("-\t").Append(c.Table.Name).Append('\t').Append(Encode(c.Table.Key.Select(k => c.Row[k]).ToArray())).Append('\n'); break;
                    case ChangeKind.CreateTable: WriteTable(text, c.Table); break;
                    case ChangeKind.AddForeignKey: WriteForeignKey(text, c.ForeignKey); break;
                }
                journalLines++;
            }
            log.Clear();
            using (var stream = new FileStream(Path, FileMode.Append, FileAccess.Write, FileShare.Read))
            {
                var bytes = new UTF8Encoding(false).GetBytes(text.ToString());
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush(true);
            }
        }

        /// <summary>Rewrites the file with the current tables only.</summary>
        private void Compact()
        {
            var text = new StringBuilder(Header + "\n");
            foreach (var t in Tables.Values)
            {
                WriteTable(text, t);
                foreach (var row in t.Rows) text.Append("+\t").Append(t.Name).Append('\t').Append(Encode(row)).Append('\n');
            }
            foreach (var fk in ForeignKeys) WriteForeignKey(text, fk);
            File.WriteAllText(Path + ".tmp", text.ToString(), new UTF8Encoding(false));
            File.Delete(Path);
            File.Move(Path + ".tmp", Path);
            journalLines = 0;
        }

        #endregion

        #region plain format: schema lines (also the create script) and row lines

        // T <table>
        // C <table> <column> <clr type> <store type> <nullable 0/1> <identity 0/1> <key 0/1>
        // F <name> <principal> <columns,> <dependent> <columns,> <cascade 0/1>
        // + <table> <values>   = <table> <values>   - <table> <key values>
        public static void WriteTable(StringBuilder text, Table t)
        {
            text.Append("T\t").Append(t.Name).Append('\n');
            for (int i = 0; i < t.Columns.Count; i++)
            {
                var c = t.Columns[i];
                text.Append("C\t").Append(t.Name).Append('\t').Append(c.Name).Append('\t').Append(c.ClrType.FullName).Append('\t')
                    .Append(c.StoreType).Append('\t').Append(c.Nullable ? 1 : 0).Append('\t').Append(c.Identity ? 1 : 0).Append('\t')
                    .Append(t.Key.Contains(i) ? 1 : 0).Append('\n');
            }
        }

        public static void WriteForeignKey(StringBuilder text, ForeignKey fk)
        {
            text.Append("F\t").Append(fk.Name).Append('\t').Append(fk.Principal).Append('\t').Append(string.Join(",", fk.PrincipalColumns)).Append('\t')
                .Append(fk.Dependent).Append('\t').Append(string.Join(",", fk.DependentColumns)).Append('\t').Append(fk.Cascade ? 1 : 0).Append('\n');
        }

        /// <summary>Runs a script of schema lines (the text the provider's create script returns).</summary>
        public Result RunScript(string script, List<Change> log)
        {
            foreach (var line in (script ?? "").Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0))
            {
                var f = line.Split('\t');
                // Only the T, C and F lines written by WriteTable and WriteForeignKey are
                // accepted. CREATE TABLE or any other SQL text is refused with this parse error,
                // where SQL Server Compact would execute it.
                if (f[0] != "T" && f[0] != "C" && f[0] != "F")
                    throw new SqlCeException("There was an error parsing the query. [ Token line number = 1, Token in error = " + f[0] + " ]");
                Apply(f, log);
            }
            return new Result { RecordsAffected = -1 };
        }

        private void Apply(string[] f, List<Change> log)
        {
            Table t;
            switch (f[0])
            {
                case "T":
                    if (Tables.ContainsKey(f[1])) throw new SqlCeException("The specified table already exists. [ " + f[1] + " ]");
                    t = new Table { Name = f[1] };
                    Tables[t.Name] = t;
                    if (log != null) log.Add(new Change { Kind = ChangeKind.CreateTable, Table = t });
                    break;
                case "C":
                    t = Tables[f[1]];
                    t.Columns.Add(new Column { Name = f[2], ClrType = Type.GetType(f[3], true), StoreType = f[4], Nullable = f[5] == "1", Identity = f[6] == "1" });
                    if (f[7] == "1") t.Key = t.Key.Concat(new[] { t.Columns.Count - 1 }).ToArray();
                    break;
                case "F":
                    var fk = new ForeignKey { Name = f[1], Principal = f[2], PrincipalColumns = f[3].Split(','), Dependent = f[4], DependentColumns = f[5].Split(','), Cascade = f[6] == "1" };
                    ForeignKeys.Add(fk);
                    if (log != null) log.Add(new Change { Kind = ChangeKind.AddForeignKey, ForeignKey = fk });
                    break;
                case "+":
                    t = Tables[f[1]];
                    var row = Decode(f, 2);
                    t.Rows.Add(row);
                    t.Index[t.KeyOf(row)] = row;
                    foreach (var c in t.Columns.Where(c => c.Identity))
                        t.NextIdentity = Math.Max(t.NextIdentity, Convert.ToInt64(row[t.Columns.IndexOf(c)]) + 1);
                    break;
                case "=":
                    t = Tables[f[1]];
                    var values = Decode(f, 2);
                    var old = t.Index[t.KeyOf(values)];
                    Array.Copy(values, old, values.Length);
                    break;
                case "-":
                    t = Tables[f[1]];
                    var key = t.KeyOf(Decode(f, 2));
                    t.Rows.Remove(t.Index[key]);
                    t.Index.Remove(key);
                    break;
            }
        }

        private static string Encode(object[] values)
        {
            return string.Join("\t", values.Select(Encode));
        }

        private static string Encode(object v)
        {
            var inv = CultureInfo.InvariantCulture;
            switch (v)
            {
                case null: return "~";
                case DBNull _: return "~";
                case string s: return "s" + s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
                case int i: return "i" + i.ToString(inv);
                case long l: return "l" + l.ToString(inv);
                case short h: return "h" + h.ToString(inv);
                case byte y: return "y" + y.ToString(inv);
                case bool b: return b ? "b1" : "b0";
                case double d: return "r" + d.ToString("R", inv);
                case float e: return "e" + e.ToString("R", inv);
                case decimal m: return "m" + m.ToString(inv);
                case DateTime t: return "d" + t.Ticks.ToString(inv);
                case Guid g: return "g" + g.ToString();
                case byte[] x: return "x" + Convert.ToBase64String(x);
                default: throw new SqlCeException("The data type is not supported by the store: " + v.GetType());
            }
        }

        private static object[] Decode(string[] fields, int start)
        {
            var inv = CultureInfo.InvariantCulture;
            var values = new object[fields.Length - start];
            for (int i = 0; i < values.Length; i++)
            {
                string f = fields[start + i], s = f.Substring(1);
                switch (f[0])
                {
                    case '~': values[i] = null; break;
                    case 's':
                        var sb = new StringBuilder();
                        for (int j = 0; j < s.Length; j++)
                        {
                            if (s[j] != '\\') { sb.Append(s[j]); continue; }
                            char n = s[++j];
                            sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                        }
                        values[i] = sb.ToString();
                        break;
                    case 'i': values[i] = int.Parse(s, inv); break;
                    case 'l': values[i] = long.Parse(s, inv); break;
                    case 'h': values[i] = short.Parse(s, inv); break;
                    case 'y': values[i] = byte.Parse(s, inv); break;
                    case 'b': values[i] = s == "1"; break;
                    case 'r': values[i] = double.Parse(s, inv); break;
                    case 'e': values[i] = float.Parse(s, inv); break;
                    case 'm': values[i] = decimal.Parse(s, inv); break;
                    case 'd': values[i] = new DateTime(long.Parse(s, inv)); break;
                    case 'g': values[i] = Guid.Parse(s); break;
                    case 'x': values[i] = Convert.FromBase64String(s); break;
                }
            }
            return values;
        }

        #endregion

        #region rows

        public Table Table(string name)
        {
            Table t;
            if (!Tables.TryGetValue(name, out t))
                throw new SqlCeException("The specified table does not exist. [ " + name + " ]");
            return t;
        }

        public static object Coerce(object value, Type type)
        {
            if (value == null || value is DBNull) return null;
            if (value.GetType() == type || type == typeof(byte[]) || type == typeof(object)) return value;
            if (type == typeof(Guid)) return value is string s ? Guid.Parse(s) : value;
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Checks NOT NULL, the datetime range and the foreign keys the row refers to.</summary>
        private void Check(Table t, object[] row)
        {
            // Store types are not enforced beyond the CLR type. A string longer than the declared
            // nvarchar length is stored as is, where SQL Server Compact raises a truncation error.
            for (int i = 0; i < t.Columns.Count; i++)
            {
                var c = t.Columns[i];
                if (row[i] == null && !c.Nullable)
                    throw new SqlCeException("The column cannot contain null values. [ Column name = " + c.Name + ", Table name = " + t.Name + " ]");
                if (row[i] is DateTime d && d < MinDate && c.StoreType.StartsWith("datetime", StringComparison.OrdinalIgnoreCase) && c.StoreType != "datetime2")
                    throw new SqlCeException("An overflow occurred while converting to datetime.");
            }
            foreach (var fk in ForeignKeys.Where(k => string.Equals(k.Dependent, t.Name, StringComparison.OrdinalIgnoreCase)))
            {
                var values = fk.DependentColumns.Select(n => row[t.Ordinal(n)]).ToArray();
                if (values.Any(v => v == null)) continue;
                var principal = Table(fk.Principal);
                var key = principal.Key.Select(k => values[Array.FindIndex(fk.PrincipalColumns, n => string.Equals(n, principal.Columns[k].Name, StringComparison.OrdinalIgnoreCase))]).ToArray();
                if (!principal.Index.ContainsKey(new RowKey(key)))
                    throw new SqlCeException("A foreign key value cannot be inserted because a corresponding primary key value does not exist. [ Foreign key constraint name = " + fk.Name + " ]");
            }
        }

        public void Insert(Table t, object[] row, List<Change> log)
        {
            for (int i = 0; i < t.Columns.Count; i++)
            {
                // Any value the caller placed in an identity column is replaced by the next
                // counter value without error. SQL Server Compact instead refuses an explicit
                // identity value unless IDENTITY_INSERT is on.
                if (t.Columns[i].Identity) row[i] = Coerce(t.NextIdentity++, t.Columns[i].ClrType);
                else row[i] = Coerce(row[i], t.Columns[i].ClrType);
            }
            Check(t, row);
            // Rows are told apart only by primary key. In a table with no key columns every row
            // gets the same empty key, so its second row is refused as a duplicate, whereas SQL
            // Server Compact accepts any number of rows in such a table.
            var key = t.KeyOf(row);
            if (t.Index.ContainsKey(key))
                throw new SqlCeException("A duplicate value cannot be inserted into a unique index. [ Table name = " + t.Name + " ]");
            t.Rows.Add(row);
            t.Index[key] = row;
            log.Add(new Change { Kind = ChangeKind.Insert, Table = t, Row = row });
        }

        /// <summary>
        /// Only the foreign keys of this row's own table are checked, through Check. Changing a key
        /// that rows in another table still refer to is accepted and leaves them without a
        /// principal, whereas SQL Server Compact enforces the constraint from the principal side as
        /// well.
        /// </summary>
        public void Update(Table t, object[] row, IDictionary<int, object> values, List<Change> log)
        {
            var old = (object[])row.Clone();
            t.Index.Remove(t.KeyOf(row));
            log.Add(new Change { Kind = ChangeKind.Update, Table = t, Row = row, Old = old });
            foreach (var v in values) row[v.Key] = Coerce(v.Value, t.Columns[v.Key].ClrType);
            var key = t.KeyOf(row);
            if (t.Index.ContainsKey(key))
                throw new SqlCeException("A duplicate value cannot be inserted into a unique index. [ Table name = " + t.Name + " ]");
            t.Index[key] = row;
            Check(t, row);
        }

        /// <summary>Deletes rows and, through the foreign keys marked cascade, the rows depending on them;
        /// a reference without cascade stops the delete.</summary>
        public void Delete(Table t, ICollection<object[]> rows, List<Change> log)
        {
            if (rows.Count == 0) return;
            foreach (var fk in ForeignKeys.Where(k => string.Equals(k.Principal, t.Name, StringComparison.OrdinalIgnoreCase)))
            {
                var dependent = Table(fk.Dependent);
                var principalColumns = fk.PrincipalColumns.Select(t.Ordinal).ToArray();
                var dependentColumns = fk.DependentColumns.Select(dependent.Ordinal).ToArray();
                var keys = new HashSet<RowKey>(rows.Select(r => new RowKey(principalColumns.Select(c => r[c]).ToArray())));
                var referencing = dependent.Rows.Where(r => keys.Contains(new RowKey(dependentColumns.Select(c => r[c]).ToArray()))).ToList();
                if (referencing.Count == 0) continue;
                if (!fk.Cascade)
                    throw new SqlCeException("The primary key value cannot be deleted because references to this key still exist. [ Foreign key constraint name = " + fk.Name + " ]");
                Delete(dependent, referencing, log);
            }
            var gone = new HashSet<object[]>(rows);
            t.Rows.RemoveAll(gone.Contains);
            foreach (var row in rows)
            {
                t.Index.Remove(t.KeyOf(row));
                log.Add(new Change { Kind = ChangeKind.Delete, Table = t, Row = row });
            }
        }

        #endregion
    }
}
