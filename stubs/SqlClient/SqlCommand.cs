// Stand-in for Microsoft.Data.SqlClient.SqlCommand: runs the statement through MySqlConnector.
// The SQL is changed in two ways only: a dbo./[dbo]. schema prefix is dropped, so names resolve in
// the connection's database, and [bracketed] names are written with MariaDB's `backticks` (the
// session runs without ANSI_QUOTES, so "text" is a string as on SQL Server with QUOTED_IDENTIFIER
// OFF; MariaDB reads brackets only together with ANSI_QUOTES). Stored procedures run as MariaDB
// CALLs with their IN/OUT parameters; a ReturnValue parameter gets 0 (MariaDB procedures return
// no value).
using System;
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
        private SqlConnection connection;
        private DbTransaction transaction;

        public SqlCommand() { }

        public SqlCommand(string cmdText) { CommandText = cmdText; }

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            this.connection = connection;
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
            string text = DboPrefix.Replace(Backticks(CommandText ?? string.Empty), string.Empty);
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

        /// <summary>Writes each [name] outside '...' and "..." literals as `name`.</summary>
        private static string Backticks(string sql)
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
                    result.Append(sql, i, Math.Min(end + 1, sql.Length) - i);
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
                    result.Append('`').Append(name).Append('`');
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
