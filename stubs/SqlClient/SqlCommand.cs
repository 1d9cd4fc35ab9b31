// Stand-in for Microsoft.Data.SqlClient.SqlCommand: runs the statement through MySqlConnector.
// A dbo./[dbo]. schema prefix is dropped, so names resolve in the connection's database, and
// [bracketed] names are written with MariaDB's `backticks` (the session runs without ANSI_QUOTES,
// so "text" is a string as on SQL Server with QUOTED_IDENTIFIER OFF; MariaDB reads brackets only
// together with ANSI_QUOTES). Outside string literals, one small rule per T-SQL construct that the
// engine sends and MariaDB cannot run gives it SQL Server's meaning:
//   a bare procedure name as the whole text      -> CALL name
//   EXEC proc @A=@x, ...                         -> CALL proc(...) in the procedure's declared order
//   CONVERT(bit|int[eger]|float|[n]varchar, x)   -> (x) <> 0, CAST(TRUNCATE(x, 0) AS SIGNED),
//                                                   CAST(x AS DOUBLE), CAST(x AS CHAR(30))
//   ISNULL(a, b)                                 -> IFNULL(a, b);   GETDATE() -> NOW()
//   SELECT TOP n ...                             -> SELECT ... LIMIT n (at the end of that SELECT)
//   Precision (reserved in MariaDB)              -> `Precision`
//   IF [NOT] EXISTS (...) stmt; batches          -> BEGIN NOT ATOMIC IF ... THEN stmt; END IF; ... END
//   + beside a string literal                    -> || (string concatenation in this session)
//   a FULL OUTER JOIN b                          -> the statement with LEFT JOIN UNION with RIGHT JOIN
//   @@SERVERNAME, sys.databases                  -> @@hostname, the schemata as (name)
//   database.schema.name (neither part dbo)      -> name, in the connection's database
// Stored procedures run as MariaDB CALLs with their IN/OUT parameters; a ReturnValue parameter
// gets 0 (MariaDB procedures return no value).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlCommand : DbCommand
    {
        private static readonly Regex DboPrefix = new Regex(@"(`dbo`|\bdbo)\s*\.\s*", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        private static readonly Regex BareName = new Regex(@"^\s*(\w+)\s*;?\s*$");
        private static readonly Regex Exec = new Regex(@"^\s*EXEC(?:UTE)?\s+(\w+)\s+(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex ConvertTo = new Regex(@"\bCONVERT\s*\(\s*(bit|int|integer|float|nvarchar|varchar)\s*,", RegexOptions.IgnoreCase);
        private static readonly Regex IsNull = new Regex(@"\bISNULL(?=\s*\()", RegexOptions.IgnoreCase);
        private static readonly Regex GetDate = new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex Top = new Regex(@"\bSELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private static readonly Regex Precision = new Regex(@"(?<!@)\bPrecision\b", RegexOptions.IgnoreCase);
        private static readonly Regex Plus = new Regex(@"(?<=\u0002)\s*\+\s*|\s*\+\s*(?=N?\u0001)");
        private static readonly Regex ServerName = new Regex(@"@@SERVERNAME\b", RegexOptions.IgnoreCase);
        private static readonly Regex SysDatabases = new Regex(@"\bsys\s*\.\s*databases\b", RegexOptions.IgnoreCase);
        private static readonly Regex FullJoin = new Regex(@"\bFULL\s+OUTER\s+JOIN\b", RegexOptions.IgnoreCase);
        private static readonly Regex If = new Regex(@"(?:^|;)\s*IF\s+(?:NOT\s+)?EXISTS\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex ThreePart = new Regex(@"(?<![\w\u0004]\s*\.\s*)(\u0003\d+\u0004|\b[A-Za-z_]\w*)\s*\.\s*(\u0003\d+\u0004|\b[A-Za-z_]\w*)\s*\.\s*(?=\u0003|\b[A-Za-z_])");
        private static readonly Regex Masked = new Regex(@"[\u0001\u0003](\d+)[\u0002\u0004]");
        private SqlConnection connection;
        private DbTransaction transaction;

        public SqlCommand() { }

        public SqlCommand(string cmdText) { CommandText = cmdText; }

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            this.connection = connection;
        }

        public SqlCommand(string cmdText, SqlConnection connection, DbTransaction transaction)
            : this(cmdText, connection)
        {
            this.transaction = transaction;
        }

        public override string CommandText { get; set; } = string.Empty;
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public new SqlConnection Connection
        {
            get => connection;
            set => connection = value;
        }

        protected override DbConnection DbConnection
        {
            get => connection;
            set => connection = (SqlConnection)value;
        }

        protected override DbParameterCollection DbParameterCollection => Parameters;

        protected override DbTransaction DbTransaction
        {
            get => transaction;
            set => transaction = value;
        }

        public override void Cancel() { }

        public override void Prepare() { }

        public new SqlParameter CreateParameter() => new SqlParameter();

        protected override DbParameter CreateDbParameter() => CreateParameter();

        public override int ExecuteNonQuery() => Run(cmd => cmd.ExecuteNonQuery());

        public override object ExecuteScalar() => Run(cmd => cmd.ExecuteScalar());

        public new SqlDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public new SqlDataReader ExecuteReader(CommandBehavior behavior)
        {
            MySqlCommand cmd = Build();
            try
            {
                MySqlDataReader reader = SqlException.Wrap(() => cmd.ExecuteReader(behavior));
                return new SqlDataReader(reader, () => { CopyBack(cmd); cmd.Dispose(); });
            }
            catch
            {
                cmd.Dispose();
                throw;
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        private T Run<T>(Func<MySqlCommand, T> action)
        {
            using (MySqlCommand cmd = Build())
            {
                T result = SqlException.Wrap(() => action(cmd));
                CopyBack(cmd);
                return result;
            }
        }

        private MySqlCommand Build()
        {
            if (connection == null) { throw new InvalidOperationException("ExecuteReader: Connection property has not been initialized."); }
            string text = DboPrefix.Replace(Translate(CommandText ?? string.Empty), string.Empty);
            if (CommandType == CommandType.StoredProcedure) { text = text.Trim().Trim('`'); }
            var cmd = new MySqlCommand(text, connection.Inner)
            {
                CommandType = CommandType,
                CommandTimeout = CommandTimeout,
                Transaction = transaction as MySqlTransaction,
            };
            foreach (SqlParameter p in Parameters)
            {
                if (p.Direction == ParameterDirection.ReturnValue) { p.Value = 0; }
                else { cmd.Parameters.Add(p.ToMySql()); }
            }
            return cmd;
        }

        /// <summary>The MariaDB text for the command: the rules in the header, outside literals and names.</summary>
        private string Translate(string sql)
        {
            var kept = new List<string>();
            string m = Mask(sql, kept);
            if (CommandType == CommandType.Text)
            {
                Match exec = Exec.Match(m);
                if (exec.Success) { m = Call(exec.Groups[1].Value, exec.Groups[2].Value); }
                m = BareName.Replace(m, "CALL $1");
                for (Match c = ConvertTo.Match(m); c.Success; c = ConvertTo.Match(m))
                {
                    int end = End(m, c.Index + c.Length);
                    string x = m.Substring(c.Index + c.Length, end - c.Index - c.Length).Trim();
                    string type = c.Groups[1].Value.ToLowerInvariant();
                    string cast = type == "bit" ? "((" + x + ") <> 0)"
                        : type.StartsWith("int") ? "CAST(TRUNCATE(" + x + ", 0) AS SIGNED)"
                        : type == "float" ? "CAST(" + x + " AS DOUBLE)" : "CAST(" + x + " AS CHAR(30))";
                    m = m.Substring(0, c.Index) + cast + m.Substring(end + 1);
                }
                m = GetDate.Replace(IsNull.Replace(m, "IFNULL"), "NOW()");
                for (Match t = Top.Match(m); t.Success; t = Top.Match(m))
                {
                    int end = End(m, t.Index + t.Length);
                    m = m.Substring(0, end) + " LIMIT " + t.Groups[1].Value + m.Substring(end);
                    m = m.Substring(0, t.Index) + "SELECT " + m.Substring(t.Index + t.Length);
                }
                m = Precision.Replace(m, "`Precision`");
                m = ThreePart.Replace(m, p => new[] { p.Groups[1].Value, p.Groups[2].Value }.Any(n => Masked.Replace(n, k => kept[int.Parse(k.Groups[1].Value)]).Trim('`').Equals("dbo", StringComparison.OrdinalIgnoreCase)) ? p.Value : string.Empty);
                m = Plus.Replace(m, " || ");
                m = SysDatabases.Replace(ServerName.Replace(m, "@@hostname"), "(SELECT SCHEMA_NAME AS name FROM information_schema.SCHEMATA)");
                if (FullJoin.IsMatch(m))
                {
                    // With its GROUP BY the engine's statement gives one row per group, so UNION drops
                    // only the matched rows that both halves hold.
                    string statement = m.TrimEnd().TrimEnd(';');
                    m = FullJoin.Replace(statement, "LEFT JOIN") + " UNION " + FullJoin.Replace(statement, "RIGHT JOIN");
                }
                m = IfBatch(m);
            }
            return Masked.Replace(m, k => kept[int.Parse(k.Groups[1].Value)]);
        }

        /// <summary>
        /// A batch of "IF [NOT] EXISTS (...) statement;" and other statements as one MariaDB compound
        /// statement: IF applies to the one statement that follows it, as on SQL Server.
        /// </summary>
        private static string IfBatch(string m)
        {
            Match i = If.Match(m);
            if (!i.Success) { return m; }
            for (; i.Success; i = If.Match(m, i.Index + 1))
            {
                int open = i.Index + i.Length - 1;
                int close = End(m, open + 1);
                int end = End(m, close + 1);
                m = m.Substring(0, close + 1) + " THEN " + m.Substring(close + 1, end - close - 1).Trim() + "; END IF" + (end < m.Length ? m.Substring(end) : ";");
            }
            return "BEGIN NOT ATOMIC " + m.TrimEnd() + (m.TrimEnd().EndsWith(";") ? "" : ";") + " END";
        }

        /// <summary>EXEC proc @Name=value, ...: CALL with the values in the procedure's declared order (NULL where not named).</summary>
        private string Call(string procedure, string arguments)
        {
            var named = arguments.Split(',').Select(a => a.Split('=')).Where(a => a.Length == 2)
                .ToDictionary(a => a[0].Trim().TrimStart('@'), a => a[1].Trim(), StringComparer.OrdinalIgnoreCase);
            var values = new List<string>();
            using (var cmd = new MySqlCommand("SELECT PARAMETER_NAME FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @p AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ORDINAL_POSITION", connection.Inner))
            {
                cmd.Parameters.AddWithValue("@p", procedure);
                using (MySqlDataReader reader = SqlException.Wrap(() => cmd.ExecuteReader()))
                {
                    while (reader.Read()) { values.Add(named.TryGetValue(reader.GetString(0), out string v) ? v : "NULL"); }
                }
            }
            return "CALL " + procedure + "(" + string.Join(", ", values) + ")";
        }

        /// <summary>Where the expression that starts at i ends: its unmatched ')', a ';' outside brackets, or the end.</summary>
        private static int End(string m, int i)
        {
            for (int depth = 0; i < m.Length; i++)
            {
                if (m[i] == '(') { depth++; }
                else if (m[i] == ')' && depth-- == 0) { return i; }
                else if (m[i] == ';' && depth == 0) { return i; }
            }
            return m.Length;
        }

        /// <summary>
        /// Keeps each '...' and "..." literal, and each [name] written as `name`, aside in kept and
        /// leaves a marker in its place, so the rules see only the text outside them.
        /// </summary>
        private static string Mask(string sql, List<string> kept)
        {
            var result = new StringBuilder(sql.Length);
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    int end = i + 1;
                    while (end < sql.Length)
                    {
                        if (sql[end] == c)
                        {
                            if (end + 1 < sql.Length && sql[end + 1] == c) { end += 2; continue; }
                            break;
                        }
                        end++;
                    }
                    kept.Add(sql.Substring(i, Math.Min(end + 1, sql.Length) - i));
                    result.Append('\u0001').Append(kept.Count - 1).Append('\u0002');
                    i = end;
                }
                else if (c == '[')
                {
                    var name = new StringBuilder();
                    int end = i + 1;
                    for (; end < sql.Length; end++)
                    {
                        if (sql[end] == ']')
                        {
                            if (end + 1 < sql.Length && sql[end + 1] == ']') { name.Append(']'); end++; continue; }
                            break;
                        }
                        name.Append(sql[end] == '`' ? "``" : sql[end].ToString());
                    }
                    kept.Add("`" + name + "`");
                    result.Append('\u0003').Append(kept.Count - 1).Append('\u0004');
                    i = end;
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        private void CopyBack(MySqlCommand cmd)
        {
            foreach (MySqlParameter p in cmd.Parameters.Cast<MySqlParameter>().Where(p => p.Direction != ParameterDirection.Input))
            {
                Parameters[p.ParameterName].Value = p.Value;
            }
        }
    }
}
