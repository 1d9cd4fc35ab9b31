/*
 * Reads, writes, copies, deletes and lists cost-model records in a SQL Server database that has a
 * main table, a library table and a split table, all named through Settings. Each method opens its
 * own SqlConnection from the connection string built in the constructor, so no connection is kept
 * between calls. GetData fills the public properties from one row and records TableName, which
 * GetSqlString reuses later; StoreData writes the properties back. The tree methods load item
 * names, descriptions or family groupings into a DevComponents AdvTree, and FillTreeFamily creates
 * the top-level nodes that FillTreeFamilySub later fills. Errors caught inside the methods' own
 * try blocks are shown through ErrorCatch and turned into a false or empty result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TableCostModel
    {
        public string ItemName { get; set; }
        public string Description { get; set; }
        public string Family { get; set; }
        public string ProcessCode { get; set; }
        public string Process { get; set; }
        public int Units { get; set; }
        public bool ShowAsTool { get; set; }
        public int LaborType { get; set; }
        public int LaborTimeType { get; set; }
        public int SetupType { get; set; }
        public string Formula { get; set; }
        public string Note  { get; set; }
        public DateTime DateChanged { get; set; }
        public bool SplitModel { get; set; }
        public bool InLibraryFlag { get; set; }
        /// <summary>
        /// Set by GetData and, while it is still empty, by GetSqlString. It keeps its value between
        /// calls, so it names the table of the last item looked up rather than of any item passed
        /// in later.
        /// </summary>
        public string TableName { get; private set; }

        /// <summary>
        /// Built once in the constructor and then used for every connection this instance opens.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>
        /// Shared helper for the count, delete, lookup and single-value queries. Copy creates its
        /// own local instance instead.
        /// </summary>
        private readonly Table table = new Table();

        public TableCostModel()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Settings.CrcDatabaseCode);
        }

        public bool GetData(string setItemName)
        {
            // InDatabaseOrLibrary picks the table, main or library, that holds this item. An empty
            // result means it is in neither, and the method returns false without changing any
            // property.
            TableName = table.InDatabaseOrLibrary(Settings.TableCostModel, Settings.TableCostModelLibrary,
                Settings.FieldItemName, setItemName);
            if (string.IsNullOrEmpty(TableName))
            {
                return false;
            }

            // The converted name goes straight after the equals sign in the query text, so the
            // query only parses if it forms a complete SQL literal.
            var convertedItemName = StringFunctions.ConvertToDoubleQuotes(setItemName);
            var sqlCommand = "SELECT "
                        + Settings.FieldItemName + ", "
                        + Settings.FieldDescription + ", "
                        + Settings.FieldFamily + ", "
                        + Settings.FieldProcessCode + ", "
                        + Settings.FieldProcess + ", "
                        + Settings.FieldUnits + ", "
                        + Settings.FieldShowAsTool + ", "
                        + Settings.FieldLaborType + ", "
                        + Settings.FieldLaborTimeType + ", "
                        + Settings.FieldSetupType + ", "
                        + Settings.FieldFormula + ", "
                        + Settings.FieldNote + ", "
                        + Settings.FieldDateChanged + ", "
                        + Settings.FieldSplitModel
                        + " FROM " + TableName
                        + " WHERE " + Settings.FieldItemName + " = " + convertedItemName + ";";
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var cmd = new SqlCommand(sqlCommand, conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            // Each row read overwrites the properties, so when several rows match,
                            // the last one wins. When no row matches, the properties keep their
                            // earlier values and the method still returns true. ItemName is taken
                            // from the argument, not from the selected column.
                            while (reader.Read())
                            {
                                ItemName = setItemName;
                                Description = reader[Settings.FieldDescription].ToString();
                                ProcessCode = reader[Settings.FieldProcessCode].ToString();
                                Family = reader[Settings.FieldFamily].ToString();
                                Process = reader[Settings.FieldProcess].ToString();
                                // Convert.ToInt16 throws OverflowException outside -32768..32767
                                // and InvalidCastException on DBNull. Either one lands in the
                                // catch below, and the properties already assigned in this pass
                                // keep their new values.
                                Units = Convert.ToInt16(reader[Settings.FieldUnits], CultureInfo.CurrentCulture);
                                ShowAsTool = Convert.ToBoolean(reader[Settings.FieldShowAsTool], CultureInfo.CurrentCulture);
                                LaborType = Convert.ToInt16(reader[Settings.FieldLaborType], CultureInfo.CurrentCulture);
                                LaborTimeType = Convert.ToInt16(reader[Settings.FieldLaborTimeType], CultureInfo.CurrentCulture);
                                SetupType = Convert.ToInt16(reader[Settings.FieldSetupType], CultureInfo.CurrentCulture);
                                Formula = reader[Settings.FieldFormula].ToString();
                                Note = reader[Settings.FieldNote].ToString();
                                // DateChanged is read here, but StoreData ignores it and stores
                                // the current time instead.
                                DateChanged = Convert.ToDateTime(reader[Settings.FieldDateChanged], CultureInfo.CurrentCulture);
                                SplitModel = Convert.ToBoolean(reader[Settings.FieldSplitModel], CultureInfo.CurrentCulture);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage(Settings.MessageErrorReadingData, Settings.MessageErrorReadingCostModel, e.Message);
                // False here may leave the object half-filled from the row that failed.
                return false;
            }

            return true;
        }


        /// <summary>
        /// Any value other than Settings.IsLibrary, including the default, reads the main table.
        /// </summary>
        public List<string> GetAll(int setIsDatabaseOrLibrary = Settings.IsDatabase)
        {
            var returnArray = new List<string>();

            var sqlCommand = "SELECT "
                        + Settings.FieldItemName + " FROM "
                        + Settings.TableCostModel 
                        + ";";
            if (setIsDatabaseOrLibrary == Settings.IsLibrary)
            {
                // Only the table name changes. The same item-name column is read from the library
                // table.
                sqlCommand = "SELECT "
                            + Settings.FieldItemName + " FROM "
                            + Settings.TableCostModelLibrary;
            }
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var cmd = new SqlCommand(sqlCommand, conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var itemName = reader[Settings.FieldItemName].ToString();
                                returnArray.Add(itemName);
                            }
                        }
                    }
                }
            }
            catch (Exception e) 
            {
                ErrorCatch.ShowErrorMessage(Settings.MessageErrorReadingData, Settings.MessageErrorReadingCostModelList, e.Message);
                // Cleared so that a failure hands back an empty list rather than the names read
                // before the error.
                returnArray.Clear();
                return returnArray;
            }

            return returnArray;
        }

        /// <summary>
        /// Checks only the main table. An item present only in the library table reports false.
        /// </summary>
        public bool DoesExist(string value)
        {
            var convertedValue = StringFunctions.ConvertToDoubleQuotes(value);
            // The where text includes its own trailing semicolon and is handed whole to
            // GetSqlCount, the same pattern used in DeleteFromDatabase and CheckIsNew.
            var setWhere = Settings.FieldItemName + " = " + convertedValue + ";";
            if (table.GetSqlCount(Settings.TableCostModel, setWhere) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the current properties by building the insert text from
        /// Settings.SqlInsertCostModel, then running the deletes and that insert inside one
        /// transaction. It returns true only after the commit. On any exception it shows an error
        /// and returns false.
        /// </summary>
        public bool StoreData()
        {
            var convertedItemName = StringFunctions.ConvertToDoubleQuotes(ItemName);
            var convertedDescription = StringFunctions.ConvertToDoubleQuotes(Description);
            var convertedProcessCode = StringFunctions.ConvertToDoubleQuotes(ProcessCode);
            var convertedFamily = StringFunctions.ConvertToDoubleQuotes(Family);
            var convertedProcess = StringFunctions.ConvertToDoubleQuotes(Process);
            var convertedFormula = StringFunctions.ConvertToDoubleQuotes(Formula);
            var convertedNote = StringFunctions.ConvertToDoubleQuotes(Note);
            // The save time is passed as a SQL parameter, not formatted into the text. The
            // DateChanged property is neither used nor updated.
            var date = DateTime.Now;
            // The booleans become 1 or 0 so they format as numeric SQL values in the insert text.
            var showAsTool = ShowAsTool == true ? 1 : 0;
            var splitModel = SplitModel == true ? 1 : 0;
            var inLibraryFlag = InLibraryFlag == true ? 1 : 0;
            // The template must use placeholders {0} to {13} in exactly this order: name,
            // description, family, process code, process, units, tool flag, three type codes,
            // formula, note, split flag and library flag. The date is not among them; the template
            // has to refer to the parameter named Request.ParameterDateChanged instead.
            var sqlInsert = string.Format(Settings.SqlInsertCostModel, 
                                          convertedItemName, 
                                          convertedDescription, 
                                          convertedFamily,
                                          convertedProcessCode, 
                                          convertedProcess, 
                                          Units,
                                          showAsTool,
                                          LaborType, 
                                          LaborTimeType, 
                                          SetupType, 
                                          convertedFormula,
                                          convertedNote, 
                                          splitModel,
                                          inLibraryFlag);
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    conn.Open();
                    // The old record and its split rows are deleted and the new record is written in one transaction, so an insert that fails keeps the old ones.
                    using (var transaction = conn.BeginTransaction())
                    {
                        // Rows for the item are removed from both the main and the split table.
                        // The insert that follows writes only to the main table, so the item has
                        // no split rows after a save unless they are written afterwards.
                        foreach (var deleteTable in new[] { Settings.TableCostModel, Settings.TableCostModelSplit })
                        {
                            using (var deleteCmd = new SqlCommand("DELETE FROM " + deleteTable + " WHERE " + Settings.FieldItemName + " = @ItemName", conn, transaction))
                            {
                                // A null ItemName becomes an empty string so the parameter always
                                // carries a value. In that case only rows with an empty name are
                                // deleted.
                                deleteCmd.Parameters.Add(new SqlParameter("@ItemName", ItemName ?? string.Empty));
                                deleteCmd.ExecuteNonQuery();
                            }
                        }

                        using (var cmd = new SqlCommand(sqlInsert, conn, transaction))
                        {
                            cmd.Parameters.Add(new SqlParameter(Request.ParameterDateChanged, date));
                            cmd.ExecuteNonQuery();
                        }

                        // If any delete or the insert throws first, the transaction is disposed
                        // without a commit and its changes are rolled back.
                        transaction.Commit();
                    }
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage(Settings.MessageErrorReadingData, Settings.MessageErrorAddingCostModel, e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Deletes only when the main table holds the item, so split rows for an item missing from
        /// the main table stay. The two delete results are not checked, and the method returns true
        /// whenever no exception escapes.
        /// </summary>
        public bool DeleteFromDatabase(string setItemName)
        {
            var convertedItemName = StringFunctions.ConvertToDoubleQuotes(setItemName);
            var setWhere = Settings.FieldItemName + " = " + convertedItemName + ";";
            if (table.GetSqlCount(Settings.TableCostModel, setWhere) > 0)
            {
                var sqlDeleteOne = table.DeleteFromDatabase(Settings.TableCostModel, setWhere);
                var sqlDeleteTwo = table.DeleteFromDatabase(Settings.TableCostModelSplit, setWhere);
            }

            return true;
        }

        /// <summary>
        /// Returns the distinct families of the main table in sorted order. A NULL family reads as
        /// an empty string because DBNull.ToString returns "". On error, unlike GetAll, the names
        /// read so far are returned.
        /// </summary>
        public List<string> GetFamilyArray()
        {
            var returnArray = new List<string>();

            var sqlCommand = "SELECT DISTINCT "
                             + Settings.FieldFamily + " FROM "
                             + Settings.TableCostModel
                             + " ORDER BY " + Settings.FieldFamily + ";";
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var cmd = new SqlCommand(sqlCommand, conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var family = reader[0].ToString();
                                returnArray.Add(family);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage(Settings.MessageErrorReadingData, Settings.MessageErrorReadingFamilyList, e.Message);
            }

            return returnArray;
        }

        /// <summary>
        /// The family is passed as an NVarChar parameter. A null family is sent as DBNull, and a
        /// plain equals comparison against NULL matches no rows, so the list comes back empty.
        /// There is no ORDER BY, so the order is whatever the server returns.
        /// </summary>
        public List<string> GetFamilyLevel2Array(string setFamily)
        {
            var returnArray = new List<string>();

            var sqlCommand = "SELECT DISTINCT "
                             + Settings.FieldFamilyLevel2 + " FROM "
                             + Settings.TableCostModel + " WHERE "
                             + Settings.FieldFamily + " = @family";
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var cmd = new SqlCommand(sqlCommand, conn))
                    {
                        cmd.Parameters.Add("@family", SqlDbType.NVarChar).Value = (object)setFamily ?? DBNull.Value;
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var family = reader[0].ToString();
                                returnArray.Add(family);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage(Settings.MessageErrorReadingData, Settings.MessageErrorReadingFamilyList, e.Message);
            }

            return returnArray;
        }

        /// <summary>
        /// Same pattern as GetFamilyArray, but over the process column: distinct values, sorted,
        /// main table only.
        /// </summary>
        public List<string> GetProcessArray()
        {
            var returnArray = new List<string>();

            var sqlCommand = "SELECT DISTINCT "
                             + Settings.FieldProcess + " FROM "
                             + Settings.TableCostModel
                             + " ORDER BY " + Settings.FieldProcess + ";";
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var cmd = new SqlCommand(sqlCommand, conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var process = reader[0].ToString();
                                returnArray.Add(process);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage(Settings.MessageErrorReadingData, Settings.MessageErrorReadingProcessList, e.Message);
            }

            return returnArray;
        }

        /// <summary>
        /// Rebuilds the tree as a flat list of items sorted by name. It clears the existing nodes
        /// first, reads the library table when setDisplayType is 1 and the main table for any other
        /// value, and narrows the rows by search text and by the library flag.
        /// </summary>
        public bool FillTreeAlpha(AdvTree advTree, int setDisplayType, string setSearchText, bool setHideInLibrary = false)
        {
            advTree.Nodes.Clear();

            var database = Settings.TableCostModel;
            if (setDisplayType == 1)
            {
                database = Settings.TableCostModelLibrary;
            }

            var hideSql = string.Empty;
            if (!string.IsNullOrEmpty(setSearchText))
            {
                var convertedSearchText = StringFunctions.ConvertToDoubleQuotes(setSearchText);
                var tempSql = string.Empty;
                if (setHideInLibrary)
                {
                    // These column names are written out literally here, not taken from Settings.
                    tempSql = "AND INLibraryFlag <> 1";
                }
                // A search for "abc" builds WHERE ItemName LIKE CONCAT('%', <converted text>,
                // '%'), which matches the text anywhere in the name. With hiding on, the clause
                // gets " AND INLibraryFlag <> 1" added.
                hideSql = "WHERE ItemName LIKE CONCAT('%', " + convertedSearchText + ", '%') " + tempSql;
            }
            else if (setHideInLibrary)
            {
                // With no search text, the hide filter alone becomes the WHERE clause.
                hideSql = "WHERE INLibraryFlag <> 1";
            }
            var sqlCommand = "SELECT " 
                        + Settings.FieldItemName + ", " +
                        Settings.FieldDescription + " FROM " +
                        database + " " + hideSql +
                        " ORDER BY " + Settings.FieldItemName + ";";
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var cmd = new SqlCommand(sqlCommand, conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var model = reader[Settings.FieldItemName].ToString();
                                var description = reader[Settings.FieldDescription].ToString();
                                // Name and Text both hold the item name. The description goes into
                                // an added cell, which gives the node a second column.
                                var node = new Node {Name = model, Text = model};
                                node.Cells.Add(new Cell(description));
                                advTree.Nodes.Add(node);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage(Settings.MessageErrorReadingData, Settings.MessageErrorFillingCostModelTree, e.Message);
                // The tree was cleared at the start, so after an error it holds only the nodes
                // added before the failure.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds one top-level node per distinct family to the tree, sorted by family. The tree is
        /// not cleared here, so the new nodes follow any that are already present. Display type 1
        /// selects the library table.
        /// </summary>
        public void FillTreeFamily(AdvTree advTree, int displayType, string search)
        {
            var sql = string.Empty;
            if (!string.IsNullOrEmpty(search))
            {
                var convertedSearch = StringFunctions.ConvertToDoubleQuotes(search);
                sql = "WHERE ItemName LIKE CONCAT('%', " + convertedSearch + ", '%') ";
            }
            var database = Settings.TableCostModel;
            if (displayType == 1)
            {
                database = Settings.TableCostModelLibrary;
            }
            var sqlCommand = "SELECT DISTINCT " +
                             Settings.FieldFamily + " FROM " +
                             database + " " + 
                             sql + " ORDER BY " + Settings.FieldFamily + ";";
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var cmd = new SqlCommand(sqlCommand, conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var family = reader[0].ToString();
                                if (string.IsNullOrEmpty(family))
                                {
                                    // An empty family is shown as Settings.MessageNone.
                                    // FillTreeFamilySub recognises that exact text and turns it
                                    // back into an empty-string comparison.
                                    family = Settings.MessageNone;
                                }
                                // ExpandVisibility is forced to Visible so the expand button shows
                                // even though the node has no children yet. Its children are added
                                // later by FillTreeFamilySub with this node as the parent.
                                var node = new Node { Name = string.Empty, Text = family, ExpandVisibility = eNodeExpandVisibility.Visible };
                                advTree.Nodes.Add(node);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage(Settings.MessageErrorReadingData, Settings.MessageErrorFillingCostModelFamilyTree, e.Message);
            }
        }

        /// <summary>
        /// Loads the items of one family under parentNode, using the node's Text as the family. New
        /// child nodes are appended without removing existing ones, so calling this twice for the
        /// same node adds the items twice.
        /// </summary>
        public void FillTreeFamilySub(AdvTree advTree, int displayType, string search, Node parentNode)
        {
            var setFamily = parentNode.Text;

            var setFamilyWhere = "";
            // The ordinal comparison means a real family whose name equals the MessageNone text is
            // also treated as the empty family.
            if (string.CompareOrdinal(setFamily, Settings.MessageNone) == 0)
            {
                setFamilyWhere = "WHERE " + Settings.FieldFamily + " = '' ";
            }
            else
            {
                var convertedFamily = StringFunctions.ConvertToDoubleQuotes(setFamily);
                setFamilyWhere = "WHERE " + Settings.FieldFamily + " = " + convertedFamily + " ";
            }
            
            var sql = string.Empty;
            if (!string.IsNullOrEmpty(search))
            {
                var convertedSearch = StringFunctions.ConvertToDoubleQuotes(search);
                // Library-flagged rows are excluded only when a search text is given. Without a
                // search, every row of the family is listed.
                sql = "AND INLibraryFlag <> 1 AND ItemName LIKE CONCAT('%', " + convertedSearch + ", '%') ";
            }
            var database = Settings.TableCostModel;
            if (displayType == 1)
            {
                database = Settings.TableCostModelLibrary;
            }
            var sqlCommand = "SELECT " +
                             Settings.FieldItemName + ", " +
                             Settings.FieldDescription + " FROM " +
                             database + " " + setFamilyWhere + " " + sql +
                             " ORDER BY " + Settings.FieldItemName + ";";
            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                {
                    using (var cmd = new SqlCommand(sqlCommand, conn))
                    {
                        conn.Open();
                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var item = reader[0].ToString();
                                var desc = reader[1].ToString();
                                // The braced block below only groups the node setup. Each row
                                // becomes a child with the item as Name and Text and the
                                // description in a second cell.
                                var node = new Node();
                                {
                                    node.Name = item;
                                    node.Text = item;
                                    node.Cells.Add(new Cell(desc));
                                    parentNode.Nodes.Add(node);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage(Settings.MessageErrorReadingData, Settings.MessageErrorFillingCostModelFamilySubTree, e.Message);
            }
        }

        /// <summary>
        /// Copies one cost model to a new name through a stored procedure. It first adjusts the
        /// copy type from the source's library flag, then asks the user before a copy that may
        /// overwrite an existing target. It returns false on a failed flag lookup, on a "no" answer
        /// or on an exception.
        /// </summary>
        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType)
        {
            var convertedCopyFrom = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            var convertedCopyTo = StringFunctions.ConvertToDoubleQuotes(setCopyTo);
            var date = DateTime.Now;
            // This local Table hides the class field for the rest of the method.
            var table = new Table();

            if (setCopyType == Settings.IsDatabaseAndLibrary )
            {
                var sqlWhere = Settings.FieldItemName + " = " + convertedCopyFrom + ";";
                // If the flag lookup itself fails, nothing is copied.
                if (!table.GetInLibraryFlag(Settings.TableCostModel, sqlWhere, out bool inLibrary))
                {
                    return false;
                }
                if (inLibrary)
                {
                    // For example, a source already in the library with type IsDatabaseAndLibrary
                    // is downgraded to IsDatabase. The overwrite question below is then skipped,
                    // and the procedure receives IsDatabase.
                    setCopyType = Settings.IsDatabase;
                }
            }

            if (setCopyType == Settings.IsDatabaseAndLibrary || setCopyType == Settings.IsLibrary)
            {
                var sqlWhere = Settings.FieldItemName + " = " + convertedCopyTo + ";";
                // For both library-bound copy types, the target name is checked against the main
                // table.
                if (table.GetSqlCount(Settings.TableCostModel, sqlWhere) > 0)
                {
                    // The prompt joins MessageItem, the target name and MessageAlreadyExist, with
                    // the first button as the default.
                    var proceedYesOrNo = ErrorCatch.ShowMessageBoxYesNo(Settings.MessageItem + setCopyTo + Settings.MessageAlreadyExist, string.Empty, MessageBoxDefaultButton.Button1);
                    if (!proceedYesOrNo)
                    {
                        return false;
                    }
                }
            } 

            try
            {
                using (var conn = new SqlConnection(sqlConnectString))
                using (var cmd = new SqlCommand(Settings.StoredProcedureCopyCostModel, conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(Request.ParameterFrom, SqlDbType.NVarChar).Value = setCopyFrom;
                    cmd.Parameters.Add(Request.ParameterTo, SqlDbType.NVarChar).Value = setCopyTo;
                    cmd.Parameters.Add(Request.ParameterDateChanged, SqlDbType.DateTime).Value = date;
                    // The copy type is sent as SmallInt, so the procedure receives the adjusted
                    // value, not necessarily the caller's.
                    cmd.Parameters.Add(Request.ParameterCopyType, SqlDbType.SmallInt).Value = setCopyType;
                    conn.Open();
                    // The affected row count is not used. Success means only that no exception was
                    // thrown.
                    var rows = cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage(Settings.MessageErrorReadingData, Settings.MessageErrorCopyingCostModel, e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The inverse of DoesExist. It returns true when the main table has no row with this name,
        /// and it ignores the library table.
        /// </summary>
        public bool CheckIsNew(string setItemName)
        {
            var convertedToText = StringFunctions.ConvertToDoubleQuotes(setItemName);
            var setWhere = Settings.FieldItemName + " = " + convertedToText + ";";
            if (table.GetSqlCount(Settings.TableCostModel, setWhere) > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads one column for an item into value, which starts as an empty string. It returns
        /// false on an empty argument, when the item is in neither table, or when the helper read
        /// fails.
        /// </summary>
        public bool GetSqlString(string setItemName, string setFieldName, out string value)
        {
            value = string.Empty;
            if (string.IsNullOrEmpty(setItemName) || string.IsNullOrEmpty(setFieldName))
            {
                return false;
            }

            // The table lookup runs only while TableName is empty. Once it is set, by this method
            // or by GetData, later calls query that same table whatever item they name.
            if (string.IsNullOrEmpty(TableName))
            {
                TableName = table.InDatabaseOrLibrary(Settings.TableCostModel, Settings.TableCostModelLibrary,
                    Settings.FieldItemName, setItemName);
                if (string.IsNullOrEmpty(TableName))
                {
                    return false;
                }
            }

            var convertedItemName = StringFunctions.ConvertToDoubleQuotes(setItemName);
            // setFieldName is inserted as the column name exactly as given.
            var sqlCommand = "SELECT "
                             + setFieldName + " FROM "
                             + TableName + " WHERE "
                             + Settings.FieldItemName + " = " + convertedItemName + ";";
            // On false, value holds whatever the helper set before failing.
            if (!table.GetSqlString(sqlCommand, out value))
            {
                return false;
            }

            return true;
        }
    }
}
