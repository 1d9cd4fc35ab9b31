/*
 * Loads report definitions into MyReportArray and answers lookups by database code and report
 * name. FillArray chooses the table first: for database code 2 it uses the history table when that
 * table has rows, and otherwise the standard one. It then filters rows by Source when the code is
 * positive. FindType and FindExportScriptName scan only the list left by the latest FillArray, so
 * they return 0 or an empty string until a fill succeeds.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Data.SqlClient;

namespace JalviNor.Tables
{
    public class TableFixedReports
    {
        /// <summary>
        /// Each FillArray clears and refills this list, and both finders read it.
        /// </summary>
        public List<ReportArray> MyReportArray { get; } = [];

        /// <summary>
        /// The Table helper is used here only to count the rows in the history table.
        /// </summary>
        private readonly Table table = new Table();
        public TableFixedReports()
        {

        }

        public bool FillArray(int setDatabaseCode, bool setIsItemSelected)
        {
            DatabaseInit databaseInit = new DatabaseInit();
            var sqlConnectString = databaseInit.BuildDatabaseConnectionSql("MTZDatabase");
            MyReportArray.Clear();

            // is it history reports
            string tableName = "Fixed_Reports";
            // For example, code 2 with 3 history rows reads Fixed_Reports_History, while code 2
            // with no history rows stays on Fixed_Reports.
            if (setDatabaseCode == 2)   // History database
            {
                if (table.GetSqlCount("Fixed_Reports_History", "") > 0)
                    tableName = "Fixed_Reports_History";
            }

            // The chosen table and code are logged before the query runs.
            LogFile.Write($"Table Name = {tableName} Database Code = {setDatabaseCode}", "");

            string reportSql = "SELECT * FROM " + tableName + " ORDER BY Code";
            // A positive code keeps only rows whose Source equals it, for example "WHERE Source =
            // 2"; zero or a negative code reads every row.
            if (setDatabaseCode > 0)
                reportSql = $"SELECT * FROM {tableName} WHERE Source = {setDatabaseCode} ORDER BY Code";

            try
            {
                using (SqlConnection sqlConnection = new(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new(reportSql, sqlConnection))
                    {
                        sqlConnection.Open();

                        using SqlDataReader dataReader = sqlCommand.ExecuteReader();
                        while (dataReader.Read())
                        {
                            // Codes outside the short range, or null boolean columns, make these
                            // conversions throw, and the catch below handles that.
                            int dbCode = Convert.ToInt16(dataReader["Source"]);
                            string repName = Convert.ToString(dataReader["Name"]);
                            int repType = Convert.ToInt16(dataReader["Type"]);
                            string description = Convert.ToString(dataReader["Description"]);
                            bool isItemSelected = Convert.ToBoolean(dataReader["Is_Item_Selected"]);
                            bool hasHistory = Convert.ToBoolean(dataReader["History"]);
                            string expScript = Convert.ToString(dataReader["Export_Script"]);

                            // ReportArray is a struct, so the list holds copies; changing an entry
                            // means writing it back into the list.
                            MyReportArray.Add(new ReportArray(dbCode, repName, repType, description, isItemSelected, hasHistory, expScript));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The error is reported and false is returned; the list may hold the rows read
                // before the failure.
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the Type of the first entry, in Code order, whose DatabaseCode and Name both
        /// match; names are compared case-sensitively, and 0 is returned when none match.
        /// </summary>
        public int FindType(int setDatabaseCode, string setReportName)
        {
            foreach (ReportArray t in MyReportArray)
            {
                if (t.DatabaseCode == setDatabaseCode)
                {
                    if (t.Name == setReportName)
                        return t.Type;
                }
            }

            return 0;
        }

        /// <summary>
        /// Uses the same matching as FindType and returns an empty string when nothing matches.
        /// </summary>
        public string FindExportScriptName(int setDatabaseCode, string setReportName)
        {
            foreach (ReportArray t in MyReportArray)
            {
                if (t.DatabaseCode == setDatabaseCode)
                {
                    if (t.Name == setReportName)
                        return t.ExportScriptName;
                }
            }

            return "";
        }

        /// <summary>
        /// SingleItemSelected comes from the Is_Item_Selected column, and History comes from the
        /// History column.
        /// </summary>
        public struct ReportArray
        {
            public ReportArray(int setDatabaseCode, string setName, int setType, string setDescription, bool setSingleItemSelected, bool setHistory, string setExportScriptName)
            {
                DatabaseCode = setDatabaseCode;
                Name = setName;
                Type = setType;
                Description = setDescription;
                SingleItemSelected = setSingleItemSelected;
                History = setHistory;
                ExportScriptName = setExportScriptName;
            }

            public int DatabaseCode { get; set; }
            public string Name { get; set; }
            public int Type { get; set; }
            public string Description { get; set; }
            public bool SingleItemSelected { get; set; }
            public bool History { get; set; }

            public string ExportScriptName { get; set; }
        }
    }
}
