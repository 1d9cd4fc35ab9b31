/*
 * Loads, saves, copies and lists gage frequency rows, and fills DevComponents combo boxes and
 * trees with them. Each database method opens its own connection from the connection string built
 * once in the constructor, so calls share no open connection. The public properties are the shared
 * state: GetData fills them and SaveData reads them. IsNew must be set before SaveData so that it
 * picks insert or update, and CheckIsNew can supply that value. Trees are filled in two steps:
 * FillTreeFamily adds one header per family, and FillTreeFamilySub later adds the items under a
 * chosen header. Errors are shown through ErrorCatch and become a false result or a partly filled
 * control.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Layout;
using Microsoft.Data.SqlClient;
using System;
using System.Data;

namespace JalviNor
{
    public class TableGageFrequency
    {
        /// <summary>
        /// Built once in the constructor and reused by every query method; each call opens a new
        /// connection from it.
        /// </summary>
        private string sqlConnectString;
        /// <summary>
        /// Shared helper for choosing between the main and library tables, counting rows and
        /// reading the library flag.
        /// </summary>
        private Table table = new Table();
        private DatabaseInit databaseInit = new DatabaseInit();

        public TableGageFrequency()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(FenriRa.DatabaseType.FieldEngineerFE);
        }

        // Masters
        public string ItemName { get; set; }
        public string Description { get; set; }
        public string Family { get; set; }
        public double TimeValue { get; set; }
        /// <summary>
        /// GetData reads this with Convert.ToInt16, so the stored value must fit in a 16-bit
        /// integer or the load falls into the catch block and returns false.
        /// </summary>
        public int TimeUnit { get; set; }
        public double DefaultParts { get; set; }
        public string Note { get; set; }
        public DateTime DateChanged { get; set; }
        /// <summary>
        /// SaveData writes this as 1 or 0, but GetData never sets it, so it keeps whatever value it
        /// had before a load.
        /// </summary>
        public bool InLibraryFlag { get; set; }

        // Helper
        public bool IsNew { get; set; }

        /// <summary>
        /// Fills the properties from the row whose ItemName matches, read from whichever table
        /// InDatabaseOrLibrary names. Returns false when no table is named or the query throws.
        /// Otherwise it returns true, even when no row matched, and in that case the properties
        /// keep their old values. If several rows match, the loop leaves the values of the last
        /// one.
        /// </summary>
        public bool GetData(string setItemName)
        {
            string tableName = table.InDatabaseOrLibrary(FenriRa.TableName.TableGageFrequency, FenriRa.TableName.TableGageFrequencyLibrary, "ItemName", setItemName, true);
            if (string.IsNullOrEmpty(tableName)) return false;

            // The converted value goes straight into the SQL text as the right side of the
            // ItemName comparison.
            string itemName = StringFunctions.ConvertToDoubleQuotes(setItemName);

            string sqlstring = string.Format($"Select * From {tableName} Where ItemName = {itemName}");

            try
            {
                using (SqlConnection con = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand command = new SqlCommand(sqlstring, con))
                    {                        
                        con.Open();
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Taken from the argument rather than the reader, so it holds
                                // exactly what the caller passed.
                                ItemName = setItemName;
                                Description = Convert.ToString(reader["Description"]);
                                Family = Convert.ToString(reader["Family"]);
                                TimeValue = Convert.ToDouble(reader["TimeValue"]);
                                TimeUnit = Convert.ToInt16(reader["TimeUnit"]);
                                DefaultParts = Convert.ToDouble(reader["DefaultParts"]);
                                Note = Convert.ToString(reader["Note"]);
                                DateChanged = Convert.ToDateTime(reader["DateChanged"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(nameof(TableGageFrequency), FenriRa.FunctionName.TableGageFrequencyGetData, ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the properties to the main gage frequency table, never to the library table. It
        /// inserts when IsNew is true and otherwise updates the row keyed by ItemName. Because the
        /// update matches on ItemName, saving a changed ItemName with IsNew false targets a
        /// different row rather than renaming one. Returns false only when the command throws, so
        /// an update that matches no row still returns true.
        /// </summary>
        public bool SaveData()
        {
            string itemName = StringFunctions.ConvertToDoubleQuotes(ItemName);
            string description = StringFunctions.ConvertToDoubleQuotes(Description);
            string family = StringFunctions.ConvertToDoubleQuotes(Family);
            string note = StringFunctions.ConvertToDoubleQuotes(Note);
            // The flag is written into the SQL as the number literal 1 or 0.
            int inLibraryFlag = InLibraryFlag == true ? 1 : 0;
            String sqlstring = string.Empty;
            if (IsNew)
            {
                // InvariantCulture keeps doubles in point notation: a TimeValue of 2.5 is written
                // as 2.5, whereas a culture using a decimal comma would write 2,5 and add an extra
                // entry to the comma-separated value list.
                sqlstring = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Insert Into " + FenriRa.TableName.TableGageFrequency + " (ItemName, Description, Family, TimeValue, TimeUnit, DefaultParts, Note, InLibraryFlag, DateChanged) Values "
                    + "({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, @DateChanged)",
                    itemName, description, family, TimeValue, TimeUnit, DefaultParts, note, inLibraryFlag);
            }
            else
            {
                sqlstring = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Update " + FenriRa.TableName.TableGageFrequency + " Set Description = {0}, Family = {1}, TimeValue = {2}, TimeUnit = {3}, DefaultParts = {4}, "
                    + "Note = {5}, InLibraryFlag = {6}, DateChanged = @DateChanged Where ItemName = {7}",
                    description, family, TimeValue, TimeUnit, DefaultParts, note, inLibraryFlag, itemName);
            }

            try
            {
                using (SqlConnection con = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand command = new SqlCommand(sqlstring, con))
                    {
                        // Only DateChanged is sent as a parameter, so its value does not pass
                        // through string formatting like the other columns.
                        SqlParameter pValue = new SqlParameter("@DateChanged", DateChanged);
                        SqlParameter myParam = command.Parameters.Add(pValue);
                        con.Open();
                        int query = command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(nameof(TableGageFrequency), FenriRa.FunctionName.TableGageFrequencySaveData, ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the main table has no row with this ItemName and false when at least
        /// one exists. The library table is not checked. The result suits setting IsNew before
        /// SaveData.
        /// </summary>
        public bool CheckIsNew(string setItemName)
        {
            string itemName = StringFunctions.ConvertToDoubleQuotes(setItemName);
            string sqlwhere = string.Format($"Where ItemName = {itemName}");

            if (table.GetSqlCount(FenriRa.TableName.TableGageFrequency, sqlwhere) > 0) return false;
            return true;
        }

        /// <summary>
        /// Replaces the combo's items with each distinct family in the main table, in ascending
        /// order. Group By yields one row per family, so no name is added twice. A null family is
        /// added as empty text, because DBNull converts to an empty string. On error the combo
        /// keeps the rows added before the failure and the method returns false.
        /// </summary>
        public bool FillFamilyCombo(ComboBoxEx comboBox)
        {
            comboBox.Items.Clear();

            string sqlstring = "Select d.Family From " + FenriRa.TableName.TableGageFrequency + " as d Group By d.Family Order By d.Family Asc ";
            try
            {
                using (SqlConnection con = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand command = new SqlCommand(sqlstring, con))
                    {
                        con.Open();
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string name = reader[0].ToString();
                                comboBox.Items.Add(name);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorCatch.ShowErrorMessage(nameof(TableGageFrequency), FenriRa.FunctionName.TableGageFrequencyFillFamilyCombo, Ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lists items flat, sorted by ItemName, with each node named and labelled by ItemName and
        /// the description in a second cell. Display type 1 reads the library table and any other
        /// value reads the main table. A null or empty search text lists every row; otherwise only
        /// names containing the text are listed.
        /// </summary>
        public void FillTreeAlpha(AdvTree advTree, int setDisplayType, string setSearchText)
        {
            advTree.Nodes.Clear();

            string tableName = FenriRa.TableName.TableGageFrequency;
            if (setDisplayType == 1) tableName = FenriRa.TableName.TableGageFrequencyLibrary;

            string sqlwhere = string.Empty;
            if (!string.IsNullOrEmpty(setSearchText))
            {
                string searchText = StringFunctions.ConvertToDoubleQuotes(setSearchText);
                // CONCAT wraps the term in % wildcards, so a search for gage matches any name that
                // contains gage anywhere.
                sqlwhere = string.Format($"Where (ItemName LIKE CONCAT('%', {searchText}, '%')) ");
            }

            string sqlstring = string.Format($"Select * From {tableName} {sqlwhere} Order By ItemName Asc ");

            try
            {
                using (SqlConnection con = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand command = new SqlCommand(sqlstring, con))
                    {
                        con.Open();
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string name = reader["ItemName"].ToString();
                                string description = reader["Description"].ToString();
                                Node node = new Node() { Name = name, Text = name };
                                node.Cells.Add(new Cell(description));
                                int nodePosition = advTree.Nodes.Add(node);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // The error is shown but not returned, and the tree keeps the nodes added before
                // the failure.
                ErrorCatch.ShowErrorMessage(nameof(TableGageFrequency), FenriRa.FunctionName.TableGageFrequencyFillTreeAlpha, Ex.Message);
            }
        }

        /// <summary>
        /// Adds one top-level header node per family whose items match the search and leaves item
        /// loading to FillTreeFamilySub. Headers get an empty Name and always show the expand sign,
        /// so they can be expanded before any children exist. The tree is not cleared here; the
        /// text check below stops a header already in the tree from being added again.
        /// </summary>
        public void FillTreeFamily(AdvTree advTree, int setDisplayType, string setSearchText)
        {
            string sqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(setSearchText))
            {
                string searchText = StringFunctions.ConvertToDoubleQuotes(setSearchText);
                sqlWhere = string.Format("Where (ItemName LIKE CONCAT('%', " + searchText + ", '%')) ");
            }

            string tableName = FenriRa.TableName.TableGageFrequency;
            if (setDisplayType == 1) tableName = FenriRa.TableName.TableGageFrequencyLibrary;

            string sqlstring = string.Format($"Select Family From {tableName} {sqlWhere} Group By Family Order By Family Asc ");

            try
            {
                using (SqlConnection con = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand command = new SqlCommand(sqlstring, con))
                    {
                        con.Open();
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string head = reader["Family"].ToString();
                                if (string.IsNullOrEmpty(head))
                                {
                                    // Null and empty families both map to this text, which
                                    // FillTreeFamilySub recognises in order to query for either.
                                    head = "No Family";
                                }

                                bool addHead = true;
                                // Group By returns a null family and an empty family as two rows,
                                // yet both become No Family. This lookup stops the second one from
                                // adding a duplicate header.
                                if (advTree.FindNodeByText(head, true) != null)
                                {
                                    addHead = false;
                                }

                                if (addHead)
                                {
                                    Node nodeHead = new Node()
                                    {
                                        Name = string.Empty,
                                        Text = head,
                                        ExpandVisibility = eNodeExpandVisibility.Visible
                                    };
                                    advTree.Nodes.Add(nodeHead);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorCatch.ShowErrorMessage(nameof(TableGageFrequency), FenriRa.FunctionName.TableGageFrequencyFillTreeFamily, Ex.Message);
            }
        }

        /// <summary>
        /// Adds the items of one family under parentNode and rebuilds the family filter from the
        /// header text written by FillTreeFamily. The display type and search text should match
        /// those used for the headers, or the children may come from a different table or filter.
        /// Existing children are not removed first.
        /// </summary>
        public void FillTreeFamilySub(AdvTree advTree, int setDisplayType, string setSearchText, Node parentNode)
        {
            // Family
            string nodeText = parentNode.Text;
            string nodeFamily;
            // Ordinal comparison against the same text FillTreeFamily writes, so a No Family
            // header queries rows whose family is null or empty.
            if (string.CompareOrdinal(nodeText, "No Family") == 0)
            {
                nodeFamily = "Where Family is Null Or Family = ''";
            }
            else
            {
                string nodeFamilyCon = StringFunctions.ConvertToDoubleQuotes(nodeText);
                nodeFamily = string.Format($"Where Family = {nodeFamilyCon}");
            }

            string sqlWhere = string.Empty;
            if (!string.IsNullOrEmpty(setSearchText))
            {
                string searchText = StringFunctions.ConvertToDoubleQuotes(setSearchText);
                // Starts with And because it is appended after the family Where clause.
                sqlWhere = string.Format("And (ItemName LIKE CONCAT('%', " + searchText + ", '%')) ");
            }

            string tableName = FenriRa.TableName.TableGageFrequency;
            if (setDisplayType == 1) tableName = FenriRa.TableName.TableGageFrequencyLibrary;

            string sqlstring = string.Format($"Select ItemName, Description From {tableName} {nodeFamily} {sqlWhere} Order By ItemName Asc ");
            try
            {
                using (SqlConnection con = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand command = new SqlCommand(sqlstring, con))
                    {
                        con.Open();
                        using (SqlDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // Read by position, so it depends on the column order in the
                                // Select above.
                                string name = reader[0].ToString();
                                string description = reader[1].ToString();

                                Node node = new Node();
                                {
                                    node.Name = name;
                                    node.Text = name;
                                    node.Cells.Add(new Cell(description));
                                    int nodePosition = parentNode.Nodes.Add(node);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorCatch.ShowErrorMessage(nameof(TableGageFrequency), FenriRa.FunctionName.TableGageFrequencyFillTreeFamilySub, Ex.Message);
            }
        }

        /// <summary>
        /// Copies the row named setCopyFrom to setCopyTo through a stored procedure and passes the
        /// copy type along. Copy type 0 is first checked against the source row's library flag and
        /// becomes 1 when the flag is set. For types 0 and 2, an existing target row in the main
        /// table triggers a yes/no prompt, and answering no returns false without copying. Type 1,
        /// including a 0 that was promoted to 1, skips the prompt.
        /// </summary>
        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType)
        {
            string copyFrom = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            string copyTo = StringFunctions.ConvertToDoubleQuotes(setCopyTo);
            DateTime dtNow = DateTime.Now;
            string sqlwhereTo = string.Format("Where ItemName = " + copyTo);

            if (setCopyType == 0)
            {
                string sqlwhere = string.Format("Where ItemName = " + copyFrom);
                // If the flag cannot be read, the copy stops and returns false.
                if (!table.GetInLibraryFlag(FenriRa.TableName.TableGageFrequency, sqlwhere, out bool inLibrary)) return false;
                if (inLibrary) setCopyType = 1;
            }

            if (setCopyType == 0 || setCopyType == 2)
            {
                if (table.GetSqlCount(FenriRa.TableName.TableGageFrequency, sqlwhereTo) > 0)
                {
                    if (!ErrorCatch.ShowMessageBoxYesNo($"This row already exists in database {setCopyTo}. Do you want to overwrite this row? ", ""))
                    {
                        return false;
                    }
                }         
            }

            try
            {
                using (SqlConnection con = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand command = new SqlCommand(FenriRa.StoredProcedure.TableGageFrequencyCopy, con))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        // The stored procedure receives the raw names as parameters, not the
                        // converted strings used in the where clauses above.
                        command.Parameters.Add("@CopyFrom", SqlDbType.NVarChar).Value = setCopyFrom;
                        command.Parameters.Add("@CopyTo", SqlDbType.NVarChar).Value = setCopyTo;
                        // The timestamp is taken once at the start of the call and sent as the
                        // change date.
                        command.Parameters.Add("@DateChange", SqlDbType.DateTime).Value = dtNow;
                        command.Parameters.Add("@CopyType", SqlDbType.SmallInt).Value = setCopyType;
                        con.Open();
                        int query = command.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception Ex)
            {
                ErrorCatch.ShowErrorMessage(nameof(TableGageFrequency), FenriRa.FunctionName.TableGageFrequencyCopy, Ex.Message);                
                return false;
            }
            return true;
        }
    }
}
