/*
 * Holds the registry value names that DBHelper reads to build its connection string, and the SQL
 * Server error number that DBHelper treats as a permissions failure when it fills a table from a
 * stored procedure.
 */
namespace ManagedHelper
{
    partial class Constants
    {
        public static class Registry
        {
            public static string LORRIRIAPath = "Software\\LORRIRIA Systems\\14\\Database";
            public static string LoginServerKey = "LoginServer";
            public static string CurrentDatabaseNameKey = "CurrentDatabaseName";
            public static string IsTrustedConnectionKey = "IsTrustedConnection";
            public static string LoginNameKey = "LoginName";
            public static string LoginPasswordKey = "LoginPassword";
        }
        #region SQL error codes
        public static int SQL_ERROR_CODE_DB_ROLES= 229;
        #endregion

    }
}
