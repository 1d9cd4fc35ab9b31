/*
 * Reads and writes a grid-shaped cost table in SQL Server, where each cell is addressed by a table
 * name, a column title and a row title. Each query method builds its command text by joining
 * resource strings with the caller's values. It then opens a fresh connection from the connection
 * string fixed at construction and reads the rows into a list. Failures are shown through
 * ErrorCatch and come back as false, or as an empty or partial list. GetRegressionValue depends on
 * FillGridArray, which refills the gridArray instance field with one column's numeric row/value
 * pairs before they reach Regression, so calls using that field must not overlap on one instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TableCostModelTableGrid
    {
        /// <summary>
        /// Built once in the constructor and never rebuilt; every method opens and disposes its own
        /// connection with it.
        /// </summary>
        private readonly string sqlConnectString;

        private readonly DatabaseInit databaseInit = new DatabaseInit();
        
        /// <summary>
        /// Holds the pairs loaded by the most recent FillGridArray call and is read only by
        /// GetRegressionValue.
        /// </summary>
        private readonly List<GridArray2> gridArray = new List<GridArray2>();

        public TableCostModelTableGrid()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(MyStrings.resString4088);
        }

        /// <summary>
        /// Loads every row of one column as numeric pairs into gridArray. If the connection, the
        /// query or a conversion fails, it shows an error and returns false.
        /// </summary>
        public bool FillGridArray(string setTableName, string setColumnTitle)
        {
            Table table1 = new Table();

            // The location returned by InDatabaseOrLibrary is joined with a resource suffix to
            // form the source name placed in the query; each reader method repeats this same
            // lookup.
            var text1 = table1.InDatabaseOrLibrary(MyStrings.resString13057, MyStrings.resString18230, MyStrings.resString18320, setTableName, true) + MyStrings.resString78482;
            // These arguments go straight to ConvertToDoubleQuotes rather than through
            // EscapeLiteral, so a null or empty value is passed to it instead of being returned as
            // it stands.
            string text2 = StringFunctions.ConvertToDoubleQuotes(setTableName);
            string text3 = StringFunctions.ConvertToDoubleQuotes(setColumnTitle);
            // Cleared before the query runs, so a failed call leaves the list empty or holding
            // only the rows read before the failure.
            this.gridArray.Clear();
            string cmdText = MyStrings.resString72325 + text1 + MyStrings.resString76756 + text2 + MyStrings.resString78491 + text3 + MyStrings.resString78534;
            try
            {
                using (var sqlConnection = new SqlConnection(this.sqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(cmdText, sqlConnection))
                    {
                        sqlConnection.Open();
                        using (var sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                var setRowTitle = Convert.ToDouble(sqlDataReader[MyStrings.resString78577]);
                                var setElementValue = Convert.ToDouble(sqlDataReader[MyStrings.resString78594]);
                                this.gridArray.Add(new GridArray2()
                                {
                                    RowTitle = setRowTitle,
                                    ElementValue = setElementValue
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(MyStrings.resString78619, MyStrings.resString78672, ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one cell by placing the four values, each passed through EscapeLiteral, between
        /// resource fragments and running the text with ExecuteNonQuery. The element value arrives
        /// as a string and is not checked as a number here. The affected-row count is not read, so
        /// true means only that no exception was raised.
        /// </summary>
        public bool StoreData(string setTableName, string setColumnTitle, string setRowTitle, string setElementValue)
        {
            bool result = true;
            var text = MyStrings.resString78703 + EscapeLiteral(setTableName) + MyStrings.resString78786 + EscapeLiteral(setColumnTitle) + MyStrings.resString78786 + EscapeLiteral(setRowTitle) + MyStrings.resString78786 + EscapeLiteral(setElementValue) + MyStrings.resString77904;
            try
            {
                using (var sqlConnection = new SqlConnection(this.sqlConnectString))
                {
                    sqlConnection.Open();
                    using (var sqlCommand = new SqlCommand(text, sqlConnection))
                    {
                        sqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(MyStrings.resString78619, MyStrings.resString48941, ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Builds a condition string from the table name and hands it, with a resource key, to
        /// Table.DeleteFromDatabase, whose result is returned directly; no connection is opened
        /// here.
        /// </summary>
        public bool DeleteItem(string setTableName, bool setShowConfirm = true)
        {
            Table table1 = new Table();
            string text = MyStrings.resString76955 + EscapeLiteral(setTableName) + MyStrings.resString11604;
            return table1.DeleteFromDatabase(MyStrings.resString78795, text);
        }

        /// <summary>
        /// Chooses one of three queries: one with neither column nor search, one with a column
        /// only, or one with both column and search. A search given without a column still takes
        /// the third form; for example, column "" with search "x" fails both earlier tests, and
        /// EscapeLiteral returns the empty column unchanged.
        /// </summary>
        public List<string> GetRowNames_String(string setTableName, string setColumnName, string setSearch)
        {
            Table table1 = new Table();
            string text1 = table1.InDatabaseOrLibrary(MyStrings.resString13057, MyStrings.resString18230, MyStrings.resString18320, setTableName, true) + MyStrings.resString78482;
            var list = new List<string>();
            string cmdText;
            if (string.IsNullOrEmpty(setColumnName) && string.IsNullOrEmpty(setSearch))
            {
                cmdText = MyStrings.resString78832 + text1 + MyStrings.resString76756 + EscapeLiteral(setTableName) + MyStrings.resString78889;
            }
            else if (string.IsNullOrEmpty(setSearch))
            {
                cmdText = MyStrings.resString78832 + text1 + MyStrings.resString76756 + EscapeLiteral(setTableName) + MyStrings.resString78491 + EscapeLiteral(setColumnName) + MyStrings.resString78889;
            }
            else
            {
                cmdText = MyStrings.resString78832 + text1 + MyStrings.resString76756 + EscapeLiteral(setTableName) + MyStrings.resString78491 + EscapeLiteral(setColumnName) + MyStrings.resString78938 + EscapeLiteral(setSearch) + MyStrings.resString78987;
            }
            try
            {
                using (var sqlConnection = new SqlConnection(this.sqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(cmdText, sqlConnection))
                    {
                        sqlConnection.Open();
                        using (var sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                // DBNull.ToString() yields an empty string, so null cells appear
                                // as "" rather than being skipped.
                                string str = sqlDataReader[0].ToString();
                                list.Add(str);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows read before the failure stay in the list and are returned, so an empty
                // result can mean either no rows or an error.
                ErrorCatch.ShowErrorMessage(MyStrings.resString78619, MyStrings.resString79038, ex.Message);
            }
            return list;
        }

        public List<double> GetRowNames_Double(string setTableName, string setColumnName, string setSearch)
        {
            Table table1 = new Table();
            var text1 = table1.InDatabaseOrLibrary(MyStrings.resString13057, MyStrings.resString18230, MyStrings.resString18320, setTableName, true) + MyStrings.resString78482;
            var list = new List<double>();
            string cmdText;
            if (string.IsNullOrEmpty(setColumnName) && string.IsNullOrEmpty(setSearch))
            {
                cmdText = MyStrings.resString78832 + text1 + MyStrings.resString76756 + EscapeLiteral(setTableName) + MyStrings.resString78889;
            }
            else if (string.IsNullOrEmpty(setSearch))
            {
                cmdText = MyStrings.resString78832 + text1 + MyStrings.resString76756 + EscapeLiteral(setTableName) + MyStrings.resString78491 + EscapeLiteral(setColumnName) + MyStrings.resString78889;
            }
            else
            {
                cmdText = MyStrings.resString78832 + text1 + MyStrings.resString76756 + EscapeLiteral(setTableName) + MyStrings.resString78491 + EscapeLiteral(setColumnName) + MyStrings.resString78938 + EscapeLiteral(setSearch) + MyStrings.resString78987;
            }
            try
            {
                using (var sqlConnection = new SqlConnection(this.sqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(cmdText, sqlConnection))
                    {
                        sqlConnection.Open();
                        using (var sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                var d = Convert.ToDouble(sqlDataReader[0]);
                                list.Add(d);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(MyStrings.resString78619, MyStrings.resString79038, ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Lists the first field of each row from a query on the table, optionally narrowed by the
        /// search text. Any name equal to the table's column-0 title is left out.
        /// </summary>
        public List<string> GetColumnNames(string setTableName, string setSearch)
        {
            Table table1 = new Table();
            string text1 = table1.InDatabaseOrLibrary(MyStrings.resString13057, MyStrings.resString18230, MyStrings.resString18320, setTableName, true) + MyStrings.resString78482;
            
            var list = new List<string>();
            
            TableCostModelTable tableCostModelTable = new TableCostModelTable();
            // Fetched through a separate TableCostModelTable before the main query, so this lookup
            // runs even when the main query later fails.
            var column0Title = tableCostModelTable.GetColumn0Title(setTableName);
            string cmdText;
            if (string.IsNullOrEmpty(setSearch))
            {
                cmdText = MyStrings.resString79065 + text1 + MyStrings.resString76756 + EscapeLiteral(setTableName) + MyStrings.resString11604;
            }
            else
            {
                cmdText = MyStrings.resString79065 + text1 + MyStrings.resString76756 + EscapeLiteral(setTableName) + MyStrings.resString79138 + EscapeLiteral(setSearch) + MyStrings.resString69301;
            }
            try
            {
                using (var sqlConnection = new SqlConnection(this.sqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(cmdText, sqlConnection))
                    {
                        sqlConnection.Open();
                        using (var sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                var columnName = sqlDataReader[0].ToString();
                                // The comparison ignores case, so with a column-0 title "Size", a
                                // returned "SIZE" is also dropped.
                                if (string.Compare(columnName, column0Title, StringComparison.OrdinalIgnoreCase) != 0)
                                {
                                    list.Add(columnName);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(MyStrings.resString78619, MyStrings.resString79193, ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Follows the same read pattern as GetColumnNames with different resource fragments and no
        /// column-0 filter; null fields come back as empty strings.
        /// </summary>
        public List<string> GetFirstRowNames(string setTableName, string setSearch)
        {
            Table table1 = new Table();
            string text1 = table1.InDatabaseOrLibrary(MyStrings.resString13057, MyStrings.resString18230, MyStrings.resString18320, setTableName, true) + MyStrings.resString78482;
            var list = new List<string>();
            string cmdText;
            if (string.IsNullOrEmpty(setSearch))
            {
                cmdText = MyStrings.resString79226 + text1 + MyStrings.resString76756 + EscapeLiteral(setTableName) + MyStrings.resString11604;
            }
            else
            {
                cmdText = MyStrings.resString79226 + text1 + MyStrings.resString76756 + EscapeLiteral(setTableName) + MyStrings.resString78938 + EscapeLiteral(setSearch) + MyStrings.resString69301;
            }
            try
            {
                using (var sqlConnection = new SqlConnection(this.sqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(cmdText, sqlConnection))
                    {
                        sqlConnection.Open();
                        using (var sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                string str = sqlDataReader[0].ToString();
                                list.Add(str);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(MyStrings.resString78619, MyStrings.resString79293, ex.Message);
            }
            return list;
        }

        /// <summary>
        /// Reads one cell's value through Table.GetSqlDouble. The out value is set to 0.0 first, so
        /// it stays 0.0 on each early false return.
        /// </summary>
        public bool GetCellValue(string setTableName, string setColumn, string setRow, out double value)
        {
            value = 0.0;
            Table table1 = new Table();

            var str = table1.InDatabaseOrLibrary(MyStrings.resString13057, MyStrings.resString18230, MyStrings.resString18320, setTableName, true);
            // An empty location means the table was not found, which is reported with a message
            // naming the table.
            if (string.IsNullOrEmpty(str))
            {
                var text = MyStrings.resString79330 + setTableName + MyStrings.resString79369;
                ErrorCatch.ShowErrorMessage(MyStrings.resString78619, MyStrings.resString79404, text);
                return false;
            }
            var text1 = str + MyStrings.resString78482;
            // Because this check follows the lookup, an empty table name reaches
            // InDatabaseOrLibrary first. If that lookup returns empty, the empty name is reported
            // through the message above rather than failing silently.
            if (string.IsNullOrEmpty(setTableName) || (string.IsNullOrEmpty(setColumn) || string.IsNullOrEmpty(setRow)))
            {
                return false;
            }
            var cmdText = MyStrings.resString78832 + text1 + MyStrings.resString76756 + EscapeLiteral(setTableName) + MyStrings.resString78491 + EscapeLiteral(setColumn) + MyStrings.resString79433 + EscapeLiteral(setRow) + MyStrings.resString11604;
            if (!table1.GetSqlDouble(cmdText, out value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads one column's row/value pairs through FillGridArray and passes them to Regression
        /// at setInputValue, along with the table's lock setting. The same ordering as GetCellValue
        /// applies: the table lookup, with its message, runs before the empty-argument check.
        /// </summary>
        public bool GetRegressionValue(string setTableName, string setColumn, double setInputValue, out double value)
        {
            value = 0.0;
            Table table = new Table();
            if (string.IsNullOrEmpty(table.InDatabaseOrLibrary(MyStrings.resString13057, MyStrings.resString18230, MyStrings.resString18320, setTableName, true)))
            {
                var str = MyStrings.resString79330 + setTableName + MyStrings.resString79369;
                ErrorCatch.ShowErrorMessage(MyStrings.resString78619, MyStrings.resString79404, str);
                return false;
            }
            if (string.IsNullOrEmpty(setTableName) || string.IsNullOrEmpty(setColumn))
            {
                return false;
            }
            TableCostModelTable tableCostModelTable = new TableCostModelTable();
            // The lock flag is read from the table definition before the rows are loaded and is
            // applied to the regression before any entries are added.
            tableCostModelTable.GetLockValues(setTableName, out var lockValues);
            var regression = new Regression();
            regression.ClearArray();
            regression.InputValue = setInputValue;
            regression.IsLockValues = lockValues;
            // This refills the shared gridArray; the loop below reads whatever that call left in
            // it.
            if (!this.FillGridArray(setTableName, setColumn))
            {
                return false;
            }
            // A single row short-circuits the regression, so its value is returned whatever the
            // input; one pair (10, 250) gives 250 for an input of 40. With zero rows, the loop
            // adds nothing and the outcome is left to Regression.Calculate.
            if (this.gridArray.Count == 1)
            {
                value = this.gridArray[0].ElementValue;
                return true;
            }
            foreach (var gridArray2 in this.gridArray)
            {
                // Each row title is passed as the first argument and its cell value as the second,
                // in the order the query returned them.
                regression.AddArrayEntry(gridArray2.RowTitle, gridArray2.ElementValue);
            }
            if (!regression.Calculate(out value))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null or empty input unchanged and hands anything else to ConvertToDoubleQuotes.
        /// Every query builder in this class except FillGridArray goes through it.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return string.IsNullOrEmpty(value) ? value : StringFunctions.ConvertToDoubleQuotes(value);
        }

        /// <summary>
        /// One numeric pair loaded from a column: the row title converted to a number, and the cell
        /// value at that row.
        /// </summary>
        private class GridArray2
        {
            public double RowTitle { get; set; }

            public double ElementValue { get; set; }
        }
    }
}
