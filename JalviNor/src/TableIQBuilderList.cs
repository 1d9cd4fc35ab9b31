/*
 * Builds and keeps a connection string for the FieldEngineerFE database type in its constructor
 * and has no other members.
 */
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TableIQBuilderList
    {
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        private readonly string sqlConnectString = string.Empty;

        public TableIQBuilderList()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(FenriRa.DatabaseType.FieldEngineerFE);
        }
    }

}
