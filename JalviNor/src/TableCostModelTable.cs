/*
 * Reads, saves, deletes, copies, renames and lists table-definition records in a SQL Server
 * database, using a connection string built once in the constructor from Constants.CMDatabaseFile.
 * The public properties hold one record: GetData fills them from a row, and StoreData writes them
 * back as an INSERT or an UPDATE depending on whether the name is already stored. Lookups by name
 * first ask Table.InDatabaseOrLibrary for the table to query, and an empty answer ends the lookup
 * early. Every method opens its own connection for one command and reports failures through
 * ErrorCatch.ShowErrorMessage instead of throwing. Copy and RenameItem hand the work to stored
 * procedures, and FillTreeAlpha loads matching names into an AdvTree.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Microsoft.Data.SqlClient;
using System.Globalization;

namespace JalviNor
{
#nullable disable

    public class TableCostModelTable
    {
        /// <summary>
        /// Built once per instance and shared by every method; each method opens and disposes its
        /// own connection with it.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        public TableCostModelTable()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Constants.CMDatabaseFile);
        }

        /// <summary>
        /// Holds the requested name after GetData and is the key StoreData uses to find the
        /// existing row.
        /// </summary>
        public string TableName { get; set; }
        public string RowLabel { get; set; }
        public string ColumnLabel { get; set; }
        public string Column0Title { get; set; }
        /// <summary>
        /// StoreData writes this and LockValues as int 1 or 0; GetData reads them back with
        /// Convert.ToBoolean.
        /// </summary>
        public bool IsRegression { get; set; }
        public bool LockValues { get; set; }
        public string Note { get; set; }
        public DateTime DateChanged { get; set; }
        /// <summary>
        /// StoreData writes this as 1 or 0, but GetData does not set it, so it keeps whatever value
        /// the caller gave it.
        /// </summary>
        public bool InLibraryFlag { get; set; }

        /// <summary>
        /// Returns false when the name cannot be resolved to a table or the read throws. It returns
        /// true even when no row matches, and then the properties keep their earlier values.
        /// </summary>
        public bool GetData(string setTableName)
        {
            var myTable = new Table();
            var useTableName = myTable.InDatabaseOrLibrary(Constants.TableTables, Constants.TableTablesLibrary, Constants.FieldTableName, setTableName, true);
            if (string.IsNullOrEmpty(useTableName))
            { return false; }

            // The name is matched with LIKE, so any % or _ in it acts as a wildcard rather than a
            // literal character.
            string commandText = "SELECT * FROM [" + useTableName + "] WHERE [" + Constants.FieldTableName + "] LIKE @TableName;";
            try
            {
                using (SqlConnection sqlConnection1 = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(commandText, sqlConnection1))
                    {
                        cmd.Parameters.Add("@TableName", SqlDbType.NVarChar).Value = ParameterValue(setTableName);
                        sqlConnection1.Open();
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            // If several rows match the pattern, the loop overwrites the
                            // properties each time and the last row wins.
                            while (reader.Read())
                            {
                                // Stores the name the caller asked for, not the name as spelled in
                                // the row, which can differ when the LIKE pattern matched more
                                // loosely.
                                TableName = setTableName;
                                RowLabel = Convert.ToString(reader[Constants.TableTablesLabel]);
                                ColumnLabel = Convert.ToString(reader[Constants.FieldColLabel]);
                                Column0Title = Convert.ToString(reader[Constants.FieldCol0Title]);
                                // Convert.ToBoolean and Convert.ToDateTime throw on DBNull, so a
                                // NULL in the regression, lock or date column sends control to the
                                // catch and the method returns false; Convert.ToString turns
                                // DBNull into an empty string instead.
                                IsRegression = Convert.ToBoolean(reader[Constants.TableTablesRegress]);
                                LockValues = Convert.ToBoolean(reader[Constants.TableTablesLock]);
                                Note = Convert.ToString(reader[Constants.FieldNote]);
                                DateChanged = Convert.ToDateTime(reader[Constants.FieldDateChanged]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableCostModelTable", "Reading table", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chooses INSERT or UPDATE by counting rows with this name in the main table only, then
        /// writes every property plus the current time. Success means only that no exception
        /// occurred.
        /// </summary>
        public bool StoreData()
        {
            var myTable = new Table();
            // The quoted form is used only inside the condition string handed to GetSqlCount; the
            // command itself receives the raw name as a parameter.
            var searchItem = StringFunctions.ConvertToDoubleQuotes(TableName);
            // Local time at the moment of saving becomes the row's changed date.
            var dateEntered = DateTime.Now;
            int isRegression = IsRegression ? 1 : 0;
            int locked = LockValues ? 1 : 0;
            int inLibraryFlag = InLibraryFlag ? 1 : 0;

            bool addData = true;
            var deleteCommand = Constants.FieldTableName + " = " + searchItem;
            // Example: a name already present gives a count of 1, so addData becomes false and the
            // UPDATE text is built.
            if (myTable.GetSqlCount(Constants.TableTables, deleteCommand) > 0) { addData = false; }

            string selectCommandText;
            if (addData)
            {
                selectCommandText = "INSERT INTO dbo.[" + Constants.TableTables + "] ([" + Constants.FieldTableName + "], [" + Constants.TableTablesLabel + "], " +
                "[" + Constants.FieldColLabel + "], [" + Constants.FieldCol0Title + "], [" + Constants.TableTablesRegress + "], [" + Constants.TableTablesLock + "], " +
                "[" + Constants.FieldNote + "], [" + Constants.FieldDateChanged + "], [" + Constants.TableTablesInLibrary + "]) " +
                "VALUES (" + "@TableName, @RowLabel, @ColumnLabel, @Column0Title, @IsRegression, @LockValues, @Note, @" + Constants.FieldDateChanged + ", @InLibrary)";
            }
            else
            {
                // The WHERE clause matches with LIKE on the same parameter it assigns, so the name
                // column is rewritten with its own value and wildcards in the name can update more
                // than one row.
                selectCommandText = "UPDATE dbo.[" + Constants.TableTables + "] SET [" + Constants.FieldTableName + "] = @TableName, [" + Constants.TableTablesLabel + "] = @RowLabel, " +
                    "[" + Constants.FieldColLabel + "] = @ColumnLabel, [" + Constants.FieldCol0Title + "] = @Column0Title, [" + Constants.TableTablesRegress + "] = @IsRegression, " +
                    "[" + Constants.TableTablesLock + "] = @LockValues, [" + Constants.FieldNote + "] = @Note, [" + Constants.FieldDateChanged + "] = @" + Constants.FieldDateChanged +
                    ", [" + Constants.TableTablesInLibrary + "] = @InLibrary WHERE [" + Constants.FieldTableName + "] LIKE @TableName;";
            }
            string commandText = selectCommandText;
            try
            {
                using (SqlConnection sqlConnection1 = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(commandText, sqlConnection1))
                    {
                        cmd.Parameters.Add("@TableName", SqlDbType.NVarChar).Value = ParameterValue(TableName);
                        cmd.Parameters.Add("@RowLabel", SqlDbType.NVarChar).Value = ParameterValue(RowLabel);
                        cmd.Parameters.Add("@ColumnLabel", SqlDbType.NVarChar).Value = ParameterValue(ColumnLabel);
                        cmd.Parameters.Add("@Column0Title", SqlDbType.NVarChar).Value = ParameterValue(Column0Title);
                        cmd.Parameters.Add("@IsRegression", SqlDbType.Int).Value = isRegression;
                        cmd.Parameters.Add("@LockValues", SqlDbType.Int).Value = locked;
                        cmd.Parameters.Add("@Note", SqlDbType.NVarChar).Value = ParameterValue(Note);
                        cmd.Parameters.Add("@InLibrary", SqlDbType.Int).Value = inLibraryFlag;
                        // No SqlDbType is given, so the type is inferred from the DateTime value;
                        // the parameter name is built from Constants.FieldDateChanged to match the
                        // placeholder used in both command texts.
                        SqlParameter dateEnteredParam = new SqlParameter("@" + Constants.FieldDateChanged, dateEntered);
                        var q = cmd.Parameters.Add(dateEnteredParam);
                        sqlConnection1.Open();
                        int recordsAffected = cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableCostModelTable", "Saving table", ex.Message);
                return false;
            }
            return true;
        } // end StoreData

        /// <summary>
        /// With setShowConfirm true the user must agree before anything is deleted, and answering
        /// no returns false with the database untouched. Passing false skips both prompts and
        /// deletes at once.
        /// </summary>
        public bool DeleteItem(string setItem, bool setShowConfirm = true)
        {
            var success = true;

            if (setShowConfirm)
            {
                var allModels = new TableCostModelDetail();
                // Only the Count of the result is used, to decide which warning to show.
                var models = allModels.DoesTableExistInOtherModels(setItem);

                if (models.Count > 0)
                {
                    // Example: a table used by 2 cost models produces "X exists in 2 cost
                    // model(s). Do you want to delete it anyway?".
                    if (!ErrorCatch.ShowMessageBoxYesNo(string.Format("{0} exists in {1} cost model(s). Do you want to delete it anyway?", setItem, models.Count),
                        "Warning", MessageBoxDefaultButton.Button1))
                    { return false; }
                }
                else
                {
                    if (!ErrorCatch.ShowMessageBoxYesNo("Are you sure you want to delete " + setItem + "?",
                "Warning", MessageBoxDefaultButton.Button1))
                    { return false; }
                }
            }
            // Deletes from the main table only, and LIKE matching means wildcard characters in the
            // name can remove several rows.
            var commandText = "DELETE FROM [" + Constants.TableTables + "] WHERE [" + Constants.FieldTableName + "] LIKE @TableName;";

            try
            {
                using (SqlConnection sqlConnection1 = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(commandText, sqlConnection1))
                    {
                        cmd.Parameters.Add("@TableName", SqlDbType.NVarChar).Value = ParameterValue(setItem);
                        sqlConnection1.Open();
                        var recordsAffected = cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableCostModelTable", "Deleting table", ex.Message);
                success = false;
            }
            return success;
        } // end DeleteItem

        /// <summary>
        /// setCopyType is passed to the CopyMyTable procedure, possibly after being changed here. A
        /// type 0 copy whose source row has its in-library flag set is switched to type 1. Types 0
        /// and 2 ask the user before an existing destination is overwritten, while type 1 skips
        /// that prompt.
        /// </summary>
        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType)
        {
            var copyFrom = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            var copyTo = StringFunctions.ConvertToDoubleQuotes(setCopyTo);
            var dateTimePicker = DateTime.Now;

            var table = new Table();
            if (setCopyType == 0)
            {
                var searchCommand = Constants.FieldTableName + " = " + copyFrom;
                // Returns false when the flag cannot be read, so the copy is abandoned before the
                // database is changed.
                if (!table.GetInLibraryFlag(Constants.TableTables, searchCommand, out bool inLibrary))
                { return false; }
                if (inLibrary)
                {
                    // Because type 1 is not checked in the next block, a source that is in the
                    // library never triggers the overwrite prompt.
                    setCopyType = 1;
                }
            }

            if ((setCopyType == 0) || (setCopyType == 2))
            {
                var searchCommand = Constants.FieldTableName + " = " + copyTo;
                // The prompt appears only when the destination name already has a row; declining
                // returns false before the procedure runs.
                if (table.GetSqlCount(Constants.TableTables, searchCommand) > 0)
                {
                    if (!ErrorCatch.ShowMessageBoxYesNo("Do you want to delete the data in " + setCopyTo + "?", string.Empty, MessageBoxDefaultButton.Button1))
                    { return false; }
                }
            }

            try
            {
                using (SqlConnection sqlConnection1 = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand("CopyMyTable", sqlConnection1))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The procedure receives the unquoted names; the quoted forms above only
                        // build search conditions.
                        cmd.Parameters.Add("@" + Constants.FieldCopyFrom, SqlDbType.NVarChar).Value = setCopyFrom;
                        cmd.Parameters.Add("@" + Constants.FieldCopyTo, SqlDbType.NVarChar).Value = setCopyTo;
                        cmd.Parameters.Add("@" + Constants.FieldDateChanged, SqlDbType.DateTime).Value = dateTimePicker;
                        cmd.Parameters.Add("@" + Constants.FieldCopyType, SqlDbType.SmallInt).Value = setCopyType;
                        sqlConnection1.Open();
                        var recordsAffected = cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableCostModelTable", "Copying table", ex.Message);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Passes the old and new names to the RenameMyTable stored procedure. It returns false
        /// only if the call throws.
        /// </summary>
        public bool RenameItem(string setItemFrom, string setItemTo)
        {
            var success = true;
            try
            {
                using (SqlConnection sqlConnection1 = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand("RenameMyTable", sqlConnection1))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.Add("@ItemName", SqlDbType.NVarChar).Value = setItemFrom;
                        cmd.Parameters.Add("@NewItemName", SqlDbType.NVarChar).Value = setItemTo;
                        sqlConnection1.Open();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableCostModelTable", "Scanning rows", ex.Message);
                success = false;
            }
            return success;
        } // end RenameItem

        /// <summary>
        /// Returns every stored name that matches a LIKE pattern, so the caller supplies any
        /// wildcards, for example "Cost%". On an error the message is shown and the names collected
        /// before the failure are still returned.
        /// </summary>
        public List<string> FillArray(string setSearchText)
        {
            List<string> searchList = new List<string>();
            string commandText = "SELECT " + Constants.FieldTableName + " FROM " + Constants.TableTables + " WHERE " + Constants.FieldTableName +
                " LIKE @SearchText;";
            try
            {
                using (SqlConnection sqlConnection1 = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(commandText, sqlConnection1))
                    {
                        // A null search text becomes SQL NULL, and LIKE NULL matches no rows, so
                        // the list comes back empty.
                        cmd.Parameters.Add("@SearchText", SqlDbType.NVarChar).Value = ParameterValue(setSearchText);
                        sqlConnection1.Open();
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var data1 = reader[0].ToString();
                                searchList.Add(data1);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableCostModelTable", "Filling array", ex.Message);
            }
            return searchList;
        } // end FillArray


        /// <summary>
        /// Returns an empty string when the name cannot be resolved, when no row matches, when the
        /// column is NULL, or when the query fails. Convert.ToString gives an empty string for both
        /// a null scalar result and DBNull.
        /// </summary>
        public string GetColumn0Title(string setTableName)
        {
            var table = new Table();
            var useTableName = table.InDatabaseOrLibrary(Constants.TableTables, Constants.TableTablesLibrary, Constants.FieldTableName, setTableName, true);
            if (string.IsNullOrEmpty(useTableName))
            { return ""; }
            string searchCommand = "SELECT [" + Constants.FieldCol0Title + "] FROM [" + useTableName +
                "] WHERE [" + Constants.FieldTableName + "] LIKE @TableName;";
            string col0Title = "";
            try
            {
                using (SqlConnection sqlConnection1 = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(searchCommand, sqlConnection1))
                    {
                        cmd.Parameters.Add("@TableName", SqlDbType.NVarChar).Value = ParameterValue(setTableName);
                        sqlConnection1.Open();
                        // ExecuteScalar reads only the first column of the first row, so with
                        // several LIKE matches the first row returned decides the title.
                        col0Title = Convert.ToString(cmd.ExecuteScalar());
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableCostModelTable", "Reading column title", ex.Message);
            }
        return col0Title;
        } // end GetColumn0Title

        /// <summary>
        /// The return value reports only whether the name could be resolved to a table. A query
        /// error still returns true with setLockValues left false, so callers must not treat true
        /// as a successful read.
        /// </summary>
        public bool GetLockValues(string setTableName, out bool setLockValues)
        {
            var table = new Table();
            var useTableName = table.InDatabaseOrLibrary(Constants.TableTables, Constants.TableTablesLibrary, Constants.FieldTableName, setTableName, true);
            if (string.IsNullOrEmpty(useTableName))
            {
                setLockValues = false;
                return false;
            }

            string searchCommand = "SELECT [" + Constants.TableTablesLock + "] FROM [" + useTableName +
                "] WHERE [" + Constants.FieldTableName + "] LIKE @TableName;";
            // Set before the try so the out value is defined even when the query throws.
            setLockValues = false;
            try
            {
                using (SqlConnection sqlConnection1 = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(searchCommand, sqlConnection1))
                    {
                        cmd.Parameters.Add("@TableName", SqlDbType.NVarChar).Value = ParameterValue(setTableName);
                        sqlConnection1.Open();
                        var result = cmd.ExecuteScalar();
                        // No matching row gives null and a NULL column gives DBNull; both are
                        // treated as unlocked instead of letting Convert.ToBoolean throw.
                        setLockValues = result != null && result != DBNull.Value && Convert.ToBoolean(result);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableCostModelTable", "Reading lock values", ex.Message);
            }
            return true;
        } // end GetLockValues

        /// <summary>
        /// A SqlParameter whose Value is null counts as not supplied and makes the command fail, so
        /// null is mapped to DBNull.Value, which sends SQL NULL.
        /// </summary>
        private static object ParameterValue(string value)
        {
            return (object)value ?? DBNull.Value;
        }


        /// <summary>
        /// Clears the tree and then adds one node per matching name in ascending name order. On an
        /// error the nodes added before the failure stay in the tree.
        /// </summary>
        public void FillTreeAlpha(AdvTree advTree, int setDisplayType, string setSearchText, bool setHideInLibrary = false)
        {
            advTree.Nodes.Clear();
            var displayTable = Constants.TableTables;
            // displayType: 0 = alpha, 1 = library alpha
            if (setDisplayType == 1)
            {
                // Any display type other than 1 reads the main table.
                displayTable = Constants.TableTablesLibrary;
            }

            var selectString = string.Empty;
            // The filter combinations are: search text and hide gives LIKE plus InLibrary = 0;
            // hide alone gives only InLibrary = 0; neither gives every row.
            if (!string.IsNullOrEmpty(setSearchText))
            {
                var inLibraryString = string.Empty;
                if (setHideInLibrary)
                { inLibraryString = " AND [" + Constants.TableTablesInLibrary + "] = 0"; }
                selectString = " WHERE [" + Constants.FieldTableName + "] LIKE @SearchText " + inLibraryString;
            }
            else if (setHideInLibrary)
            { selectString = " WHERE [" + Constants.TableTablesInLibrary + "] = 0"; }

            var queryString = "SELECT * FROM [" + displayTable + "]" + selectString + " ORDER BY " + Constants.FieldTableName + " ASC;";
            try
            {
                using (SqlConnection sqlConnection1 = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(queryString, sqlConnection1))
                    {
                        if (!string.IsNullOrEmpty(setSearchText))
                        {
                            // Added only when the query text contains @SearchText, so the text
                            // here is never null or empty and needs no DBNull mapping.
                            cmd.Parameters.Add("@SearchText", SqlDbType.NVarChar).Value = setSearchText;
                        }
                        sqlConnection1.Open();
                        using (SqlDataReader reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var data = reader[Constants.FieldTableName].ToString();
                                Node node = new Node()
                                {
                                    // Be sure to set both the Name and the Text attribute.  This allows
                                    // us to match hold the text information for speedier and safer searching
                                    // as opposed to searching the visual text string.
                                    Name = data,
                                    Text = data
                                };
                                var q = advTree.Nodes.Add(node);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("TableCostModelTable", "Filling tree", ex.Message);
            }
        } // end FillTreeAlpha


    } // end class
}
