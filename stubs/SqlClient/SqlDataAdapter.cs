// Stand-in for Microsoft.Data.SqlClient.SqlDataAdapter, SqlCommandBuilder and SqlClientFactory:
// the adapter fills through SqlCommand's reader; the builder quotes names as SQL Server does
// (SqlCommand writes [brackets] as MariaDB names); the factory lists no servers.
using System.Data.Common;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlDataAdapter : DbDataAdapter
    {
        public SqlDataAdapter(SqlCommand selectCommand) { SelectCommand = selectCommand; }

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection) : this(new SqlCommand(selectCommandText, selectConnection)) { }
    }

    public sealed class SqlCommandBuilder : DbCommandBuilder
    {
        public override string QuoteIdentifier(string unquotedIdentifier) => "[" + unquotedIdentifier.Replace("]", "]]") + "]";

        protected override void ApplyParameterInfo(DbParameter parameter, System.Data.DataRow row, System.Data.StatementType statementType, bool whereClause) { }
        protected override string GetParameterName(int parameterOrdinal) => "@p" + parameterOrdinal;
        protected override string GetParameterName(string parameterName) => "@" + parameterName;
        protected override string GetParameterPlaceholder(int parameterOrdinal) => "@p" + parameterOrdinal;
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter) { }
    }

    public sealed class SqlClientFactory : DbProviderFactory
    {
        public static readonly SqlClientFactory Instance = new SqlClientFactory();
    }
}
