// Stand-in for Microsoft.Data.SqlClient.SqlConnection: opens a MySqlConnector connection to a
// MariaDB server in sql_mode=MSSQL less ANSI_QUOTES (MariaDB's MSSQL flag always brings
// ANSI_QUOTES back, so the session gets MSSQL's other parts; SqlCommand writes [names] as
// `names`; a backslash is plain text as on SQL Server), from a SQL Server style connection string.
using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlConnection : DbConnection
    {
        private string connectionString = string.Empty;

        public SqlConnection() { Inner = new MySqlConnection(); }

        public SqlConnection(string connectionString) : this() { ConnectionString = connectionString; }

        internal MySqlConnection Inner { get; }

        public override string ConnectionString
        {
            get => connectionString;
            set
            {
                connectionString = value ?? string.Empty;
                Inner.ConnectionString = ToMySql(connectionString);
            }
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;

        public override void Open()
        {
            SqlException.Wrap(() =>
            {
                Inner.Open();
                using (var cmd = new MySqlCommand("SET SESSION sql_mode='PIPES_AS_CONCAT,IGNORE_SPACE,NO_KEY_OPTIONS,NO_TABLE_OPTIONS,NO_FIELD_OPTIONS,NO_BACKSLASH_ESCAPES'", Inner))
                {
                    cmd.ExecuteNonQuery();
                }
                return 0;
            });
        }

        public override void Close() => Inner.Close();

        public override void ChangeDatabase(string databaseName) => SqlException.Wrap(() => { Inner.ChangeDatabase(databaseName); return 0; });

        public new SqlCommand CreateCommand() => new SqlCommand(null, this);

        protected override DbCommand CreateDbCommand() => CreateCommand();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) =>
            SqlException.Wrap(() => Inner.BeginTransaction(isolationLevel));

        protected override void Dispose(bool disposing)
        {
            if (disposing) { Inner.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Maps the SQL Server keys to MariaDB ones: "Data Source=host,port" (or host\instance, tcp:host),
        /// Initial Catalog (none for master), User ID, Password, Integrated Security (the current OS user, no password),
        /// Connect Timeout, Encrypt. Other keys have no MariaDB meaning and are left out.
        /// </summary>
        internal static string ToMySql(string sqlServer)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = sqlServer };
            var target = new MySqlConnectionStringBuilder { SslMode = MySqlSslMode.None, AllowUserVariables = true, NoBackslashEscapes = true };
            foreach (string key in source.Keys)
            {
                string value = Convert.ToString(source[key]);
                switch (key.Replace(" ", "").ToLowerInvariant())
                {
                    case "datasource":
                    case "server":
                    case "address":
                    case "addr":
                    case "networkaddress":
                        string host = value.Trim();
                        if (host.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase)) { host = host.Substring(4); }
                        int comma = host.IndexOf(',');
                        if (comma >= 0)
                        {
                            target.Port = uint.Parse(host.Substring(comma + 1).Trim());
                            host = host.Substring(0, comma);
                        }
                        int slash = host.IndexOf('\\');
                        if (slash >= 0) { host = host.Substring(0, slash); }
                        target.Server = host == "." || host == "(local)" ? "127.0.0.1" : host;
                        break;
                    case "initialcatalog":
                    case "database":
                        // master, SQL Server's own catalog, has no MariaDB database: none is chosen
                        if (!string.Equals(value, "master", StringComparison.OrdinalIgnoreCase)) { target.Database = value; }
                        break;
                    case "userid":
                    case "uid":
                    case "user":
                        target.UserID = value;
                        break;
                    case "password":
                    case "pwd":
                        target.Password = value;
                        break;
                    case "integratedsecurity":
                    case "trusted_connection":
                        if (IsTrue(value)) { target.UserID = Environment.UserName; target.Password = string.Empty; }
                        break;
                    case "connecttimeout":
                    case "connectiontimeout":
                    case "timeout":
                        target.ConnectionTimeout = uint.Parse(value);
                        break;
                    case "encrypt":
                        target.SslMode = IsTrue(value) || string.Equals(value, "Mandatory", StringComparison.OrdinalIgnoreCase)
                            ? MySqlSslMode.Required
                            : string.Equals(value, "Strict", StringComparison.OrdinalIgnoreCase) ? MySqlSslMode.VerifyFull : MySqlSslMode.None;
                        break;
                }
            }
            return target.ConnectionString;
        }

        private static bool IsTrue(string value) =>
            string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "yes", StringComparison.OrdinalIgnoreCase) || string.Equals(value, "sspi", StringComparison.OrdinalIgnoreCase);
    }
}
