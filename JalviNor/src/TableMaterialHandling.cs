/*
 * Loads, saves, copies and lists material records, and fills a combo box and AdvTree controls with
 * them. An instance holds one material in its public properties: GetData fills them from a row,
 * and SaveData writes them back as an insert or an update depending on IsNew, which callers can
 * decide with CheckIsNew. Each method opens its own SqlConnection from the connection string built
 * in the constructor and disposes it through using. Most SQL is built by joining Constants
 * fragments with values passed through StringFunctions.ConvertToDoubleQuotes. Database errors are
 * shown through ErrorCatch and reported by a false return, or by stopping early for the tree
 * fills.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;

namespace JalviNor
{
    public class TableMaterialHandling
    {
        /// <summary>
        /// Built once in the constructor for Constants.MainDatabase, and shared by every method
        /// that opens a connection.
        /// </summary>
        readonly string sqlConnectString;
        /// <summary>
        /// Helper used for the table lookup, row counts and the library flag, so those queries run
        /// outside this class.
        /// </summary>
        readonly Table table = new();
        readonly DatabaseInit databaseInit = new();
        public TableMaterialHandling()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Constants.MainDatabase);
        }

        public string ItemName { get; set; }
        public string Description { get; set; }
        public string Family { get; set; }
        public double TimeValue { get; set; }
        /// <summary>
        /// GetData reads this and UsesType through Convert.ToInt16, so a stored value outside
        /// -32768..32767 throws and GetData returns false.
        /// </summary>
        public int TimeUnit { get; set; }
        public double UsesDefault { get; set; }
        public int UsesType { get; set; }
        public string Note { get; set; }
        public DateTime DateChanged { get; set; }
        /// <summary>
        /// SaveData writes this as 1 or 0, but GetData never sets it, so it keeps whatever the
        /// caller last assigned.
        /// </summary>
        public bool InLibraryFlag { get; set; }
        /// <summary>
        /// Chooses between the insert and the update template in SaveData; nothing in this class
        /// sets it.
        /// </summary>
        public bool IsNew { get; set; }
        //  Get material data
        public bool GetData(string setItemName)
        {
            // Picks the table that holds the item from the main and system schemas; null or empty
            // means not found, and the properties are left untouched.
            string mainTableName = table.InDatabaseOrLibrary(Constants.MainSchema, Constants.SystemSchema, Constants.ItemName,
                setItemName, true);
            if (string.IsNullOrEmpty(mainTableName)) return false;

            string quotedItemName = StringFunctions.ConvertToDoubleQuotes(setItemName);
            string sql = Constants.SqlQueryFrom + mainTableName + Constants.SqlWhereItemName + quotedItemName + Constants.SqlWhereEqualsEnd;

            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand command = new(sql, sqlConnection);
                sqlConnection.Open();
                using SqlDataReader reader = command.ExecuteReader();
                // With no matching row the properties keep their previous values and the method
                // still returns true; with several rows the last one wins.
                while (reader.Read())
                {
                    ItemName = setItemName;
                    // Convert.ToString turns a NULL text column into an empty string, while a NULL
                    // in the numeric or date columns throws, leaving the fields assigned earlier
                    // in that row already changed.
                    Description = Convert.ToString(reader[Constants.Description]);
                    Family = Convert.ToString(reader[Constants.Family]);
                    TimeValue = Convert.ToDouble(reader[Constants.TimeValue]);
                    TimeUnit = Convert.ToInt16(reader[Constants.TimeUnit]);
                    UsesDefault = Convert.ToDouble(reader[Constants.UsesDefault]);
                    UsesType = Convert.ToInt16(reader[Constants.UsesType]);
                    Note = Convert.ToString(reader[Constants.Note]);
                    DateChanged = Convert.ToDateTime(reader[Constants.DateChanged]);
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(Constants.ErrorTitle, Constants.ModuleMaterialHandlingGetData, error.Message);
                return false;
            }

            return true;
        }
        //  Save material data
        public bool SaveData()
        {
            string quotedItemName = StringFunctions.ConvertToDoubleQuotes(ItemName);
            string quotedDescription = StringFunctions.ConvertToDoubleQuotes(Description);
            string quotedFamily = StringFunctions.ConvertToDoubleQuotes(Family);
            string quotedNote = StringFunctions.ConvertToDoubleQuotes(Note);
            int inLibraryInt = InLibraryFlag ? 1 : 0;
            string sql;

            // The two templates take their arguments in a different order: the item name comes
            // first for an insert and last for an update.
            if (IsNew)
            {
                // InvariantCulture keeps the doubles formatted with a dot, so 1.5 is written as
                // 1.5 and not as 1,5 under a comma-decimal locale, which would split the value in
                // the SQL text.
                sql = string.Format(System.Globalization.CultureInfo.InvariantCulture, Constants.SqlInsertMaterial,
                        quotedItemName, quotedDescription, quotedFamily, TimeValue,
                        TimeUnit, UsesDefault, UsesType, quotedNote, inLibraryInt);
            }
            else
            {
                sql = string.Format(System.Globalization.CultureInfo.InvariantCulture, Constants.SqlUpdateMaterial,
                        quotedDescription, quotedFamily, TimeValue, TimeUnit,
                        UsesDefault, UsesType, quotedNote, inLibraryInt, quotedItemName);
            }

            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand command = new(sql, sqlConnection);
                // DateChanged is the only value sent as a parameter and is added in both branches;
                // SaveData does not stamp it, so the caller must set it first.
                _ = command.Parameters.Add(new SqlParameter("@DateChanged", DateChanged));
                sqlConnection.Open();
                // The affected-row count is discarded, so an update that matches no row still
                // returns true.
                _ = command.ExecuteNonQuery();
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(Constants.ErrorTitle, Constants.ModuleMaterialHandlingSaveData, error.Message);
                return false;
            }

            return true;
        }

        public bool CheckIsNew(string setItemName)
        {
            string quotedItemName = StringFunctions.ConvertToDoubleQuotes(setItemName);
            string sqlWhere = Constants.SqlWhereEquals + quotedItemName + Constants.SqlWhereEqualsEnd;

            // Only the main schema is counted; an item present just in the system schema still
            // counts as new.
            return table.GetSqlCount(Constants.MainSchema, sqlWhere) <= 0;
        }
        //  Fill family combo
        public bool FillFamilyCombo(ComboBoxEx comboBox)
        {
            // Cleared before the query, so repeated calls don't duplicate entries, and a failed
            // query leaves the combo empty.
            comboBox.Items.Clear();

            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand command = new(Constants.SqlMaterialFamily, sqlConnection);
                sqlConnection.Open();
                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Takes the first column of each row as text; order and uniqueness come
                    // entirely from Constants.SqlMaterialFamily.
                    string tmpItem = reader[0].ToString();
                    _ = comboBox.Items.Add(tmpItem);
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(Constants.ErrorTitle, Constants.ModuleMaterialHandlingFillFamilyCombo, error.Message);
                return false;
            }

            return true;
        }
        //  Fill advtree with Materials
        public void FillTreeAlpha(AdvTree advTree, int setDisplayType, string setSearchText)
        {
            // The tree is cleared first, so on a query error it stays empty or partly filled.
            advTree.Nodes.Clear();
            string sqlWhere = string.Empty;
            // A null or empty search text leaves the filter off, so every row is listed.
            if (!string.IsNullOrEmpty(setSearchText))
            {
                string quotedSearchText = StringFunctions.ConvertToDoubleQuotes(setSearchText);
                sqlWhere = Constants.SqlWhereLike + quotedSearchText + Constants.SqlLikeEnd;
            }
            string sql = Constants.SqlSelectAlpha + sqlWhere + Constants.SqlOrderBy;

            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand command = new(sql, sqlConnection);
                sqlConnection.Open();
                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string itemName = reader[Constants.ItemName].ToString();
                    string description = reader[Constants.Description].ToString();
                    // The node's Name and Text are both the item name, and the description goes in
                    // a second cell.
                    Node node = new() { Name = itemName, Text = itemName };
                    _ = node.Cells.Add(new Cell(description));
                    _ = advTree.Nodes.Add(node);
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(Constants.ErrorTitle, Constants.ModuleMaterialHandlingFillTreeAlpha, error.Message);
            }
        }

        /// <summary>
        /// Unlike FillTreeAlpha, this does not clear the tree, so existing family nodes suppress
        /// duplicates through the lookup below.
        /// </summary>
        public void FillTreeFamily(AdvTree advTree, int setDisplayType, string setSearchText)
        {
            string sqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(setSearchText))
            {
                string quotedSearchText = StringFunctions.ConvertToDoubleQuotes(setSearchText);
                sqlWhere = Constants.SqlWhereLike + quotedSearchText + Constants.SqlLikeEnd;
            }
            string tableName = Constants.MainSchema;
            // A display type of 1 reads the system schema; any other value reads the main schema.
            if (setDisplayType == 1) tableName = Constants.SystemSchema;
            string sql = Constants.SqlFamilyName + tableName + Constants.SqlFamilyWhere + sqlWhere + Constants.SqlFamilyOrderBy;

            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand command = new(sql, sqlConnection);
                sqlConnection.Open();
                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    string familyName = reader[Constants.Family].ToString();
                    // NULL and empty families are both grouped under Constants.Unknown, which
                    // FillTreeFamilySub maps back to the NULL-family filter.
                    if (string.IsNullOrEmpty(familyName)) familyName = Constants.Unknown;

                    bool nodeTitleMatch = true;
                    // If a node with the same text already exists it is skipped, so NULL and ""
                    // rows give one Unknown header rather than two.
                    Node foundNode = advTree.FindNodeByText(familyName, true);
                    if (foundNode != null) nodeTitleMatch = false;

                    if (nodeTitleMatch)
                    {
                        // The empty Name sets family headers apart from item nodes, and the expand
                        // marker shows although FillTreeFamilySub has not yet added children.
                        Node node = new() { Name = string.Empty, Text = familyName, ExpandVisibility = eNodeExpandVisibility.Visible };
                        _ = advTree.Nodes.Add(node);
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(Constants.ErrorTitle, Constants.ModuleMaterialHandlingFillTreeFamily, error.Message);
            }
        }

        public void FillTreeFamilySub(AdvTree advTree, int setDisplayType, string setSearchText, Node parentNode)
        {
            string familyName = parentNode.Text;
            string sqlWhereFamily;

            // The Unknown header selects the NULL-family filter; a stored family whose text equals
            // Constants.Unknown would take this path as well.
            if (string.CompareOrdinal(familyName, Constants.Unknown) == 0)
            {
                sqlWhereFamily = Constants.SqlWhereFamilyNull;
            }
            else
            {
                string quotedFamilyName = StringFunctions.ConvertToDoubleQuotes(familyName);
                sqlWhereFamily = Constants.SqlWhereFamilyEquals + quotedFamilyName + Constants.SqlWhereEqualsEnd;
            }

            string sqlWhereSearch = string.Empty;
            if (!string.IsNullOrEmpty(setSearchText))
            {
                string quotedSearchText = StringFunctions.ConvertToDoubleQuotes(setSearchText);
                sqlWhereSearch = Constants.SqlWheresSearch + quotedSearchText + Constants.SqlLikeEnd;
            }

            string tableName = Constants.MainSchema;
            if (setDisplayType == 1) tableName = Constants.SystemSchema;

            // Uses the same schema choice as FillTreeFamily, so the children come from the schema
            // that produced the header.
            string sql = Constants.SqlSelectsFrom + tableName + Constants.SqlWheres + sqlWhereFamily + Constants.SqlAnds + sqlWhereSearch + Constants.SqlOrderBy;

            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand command = new(sql, sqlConnection);
                sqlConnection.Open();
                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Columns are read by position, so the select must return the item name first
                    // and the description second.
                    string itemName = reader[0].ToString();
                    string description = reader[1].ToString();
                    Node node = new() { Name = itemName, Text = itemName };
                    _ = node.Cells.Add(new Cell(description));
                    // Existing children are not cleared, so loading the same parent twice appends
                    // the items again.
                    _ = parentNode.Nodes.Add(node);
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(Constants.ErrorTitle, Constants.ModuleMaterialHandlingFillTreeFamilySub, error.Message);
            }
        }
        //  Copy
        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType)
        {
            string quotedCopyFrom = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            string quotedCopyTo = StringFunctions.ConvertToDoubleQuotes(setCopyTo);
            // One local timestamp is taken up front and passed to the stored procedure as the
            // change date.
            DateTime dateChanged = DateTime.Now;

            // For copy type 0 the source's library flag is read; a library source switches to type
            // 1, which skips the overwrite prompt below.
            if (setCopyType == 0)
            {
                // Get flag if from Item is library
                string sqlWhere = Constants.SqlWhereEquals + quotedCopyFrom + Constants.SqlWhereEqualsEnd;
                // If the flag lookup fails, the copy stops before any prompt or write.
                if (!table.GetInLibraryFlag(Constants.MainSchema, sqlWhere, out bool inLibraryFlag))
                {
                    return false;
                }

                if (inLibraryFlag) setCopyType = 1;
            }

            // Types 0 and 2 check whether the target already exists in the main schema; answering
            // no cancels with false, while type 1 and other values copy without asking.
            if (setCopyType is 0 or 2)
            {
                string sqlWhere = Constants.SqlWhereEquals + quotedCopyTo + Constants.SqlWhereEqualsEnd;
                if (table.GetSqlCount(Constants.MainSchema, sqlWhere) > 0)
                {
                    if (!ErrorCatch.ShowMessageBoxYesNo(Constants.MessageAskOverwriteMaterial + setCopyTo + Constants.MessageAskOverwriteMaterialEnd, string.Empty, MessageBoxDefaultButton.Button1)) return false;
                }
            }

            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand command = new(Constants.SpCopyParts, sqlConnection)
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };
                // All four values go in as typed parameters to the stored procedure, so the names
                // are not joined into SQL text here.
                _ = command.Parameters.Add(Constants.SpParameterFrom, System.Data.SqlDbType.NVarChar).Value = setCopyFrom;
                _ = command.Parameters.Add(Constants.SpParameterTo, System.Data.SqlDbType.NVarChar).Value = setCopyTo;
                _ = command.Parameters.Add(Constants.SpParameterDate, System.Data.SqlDbType.DateTime).Value = dateChanged;
                _ = command.Parameters.Add(Constants.SpParameterType, System.Data.SqlDbType.SmallInt).Value = setCopyType;
                sqlConnection.Open();
                // Success means only that the procedure ran without an exception; the row count is
                // not checked.
                int rowAffected = command.ExecuteNonQuery();
            }
            catch (Exception error)
            {
                // Any SQL or connection error is shown under the copy module's title, and false is
                // returned.
                ErrorCatch.ShowErrorMessage(Constants.ErrorTitle, Constants.ModuleMaterialHandlingCopy, error.Message);
                return false;
            }
            return true;
        }
    }
}
