/*
 * Reads the "Maternal" column of a lookup table named by the caller into a list of strings. It
 * opens a fresh SQL Server connection on each call and records any failure in ErrorMessage instead
 * of throwing.
 */
using JalviNor.Properties;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace JalviNor.Tables.Part
{
    public class TablePartCustom
    {
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        public TablePartCustom()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Resources.DatabaseName);
        }

        public string ErrorMessage { get; set; }

        public List<string> FillList(string setFieldName)
        {
            var myList = new List<string>();
            const string colMaternal = "Maternal";
            //Build SQL statement
            string sqlExpression = @"SELECT * FROM [dbo].[" + setFieldName?.Replace("]", "]]") + @"$] where Valid <>'0'";

            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlExpression, connection);
                connection.Open();
                using SqlDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    // Convert.ToString turns a NULL column into an empty string, so NULL values
                    // are dropped along with empty ones.
                    string maternal = Convert.ToString(reader[colMaternal]);
                    if (!string.IsNullOrEmpty(maternal))
                        myList.Add(maternal);
                }
            }
            catch (Exception error)
            {
                // On failure the list holds the rows read so far. ErrorMessage is set only here
                // and is never cleared.
                ErrorMessage = error.Message + @" in Open Supplier DataBase";
            }
            return myList;
        }
    }
}
