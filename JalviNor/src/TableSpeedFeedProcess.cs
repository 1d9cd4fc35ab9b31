/*
 * Reads every PROCESS row's first column into a list of names for display or selection. The list
 * always starts with an empty string entry, so two rows give three entries. A database error is
 * reported through ErrorCatch, and the list is still returned with whatever was read before the
 * failure.
 */
using System;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TableSpeedFeedProcess
    {
        #region Declarations

        private readonly DatabaseInit databaseInit = new DatabaseInit();
        private readonly string sqlConnectString = string.Empty;

        #endregion

        public TableSpeedFeedProcess()
        {
            // Default Constructor

            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Enumerators.Database.DatabaseSpeedFeed.ToString());
        }

        public System.Collections.Generic.List<string> FillArray()
        {
            // The leading empty entry keeps position 0 free of any database name, so each name
            // sits one place after its row order.
            var array = new System.Collections.Generic.List<string> { "" };

            const string sqlStatement = "SELECT * FROM PROCESS";

            try
            {
                using (var sqlConn = new SqlConnection(sqlConnectString))
                using (var command = new SqlCommand(sqlStatement, sqlConn))
                {
                    sqlConn.Open();

                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Only the first column is used, whatever the table's other columns
                            // hold.
                            var processName = reader[0].ToString();
                            array.Add(processName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(sqlStatement, Enumerators.ErrorEnvironment.DatabaseError.ToString(), ex.Message);
            }

            return array;
        }
    }
}
