// Stand-in for SQL Server Compact 4.0's Entity Framework 6 provider: evaluates store command trees
// (query, insert, update, delete) in memory against the stand-in store, with SQL's three-valued
// logic (null is "unknown"; only true passes a filter or join) and the store's string comparison
// (case-insensitive, trailing blanks ignored).
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe.Entity
{
    /// <summary>A row: named values (a table row, a projected record, or the pair of a join).</summary>
    internal sealed class Rec
    {
        public readonly string[] Names;
        public readonly object[] Values;

        public Rec(string[] names, object[] values)
        {
            Names = names;
            Values = values;
        }

        public object Get(string name)
        {
            for (int i = 0; i < Names.Length; i++)
                if (Names[i] == name) return Values[i];
            for (int i = 0; i < Names.Length; i++)
                if (string.Equals(Names[i], name, StringComparison.OrdinalIgnoreCase)) return Values[i];
            throw new SqlCeException("The column name is not valid. [ Column name = " + name + " ]");
        }
    }

    internal sealed class Env
    {
        private readonly string name;
        private readonly object value;
        private readonly Env next;

        private Env(string name, object value, Env next)
        {
            this.name = name;
            this.value = value;
            this.next = next;
        }

        public static Env Bind(Env env, string name, object value)
        {
            return new Env(name, value, env);
        }

        public static object Lookup(Env env, string name)
        {
            for (var e = env; e != null; e = e.next)
                if (e.name == name) return e.value;
            throw new InvalidOperationException("Unbound variable " + name);
        }
    }

    internal sealed class Evaluator
    {
        private readonly Store store;
        private readonly List<Change> log;
        private readonly SqlCeCommand command;

        public Evaluator(Store store, List<Change> log, SqlCeCommand command)
        {
            this.store = store;
            this.log = log;
            this.command = command;
        }

        #region command trees

        public Result Run(DbCommandTree tree)
        {
            if (tree is DbQueryCommandTree query) return Query(query.Query);
            if (tree is DbInsertCommandTree insert) return Insert(insert);
            if (tree is DbUpdateCommandTree update) return Update(update);
            if (tree is DbDeleteCommandTree delete) return Delete(delete);
            throw new NotSupportedException("Command tree kind " + tree.CommandTreeKind + " is not supported by the store.");
        }

        private Result Query(DbExpression query)
        {
            var rows = Coll(query, null);
            var element = ((CollectionType)query.ResultType.EdmType).TypeUsage;
            return ToResult(element, rows);
        }

        private static Result ToResult(TypeUsage element, IEnumerable<object> rows)
        {
            var result = new Result();
            if (element.EdmType is RowType rowType)
            {
                result.Names = rowType.Properties.Select(p => p.Name).ToArray();
                result.Types = rowType.Properties.Select(p => Clr(p.TypeUsage)).ToArray();
                foreach (Rec rec in rows)
                    result.Rows.Add(rec.Values.Select((v, i) => Store.Coerce(v, result.Types[i])).ToArray());
            }
            else
            {
                result.Names = new[] { "C1" };
                result.Types = new[] { Clr(element) };
                foreach (var value in rows) result.Rows.Add(new[] { Store.Coerce(value, result.Types[0]) });
            }
            return result;
        }

        private static Type Clr(TypeUsage type)
        {
            return type.EdmType is PrimitiveType primitive ? primitive.ClrEquivalentType : typeof(object);
        }

        private static Rec RowOf(Table table, object[] row)
        {
            return new Rec(table.Columns.Select(c => c.Name).ToArray(), row);
        }

        private Result Insert(DbInsertCommandTree tree)
        {
            var table = store.Table(SqlCeProviderServices.TableName(((DbScanExpression)tree.Target.Expression).Target));
            var row = new object[table.Columns.Count];
            foreach (DbSetClause clause in tree.SetClauses)
                row[table.Ordinal(((DbPropertyExpression)clause.Property).Property.Name)] = Eval(clause.Value, null);
            store.Insert(table, row, log);
            return Returning(tree.Returning, tree.Target.VariableName, table, new List<object[]> { row });
        }

        private Result Update(DbUpdateCommandTree tree)
        {
            var table = store.Table(SqlCeProviderServices.TableName(((DbScanExpression)tree.Target.Expression).Target));
            var rows = Matching(table, tree.Target.VariableName, tree.Predicate);
            foreach (var row in rows)
            {
                var env = Env.Bind(null, tree.Target.VariableName, RowOf(table, row));
                var values = new Dictionary<int, object>();
                foreach (DbSetClause clause in tree.SetClauses)
                    values[table.Ordinal(((DbPropertyExpression)clause.Property).Property.Name)] = Eval(clause.Value, env);
                store.Update(table, row, values, log);
            }
            return Returning(tree.Returning, tree.Target.VariableName, table, rows);
        }

        private Result Delete(DbDeleteCommandTree tree)
        {
            var table = store.Table(SqlCeProviderServices.TableName(((DbScanExpression)tree.Target.Expression).Target));
            var rows = Matching(table, tree.Target.VariableName, tree.Predicate);
            store.Delete(table, rows, log);
            return new Result { RecordsAffected = rows.Count };
        }

        private List<object[]> Matching(Table table, string variable, DbExpression predicate)
        {
            return table.Rows.Where(r => predicate == null || IsTrue(Eval(predicate, Env.Bind(null, variable, RowOf(table, r))))).ToList();
        }

        private Result Returning(DbExpression returning, string variable, Table table, List<object[]> rows)
        {
            if (returning == null) return new Result { RecordsAffected = rows.Count };
            var result = ToResult(returning.ResultType, rows.Select(r => Eval(returning, Env.Bind(null, variable, RowOf(table, r)))).ToList());
            result.RecordsAffected = rows.Count;
            return result;
        }

        #endregion

        #region expressions

        private List<object> Coll(DbExpression e, Env env)
        {
            return (List<object>)Eval(e, env);
        }

        private static bool IsTrue(object value)
        {
            return value is bool b && b;
        }

        private object Eval(DbExpression e, Env env)
        {
            switch (e)
            {
                case DbConstantExpression c: return c.Value;
                case DbNullExpression _: return null;
                case DbParameterReferenceExpression p: return command.ParameterValue(p.ParameterName);
                case DbVariableReferenceExpression v: return Env.Lookup(env, v.VariableName);
                case DbPropertyExpression p:
                    var instance = Eval(p.Instance, env);
                    return instance == null ? null : ((Rec)instance).Get(p.Property.Name);
                case DbScanExpression s:
                    var table = store.Table(SqlCeProviderServices.TableName(s.Target));
                    var names = table.Columns.Select(c => c.Name).ToArray();
                    return table.Rows.Select(r => (object)new Rec(names, r)).ToList();
                case DbFilterExpression f:
                    return Coll(f.Input.Expression, env).Where(x => IsTrue(Eval(f.Predicate, Env.Bind(env, f.Input.VariableName, x)))).ToList();
                case DbProjectExpression p:
                    return Coll(p.Input.Expression, env).Select(x => Eval(p.Projection, Env.Bind(env, p.Input.VariableName, x))).ToList();
                case DbNewInstanceExpression n:
                    var args = n.Arguments.Select(a => Eval(a, env)).ToArray();
                    if (n.ResultType.EdmType is CollectionType) return args.ToList();
                    return new Rec(((StructuralType)n.ResultType.EdmType).Members.Select(m => m.Name).ToArray(), args);
                case DbComparisonExpression c: return Comparison(c, env);
                case DbAndExpression a:
                    var left = Eval(a.Left, env);
                    if (left is false) return false;
                    var right = Eval(a.Right, env);
                    if (right is false) return false;
                    return left == null || right == null ? null : (object)true;
                case DbOrExpression o:
                    var l = Eval(o.Left, env);
                    if (IsTrue(l)) return true;
                    var r = Eval(o.Right, env);
                    if (IsTrue(r)) return true;
                    return l == null || r == null ? null : (object)false;
                case DbNotExpression n:
                    var value = Eval(n.Argument, env);
                    return value == null ? null : (object)!(bool)value;
                case DbIsNullExpression i: return Eval(i.Argument, env) == null;
                case DbIsEmptyExpression i: return Coll(i.Argument, env).Count == 0;
                case DbInExpression i: return In(i, env);
                case DbLikeExpression like: return Like(like, env);
                case DbCaseExpression c:
                    for (int k = 0; k < c.When.Count; k++)
                        if (IsTrue(Eval(c.When[k], env))) return Eval(c.Then[k], env);
                    return Eval(c.Else, env);
                case DbCastExpression c:
                    var castValue = Eval(c.Argument, env);
                    var target = Clr(c.ResultType);
                    return castValue == null || target == typeof(object) ? castValue
                        : target == typeof(string) ? Convert.ToString(castValue, CultureInfo.InvariantCulture) : Store.Coerce(castValue, target);
                case DbArithmeticExpression a: return Arithmetic(a, env);
                case DbFunctionExpression f: return Function(f, env);
                case DbJoinExpression j: return Join(j, env);
                case DbCrossJoinExpression c: return CrossJoin(c, env);
                case DbApplyExpression a: return Apply(a, env);
                case DbSortExpression s: return Sort(Coll(s.Input.Expression, env), s.Input.VariableName, s.SortOrder, env);
                case DbSkipExpression s:
                    return Sort(Coll(s.Input.Expression, env), s.Input.VariableName, s.SortOrder, env).Skip(Convert.ToInt32(Eval(s.Count, env))).ToList();
                case DbLimitExpression limit: return Coll(limit.Argument, env).Take(Convert.ToInt32(Eval(limit.Limit, env))).ToList();
                case DbDistinctExpression d: return Distinct(Coll(d.Argument, env));
                case DbUnionAllExpression u: return Positional(u.ResultType, Coll(u.Left, env).Concat(Coll(u.Right, env)));
                case DbIntersectExpression i:
                    var right1 = new HashSet<RowKey>(Coll(i.Right, env).Select(KeyOf));
                    return Distinct(Coll(i.Left, env).Where(x => right1.Contains(KeyOf(x))).ToList());
                case DbExceptExpression x:
                    var right2 = new HashSet<RowKey>(Coll(x.Right, env).Select(KeyOf));
                    return Distinct(Coll(x.Left, env).Where(y => !right2.Contains(KeyOf(y))).ToList());
                case DbElementExpression el:
                    var first = Coll(el.Argument, env).FirstOrDefault();
                    return first is Rec rec && !(el.ResultType.EdmType is RowType) && rec.Values.Length == 1 ? rec.Values[0] : first;
                case DbQuantifierExpression q:
                    var items = Coll(q.Input.Expression, env).Select(y => Eval(q.Predicate, Env.Bind(env, q.Input.VariableName, y))).ToList();
                    return q.ExpressionKind == DbExpressionKind.Any ? items.Any(IsTrue) : items.All(IsTrue);
                case DbGroupByExpression g: return GroupBy(g, env);
                default:
                    throw new NotSupportedException("Expression kind " + e.ExpressionKind + " is not supported by the store.");
            }
        }

        /// <summary>Orders two non-null values as the store does; strings without case and trailing blanks.</summary>
        private static int Compare(object a, object b)
        {
            if (a is string s && b is string t)
                return string.Compare(s.TrimEnd(' '), t.TrimEnd(' '), StringComparison.InvariantCultureIgnoreCase);
            if (a is byte[] x && b is byte[] y)
            {
                for (int i = 0; i < Math.Min(x.Length, y.Length); i++)
                    if (x[i] != y[i]) return x[i].CompareTo(y[i]);
                return x.Length.CompareTo(y.Length);
            }
            if (IsNumber(a) && IsNumber(b))
            {
                if (a is double || a is float || b is double || b is float)
                    return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
                return Convert.ToDecimal(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDecimal(b, CultureInfo.InvariantCulture));
            }
            if (a.GetType() != b.GetType() && b is IConvertible) b = Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture);
            return ((IComparable)a).CompareTo(b);
        }

        private static bool IsNumber(object v)
        {
            return v is int || v is long || v is short || v is byte || v is sbyte || v is decimal || v is double || v is float
                || v is uint || v is ulong || v is ushort;
        }

        private object Comparison(DbComparisonExpression c, Env env)
        {
            var a = Eval(c.Left, env);
            var b = Eval(c.Right, env);
            if (a == null || b == null) return null;
            int r = Compare(a, b);
            switch (c.ExpressionKind)
            {
                case DbExpressionKind.Equals: return r == 0;
                case DbExpressionKind.NotEquals: return r != 0;
                case DbExpressionKind.LessThan: return r < 0;
                case DbExpressionKind.LessThanOrEquals: return r <= 0;
                case DbExpressionKind.GreaterThan: return r > 0;
                default: return r >= 0;
            }
        }

        private object In(DbInExpression e, Env env)
        {
            var item = Eval(e.Item, env);
            if (item == null) return null;
            bool unknown = false;
            foreach (var element in e.List)
            {
                var value = Eval(element, env);
                if (value == null) unknown = true;
                else if (Compare(item, value) == 0) return true;
            }
            return unknown ? null : (object)false;
        }

        private object Like(DbLikeExpression e, Env env)
        {
            var text = Eval(e.Argument, env) as string;
            var pattern = Eval(e.Pattern, env) as string;
            if (text == null || pattern == null) return null;
            var escape = e.Escape is DbNullExpression ? null : Eval(e.Escape, env) as string;
            var regex = new StringBuilder("^");
            for (int i = 0; i < pattern.Length; i++)
            {
                char ch = pattern[i];
                if (!string.IsNullOrEmpty(escape) && ch == escape[0] && i + 1 < pattern.Length) regex.Append(Regex.Escape(pattern[++i].ToString()));
                else if (ch == '%') regex.Append(".*");
                else if (ch == '_') regex.Append('.');
                else if (ch == '[')
                {
                    int end = pattern.IndexOf(']', i + 1);
                    if (end < 0) { regex.Append("\\["); continue; }
                    regex.Append('[').Append(pattern.Substring(i + 1, end - i - 1).Replace("\\", "\\\\")).Append(']');
                    i = end;
                }
                else regex.Append(Regex.Escape(ch.ToString()));
            }
            return Regex.IsMatch(text, regex.Append("$").ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
        }

        private object Arithmetic(DbArithmeticExpression e, Env env)
        {
            var args = e.Arguments.Select(a => Eval(a, env)).ToArray();
            if (args.Any(a => a == null)) return null;
            var type = Clr(e.ResultType);
            if (e.ExpressionKind == DbExpressionKind.UnaryMinus)
                return Store.Coerce(args[0] is double || args[0] is float ? (object)(-Convert.ToDouble(args[0])) : -Convert.ToDecimal(args[0]), type);
            if (type == typeof(double) || type == typeof(float))
            {
                double x = Convert.ToDouble(args[0]), y = Convert.ToDouble(args[1]);
                switch (e.ExpressionKind)
                {
                    case DbExpressionKind.Plus: return Store.Coerce(x + y, type);
                    case DbExpressionKind.Minus: return Store.Coerce(x - y, type);
                    case DbExpressionKind.Multiply: return Store.Coerce(x * y, type);
                    case DbExpressionKind.Divide: return Store.Coerce(x / y, type);
                    default: return Store.Coerce(x % y, type);
                }
            }
            decimal m = Convert.ToDecimal(args[0]), n = Convert.ToDecimal(args[1]);
            bool integral = type != typeof(decimal);
            if ((e.ExpressionKind == DbExpressionKind.Divide || e.ExpressionKind == DbExpressionKind.Modulo) && n == 0)
                throw new SqlCeException("Divide by zero error encountered.");
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Plus: return Store.Coerce(m + n, type);
                case DbExpressionKind.Minus: return Store.Coerce(m - n, type);
                case DbExpressionKind.Multiply: return Store.Coerce(m * n, type);
                case DbExpressionKind.Divide: return Store.Coerce(integral ? decimal.Truncate(m / n) : m / n, type);
                default: return Store.Coerce(m % n, type);
            }
        }

        private object Function(DbFunctionExpression e, Env env)
        {
            var args = e.Arguments.Select(a => Eval(a, env)).ToArray();
            string name = e.Function.Name;
            if (name == "CurrentDateTime") return DateTime.Now;
            if (name == "Concat") return args.Any(a => a == null) ? null : string.Concat(args);
            if (args.Any(a => a == null)) return null;
            var type = Clr(e.ResultType);
            switch (name)
            {
                case "Year": return ((DateTime)args[0]).Year;
                case "Month": return ((DateTime)args[0]).Month;
                case "Day": return ((DateTime)args[0]).Day;
                case "Hour": return ((DateTime)args[0]).Hour;
                case "Minute": return ((DateTime)args[0]).Minute;
                case "Second": return ((DateTime)args[0]).Second;
                case "Millisecond": return ((DateTime)args[0]).Millisecond;
                case "DayOfYear": return ((DateTime)args[0]).DayOfYear;
                case "TruncateTime": return ((DateTime)args[0]).Date;
                case "AddDays": return ((DateTime)args[0]).AddDays(Convert.ToDouble(args[1]));
                case "AddMonths": return ((DateTime)args[0]).AddMonths(Convert.ToInt32(args[1]));
                case "AddYears": return ((DateTime)args[0]).AddYears(Convert.ToInt32(args[1]));
                case "DiffDays": return (int)(((DateTime)args[1]).Date - ((DateTime)args[0]).Date).TotalDays;
                case "Length": return ((string)args[0]).TrimEnd(' ').Length;
                case "ToLower": return ((string)args[0]).ToLowerInvariant();
                case "ToUpper": return ((string)args[0]).ToUpperInvariant();
                // Trim, LTrim and RTrim here strip every kind of white space, such as tabs and
                // line breaks, unlike the store's LTRIM and RTRIM, which remove only blanks.
                case "Trim": return ((string)args[0]).Trim();
                case "LTrim": return ((string)args[0]).TrimStart();
                case "RTrim": return ((string)args[0]).TrimEnd();
                case "Substring":
                    var s = (string)args[0];
                    int start = Math.Max(0, Convert.ToInt32(args[1]) - 1);
                    return start >= s.Length ? string.Empty : s.Substring(start, Math.Min(Convert.ToInt32(args[2]), s.Length - start));
                case "IndexOf": return ((string)args[1]).IndexOf((string)args[0], StringComparison.InvariantCultureIgnoreCase) + 1;
                case "Contains": return ((string)args[0]).IndexOf((string)args[1], StringComparison.InvariantCultureIgnoreCase) >= 0;
                case "StartsWith": return ((string)args[0]).StartsWith((string)args[1], StringComparison.InvariantCultureIgnoreCase);
                case "EndsWith": return ((string)args[0]).TrimEnd(' ').EndsWith(((string)args[1]).TrimEnd(' '), StringComparison.InvariantCultureIgnoreCase);
                case "Abs": return Store.Coerce(Math.Abs(Convert.ToDecimal(args[0])), type);
                case "Round": return Store.Coerce(Math.Round(Convert.ToDecimal(args[0]), args.Length > 1 ? Convert.ToInt32(args[1]) : 0, MidpointRounding.AwayFromZero), type);
                case "Floor": return Store.Coerce(Math.Floor(Convert.ToDecimal(args[0])), type);
                case "Ceiling": return Store.Coerce(Math.Ceiling(Convert.ToDecimal(args[0])), type);
                default: throw new NotSupportedException("Function " + e.Function.FullName + " is not supported by the store.");
            }
        }

        private static string RootVariable(DbExpression e)
        {
            while (e is DbPropertyExpression p) e = p.Instance;
            return (e as DbVariableReferenceExpression)?.VariableName;
        }

        private object Join(DbJoinExpression j, Env env)
        {
            var left = Coll(j.Left.Expression, env);
            var right = Coll(j.Right.Expression, env);
            var names = new[] { j.Left.VariableName, j.Right.VariableName };
            var result = new List<object>();
            var matchedRight = new HashSet<object>();
            Func<object, IEnumerable<object>> candidates = x => right;
            // An equality of a left and a right column is joined through a hash of the right side.
            if (j.JoinCondition is DbComparisonExpression c && c.ExpressionKind == DbExpressionKind.Equals)
            {
                DbExpression leftKey = null, rightKey = null;
                if (RootVariable(c.Left) == names[0] && RootVariable(c.Right) == names[1]) { leftKey = c.Left; rightKey = c.Right; }
                if (RootVariable(c.Left) == names[1] && RootVariable(c.Right) == names[0]) { leftKey = c.Right; rightKey = c.Left; }
                if (leftKey != null)
                {
                    var lookup = right.Select(y => new { y, k = Eval(rightKey, Env.Bind(env, names[1], y)) })
                        .Where(p => p.k != null).ToLookup(p => RowKey.Normalize(p.k), p => p.y);
                    candidates = x =>
                    {
                        var k = Eval(leftKey, Env.Bind(env, names[0], x));
                        return k == null ? Enumerable.Empty<object>() : lookup[RowKey.Normalize(k)];
                    };
                }
            }
            foreach (var x in left)
            {
                bool matched = false;
                var leftEnv = Env.Bind(env, names[0], x);
                foreach (var y in candidates(x))
                {
                    if (!IsTrue(Eval(j.JoinCondition, Env.Bind(leftEnv, names[1], y)))) continue;
                    matched = true;
                    matchedRight.Add(y);
                    result.Add(new Rec(names, new[] { x, y }));
                }
                if (!matched && j.ExpressionKind != DbExpressionKind.InnerJoin) result.Add(new Rec(names, new[] { x, null }));
            }
            if (j.ExpressionKind == DbExpressionKind.FullOuterJoin)
                result.AddRange(right.Where(y => !matchedRight.Contains(y)).Select(y => new Rec(names, new[] { null, y })));
            return result;
        }

        private object CrossJoin(DbCrossJoinExpression c, Env env)
        {
            var names = c.Inputs.Select(i => i.VariableName).ToArray();
            IEnumerable<object[]> rows = new[] { new object[0] };
            foreach (var input in c.Inputs)
            {
                var items = Coll(input.Expression, env);
                rows = rows.SelectMany(r => items.Select(x => r.Concat(new[] { x }).ToArray())).ToList();
            }
            return rows.Select(r => (object)new Rec(names, r)).ToList();
        }

        private object Apply(DbApplyExpression a, Env env)
        {
            var names = new[] { a.Input.VariableName, a.Apply.VariableName };
            var result = new List<object>();
            foreach (var x in Coll(a.Input.Expression, env))
            {
                var applied = Coll(a.Apply.Expression, Env.Bind(env, names[0], x));
                if (applied.Count == 0 && a.ExpressionKind == DbExpressionKind.OuterApply) result.Add(new Rec(names, new[] { x, null }));
                result.AddRange(applied.Select(y => new Rec(names, new[] { x, y })));
            }
            return result;
        }

        /// <summary>Stable sort; nulls come first in ascending order.</summary>
        private List<object> Sort(List<object> input, string variable, IList<DbSortClause> clauses, Env env)
        {
            var keyed = input.Select(x => new { x, keys = clauses.Select(c => Eval(c.Expression, Env.Bind(env, variable, x))).ToArray() }).ToList();
            Comparison<object[]> compare = (a, b) =>
            {
                for (int i = 0; i < clauses.Count; i++)
                {
                    int r = a[i] == null ? (b[i] == null ? 0 : -1) : b[i] == null ? 1 : Compare(a[i], b[i]);
                    if (r != 0) return clauses[i].Ascending ? r : -r;
                }
                return 0;
            };
            return keyed.OrderBy(k => k.keys, Comparer<object[]>.Create(compare)).Select(k => k.x).ToList();
        }

        private static RowKey KeyOf(object value)
        {
            var flat = new List<object>();
            Flatten(value, flat);
            return new RowKey(flat.ToArray());
        }

        private static void Flatten(object value, List<object> flat)
        {
            if (value is Rec rec) foreach (var v in rec.Values) Flatten(v, flat);
            else flat.Add(value);
        }

        private static List<object> Distinct(List<object> input)
        {
            var seen = new HashSet<RowKey>();
            return input.Where(x => seen.Add(KeyOf(x))).ToList();
        }

        /// <summary>Rows of a union take the result's column names by position.</summary>
        private static List<object> Positional(TypeUsage collection, IEnumerable<object> rows)
        {
            var rowType = ((CollectionType)collection.EdmType).TypeUsage.EdmType as RowType;
            if (rowType == null) return rows.ToList();
            var names = rowType.Properties.Select(p => p.Name).ToArray();
            return rows.Select(x => x is Rec r ? new Rec(names, r.Values) : x).ToList();
        }

        private object GroupBy(DbGroupByExpression g, Env env)
        {
            var names = ((RowType)((CollectionType)g.ResultType.EdmType).TypeUsage.EdmType).Properties.Select(p => p.Name).ToArray();
            var groups = new Dictionary<RowKey, Tuple<object[], List<object>>>();
            var order = new List<Tuple<object[], List<object>>>();
            foreach (var x in Coll(g.Input.Expression, env))
            {
                var keyEnv = Env.Bind(env, g.Input.VariableName, x);
                var keys = g.Keys.Select(k => Eval(k, keyEnv)).ToArray();
                var rowKey = KeyOf(new Rec(new string[keys.Length], keys));
                Tuple<object[], List<object>> group;
                if (!groups.TryGetValue(rowKey, out group))
                {
                    group = Tuple.Create(keys, new List<object>());
                    groups[rowKey] = group;
                    order.Add(group);
                }
                group.Item2.Add(x);
            }
            if (g.Keys.Count == 0 && order.Count == 0) order.Add(Tuple.Create(new object[0], new List<object>()));
            return order.Select(group => (object)new Rec(names,
                group.Item1.Concat(g.Aggregates.Select(a => Aggregate(a, g.Input, group.Item2, env))).ToArray())).ToList();
        }

        private object Aggregate(DbAggregate aggregate, DbGroupExpressionBinding input, List<object> members, Env env)
        {
            var values = members.Select(m => Eval(aggregate.Arguments[0],
                Env.Bind(Env.Bind(env, input.VariableName, m), input.GroupVariableName, m))).ToList();
            if (aggregate is DbGroupAggregate) return values;
            var function = (DbFunctionAggregate)aggregate;
            var present = values.Where(v => v != null).ToList();
            if (function.Distinct) present = Distinct(present);
            var type = Clr(aggregate.ResultType);
            switch (function.Function.Name)
            {
                case "Count": return present.Count;
                case "BigCount": return (long)present.Count;
                case "Max": return present.Count == 0 ? null : Store.Coerce(present.Aggregate((a, b) => Compare(a, b) >= 0 ? a : b), type);
                case "Min": return present.Count == 0 ? null : Store.Coerce(present.Aggregate((a, b) => Compare(a, b) <= 0 ? a : b), type);
                case "Sum":
                    if (present.Count == 0) return null;
                    return present.Any(v => v is double || v is float)
                        ? Store.Coerce(present.Sum(v => Convert.ToDouble(v)), type) : Store.Coerce(present.Sum(v => Convert.ToDecimal(v)), type);
                case "Avg":
                    if (present.Count == 0) return null;
                    return present.Any(v => v is double || v is float)
                        ? Store.Coerce(present.Average(v => Convert.ToDouble(v)), type)
                        : Store.Coerce(type == typeof(decimal) ? present.Average(v => Convert.ToDecimal(v)) : decimal.Truncate(present.Average(v => Convert.ToDecimal(v))), type);
                default: throw new NotSupportedException("Aggregate " + function.Function.FullName + " is not supported by the store.");
            }
        }

        #endregion
    }
}
