/*
 * Runs T-SQL against SQL Server for the rest of the program and turns the results into plain
 * values, lists, tree nodes or search rows. Each method builds its statement, usually by joining
 * caller-supplied table, column and condition text, then opens its own connection from
 * SqlConnectString, runs one command and disposes the connection. Failures are caught inside: a
 * ThreadAbortException is written to the log, and other exceptions are shown through ErrorCatch or
 * logged into ErrorMessage, so callers get a default value or false instead of an exception.
 * Higher-level operations such as copy, rename, store and the database-or-library lookup are built
 * from the lower count, flag, delete and execute helpers. The instance also carries results
 * between calls in mySearchResults, OutputTableName, OutputTableType and ErrorMessage, and each
 * later call overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    /// <summary>
    /// State kept between calls: the connection string, the last error text, the last
    /// database-or-library lookup result and the last search rows. One instance's results are
    /// replaced by the next call that writes them.
    /// </summary>
    public class Table
    {
        // Table, field and subkey names read by the table classes.
        public const string CostModelTableName = "CostModel";
        public const string CostModelDetailTableName = "CostModelDetail";
        public const string CostModelDetailLinkTableName = "CostModelDetailLink";
        public const string CostModelPrimaryField = "ItemIDCode";
        public const string CostModelItemName = "ItemName";
        public const string DatabaseNameIdentifier = "Database";
        public const string SellUnitMeasureEach = "ea";

        /// <summary>
        /// Used only by the constructor to produce the starting connection string.
        /// </summary>
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>
        /// Filled by FillSearchResults, which clears it before each search. The reference is
        /// readonly but the list contents are not, so callers read the rows here after a search.
        /// </summary>
        public readonly List<SearchResults> mySearchResults = new List<SearchResults>();

        /// <summary>
        /// Every query method opens a new SqlConnection from this value. The constructor or
        /// SetConnectString can change it. GetSqlString returns false at once when it is null or
        /// empty, while the other methods pass it straight to SqlConnection.
        /// </summary>
        public string SqlConnectString { get; set; }
        /// <summary>
        /// Written only by InDatabaseOrLibrary, which resets both properties to empty and 0 once
        /// its argument checks pass. Its fallback path for unlisted tables leaves them at those
        /// reset values.
        /// </summary>
        public string OutputTableName { get; set; }
        public int OutputTableType { get; set; }

        /// <summary>
        /// Set by GetDouble, GetString, MyExecuteNonQuery and FillSearchResults. Nothing in this
        /// class clears it, so it holds the last message written until a caller resets it.
        /// </summary>
        public string ErrorMessage { get; set; }

        public Table()
        {
            // The connection string is built once, when the object is created. Instances made
            // inside other methods, such as the one in DatabaseCopy, get their own string this way
            // and do not share a string set by SetConnectString.
            SqlConnectString = databaseInit.BuildDatabaseConnectionSql("Table");
        }

        /// <summary>
        /// Narrows the count from GetSqlCountField. That count already passed through
        /// Convert.ToInt32, so it fits an int. Returns 0 both when no rows match and when the query
        /// fails.
        /// </summary>
        public int GetSqlCount(string setTableName, string setWhere = "")
        {
            return Convert.ToInt32(GetSqlCountField(setTableName, string.Empty, setWhere));
        }

        /// <summary>
        /// Returns the same value as GetSqlCount, typed as long. GetSqlCountField still converts
        /// the scalar to int, so the range is not wider.
        /// </summary>
        public long GetSqlCountLong(string setTableName, string setWhere = "")  
        {
            return GetSqlCountField(setTableName, string.Empty, setWhere);
        }

        /// <summary>
        /// Counts rows for setTableName, or counts non-null values of setField when it is given, as
        /// COUNT(column) skips NULLs. setWhere may be a bare condition, a clause starting with
        /// WHERE, or a whole SELECT or DELETE statement, and each form is rewritten into a single
        /// SELECT COUNT.
        /// </summary>
        public long GetSqlCountField(string setTableName, string setField, string setWhere = "")
        {
            long count = 0;
            string sqlcount;

            if (string.IsNullOrEmpty(setField))
                sqlcount = "COUNT(*)";
            else
                sqlcount = "COUNT(" + setField + ")";

            string sqlSelect;
            // Leading and trailing spaces and trailing semicolons are removed before the prefix
            // tests. A null setWhere becomes empty here and falls through to counting the whole
            // table.
            string statement = setWhere?.Trim().TrimEnd(';') ?? string.Empty;
            // Many callers hand in a whole SELECT or DELETE statement instead of a condition: a SELECT COUNT is read as it is, another's rows are counted.
            if (statement.StartsWith("select", StringComparison.OrdinalIgnoreCase))
            {
                // setTableName is ignored in this branch. "SELECT COUNT(*) FROM T WHERE A = 1"
                // runs unchanged. "select Name from T where A = 1" becomes "SELECT COUNT(*) FROM
                // (select Name from T where A = 1) AS countedRows", which counts the rows that
                // query returns. SQL Server requires the alias on that derived table.
                sqlSelect = System.Text.RegularExpressions.Regex.IsMatch(statement, @"^select\s+count\s*\(", System.Text.RegularExpressions.RegexOptions.IgnoreCase) ? statement : "SELECT " + sqlcount + " FROM (" + statement + ") AS countedRows";
            }
            else if (statement.StartsWith("delete", StringComparison.OrdinalIgnoreCase))
            {
                // Removing the six letters of "delete" keeps the rest of the statement. "DELETE
                // FROM T WHERE A = 1" becomes "SELECT COUNT(*)  FROM T WHERE A = 1", which counts
                // the rows the delete would remove. The table named inside the statement is used,
                // not setTableName.
                sqlSelect = "SELECT " + sqlcount + " " + statement.Substring(6);
            }
            else if (statement.StartsWith("where ", StringComparison.OrdinalIgnoreCase))
            {
                // "where A = 1" becomes "SELECT COUNT(*) FROM T where A = 1". The test needs a
                // space after WHERE, so a condition that starts with "where(" is not matched here.
                sqlSelect = "SELECT " + sqlcount + " FROM " + setTableName + " " + statement;
            }
            else if (!string.IsNullOrEmpty(setWhere))
            {
                // A bare condition such as "A = 1" gets WHERE added in front. This branch uses
                // setWhere as handed in, not the trimmed statement.
                sqlSelect = "SELECT " + sqlcount + " FROM " + setTableName + " WHERE " + setWhere;
            }
            else
            {
                // With no condition, every row of setTableName is counted.
                sqlSelect = "SELECT " + sqlcount + " FROM " + setTableName;
            }

            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        // ExecuteScalar returns the single COUNT value. If the value is beyond the
                        // int range, Convert.ToInt32 throws OverflowException, which the general
                        // catch reports, and count stays 0.
                        count = Convert.ToInt32(sqlCommand.ExecuteScalar());
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
            }
            catch (Exception ex)
            {
                // The error is shown under this class and method name. The method still returns 0,
                // so callers cannot tell a failure from an empty match.
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return count;
        }

        public int GetSqlCountDistinct(string tableName, string setField, string @where = "")
        {
            int totalRecords = 0;
 
            string sqlSelect;
            if (!string.IsNullOrEmpty(@where))
            {
                sqlSelect = "SELECT COUNT(DISTINCT " + setField + ") FROM " + tableName + " WHERE " + @where;
            }
            else
            {
                sqlSelect = "SELECT COUNT(DISTINCT " + setField + ") FROM " + tableName;
            }

            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        totalRecords = Convert.ToInt32(sqlCommand.ExecuteScalar());
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            // Stays 0 when the query fails, after the error has been shown.
            return totalRecords;
        }

        /// <summary>
        /// Runs a caller-written query and reads the first column as a boolean. The return value
        /// reports success and the out value holds the flag. A query that returns no rows still
        /// succeeds, with value left false.
        /// </summary>
        public bool GetSqlBoolean(string queryString, out bool value)
        {
            var retFlag = true;
            bool setFlag = false;

            var sqlSelect = queryString;
            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        using (Microsoft.Data.SqlClient.SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            // Every row is read, and each one overwrites setFlag, so the last
                            // row's first column wins.
                            while (reader.Read())
                            {
                                // Convert.ToBoolean takes bit and numeric columns (non-zero is
                                // true) and the strings "True" or "False". A NULL column (DBNull)
                                // throws InvalidCastException, which the catch turns into a false
                                // return.
                                setFlag = Convert.ToBoolean(reader[0], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                retFlag = false;
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                retFlag = false;
            }
            // The out value is assigned after the try, so it is set on every path that returns. On
            // failure it stays false.
            value = setFlag;
            return retFlag;
        }

        /// <summary>
        /// Reads the first column of the query as a nullable date. value stays null when there are
        /// no rows or every row's column is NULL. The return value is false only when the query or
        /// the conversion throws.
        /// </summary>
        public bool GetSqlDateTime(string sqlSelect, out DateTime? value)
        {
            value = null;

            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        using (Microsoft.Data.SqlClient.SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // DBNull.ToString() gives an empty string, so NULL rows are
                                // skipped. A later non-null row replaces an earlier one, so the
                                // last non-null date is kept.
                                if (!string.IsNullOrEmpty(reader[0].ToString()))
                                    value = Convert.ToDateTime(reader[0]);
                            }
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                // A failure is reported under fixed method names rather than through reflection,
                // as the other methods do.
                ErrorCatch.ShowErrorMessage(@"GetSqlDateTime", "GetSqlDateTime", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds "SELECT field FROM table WHERE condition", so setWhere must be a bare condition.
        /// A WHERE prefix or a whole statement is not recognised.
        /// </summary>
        public double GetDouble(string setTableName, string setField, string setWhere)
        {
            double value = 0.00;

            var sqlSelect = @"SELECT " + setField + " FROM " + setTableName + " WHERE " + setWhere;
            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        value = Convert.ToDouble(sqlCommand.ExecuteScalar());
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
            }
            catch (Exception ex)
            {
                // Errors are logged and stored in ErrorMessage but not shown to the user, unlike
                // GetSqlDouble. Callers that need to tell failure from 0 must check ErrorMessage.
                LogFile.Write(ex.Message);
                ErrorMessage = ex.Message;
            }
            return value;
        }

        /// <summary>
        /// Uses the same statement shape and error handling as GetDouble but returns text. An empty
        /// string means a failure, no matching row or a NULL value.
        /// </summary>
        public string GetString(string setTableName, string setField, string setWhere)
        {
            string value = "";

            var sqlSelect = @"SELECT " + setField + " FROM " + setTableName + " WHERE " + setWhere;
            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        // Convert.ToString turns both a null scalar (no rows) and DBNull into an
                        // empty string.
                        value = Convert.ToString(sqlCommand.ExecuteScalar());
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
            }
            catch (Exception ex)
            {
                LogFile.Write(ex.Message);
                ErrorMessage = ex.Message;
            }
            return value;
        }

        /// <summary>
        /// Takes a whole query and returns its first scalar as a double, with a success flag. No
        /// rows gives 0 with true. A NULL scalar throws inside the try and gives 0 with false.
        /// </summary>
        public bool GetSqlDouble(string queryString, out double value)
        {
            var retFlag = true;
            double setFlag = 0;

            var sqlSelect = queryString;
            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        // setFlag keeps 0 if ExecuteScalar or the conversion throws, and it is
                        // copied to value after the try.
                        setFlag = Convert.ToDouble(sqlCommand.ExecuteScalar());
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                retFlag = false;
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                retFlag = false;
            }
            value = setFlag;
            return retFlag;
        }

        /// <summary>
        /// Takes a whole query and returns its first scalar as an int, with a success flag. No rows
        /// gives 0 and true, and a NULL scalar gives 0 and false after an error message.
        /// </summary>
        public bool GetSqlInteger(string queryString, out int value)
        {
            var retFlag = true;
            var setFlag = 0;

            var sqlSelect = queryString;
            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        // A fractional scalar is rounded by Convert.ToInt32 to the nearest
                        // integer, with halves going to the even neighbour. For example 3.7
                        // becomes 4 and 2.5 becomes 2. A value beyond the int range throws and is
                        // reported.
                        setFlag = Convert.ToInt32(sqlCommand.ExecuteScalar());
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                retFlag = false;
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                retFlag = false;
            }
            value = setFlag;
            return retFlag;
        }

        /// <summary>
        /// Reads the first column of a caller-written query as text. The last row wins, and NULL
        /// becomes an empty string. With showMessage false, errors are not shown but the method
        /// still returns false.
        /// </summary>
        public bool GetSqlString(string sqlSelect, out string value, bool showMessage = true)
        {
            value = string.Empty;
            // Returns before any connection is tried, so an unset connection string gives false
            // with no message.
            if (string.IsNullOrEmpty(SqlConnectString))
                return false;

            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        using (Microsoft.Data.SqlClient.SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            try
                            {
                                // Each row overwrites value, so with several rows only the last
                                // row's first column is returned.
                                while (reader.Read())
                                {
                                    string setFlag = reader[0].ToString();
                                    value = setFlag;
                                }
                            }
                            finally
                            {
                                reader?.Dispose();
                            }
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                if (showMessage) ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Collects the first column of every row, in the order the query returns them, into
        /// stringList and returns how many were collected. NULL columns become empty strings.
        /// </summary>
        public int GetSqlStringList(string queryString, out List<string> stringList, bool showMessage = true)
        {
            var tempList = new List<string>();

            var sqlSelect = queryString;
            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        using (Microsoft.Data.SqlClient.SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var setFlag = reader[0].ToString();   //  The first item in a row.
                                tempList.Add(setFlag);
                            }
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
            }
            catch (Exception ex)
            {
                // The message includes the query text so the failing statement can be identified.
                var errMessage = ex.Message + " " + queryString + " ";
                // With showMessage false the error goes to the console and is rethrown, so such
                // callers must catch it themselves and stringList is never assigned. With
                // showMessage true the list is emptied and 0 is returned.
                if (showMessage) ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, errMessage);
                else { Console.WriteLine(errMessage); throw; }
                // Rows read before the failure are discarded, so a reported error always yields an
                // empty list. After a ThreadAbortException the rows already read are returned.
                tempList.Clear();
            }
            stringList = tempList;
            return tempList.Count;
        }

        /// <summary>
        /// Runs any statement that returns no result set. Success does not depend on how many rows
        /// were affected, so an UPDATE that matches nothing still returns true.
        /// </summary>
        public bool MyExecuteNonQuery(string sqlSelect)
        {
            var retFlag = true;
            try
            {
                using var sqlconnection = new SqlConnection(SqlConnectString);
                using var sqlCommand = new SqlCommand(sqlSelect, sqlconnection);
                sqlconnection.Open();
                int count = sqlCommand.ExecuteNonQuery();
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                retFlag = false;
            }
            catch (Exception ex)
            {
                // On failure the message is kept in ErrorMessage, shown to the user, and the
                // failing statement is written to the log.
                ErrorMessage = ex.Message;
                ErrorCatch.ShowErrorMessage(@"Messages_ExecuteScalarDatabase", @"Messages_ExecuteScalarDatabase", ex.Message);
                LogFile.Write(sqlSelect);
                retFlag = false;
            }
            return retFlag;
        }

        public bool RunProcedure(string setProcedure, string setParameters = "")
        {
            // The command type stays Text, so this is an EXECUTE statement rather than a procedure
            // call with SqlParameters.
            var sqlSelect = "Execute " + setProcedure + " " + setParameters;
            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        int count = sqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                LogFile.Write(sqlSelect);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Turns the condition forms also accepted by the count helpers into one DELETE, runs it
        /// through MyExecuteNonQuery and returns that result.
        /// </summary>
        public bool DeleteFromDatabase(string tableName, string @where = "")
        {
            string sqlSelect;
            if (string.IsNullOrEmpty(@where))
            {
                // An empty @where deletes every row of tableName.
                sqlSelect = @"DELETE FROM " + tableName;
            }
            else if (@where.TrimStart().StartsWith("delete", StringComparison.OrdinalIgnoreCase))
            {
                // A whole DELETE statement runs as given, and tableName is not used.
                sqlSelect = @where;
            }
            else if (@where.TrimStart().StartsWith("select", StringComparison.OrdinalIgnoreCase))
            {
                // A SELECT handed in as the condition: its WHERE names the rows to delete from this table.
                var condition = WhereCondition(@where);
                // "SELECT * FROM X WHERE Id = 3" with tableName T becomes "DELETE FROM T WHERE Id
                // = 3". The table named in the SELECT is ignored. A SELECT with no WHERE gives a
                // null condition, and the result is a DELETE of every row in tableName.
                sqlSelect = @"DELETE FROM " + tableName + (condition != null ? " WHERE " + condition : string.Empty);
            }
            else if (@where.TrimStart().StartsWith("where ", StringComparison.OrdinalIgnoreCase))
            {
                // "where Id = 3" becomes "DELETE FROM T where Id = 3". Leading spaces are removed
                // first.
                sqlSelect = @"DELETE FROM " + tableName + " " + @where.TrimStart();
            }
            else
            {
                // A bare condition gets WHERE added in front, for example "Id = 3" becomes "DELETE
                // FROM T WHERE Id = 3".
                sqlSelect = @"DELETE FROM " + tableName + " WHERE " + @where;
            }
            return MyExecuteNonQuery(sqlSelect);
        }

        /// <summary>The condition of a WHERE handed in with its WHERE or inside a whole SELECT; null when there is no WHERE to take it from.</summary>
        private static string WhereCondition(string where)
        {
            // The optional group lazily skips "select ..." up to the first whitespace-separated
            // WHERE, and the capture takes everything after it. "SELECT a FROM T WHERE b IN
            // (SELECT c FROM U WHERE d = 1);" gives "b IN (SELECT c FROM U WHERE d = 1)".
            // Singleline lets the match cross line breaks.
            var condition = System.Text.RegularExpressions.Regex.Match(where, @"^\s*(?:select\s.*?\s)?where\s(.*)$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            // The captured text is trimmed and its trailing semicolons removed. A bare condition
            // such as "x = 1" does not match and yields null, which callers treat as having no
            // WHERE to extract.
            return condition.Success ? condition.Groups[1].Value.Trim().TrimEnd(';') : null;
        }

        /// <summary>
        /// Copies setItemFrom to setItemTo through the stored procedure named in setCopyScript,
        /// after deciding the copy type and, for some types, asking before an overwrite. Returns
        /// false when a check fails, the user declines or the procedure throws.
        /// </summary>
        public bool DatabaseCopy(string setDatabaseTable, string setLibraryTable, string setCopyScript, string setTableKey1, string setItemFrom, string setItemTo, int setCopyType)
        {
            // The converted forms are used only inside the text conditions below. The procedure
            // itself receives the raw item names as parameters.
            var setCopyFrom = StringFunctions.ConvertToDoubleQuotes(setItemFrom);
            var setCopyTo = StringFunctions.ConvertToDoubleQuotes(setItemTo);
            var dateTimeNow = DateTime.Now;

            // The checks run through a fresh instance, which builds its own connection string. The
            // procedure below uses this instance's SqlConnectString.
            var tableControl = new Table();

            // For type 0, the source row's InLibraryFlag is read first. A failed read stops the
            // copy, and a true flag switches the copy to type 1.
            if (setCopyType == 0)
            {
                string sqlSelect = setTableKey1 + @" = " + setCopyFrom;
                if (!tableControl.GetInLibraryFlag(setDatabaseTable, sqlSelect, out var flag))
                    return false;

                if (flag) setCopyType = 1;
            }

            // Only types 0 and 2 check whether the destination already exists and ask before
            // overwriting. Type 1, whether passed in or switched to above, skips the prompt.
            if (setCopyType == 0 || setCopyType == 2)
            {
                string sqlSelect = setTableKey1 + @" = " + setCopyTo;
                if (tableControl.GetSqlCount(setDatabaseTable, sqlSelect) > 0)
                {
                    // Answering No cancels the copy before the procedure runs.
                    if (!ErrorCatch.ShowMessageBoxYesNo(@"This item (" + setCopyTo + @") will be overwritten if you continue?", string.Empty, MessageBoxDefaultButton.Button1))
                        return false;
                }
            }

            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(setCopyScript, sqlconnection))
                    {
                        // setCopyScript is run as a procedure name. The current time is sent as
                        // @DateModified and the final copy type as @CopyType.
                        sqlCommand.CommandType = CommandType.StoredProcedure;
                        sqlCommand.Parameters.Add("@CopyFrom", SqlDbType.NVarChar).Value = setItemFrom;
                        sqlCommand.Parameters.Add("@CopyTo", SqlDbType.NVarChar).Value = setItemTo;
                        sqlCommand.Parameters.Add("@DateModified", SqlDbType.DateTime).Value = dateTimeNow;
                        sqlCommand.Parameters.Add("@CopyType", SqlDbType.SmallInt).Value = setCopyType;
                        sqlconnection.Open();
                        var count = sqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(@"DatabaseCopy", @"DatabaseCopy", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Renames a key value in one table with a single UPDATE. Returns false when any name is
        /// empty, the library flag read fails, or the update throws.
        /// </summary>
        public bool DatabaseRename(string setTable, string setTableKey1, string setItemFrom, string setItemTo, bool setHasLibrary)
        {
            if (string.IsNullOrEmpty(setTable) || string.IsNullOrEmpty(setTableKey1) || string.IsNullOrEmpty(setItemFrom) ||
                string.IsNullOrEmpty(setItemTo)) return false;

            // For tables with a library, a failed InLibraryFlag read stops the rename before any
            // update runs.
            if (setHasLibrary)
            {
                string sqlSelect = setTableKey1 + @" = " + StringFunctions.ConvertToDoubleQuotes(setItemFrom);
                if (!GetInLibraryFlag(setTable, sqlSelect, out var flag))
                    return false;
            }

            string setFrom = StringFunctions.ConvertToDoubleQuotes(setItemFrom);
            string setTo = StringFunctions.ConvertToDoubleQuotes(setItemTo);
            DateTime currentDateTime = DateTime.Now;

            // For example ("T", "Code", "A1", "B1") builds "UPDATE T SET Code = <B1> WHERE Code =
            // <A1>", with both values in the form StringFunctions.ConvertToDoubleQuotes returns.
            // Every row holding the old value is changed.
            var sqlSelect2 = "UPDATE " + setTable + " SET " + setTableKey1 + " = " + setTo + " WHERE " + setTableKey1 + " = " + setFrom;

            try
            {
                using var sqlconnection = new SqlConnection(SqlConnectString);
                using var sqlCommand = new SqlCommand(sqlSelect2, sqlconnection);

                // The current time is supplied as @DateModified for use by the statement.
                var parameter = new SqlParameter("@DateModified", currentDateTime);
                SqlParameter paramValue = sqlCommand.Parameters.Add(parameter);

                sqlconnection.Open();
                int count = sqlCommand.ExecuteNonQuery();
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                var errMessage = ex.Message + " " + sqlSelect2 + " ";
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, errMessage);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the connection string for all later calls on this instance.
        /// </summary>
        public void SetConnectString(string value)
        {
            SqlConnectString = value;
        }

        /// <summary>
        /// Deletes the rows that whereDelete selects, then runs sqlStore. whereDelete accepts any
        /// form DeleteFromDatabase does.
        /// </summary>
        public bool StoreData(string tableName, string whereDelete, string sqlStore)
        {
            // An empty whereDelete skips the delete. A failed delete stops before the store runs.
            // The two statements use separate connections and no transaction, so a failed store
            // leaves the delete already done.
            if (!string.IsNullOrEmpty(whereDelete))
            {
                if (!DeleteFromDatabase(tableName, whereDelete)) return false;
            }
            return MyExecuteNonQuery(sqlStore);
        }

        public bool StoreDataDate(string tableName, string whereDelete, string sqlStore, DateTime dateChanged)
        {
            if (!string.IsNullOrEmpty(whereDelete))
            {
                if (!DeleteFromDatabase(tableName, whereDelete)) return false;
            }

            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlStore, sqlconnection))
                    {
                        // The parameter is added whether or not sqlStore uses it.
                        var dateChangedParam = new SqlParameter("@DateModified", dateChanged);
                        SqlParameter paramValue = sqlCommand.Parameters.Add(dateChangedParam);

                        sqlconnection.Open();
                        int count = sqlCommand.ExecuteNonQuery();    //  MyExecuteNonQuery has error checking.
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                var errMessage = ex.Message + " " + sqlStore + " ";
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, errMessage);
                return false;
            }
            return true;
        }

        public bool StoreDataDatePassword(string tableName, string whereDelete, string sqlStore, DateTime dateChanged, string sqlPassword)
        {
            if (!string.IsNullOrEmpty(whereDelete))
            {
                if (!DeleteFromDatabase(tableName, whereDelete)) return false;
            }

            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlStore, sqlconnection))
                    {
                        var dateChangedParam = new SqlParameter("@DateModified", dateChanged);
                        sqlCommand.Parameters.Add(dateChangedParam);
                        // Both @DateModified and @Password must be the names sqlStore uses for
                        // these values.
                        var passwordParam = new SqlParameter("@Password", sqlPassword);
                        SqlParameter paramValue = sqlCommand.Parameters.Add(passwordParam);

                        sqlconnection.Open();
                        sqlCommand.ExecuteNonQuery();    //  MyExecuteNonQuery has error checking.
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                var errMessage = ex.Message + " " + sqlStore + " ";
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, errMessage);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills advTree with one node per row, ordered by column1Field. Optional second and third
        /// columns are shown as extra cells. The rows can be limited to one tableKey1 value and
        /// filtered by a prefix search.
        /// </summary>
        public void FillTreeAlpha(AdvTree advTree, string tableName, string tableKey1, string tableKey2, string column1Field, string column2Field, string column3Field, string tableValue1, string setSearch, bool setShowNotSpecified)
        {
            // A tree, a table and a first column are required. tableKey2 also needs tableKey1,
            // because the filter pairs them.
            if (advTree == null || string.IsNullOrEmpty(tableName) || string.IsNullOrEmpty(column1Field) ||
                (!string.IsNullOrEmpty(tableKey2) && string.IsNullOrEmpty(tableKey1)))
            {
                ErrorCatch.ShowMessageBox(@"The parameters do not match.", "Missing Setting Parameter", MessageBoxIcon.Asterisk);
                return;
            }

            var setValue = StringFunctions.ConvertToDoubleQuotes(tableValue1);
            // The % is appended before conversion, so the search matches values that start with
            // setSearch. For example "Do" matches "Door" and "Dome".
            var setSearchString = StringFunctions.ConvertToDoubleQuotes(setSearch + "%");
            // The tree is cleared before loading, so each call replaces the earlier contents.
            advTree.ExpandWidth = 3;
            advTree.Nodes.Clear();

            // The optional Not Specified entry comes first and gets empty cells for each extra
            // column, so its columns line up with the data rows.
            if (setShowNotSpecified)
            {
                string showNotSpecified = @"Not Specified";
                var notSpecified = new Node()
                {
                    Name = showNotSpecified,
                    Text = showNotSpecified
                };
                if(!string.IsNullOrEmpty(column2Field)) notSpecified.Cells.Add(new Cell(string.Empty));
                if (!string.IsNullOrEmpty(column3Field)) notSpecified.Cells.Add(new Cell(string.Empty));
                advTree.Nodes.Add(notSpecified);
            }

            var whereString = string.Empty;
            // With tableKey2, rows are limited to tableKey1 = tableValue1, and a search filters on
            // tableKey2. For example (Family, Name, "Doors", "A") gives "WHERE (Family = <Doors>)
            // AND (Name LIKE <A%>)".
            if (!string.IsNullOrEmpty(tableKey2))
            {
                if (string.IsNullOrEmpty(setSearch))
                {
                    whereString = @" WHERE (" + tableKey1 + @" = " + setValue + @")";
                }
                else
                {
                    whereString = @" WHERE (" + tableKey1 + @" = " + setValue + @") AND (" + tableKey2 + @" LIKE " + setSearchString + @")";
                }
            }
            else
            {
                // Without tableKey2, tableValue1 is not used. A search filters tableKey1 by
                // prefix, and no search loads every row.
                if (!string.IsNullOrEmpty(setSearch))
                {
                    whereString = @" WHERE (" + tableKey1 + @" LIKE " + setSearchString + @")";
                }
            }

            var column2String = string.Empty;
            if (!string.IsNullOrEmpty(column2Field))
            {
                column2String = @", " + column2Field;
            }

            var column3String = string.Empty;
            if (!string.IsNullOrEmpty(column3Field))
            {
                column3String = @", " + column3Field;
            }

            // The optional columns follow column1Field in the select list, which the reader below
            // depends on, since it reads columns by position.
            var sqlSelect = @"SELECT " + column1Field + column2String + column3String + @" FROM " + tableName + whereString + @" ORDER BY " + column1Field;

            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        using (Microsoft.Data.SqlClient.SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // By position: a bracketed name such as [Item Number] is not the name the result carries.
                                var transString = reader[0].ToString();

                                // Columns 2 and 3 are read only when their field was given. The
                                // other cells stay empty and are not added.
                                string column2Item = string.Empty;
                                if (!string.IsNullOrEmpty(column2Field)) column2Item = reader[1].ToString();

                                string column3Item = string.Empty;
                                if (!string.IsNullOrEmpty(column3Field)) column3Item = reader[2].ToString();

                                var newNode = new Node()
                                {
                                    Name = transString,
                                    Text = transString
                                };
                                if (!string.IsNullOrEmpty(column2Field)) newNode.Cells.Add(new Cell(column2Item));
                                if (!string.IsNullOrEmpty(column3Field)) newNode.Cells.Add(new Cell(column3Item));
                                advTree.Nodes.Add(newNode);
                            }
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }

        /// <summary>
        /// Finds which of two tables holds setItem and returns that table's name, or an empty
        /// string. Known database tables are checked by the InDatabaseOrLibrary stored procedure,
        /// and other pairs of tables are checked directly with counts.
        /// </summary>
        public string InDatabaseOrLibrary(string setTableDatabase, string setTableLibrary, string setTableField, string setItem, bool setShowError = true)
        {
            if (string.IsNullOrEmpty(setTableDatabase) || string.IsNullOrEmpty(setTableLibrary) || string.IsNullOrEmpty(setTableField))
                return string.Empty;
            if (string.IsNullOrEmpty(setItem)) return string.Empty;

            short setTableType1;
            string setCheckField = StringFunctions.ConvertToDoubleQuotes(setItem);
            OutputTableName = string.Empty;
            OutputTableType = 0;

            // Matching is exact and case-sensitive. Each listed name sends its own table type code
            // to the procedure. A name not listed takes the direct lookup below.
            if (string.CompareOrdinal(setTableDatabase, "OJ_Item") == 0)
            {
                setTableType1 = 5;
            }
            else if (string.CompareOrdinal(setTableDatabase, "CM_Company") == 0)
            {
                setTableType1 = 15;
            }
            else if (string.CompareOrdinal(setTableDatabase, "CM_Contact") == 0)
            {
                setTableType1 = 16;
            }
            else if (string.CompareOrdinal(setTableDatabase, "CM_Professional") == 0)
            {
                setTableType1 = 17;
            }
            else if (string.CompareOrdinal(setTableDatabase, "JM_Design") == 0)
            {
                setTableType1 = 6;
            }
            else if (string.CompareOrdinal(setTableDatabase, "OJ_Formula" ) == 0)
            {
                setTableType1 = 8;
            }
            else if (string.CompareOrdinal(setTableDatabase, "Units" ) == 0)
            {
                setTableType1 = 18;
            }
            else if (string.CompareOrdinal(setTableDatabase, "Glazing" ) == 0)
            {
                setTableType1 = 14;
            }
            else if (string.CompareOrdinal(setTableDatabase, "File" ) == 0)
            {
                setTableType1 = 22;
            }
            else if (string.CompareOrdinal(setTableDatabase, "Schedule" ) == 0)
            {
                setTableType1 = 25;
            }
            else if (string.CompareOrdinal(setTableDatabase, "Submittal" ) == 0)
            {
                setTableType1 = 26;
            }
            else if (string.CompareOrdinal(setTableDatabase, "Profile" ) == 0)
            {
                setTableType1 = 31;
            }
            else
            {
                // Any other pair of tables: the item is looked up in them directly.
                int inTable = InDatabaseOrLibraryInt(setTableDatabase, setTableLibrary, setTableField, setItem);
                // The direct lookup returns 1 for the database table and 2 for the library table.
                // OutputTableName and OutputTableType keep their reset values on this path.
                return inTable == 1 ? setTableDatabase : inTable == 2 ? setTableLibrary : string.Empty;
            }

            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(@"InDatabaseOrLibrary", sqlconnection))
                    {
                        sqlCommand.CommandType = CommandType.StoredProcedure;

                        // The raw item, not the quoted form, goes to the procedure as @CheckField.
                        sqlCommand.Parameters.Add(@"@TableType", SqlDbType.SmallInt).Value = (short) setTableType1;
                        sqlCommand.Parameters.Add(@"@CheckField", SqlDbType.NVarChar).Value = setItem;

                        // The procedure returns the name of the table where it found the item
                        // through @TableField, which is declared with a length of 30.
                        SqlParameter setTableField1 = sqlCommand.Parameters.Add(@"@TableField", SqlDbType.NVarChar, 30);
                        setTableField1.Direction = ParameterDirection.Output;
                        // @TableType carries the table type in and the found table type out (0 when not found).
                        SqlParameter setTableType = sqlCommand.Parameters[@"@TableType"];
                        setTableType.Direction = ParameterDirection.InputOutput;
                        sqlconnection.Open();
                        int count = sqlCommand.ExecuteNonQuery();

                        // A NULL output becomes an empty name. A NULL type makes Convert.ToInt16
                        // throw, which the catch reports before returning empty.
                        OutputTableName = Convert.ToString(setTableField1.Value);
                        OutputTableType = Convert.ToInt16(setTableType.Value);
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                return string.Empty;
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(@"InDatabaseOrLibrary", @"InDatabaseOrLibrary", ex.Message);
                return string.Empty;
            }

            // A type of 0 means the item was found in neither table. The message is shown when
            // setShowError is true and logged otherwise, and the method still returns
            // OutputTableName.
            if (OutputTableType == 0)
            {
                string message = @"This item (" + setItem + @") not found in " + setTableDatabase + @" or " +
                                 setTableLibrary;
                if (setShowError) ErrorCatch.ShowErrorMessage("InDatabaseOrLibrary", "InDatabaseOrLibrary", message);
                else LogFile.Write(message);
            }

            return OutputTableName;
        }

        /// <summary>
        /// Returns 1 when setItem exists in the database table and its InLibraryFlag is false, 2
        /// when it exists in the library table, and 0 otherwise or when any argument is empty.
        /// </summary>
        public int InDatabaseOrLibraryInt(string setTableDatabase, string setTableLibrary, string setTableField, string setItem)
        {
            if (string.IsNullOrEmpty(setTableDatabase) || string.IsNullOrEmpty(setTableLibrary) ||
                string.IsNullOrEmpty(setTableField)) return 0;
            if (string.IsNullOrEmpty(setItem)) return 0;

            string setCheckField = StringFunctions.ConvertToDoubleQuotes(setItem);

            // For example ("Items", "ItemsLib", "Code", "A1") checks "Code = <A1>" in both tables.
            string sqlSelect = setTableField + @" = " + setCheckField;
            if ((GetSqlCount(setTableDatabase, sqlSelect) > 0))
            {
                // A true flag or a failed flag read does not return 1, and the lookup goes on to
                // the library table.
                if (GetInLibraryFlag(setTableDatabase, sqlSelect, out bool flag))
                {
                    if (!flag) return 1;
                }
            }

            // The library table is checked whenever the database check did not return 1, even if
            // the item exists in the database table.
            if (GetSqlCount(setTableLibrary, sqlSelect) > 0)
                return 2;
            return 0;
        }

        /// <summary>
        /// Reads InLibraryFlag for the rows setWhere selects. The return value reports whether the
        /// query ran, and the out value holds the flag. No matching row gives true with a false
        /// flag.
        /// </summary>
        public bool GetInLibraryFlag(string setTableName, string setWhere, out bool valueInLibraryFlag)
        {
            valueInLibraryFlag = false;
            // An empty table name or condition returns false without querying, with the flag left
            // false.
            if (string.IsNullOrEmpty(setTableName)) return false;
            if (string.IsNullOrEmpty(setWhere)) return false;

            // As in DeleteFromDatabase, a condition handed in with its WHERE or inside a whole SELECT is taken from after the WHERE.
            var sqlSelect = @"SELECT InLibraryFlag FROM " + setTableName + @" WHERE " + (WhereCondition(setWhere) ?? setWhere);
            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlconnection))
                    {
                        sqlconnection.Open();
                        using (Microsoft.Data.SqlClient.SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            // With several matching rows, each one overwrites the flag, so the
                            // last row read decides it.
                            while (reader.Read())
                            {
                                // A NULL InLibraryFlag (DBNull) makes Convert.ToBoolean throw
                                // InvalidCastException, which is reported and returns false.
                                valueInLibraryFlag = Convert.ToBoolean(reader[0]);
                            }
                        }
                    }
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                LogFile.Write("System.Threading.ThreadAbortException " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(@"GetInLibraryFlag", @"GetInLibraryFlag", ex.Message);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// One search hit. Family is filled only when the search asked for it, and each column
        /// field is filled only when that column was searched, otherwise it stays empty.
        /// </summary>
        public struct SearchResults
        {
            public SearchResults(string setFamily, string setColumn1, string setColumn2, string setColumn3)
            {
                // Assigning the default value first makes the struct fully assigned before the
                // property setters run, as the language requires for setting auto-properties
                // inside a struct constructor.
                this = new SearchResults();
                Family = setFamily;
                Column1 = setColumn1;
                Column2 = setColumn2;
                Column3 = setColumn3;
            }

            public string Family { get; set; }
            public string Column1 { get; set; }
            public string Column2 { get; set; }
            public string Column3 { get; set; }
        }

        /// <summary>
        /// Searches up to three columns of setTableName for values starting with setQuery and
        /// stores the hits in mySearchResults. Returns false only when setColumn1 is missing, and
        /// otherwise returns true even if the query fails.
        /// </summary>
        public bool FillSearchResults(string setTableName, bool setGetFamily, string setColumn1, string setColumn2, string setColumn3, string setQuery)
        {
            // The list is cleared before validation, so a rejected call still leaves it empty.
            mySearchResults.Clear();
            short setMaxLevel;
            
            string selectString;
            string tempQuery = StringFunctions.ConvertToDoubleQuotes(setQuery + "%");   //  Handles apostrophes that should be doubled.

            // A missing first column is reported through ErrorMessage only, with no message shown.
            if (string.IsNullOrEmpty(setColumn1))
            {
                ErrorMessage = "SearchArray requires at least one setColumn.";
                return false;
            }

            // Search depth follows the columns given, and an empty setColumn2 means setColumn3 is
            // ignored. Any column may match: for (Code, Name, "AB") the filter is "(Code like
            // <AB%>) OR (Name like <AB%>)", ordered by Code. setGetFamily adds DISTINCT.
            if (string.IsNullOrEmpty(setColumn2))
            {
                setMaxLevel = 1;
                if (setGetFamily)
                {
                    selectString = @"SELECT DISTINCT " + setColumn1 + " FROM " + setTableName +
                                   " WHERE (" + setColumn1 + " like " + tempQuery + ")  ORDER BY " + setColumn1;
                }
                else
                {
                    selectString = @"SELECT " + setColumn1 + " FROM " + setTableName +
                                   " WHERE (" + setColumn1 + " like " + tempQuery + ")  ORDER BY " + setColumn1;
                    
                }
            }
            else if (string.IsNullOrEmpty(setColumn3))
            {
                setMaxLevel = 2;
                if (setGetFamily)
                {
                    selectString = @"SELECT DISTINCT " + setColumn1 + ", " + setColumn2 + " FROM " + setTableName +
                                   " WHERE (" + setColumn1 + " like " + tempQuery + ") OR (" + setColumn2 + " like " + tempQuery + ")  ORDER BY " + setColumn1;
                }
                else
                {
                    selectString = @"SELECT " + setColumn1 + ", " + setColumn2 + " FROM " + setTableName +
                                   " WHERE (" + setColumn1 + " like " + tempQuery + ") OR (" + setColumn2 + " like " + tempQuery + ")  ORDER BY " + setColumn1;
                }
            }
            else
            {
                setMaxLevel = 3;
                if (setGetFamily)
                {
                    selectString = @"SELECT DISTINCT " + setColumn1 + ", " + setColumn2 + ", " + setColumn3 + " FROM " + setTableName +
                                   " WHERE (" + setColumn1 + " like " + tempQuery + ") OR (" + setColumn2 + " like " + tempQuery + ") OR (" + setColumn3 + " like " + tempQuery + ")  ORDER BY " + setColumn1;
                }
                else
                {
                    selectString = @"SELECT " + setColumn1 + ", " + setColumn2 + ", " + setColumn3 + " FROM " + setTableName +
                                   " WHERE (" + setColumn1 + " like " + tempQuery + ") OR (" + setColumn2 + " like " + tempQuery + ") OR (" + setColumn3 + " like " + tempQuery + ")  ORDER BY " + setColumn1;
                }
            }

            try
            {
                using (var sqlconnection = new SqlConnection(SqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(selectString, sqlconnection))
                    {
                        sqlconnection.Open();
                        string itemFamily = "";
                        string itemColumn1 = "";
                        string itemColumn2 = "";
                        string itemColumn3 = "";
                        using (Microsoft.Data.SqlClient.SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // The reader looks up Family by name, so with setGetFamily one of
                                // the selected columns must be named Family. Otherwise the lookup
                                // throws on the first row and the catch reports it.
                                if (setGetFamily) itemFamily = reader["Family"].ToString();
                                // Columns are read by the names passed in, so each setColumn must
                                // be the name the result carries. FillTreeAlpha reads by position
                                // because a bracketed name such as [Item Number] is not that name.
                                itemColumn1 = reader[setColumn1].ToString();
                                if (setMaxLevel >= 2) {itemColumn2 = reader[setColumn2].ToString();}
                                if (setMaxLevel >= 3) { itemColumn3 = reader[setColumn3].ToString(); }
                                // Fields not read for this search depth keep the empty values set
                                // before the loop, so every result has all four fields set.
                                mySearchResults.Add(new SearchResults(itemFamily, itemColumn1, itemColumn2, itemColumn3));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(@"FillArray", @"FillArray", ex.Message);
            }
            // Rows added before a failure stay in mySearchResults. Callers see a failure only
            // through the message, which is shown under the name FillArray.
            return true;
        }

    }
}
