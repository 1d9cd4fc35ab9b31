/*
 * Holds a connection string for the FieldEngineerFE database type, built once in the constructor;
 * the class has no other members.
 */
using DevComponents.AdvTree;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;
using DevComponents.DotNetBar.Controls;

namespace JalviNor
{
    public class TableIQBuilderChart
    {
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        private readonly string sqlConnectString = string.Empty;

        public TableIQBuilderChart()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(FenriRa.DatabaseType.FieldEngineerFE);
        }

    }
}
