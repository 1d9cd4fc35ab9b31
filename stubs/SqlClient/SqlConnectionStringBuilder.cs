// Stand-in for Microsoft.Data.SqlClient.SqlConnectionStringBuilder and SqlConnectionEncryptOption:
// builds the SQL Server style connection string that SqlConnection maps to MariaDB keys.
using System.Data.Common;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string DataSource { get => Get("Data Source"); set => this["Data Source"] = value; }
        public string InitialCatalog { get => Get("Initial Catalog"); set => this["Initial Catalog"] = value; }
        public string UserID { get => Get("User ID"); set => this["User ID"] = value; }
        public string Password { get => Get("Password"); set => this["Password"] = value; }
        public bool IntegratedSecurity { get => Get("Integrated Security") == "True"; set => this["Integrated Security"] = value; }
        public int ConnectTimeout { get => int.TryParse(Get("Connect Timeout"), out int v) ? v : 15; set => this["Connect Timeout"] = value; }
        public bool TrustServerCertificate { get => Get("Trust Server Certificate") == "True"; set => this["Trust Server Certificate"] = value; }
        public SqlConnectionEncryptOption Encrypt { get => SqlConnectionEncryptOption.Parse(Get("Encrypt")); set => this["Encrypt"] = value.ToString(); }

        private string Get(string key) => TryGetValue(key, out object value) ? value.ToString() : string.Empty;
    }

    public sealed class SqlConnectionEncryptOption
    {
        private readonly string name;

        private SqlConnectionEncryptOption(string name) { this.name = name; }

        public static SqlConnectionEncryptOption Optional { get; } = new SqlConnectionEncryptOption("False");
        public static SqlConnectionEncryptOption Mandatory { get; } = new SqlConnectionEncryptOption("True");
        public static SqlConnectionEncryptOption Strict { get; } = new SqlConnectionEncryptOption("Strict");

        public static SqlConnectionEncryptOption Parse(string value) =>
            value == "True" || value == "Mandatory" ? Mandatory : value == "Strict" ? Strict : Optional;

        public override string ToString() => name;
    }
}
