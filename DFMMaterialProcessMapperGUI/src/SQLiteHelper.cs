/*
 * Builds a SQLite connection string from a directory named by an environment variable, loads query
 * results into a DataTable, and replaces every row of a table with the rows of a given DataTable.
 * Each call opens and disposes its own connection, so no connection state is shared between calls.
 */
namespace DFMMaterialProcessMapperGUI
{
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;

    public static class SQLiteHelper
    {
        public static string GetConnectionString()
        {
            SQLiteConnectionStringBuilder aSQLiteConnectionStringBuilder = new SQLiteConnectionStringBuilder();

            string dbFileName = "dfmSqliteDb.dat";

            // If the variable is not set this is null, and Path.Combine then throws
            // ArgumentNullException.
            string databaseDir = Environment.GetEnvironmentVariable(Resources.EnvVarDFMProDatabaseDir);

            aSQLiteConnectionStringBuilder.DataSource = Path.Combine(databaseDir, dbFileName);

            aSQLiteConnectionStringBuilder.Version = 3;

            return aSQLiteConnectionStringBuilder.ToString();
        }

        public static DataTable ExecuteQuery(string iQuery)
        {
            DataTable aDataTable = new DataTable();

            try
            {
                using (SQLiteConnection mDBConnection = new SQLiteConnection(GetConnectionString(), true))
                {
                    SQLiteDataAdapter mDBDataAdapter = new SQLiteDataAdapter(iQuery, mDBConnection);

                    // Fill opens the connection itself when it is closed, so no explicit Open is
                    // needed before it.
                    mDBDataAdapter.Fill(aDataTable);

                    mDBConnection.Close();
                }
            }
            catch (Exception aException)
            {
                // Any failure is passed on to the caller and no partial table is returned.
                throw aException;
            }

            return aDataTable;
        }

        public static bool BulkCopy(DataTable iDataTable, string iTableName)
        {
            bool status = true;

            try
            {
                using (SQLiteConnection mDBConnection = new SQLiteConnection(GetConnectionString(), true))
                {
                    mDBConnection.Open();

                    // The delete and the inserts share this transaction, so a failure in either
                    // leaves the old rows in place.
                    using (SQLiteTransaction aTransaction = mDBConnection.BeginTransaction())
                    {
                        try
                        {
                            // Embedded double quotes are doubled before wrapping, so my"tab
                            // becomes "my""tab".
                            string quotedTableName = "\"" + iTableName.Replace("\"", "\"\"") + "\"";

                            string deleteQuery = "delete from " + quotedTableName;

                            using (SQLiteCommand aSQLiteCommand = new SQLiteCommand(mDBConnection))
                            {
                                aSQLiteCommand.CommandText = deleteQuery;
                                aSQLiteCommand.ExecuteNonQuery();
                            }

                            string selectQuery = "select * from " + quotedTableName;

                            SQLiteDataAdapter aSQLiteDataAdapter = new SQLiteDataAdapter(selectQuery, mDBConnection);

                            // The builder derives the insert command from the select, so the
                            // DataTable's column names must match the table's.
                            SQLiteCommandBuilder aSQLiteCommandBuilder = new SQLiteCommandBuilder(aSQLiteDataAdapter);

                            // Update sends an insert only for rows in Added state, so every current
                            // row of a copy is marked added and all rows are written after the delete.
                            DataTable aInsertTable = iDataTable.Copy();

                            // SetAdded works only on rows in Unchanged state, so pending edits are
                            // accepted first and rows marked Deleted drop out of the copy.
                            aInsertTable.AcceptChanges();

                            foreach (DataRow aDataRow in aInsertTable.Rows)
                            {
                                aDataRow.SetAdded();
                            }

                            aSQLiteDataAdapter.Update(aInsertTable);

                            aTransaction.Commit();
                        }
                        catch (Exception)
                        {
                            // Failures inside the transaction are reported by returning false;
                            // failures opening the connection or starting the transaction are
                            // thrown instead.
                            status = false;

                            aTransaction.Rollback();
                        }
                    }
                }
            }
            catch (Exception aException)
            {
                status = false;

                throw aException;
            }

            return status;
        }
    }
}
