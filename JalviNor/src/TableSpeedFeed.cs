/*
 * Reads and lists material records from SQL Server, choosing between the cutters table and the
 * power-drill table. GetData finds which table holds an item through Table.InDatabaseOrLibrary and
 * loads that row into the public properties, and the GetSql* helpers fetch one field the same way.
 * FillTreeAlpha, FillTreeFamily, FillTreeFamilySub and FillCombo fill AdvTree and ComboBox
 * controls, where FillTreeFamily adds family nodes and FillTreeFamilySub later adds one family's
 * items beneath a chosen family node. Copy duplicates a cutters record through a stored procedure,
 * and three conversion methods map an index to a value from fixed lists. Each query opens its own
 * connection from the string built in the constructor, and database errors are shown through
 * ErrorCatch instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Microsoft.Data.SqlClient;
// ReSharper disable InconsistentNaming

namespace JalviNor
{
    public class TableSpeedFeed
    {
        /// <summary>
        /// Display-type codes for the displayType and dataType parameters; in the fill methods only
        /// Power_Drill switches to the power-drill table, and any other value, including Power_Mill
        /// and Power_Turn, reads the cutters table.
        /// </summary>
        public const int Power_Drill = 1;
        public const int Power_Mill = 2;
        public const int Power_Turn = 3;

        /// <summary>
        /// Built once in the constructor; every method here opens a new SqlConnection from it and
        /// disposes it before returning.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        public TableSpeedFeed()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(myConstants.NAME_MAIN_DATABASE);
        }

        /// <summary>
        /// ItemName through DateChanged mirror the columns GetData reads; they keep their earlier
        /// values until a successful GetData overwrites them.
        /// </summary>
        public string ItemName { get; set; }
        public string Description { get; set; }
        public string Family { get; set; }
        public int Unit { get; set; }
        public double Density { get; set; }
        public double SpecificGravity { get; set; }
        public double MeltTemp { get; set; }
        public double ThermDifus { get; set; }
        public double Machinability { get; set; }
        public double Markup { get; set; }
        public double PowerDrill { get; set; }
        public double PowerMill { get; set; }
        public double PowerTurn { get; set; }
        public string Parent { get; set; }
        public string Note { get; set; }
        public DateTime DateChanged { get; set; }
        /// <summary>
        /// Holds the table name that InDatabaseOrLibrary returned for the last GetData call, or
        /// null or empty when the item was not found.
        /// </summary>
        public string TableName { get; set; }
        
        public bool GetData(string setItemName)
        {
            var tableData = new Table();
            // An empty result means neither table holds the item, so the method returns false
            // before touching the other properties.
            TableName = tableData.InDatabaseOrLibrary(myConstants.DATABASE_TABLE_CUTTERS, myConstants.DATABASE_TABLE_POWER_DRILL,
                "ItemName", setItemName, true);
            if (string.IsNullOrEmpty(TableName)) { return false; }

            // The converted name is placed straight into the SQL text with no surrounding quotes,
            // so it has to come back as a complete literal.
            string itemFixed = StringFunctions.ConvertToDoubleQuotes(setItemName);
            // Set before the query runs, so ItemName changes even when the read that follows
            // fails.
            ItemName = setItemName;
            var queryString =
                $"SELECT [Description], [Family], [Unit], [Density], [SpecificGravity], [MeltTemp], [ThermDifus], [Machinability], [Markup], [PowerDrill], [PowerMill], [PowerTurn], [Parent], [Note], [DateChanged] FROM {TableName} WHERE (ItemName = {itemFixed})";
            try
            {
                using (var thisConnection = new SqlConnection(sqlConnectString))
                using (var thisCommand = new SqlCommand(queryString, thisConnection))
                {
                    thisConnection.Open();
                    using (var thisDataReader = thisCommand.ExecuteReader())
                    {
                        // When no row matches, the loop never runs and the method still returns
                        // true with the old property values; when several rows match, the last one
                        // wins.
                        while (thisDataReader.Read())
                        {
                            Description = Convert.ToString(thisDataReader["Description"]);
                            Family = Convert.ToString(thisDataReader["Family"]);
                            // Unit is read through Convert.ToInt16, so a stored value outside the
                            // Int16 range throws an OverflowException even though the property is
                            // an int.
                            Unit = Convert.ToInt16(thisDataReader["Unit"]);
                            Density = Convert.ToDouble(thisDataReader["Density"]);
                            SpecificGravity = Convert.ToDouble(thisDataReader["SpecificGravity"]);
                            MeltTemp = Convert.ToDouble(thisDataReader["MeltTemp"]);
                            ThermDifus = Convert.ToDouble(thisDataReader["ThermDifus"]);
                            Machinability = Convert.ToDouble(thisDataReader["Machinability"]);
                            Markup = Convert.ToDouble(thisDataReader["Markup"]);
                            PowerDrill = Convert.ToDouble(thisDataReader["PowerDrill"]);
                            PowerMill = Convert.ToDouble(thisDataReader["PowerMill"]);
                            PowerTurn = Convert.ToDouble(thisDataReader["PowerTurn"]);
                            Parent = Convert.ToString(thisDataReader["Parent"]);
                            Note = Convert.ToString(thisDataReader["Note"]);
                            DateChanged = Convert.ToDateTime(thisDataReader["DateChanged"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Table Speed Feed", "GetData", ex.Message);
                return false;
            }
            return true;
        }
        
        public void FillTreeAlpha(AdvTree advTree, int displayType, string search)
        {
            // Clears the whole tree first, so each call shows only the current result set.
            advTree.Nodes.Clear();
            var tableName = myConstants.DATABASE_TABLE_CUTTERS;
            if (displayType == Power_Drill) { tableName = myConstants.DATABASE_TABLE_POWER_DRILL; }
            var whereString = string.Empty;
            if (!string.IsNullOrEmpty(search))
            {
                var searchFixed = StringFunctions.ConvertToDoubleQuotes(search);
                // With search "12" the filter is ItemName LIKE CONCAT('%', <literal>, '%'), a
                // substring match anywhere in the name; an empty or null search leaves the WHERE
                // clause out and lists every row.
                whereString = $"WHERE ((ItemName) LIKE CONCAT('%', {searchFixed}, '%'))";
            }
            var queryString = $"SELECT ItemName, Description FROM {tableName} {whereString} ORDER BY ItemName";
            try
            {
                using (var thisConnection = new SqlConnection(sqlConnectString))
                using (var thisCommand = new SqlCommand(queryString, thisConnection))
                {
                    thisConnection.Open();
                    using (var theseRecords = thisCommand.ExecuteReader())
                    {
                        while (theseRecords.Read())
                        {
                            var itemName = theseRecords["ItemName"].ToString();
                            var description = theseRecords["Description"].ToString();
                            // Item nodes carry the item name in both Name and Text, and the
                            // description goes in a second cell.
                            var newNode = new Node { Name = itemName, Text = itemName };
                            newNode.Cells.Add(new Cell(description));
                            advTree.Nodes.Add(newNode);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the rows added before the exception stay in the tree.
                ErrorCatch.ShowErrorMessage("Table Speed Feed", "FillTreeAlpha", ex.Message);
            }
        }

        /// <summary>
        /// Unlike FillTreeAlpha this does not clear the tree, so nodes already present stay and can
        /// suppress matching family names.
        /// </summary>
        public void FillTreeFamily(AdvTree advTree, int displayType, string search)
        {
            var whereString = string.Empty;
            if (!string.IsNullOrEmpty(search))
            {
                var searchFixed = StringFunctions.ConvertToDoubleQuotes(search);
                // The search filters on ItemName, so only families that have at least one matching
                // item are listed.
                whereString = $"WHERE ((ItemName) LIKE CONCAT('%', {searchFixed}, '%'))";
            }

            var tableName = myConstants.DATABASE_TABLE_CUTTERS;
            if (displayType == Power_Drill) { tableName = myConstants.DATABASE_TABLE_POWER_DRILL; }
            var queryString =
                $"SELECT DISTINCT Family FROM {tableName} {whereString} ORDER BY Family";
            try
            {
                using (var thisConnection = new SqlConnection(sqlConnectString))
                using (var thisCommand = new SqlCommand(queryString, thisConnection))
                {
                    thisConnection.Open();
                    using (var thisDataReader = thisCommand.ExecuteReader())
                    {
                        while (thisDataReader.Read())
                        {
                            var thisRecord = thisDataReader["Family"].ToString();
                            // NULL and empty Family values are both shown under one placeholder,
                            // which FillTreeFamilySub recognises and turns back into an IS NULL OR
                            // '' filter.
                            if (string.IsNullOrEmpty(thisRecord))
                            {
                                thisRecord = "<FAMILY REQUIRED>";
                            }
                            var flag = true;
                            // DISTINCT can return both NULL and '' as separate rows; both become
                            // the placeholder, and this lookup stops the second copy from being
                            // added.
                            if (advTree.FindNodeByText(thisRecord, true) != null) { flag = false; }
                            if (flag)
                            {
                                // Family nodes have an empty Name and a forced expand button, so
                                // they can be expanded before any child nodes exist.
                                var newNode = new Node { Name = string.Empty, Text = thisRecord, ExpandVisibility = eNodeExpandVisibility.Visible };
                                advTree.Nodes.Add(newNode);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Table Speed Feed", "FillTreeFamily", ex.Message);
            }
        }

        public void FillTreeFamilySub(AdvTree advTree, int displayType, string search, Node parentNode)
        {
            // The parent node's Text is the family name written by FillTreeFamily, or its
            // placeholder.
            var text = parentNode.Text;
            string familyWhere;
            // An exact ordinal match on the placeholder selects the rows with no family, since a
            // literal comparison against the placeholder text would match nothing.
            if (string.CompareOrdinal(text, "<FAMILY REQUIRED>") == 0)
            {
                familyWhere = "((Family) IS NULL OR (Family) = '')";
            }
            else
            {
                var textFixed = StringFunctions.ConvertToDoubleQuotes(text);
                familyWhere = $"((Family) = {textFixed})";
            }

            var searchWhere = string.Empty;
            if (!string.IsNullOrEmpty(search))
            {
                var searchFixed = StringFunctions.ConvertToDoubleQuotes(search);
                // Starts with AND because it is joined to the family condition inside the one
                // WHERE clause.
                searchWhere = $" AND ((ItemName) LIKE CONCAT('%', {searchFixed}, '%'))";
            }

            var tableName = myConstants.DATABASE_TABLE_CUTTERS;
            if (displayType == Power_Drill) { tableName = myConstants.DATABASE_TABLE_POWER_DRILL; }
            var queryString =
                $"SELECT ItemName, Parent FROM {tableName} WHERE {familyWhere} {searchWhere} ORDER BY ItemName";
            try
            {
                using (var thisConnection = new SqlConnection(sqlConnectString))
                using (var thisCommand = new SqlCommand(queryString, thisConnection))
                {
                    thisConnection.Open();
                    using (var theseRecords = thisCommand.ExecuteReader())
                    {
                        while (theseRecords.Read())
                        {
                            var itemName = theseRecords[0].ToString();
                            // Column 1 is Parent, not Description, so the child node's extra cell
                            // shows the parent value.
                            var description = theseRecords[1].ToString();
                            var newNode = new Node();
                            {
                                newNode.Name = itemName;
                                newNode.Text = itemName;
                                var newCell = newNode.Cells.Add(new Cell(description));
                                // Children are appended to parentNode without clearing it, so
                                // calling again for the same node adds the items a second time.
                                parentNode.Nodes.Add(newNode);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Table Speed Feed", "FillTreeFamilySub", ex.Message);
            }
        }
        
        public bool GetSqlString(string setItemName, string setFieldName, out string value)
        {
            // An empty item name counts as success with an empty value, before any table lookup.
            if (string.IsNullOrEmpty(setItemName)) { value = ""; return true; }
            var table = new Table();
            var tableName = table.InDatabaseOrLibrary(myConstants.DATABASE_TABLE_CUTTERS,
                myConstants.DATABASE_TABLE_POWER_DRILL, "ItemName", setItemName, true);

            value = "";
            // After the early return the item name is known to be non-empty, so this check can
            // only fail on an empty field name.
            if (string.IsNullOrEmpty(setItemName) || string.IsNullOrEmpty(setFieldName)) { return false; }

            var itemFixed = StringFunctions.ConvertToDoubleQuotes(setItemName);
            // setFieldName becomes the raw column list of the SELECT, so it has to be a valid
            // column expression for the table.
            var fieldWhere = $"SELECT " + setFieldName + $" FROM {tableName} WHERE (ItemName = {itemFixed})";
            if (!table.GetSqlString(fieldWhere, out value, true)) { return false; }
            return true;
        }

        public bool GetSqlDouble(string setItemName, string setFieldName, out double value)
        {
            // Same rule as GetSqlString: an empty item name returns true with 0.
            if (string.IsNullOrEmpty(setItemName)) { value = 0; return true; }
            var table = new Table();
            var tableName = table.InDatabaseOrLibrary(myConstants.DATABASE_TABLE_CUTTERS,
                myConstants.DATABASE_TABLE_POWER_DRILL, "ItemName", setItemName, true);

            value = 0;
            if (string.IsNullOrEmpty(setItemName) || string.IsNullOrEmpty(setFieldName)) { return false; }

            var itemFixed = StringFunctions.ConvertToDoubleQuotes(setItemName);
            var fieldWhere =
                $"SELECT {setFieldName} FROM {tableName} WHERE (ItemName = {itemFixed})";
            if (!table.GetSqlDouble(fieldWhere, out value)) { return false; }
            return true;
        }

        public bool GetSqlInteger(string setItemName, string setFieldName, out int value)
        {
            // Unlike GetSqlString and GetSqlDouble there is no early success here, so an empty
            // item name reaches the check below and returns false with 0.
            var table = new Table();
            var tableName = table.InDatabaseOrLibrary(myConstants.DATABASE_TABLE_CUTTERS,
                myConstants.DATABASE_TABLE_POWER_DRILL, "ItemName", setItemName, true);

            value = 0;
            if (string.IsNullOrEmpty(setItemName) || string.IsNullOrEmpty(setFieldName)) { return false; }

            var itemFixed = StringFunctions.ConvertToDoubleQuotes(setItemName);
            var fieldWhere =
                $"SELECT {setFieldName} FROM {tableName} WHERE (ItemName = {itemFixed})";
            // The final value comes from Table.GetSqlInteger; on its failure the method returns
            // false.
            if (!table.GetSqlInteger(fieldWhere, out value)) { return false; }
            return true;
        }

        public bool FillCombo(ComboBox comboBox, int dataType, string search = "")
        {
            comboBox.Items.Clear();
            var tableLink = new Table();
            var tableName = myConstants.DATABASE_TABLE_CUTTERS;
            if (dataType == Power_Drill) { tableName = myConstants.DATABASE_TABLE_POWER_DRILL; }
            var whereString = string.Empty;
            var orderString = string.Empty;
            if (!string.IsNullOrEmpty(search))
            {
                var searchFixed = StringFunctions.ConvertToDoubleQuotes(search);
                whereString = $"WHERE ((ItemName) LIKE CONCAT('%', {searchFixed}, '%'))";
                // orderString holds the same filter as whereString and is the one placed in the
                // SELECT below; whereString only feeds the count.
                orderString = $"WHERE ((ItemName) LIKE CONCAT('%', {searchFixed}, '%'))";
            }
            var recordCount = tableLink.GetSqlCount(tableName, whereString);
            // A zero count returns true with the combo left empty, without opening a reader.
            if (recordCount == 0) { return true; }

            var queryString = $"SELECT ItemName FROM {tableName} {orderString} ORDER BY ItemName";
            try
            {
                using (var thisConnection = new SqlConnection(sqlConnectString))
                using (var thisCommand = new SqlCommand(queryString, thisConnection))
                {
                    thisConnection.Open();
                    using (var thisDataReader = thisCommand.ExecuteReader())
                    {
                        while (thisDataReader.Read())
                        {
                            var thisRecord = thisDataReader["ItemName"].ToString();
                            // Items are added in ItemName order, so the combo lists match the
                            // sorted query result.
                            var registerResult = comboBox.Items.Add(thisRecord);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Table Speed Feed", "FillComboBox", ex.Message);
                // Returns false here, while any names already added stay in the combo.
                return false;
            }
            return true;
        }

        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType)
        {
            // The quoted forms are used only in the lookup queries; the stored procedure receives
            // the raw names as typed parameters.
            var from = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            var to = StringFunctions.ConvertToDoubleQuotes(setCopyTo);
            var setCopyDate = DateTime.Now;
            
            var table = new Table();
            var queryString = $"SELECT ItemName FROM {myConstants.DATABASE_TABLE_CUTTERS} WHERE (ItemName = {from})";
            // Copy always reads the cutters table, whatever table the item was listed from; a
            // failed lookup stops the copy.
            if (!table.GetInLibraryFlag(myConstants.DATABASE_TABLE_CUTTERS, queryString, out var sourceIsInLibrary)) { return false; }

            // A type-0 copy of a library item is promoted to type 1; for example setCopyType 0
            // with sourceIsInLibrary true becomes 1, which also skips the overwrite prompt below.
            if (setCopyType == 0 & sourceIsInLibrary) { setCopyType = 1; }

            if (setCopyType == 0)
            {
                // Only type-0 copies check whether the target name already exists.
                queryString = $"SELECT ItemName FROM {myConstants.DATABASE_TABLE_CUTTERS} WHERE (ItemName = {to})";
                var recordCount = table.GetSqlCount(myConstants.DATABASE_TABLE_CUTTERS, queryString);
                if (recordCount > 0)
                {
                    var message = "ITEM ALREADY EXISTS IN DATABASE. OVER-WRITE EXISTING '" + setCopyTo + "' ?";
                    // Answering no cancels the copy and returns false without calling the
                    // procedure.
                    if (!ErrorCatch.ShowMessageBoxYesNo(message, string.Empty, MessageBoxDefaultButton.Button1)) { return false; }
                }
            }

            try
            {
                using (var thisConnection = new SqlConnection(sqlConnectString))
                using (var thisCommand = new SqlCommand("procTableCuttersCopy", thisConnection))
                {
                    thisCommand.CommandType = CommandType.StoredProcedure;
                    thisCommand.Parameters.Add("@fromName", SqlDbType.NVarChar).Value = setCopyFrom;
                    thisCommand.Parameters.Add("@toName", SqlDbType.NVarChar).Value = setCopyTo;
                    // DateTime.Now gives local time, so the stored DateChanged is local rather
                    // than UTC.
                    thisCommand.Parameters.Add("@DateChanged", SqlDbType.DateTime).Value = setCopyDate;
                    // Sent after any promotion, so the procedure sees 1 for a type-0 copy of a
                    // library item.
                    thisCommand.Parameters.Add("@setCopyType", SqlDbType.SmallInt).Value = setCopyType;
                    thisConnection.Open();
                    thisCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Table Speed Feed", "Copy", ex.Message);
                return false;
            }
            return true;
        }

        public List<string> FillFamilyArray()
        {
            var myList = new List<string>();

            try
            {
                using (var thisConnection = new SqlConnection(sqlConnectString))
                using (var thisCommand = new SqlCommand("SELECT DISTINCT Family FROM Cutters Where (Family is not null) ORDER BY Family", thisConnection))
                {
                    thisConnection.Open();
                    using (var thisReader = thisCommand.ExecuteReader())
                    {
                        while (thisReader.Read())
                        {
                            var thisData = thisReader[0].ToString();
                            myList.Add(thisData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the names read before the exception are still returned, so an error
                // gives a partial or empty list instead of null.
                ErrorCatch.ShowErrorMessage("Table Speed Feed", "FillFamilyArray", ex.Message);
            }
            return myList;
        }

        public int GetSpeedFeedConversionDrill(int value)
        {
            // Lookup by position: index 3 returns 5, every index from 8 to 20 returns 8, and any
            // index outside 0 to 20 throws ArgumentOutOfRangeException.
            var myList = new List<int> { 0, 2, 3, 5, 8, 27, 30, 43, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8, 8 };
            var returnValue = myList[value];
            return returnValue;
        }

        public int GetSpeedFeedConversionMill(int value)
        {
            // Thirty-one entries, so valid indices run from 0 to 30; for example index 1 returns
            // 7, and anything outside that range throws.
            var myList = new List<int> { 0, 7, 9, 10, 11, 12, 13, 14, 15, 16, 18, 19, 20, 23, 24, 25, 26, 29, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, 44 };
            var returnValue = myList[value];
            return returnValue;
        }

        public int GetSpeedFeedConversionTurn(int value)
        {
            // Twelve entries, so valid indices run from 0 to 11; for example index 4 returns 17,
            // and index 0 returns 0 here as in the other two lists.
            var myList = new List<int> { 0, 1, 4, 6, 17, 21, 22, 28, 45, 46, 47, 48 };
            var returnValue = myList[value];
            return returnValue;
        }
    }
}
