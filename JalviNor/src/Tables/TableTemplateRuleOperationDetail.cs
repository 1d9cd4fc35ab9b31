/*
 * Keeps the detail rows of rule operations for a template and part type in step between a database
 * table and an in-memory list of RuleDetailList values. The public properties act as the current
 * row: SaveData and the two Add helpers read them, and several other methods overwrite them with
 * key values before building SQL. FillArray, GetDetails and GetDetailNames clear the list and
 * refill it from a join of a rule table and its detail table. The name of the rule table is looked
 * up once and cached in TableName. Methods that write change the database through Table first and
 * touch the list only after that call succeeds, while OperationDelete and ChangeOperationIndex
 * change the list alone. FillTree_Detail turns the cached list into nodes of an AdvTree control.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Reflection;
using DevComponents.AdvTree;

// Class for TableTemplate_Rule_Operation_Detail
namespace JalviNor.Tables
{
    /// <summary>
    /// One instance holds one cached detail list plus one current row in its properties, so callers
    /// that mix templates or part types on the same instance share that state.
    /// </summary>
    public class TableTemplateRuleOperationDetail // Class for TableTemplate_Rule_Operation_Detail
    {
        /// <summary>
        /// Built once in the constructor and used only by the methods that read through
        /// SqlDataReader; the methods that store and delete go through Table instead.
        /// </summary>
        private readonly string sqlConnectString; // SQL connect string

        /// <summary>
        /// Supplies the connection string for the "MT_DATA" database at construction.
        /// </summary>
        private readonly DatabaseInit databaseInit = new();
        // detail list 
        private readonly List<RuleDetailList> myRuleDetailList = [];

        public TableTemplateRuleOperationDetail()
        {
            // Runs on every construction, so each new instance resolves the connection string
            // again instead of sharing one.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("MT_DATA");
        }

        /// <summary>
        /// A mutable struct, so reading an element from the list yields a copy; any method that
        /// changes a field must write the copy back into the list by index for the change to stay.
        /// </summary>
        public struct RuleDetailList(int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex,
            int setDetailIndex, int setProcessCode, int setDetailCode, string setItemName, bool setIsChecked)
        {
            public int FeatureType { get; set; } = setFeatureType;

            public int RuleIndex { get; set; } = setRuleIndex;

            public int Method { get; set; } = setMethod;

            public int OperationIndex { get; set; } = setOperationIndex;

            public int DetailIndex { get; set; } = setDetailIndex;

            public int ProcessCode { get; set; } = setProcessCode;

            public int DetailCode { get; set; } = setDetailCode;

            public string ItemName { get; set; } = setItemName;

            public bool IsChecked { get; set; } = setIsChecked;
        }
        /// <summary>
        /// Returns the same list instance that the methods fill and trim, so a caller that adds or
        /// removes entries through it changes the cache every other method works on.
        /// </summary>
        public List<RuleDetailList> MyRuleDetailList
        {
            get { return myRuleDetailList; }
        }

        /// <summary>
        /// Name of the rule table as returned by InDatabaseOrLibrary plus "_Rule"; the detail table
        /// name is this plus "_Detail". Only the two-argument FillArray always looks it up again,
        /// and the other readers reuse any value already set, whatever template name they receive.
        /// </summary>
        private string TableName { get; set; }

        /// <summary>
        /// TemplateName and PartType are never set by the methods here, so the caller must assign
        /// them before SaveData, RuleDetailList_DetailDelete, ChangeDetailIndex or
        /// SetOperationCheck, which build their SQL from them.
        /// </summary>
        public string TemplateName { get; set; }
        public int PartType { get; set; }
        public int FeatureType { get; set; }
        public int RuleIndex { get; set; }
        public int Method { get; set; }
        public int OperationIndex { get; set; }
        public int DetailIndex { get; set; }
        public int ProcessCode { get; set; }
        public int DetailCode { get; set; }
        public string ItemName { get; set; }
        public bool IsChecked { get; set; }
        
        /// <summary>
        /// The SaveData function saves data to Table "TableTemplate_Rule_Operation_Detail" in database
        /// </summary>
        public bool SaveData(bool setIsNew)
        {
            // Both text values go into the SQL text exactly as
            // StringFunctions.ConvertToDoubleQuotes returns them, with no parameters, so that
            // helper's output decides how the text sits in the statement.
            string textTemplateName = StringFunctions.ConvertToDoubleQuotes(TemplateName);
            string textItemName = StringFunctions.ConvertToDoubleQuotes(ItemName);
            // The flag is written as the number 1 or 0 in both the insert and update text.
            int isChecked = IsChecked ? 1 : 0;

            Table mTable = new();

            // Key of the parent operation row: every key column except DetailIndex, taken from the
            // current properties.
            string sqlString = $"TemplateName = {textTemplateName} AND PartType = {PartType} AND FeatureType = {FeatureType} AND RuleIndex = {RuleIndex} AND Method = {Method} AND OperationIndex = {OperationIndex}";
            // A detail row is only saved under an existing operation row; when the count for this
            // key is zero, one is created first from the same key values.
            if (mTable.GetSqlCount("TableTemplate_Rule_Operation", sqlString) == 0)
            {
                TableTemplateRuleOperation mTableTemplateRuleOperation = new()
                {
                    TemplateName = TemplateName,
                    PartType = PartType,
                    FeatureType = FeatureType,
                    RuleIndex = RuleIndex,
                    Method = Method,
                    OperationIndex = OperationIndex, 
                    WorkCenterNumber = string.Empty // never use because IsNewData == true
                };
                // If the parent row cannot be created the detail row is not written either, so a
                // false result here means nothing was stored.
                if (!mTableTemplateRuleOperation.SaveData(true))
                {
                    return false;
                }
            }

            string mySql;
            if (setIsNew)
            {
                    // Insert text: the column list with its closing parenthesis, then the values
                    // in the same order. If a column is added or moved, the list and the value
                    // sequence must change together.
                    mySql = "TemplateName, PartType, FeatureType, RuleIndex, Method, OperationIndex, DetailIndex, ProcessCode, DetailCode, ItemName, IsChecked) Values (" + 
                    textTemplateName + ", " +
                    PartType + ", " +
                    FeatureType + ", " +
                    RuleIndex + ", " +
                    Method + ", " +
                    OperationIndex + ", " +
                    DetailIndex + ", " +
                    ProcessCode + ", " +
                    DetailCode + ", " +
                    textItemName + ", " +
                    isChecked.ToString() + ")";
            }
            else
            {
                // Update text: only ProcessCode, DetailCode, ItemName and IsChecked change; the
                // full seven-part key, including DetailIndex, picks the row, so the key itself
                // cannot be changed here (ChangeDetailIndex does that).
                mySql = "ProcessCode = " + ProcessCode.ToString() + ", " +
                    "DetailCode = " + DetailCode.ToString() + ", " +
                    "ItemName = " + textItemName + ", " +
                    "IsChecked = " + isChecked.ToString() + 
                    " WHERE TemplateName = " + textTemplateName + " AND " +
                    "PartType = " + PartType.ToString() + " AND " +
                    "FeatureType = " + FeatureType.ToString() + " AND " +
                    "RuleIndex = " + RuleIndex.ToString() + " AND " +
                    "Method = " + Method.ToString() + " AND " +
                    "OperationIndex = " + OperationIndex.ToString() + " AND " +
                    "DetailIndex = " + DetailIndex.ToString();

            }
            // Both branches hand StoreData a statement body (a column list or SET assignments with
            // a WHERE clause) and an empty string for its middle argument.
            if (!mTable.StoreData("TableTemplate_Rule_Operation_Detail", string.Empty, mySql))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The Delete function deletes the data in Table "TableTemplate_Rule_Operation_Detail"
        /// </summary>
        public bool Delete(string setTemplateName, int setPartType, int setFeatureType, int setRuleIndex)
        {
            // Widest of the three Delete overloads: every detail of every method and operation of
            // one rule.
            string textTemplateName = StringFunctions.ConvertToDoubleQuotes(setTemplateName);
            string sqlString = $"TemplateName = {textTemplateName} and PartType = {setPartType} and FeatureType = {setFeatureType} and RuleIndex = {setRuleIndex}";

            Table myTable = new();
            // The list is trimmed only if the database delete reports success, so on failure the
            // cache still shows the rows.
            if (!myTable.DeleteFromDatabase("TableTemplate_Rule_Operation_Detail", sqlString))
            {
                return false;
            }

            // Walks backwards so RemoveAt does not shift entries that are still to be checked. The
            // list match uses only FeatureType and RuleIndex, not the template name or part type
            // used in the database condition.
            for (int index = MyRuleDetailList.Count - 1; index >= 0; index--) // Loop throughout the List array
            {
                RuleDetailList myRuleDetailList = MyRuleDetailList[index];
                if (myRuleDetailList.FeatureType == setFeatureType)
                {
                    if (myRuleDetailList.RuleIndex == setRuleIndex)
                    {
                        MyRuleDetailList.RemoveAt(index);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// The Delete function deletes the data in Table "TableTemplate_Rule_Operation_Detail"
        /// </summary>
        public bool Delete(string setTemplateName, int setPartType, int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex)
        {
            // Narrows the delete to one operation of one method within the rule.
            string textTemplateName = StringFunctions.ConvertToDoubleQuotes(setTemplateName);
            string sqlString = "TemplateName = " + textTemplateName + " and " +
                "PartType = " + setPartType.ToString() + " and " +
                "FeatureType = " + setFeatureType.ToString() + " and " +
                "RuleIndex = " + setRuleIndex.ToString() + " and " +
                "Method = " + setMethod.ToString() + " and " +
                "OperationIndex = " + setOperationIndex.ToString();

            Table myTable = new();
            if (!myTable.DeleteFromDatabase("TableTemplate_Rule_Operation_Detail", sqlString))
            {
                return false;
            }
            // Backward walk for the same reason as above, now matching FeatureType, RuleIndex,
            // Method and OperationIndex.
            for (int index = MyRuleDetailList.Count - 1; index >= 0; index--) // Loop throughout the List array
            {
                RuleDetailList myRuleDetailList = MyRuleDetailList[index];
                if (myRuleDetailList.FeatureType == setFeatureType)
                {
                    if (myRuleDetailList.RuleIndex == setRuleIndex)
                    {
                        if (myRuleDetailList.Method == setMethod)
                        {
                            if (myRuleDetailList.OperationIndex == setOperationIndex)
                            {
                                MyRuleDetailList.RemoveAt(index);
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// The Delete function deletes the data in Table "TableTemplate_Rule_Operation_Detail"
        /// </summary>
        public bool Delete(string setTemplateName, int setPartType, int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex, int setDetailIndex)
        {
            // Narrowest overload: a single detail, picked by its full seven-part key.
            string textTemplateName = StringFunctions.ConvertToDoubleQuotes(setTemplateName);
            string sqlString = "TemplateName = " + textTemplateName + " and " +
                "PartType = " + setPartType.ToString() + " and " +
                "FeatureType = " + setFeatureType.ToString() + " and " +
                "RuleIndex = " + setRuleIndex.ToString() + " and " +
                "Method = " + setMethod.ToString() + " and " +
                "OperationIndex = " + setOperationIndex.ToString() + " and " +
                "DetailIndex = " + setDetailIndex.ToString();

            Table myTable = new();
            if (!myTable.DeleteFromDatabase("TableTemplate_Rule_Operation_Detail", sqlString))
            {
                return false;
            }

            // Removes every list entry whose five list keys match, which is one entry as long as
            // the list holds no duplicate keys.
            for (int index = MyRuleDetailList.Count - 1; index >= 0; index--) // Loop throughout the List array
            {
                RuleDetailList myRuleDetailList = MyRuleDetailList[index];
                if (myRuleDetailList.FeatureType == setFeatureType)
                {
                    if (myRuleDetailList.RuleIndex == setRuleIndex)
                    {
                        if (myRuleDetailList.Method == setMethod)
                        {
                            if (myRuleDetailList.OperationIndex == setOperationIndex)
                            {
                                if (myRuleDetailList.DetailIndex == setDetailIndex)
                                {
                                    MyRuleDetailList.RemoveAt(index);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// The FillArray function reads all details in the table, and adds each row of data into an array list
        /// </summary>
        public bool FillArray(string setTemplateName, int setPartType)
        {
            // Cleared first, so when the lookup or the query fails the list is left empty or
            // holding only the rows read before the error.
            myRuleDetailList.Clear(); // Empty the List array

            Table mTable = new();
            // Always looked up again here, which replaces any TableName cached by an earlier call.
            TableName = mTable.InDatabaseOrLibrary("MT_DATA", "TABLES", "TemplateName", setTemplateName, true);
            // An unknown template makes the method return false with the list already empty and no
            // query run.
            if (string.IsNullOrEmpty(TableName))
            {
                return false;
            }
            TableName += "_Rule";

            string textTemplateName = StringFunctions.ConvertToDoubleQuotes(setTemplateName);

            // The key columns, ProcessCode and DetailCode come from the rule table and ItemName
            // and IsChecked from the detail table. Because the join sets DetailIndex equal on both
            // sides, the two tables agree on that column for each returned row.
            string sqlString = "SELECT " +
                "[" + TableName + "].FeatureType, " +
                "[" + TableName + "].RuleIndex, " +
                "[" + TableName + "].Method, " +
                "[" + TableName + "].OperationIndex, " +
                "[" + TableName + "].DetailIndex, " +
                "[" + TableName + "].ProcessCode, " +
                "[" + TableName + "].DetailCode, " +
                "[" + TableName + "_Detail].ItemName, " +
                "[" + TableName + "_Detail].IsChecked " +
                "FROM " +
                "[" + TableName + "_Detail] " +

                "INNER JOIN " +
                "[" + TableName + "] " +
                "ON " +
                "[" + TableName + "].TemplateName= " + textTemplateName + " AND [" + TableName + "].PartType = " + setPartType.ToString() + " AND " +

                "[" + TableName + "_Detail].TemplateName = [" + TableName + "].TemplateName AND " +
                "[" + TableName + "_Detail].PartType = [" + TableName + "].PartType AND " +
                "[" + TableName + "_Detail].FeatureType = [" + TableName + "].FeatureType AND " +
                "[" + TableName + "_Detail].RuleIndex = [" + TableName + "].RuleIndex AND " +
                "[" + TableName + "_Detail].Method = [" + TableName + "].Method AND " +
                "[" + TableName + "_Detail].OperationIndex = [" + TableName + "].OperationIndex AND " +

                "[" + TableName + "_Detail].DetailIndex = [" + TableName + "].DetailIndex";

            // Any failure in opening, running or reading is shown through ErrorCatch and reported
            // as false, not thrown.
            try
            {
                using SqlConnection connection = new(sqlConnectString);
                using SqlCommand command = new SqlCommand(sqlString, connection);
                connection.Open();
                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Each numeric column passes through Convert.ToInt16, so a value outside
                    // -32768..32767 or a NULL throws and lands in the catch, after the rows read
                    // so far were already added.
                    int featureType = Convert.ToInt16(reader["FeatureType"]);
                    int ruleIndex = Convert.ToInt16(reader["RuleIndex"]);
                    int method = Convert.ToInt16(reader["Method"]);
                    int operationIndex = Convert.ToInt16(reader["OperationIndex"]);
                    int detailIndex = Convert.ToInt16(reader["DetailIndex"]);
                    int processCode = Convert.ToInt16(reader["ProcessCode"]);
                    int detailCode = Convert.ToInt16(reader["DetailCode"]);
                    string itemName = reader["ItemName"].ToString();
                    // Convert.ToBoolean accepts a bit column or a number (0 is false, anything
                    // else true); a NULL throws and ends the read.
                    bool isChecked = Convert.ToBoolean(reader["IsChecked"]);

                    MyRuleDetailList.Add(new RuleDetailList(featureType, ruleIndex, method, operationIndex, detailIndex, processCode, detailCode, itemName, isChecked));
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// The FillArray function reads all details in the table, and adds each row of data into an array list
        /// </summary>
        public bool FillArray(string setTemplateName, int setPartType, int setFeatureType, int setRuleIndex)
        {
            // Same as the two-argument overload, but limited to one feature type and rule index.
            myRuleDetailList.Clear(); // Empty the List array

            // Reuses the cached table name when one is already set; it is looked up only on the
            // first read by this instance.
            if (string.IsNullOrEmpty(TableName))
            {
                Table mTable = new();
                TableName = mTable.InDatabaseOrLibrary("MT_DATA", "TABLES", "TemplateName", setTemplateName, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    return false;
                }
                TableName += "_Rule";
            }

            string textTemplateName = StringFunctions.ConvertToDoubleQuotes(setTemplateName);

            // The extra FeatureType and RuleIndex conditions sit in the ON clause; in an inner
            // join that filters the same way a WHERE clause would.
            string sqlString = "SELECT " +
                "[" + TableName + "].FeatureType, " +
                "[" + TableName + "].RuleIndex, " +
                "[" + TableName + "].Method, " +
                "[" + TableName + "].OperationIndex, " +
                "[" + TableName + "].DetailIndex, " +
                "[" + TableName + "].ProcessCode, " +
                "[" + TableName + "].DetailCode, " +
                "[" + TableName + "_Detail].ItemName, " +
                "[" + TableName + "_Detail].IsChecked " +
                "FROM " +
                "[" + TableName + "_Detail] " +

                "INNER JOIN " +
                "[" + TableName + "] " +
                "ON " +
                "[" + TableName + "].TemplateName= " + textTemplateName + " AND [" + TableName + "].PartType = " + setPartType.ToString() + " AND " +
                "[" + TableName + "].FeatureType = " + setFeatureType.ToString() + " AND " +
                "[" + TableName + "].RuleIndex = " + setRuleIndex.ToString() + " AND " +

                "[" + TableName + "_Detail].TemplateName = [" + TableName + "].TemplateName AND " +
                "[" + TableName + "_Detail].PartType = [" + TableName + "].PartType AND " +
                "[" + TableName + "_Detail].FeatureType = [" + TableName + "].FeatureType AND " +
                "[" + TableName + "_Detail].RuleIndex = [" + TableName + "].RuleIndex AND " +
                "[" + TableName + "_Detail].Method = [" + TableName + "].Method AND " +
                "[" + TableName + "_Detail].OperationIndex = [" + TableName + "].OperationIndex AND " +

                "[" + TableName + "_Detail].DetailIndex = [" + TableName + "].DetailIndex";

            // Error handling and return values match the two-argument overload: a message, then
            // false.
            try
            {
                using SqlConnection connection = new(sqlConnectString);
                using SqlCommand command = new SqlCommand(sqlString, connection);
                connection.Open();
                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Same Int16 conversion as above, so an out-of-range or NULL value ends the
                    // read through the catch.
                    int featureType = Convert.ToInt16(reader["FeatureType"]);
                    int ruleIndex = Convert.ToInt16(reader["RuleIndex"]);
                    int method = Convert.ToInt16(reader["Method"]);
                    int operationIndex = Convert.ToInt16(reader["OperationIndex"]);
                    int detailIndex = Convert.ToInt16(reader["DetailIndex"]);
                    int processCode = Convert.ToInt16(reader["ProcessCode"]);
                    int detailCode = Convert.ToInt16(reader["DetailCode"]);
                    string itemName = reader["ItemName"].ToString();
                    bool isChecked = Convert.ToBoolean(reader["IsChecked"]);

                    MyRuleDetailList.Add(new RuleDetailList(featureType, ruleIndex, method, operationIndex, detailIndex, processCode, detailCode, itemName, isChecked));
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message); 
                return false;
            }
            return true;
        }
        /// <summary>
        /// The FillTree_Detail function fills the advance tree control information for the data in detail table
        /// </summary>
        public bool FillTree_Detail(string setTemplateName, int setPartType, int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex, AdvTree advTree)
        {
            // Loads the whole template and part type only when the cache is empty; an already
            // filled list is used as it stands, even if it was filled for other keys.
            if (myRuleDetailList.Count == 0)
            {
                if (!FillArray(setTemplateName, setPartType))
                {
                    return false;
                }
            }

            // The tree is cleared only after a load succeeds, so a failed load leaves the old
            // nodes in place.
            advTree.Nodes.Clear(); // Empty the selection from the advance tree control

            // The next DetailIndex to place; nodes are added in ascending DetailIndex order
            // starting at 1, regardless of the order of the list.
            int detailIndex = 1;
            for (int index = 0; index < MyRuleDetailList.Count; index++) // Loop throughout the List array 
            {
                RuleDetailList myRuleDetailList = MyRuleDetailList[index];
                if (myRuleDetailList.FeatureType == setFeatureType)
                {
                    if (myRuleDetailList.RuleIndex == setRuleIndex)
                    {
                        if (myRuleDetailList.Method == setMethod)
                        {
                            if (myRuleDetailList.OperationIndex == setOperationIndex)
                            {
                                // Only the entry with the expected index is taken. Example:
                                // entries with DetailIndex 3, 1, 2 give the passes 1, 2, 3 and
                                // nodes in that order. With indexes 1 and 3 only, the node for 1
                                // is added, no entry matches 2, and the loop ends without showing
                                // 3. Entries with DetailIndex 0 are never shown.
                                if (myRuleDetailList.DetailIndex == detailIndex)
                                {
                                    // Name and text both carry the item name; the extra cell shows
                                    // the detail index as text.
                                    Node workNode = new()
                                    {
                                        Name = myRuleDetailList.ItemName,
                                        Text = myRuleDetailList.ItemName
                                    };
                                    _ = workNode.Cells.Add(new Cell(Convert.ToString(myRuleDetailList.DetailIndex)));
                                    _ = advTree.Nodes.Add(workNode);

                                    detailIndex++;
                                    // Setting -1 lets the loop's index++ restart the scan at 0 to
                                    // look for the next detail index, so a tree of n nodes walks
                                    // the list up to n+1 times.
                                    index = -1; // Count from top again
                                }
                            }
                        }
                    }
                }
            }

            // Selects the first node only when at least one was added; an empty tree keeps no
            // selection.
            if (advTree.Nodes.Count > 0)
            {
                advTree.SelectedIndex = 0;
            }

            return true;
        }
        /// <summary>
        /// The RuleDetailList_OperationAdd modifies the attribute "MyRuleDetailList" and add a new data in detail table at the same time
        /// </summary>
        public int RuleDetailList_OperationAdd(int setFeatureType, int setRuleIndex, string setWorkCenterNumber)
        {
            // Find the largest operation index of method 1 in the detail array  
            int myOperationIndex = 0;
            // New operations are always added under method 1; other methods are not counted or
            // created here.
            int method = 1;
            // Takes the largest OperationIndex among method 1 entries of this feature type and
            // rule; with none it stays 0, so the first operation gets index 1. Example: indexes 1,
            // 2 and 4 give 5, not the free 3.
            foreach (RuleDetailList myRuleDetailList in MyRuleDetailList)
            {
                if (myRuleDetailList.FeatureType == setFeatureType)
                {
                    if (myRuleDetailList.RuleIndex == setRuleIndex && myRuleDetailList.Method == method && myRuleDetailList.OperationIndex > myOperationIndex)
                    {
                        myOperationIndex = myRuleDetailList.OperationIndex;
                    }
                }
            }

            // Prepare the parameters 
            FeatureType = setFeatureType;
            // These overwrite the current-row properties that SaveData reads; TemplateName and
            // PartType must already be set by the caller.
            RuleIndex = setRuleIndex;
            Method = 1;
            OperationIndex = myOperationIndex + 1;
            // The row for a new operation is stored as detail 0 with no process or detail code and
            // the work center number as its item name.
            DetailIndex = 0;
            ProcessCode = 0;
            DetailCode = 0;
            ItemName = setWorkCenterNumber;
            IsChecked = false;

            // save data into database
            if (!SaveData(true))
            {
                // -1 tells the caller that nothing was saved; the list is left unchanged in that
                // case.
                return -1;
            }

            // Add data in the detail array 
            MyRuleDetailList.Add(new RuleDetailList(FeatureType, RuleIndex, Method, OperationIndex, DetailIndex, ProcessCode, DetailCode, ItemName, IsChecked));

            // Returns the new operation index, the same value now held in OperationIndex and in
            // the added list entry.
            return myOperationIndex + 1;
        }
        /// <summary>
        /// The RuleDetailList_DetailAdd modifies the attribute "MyRuleDetailList" and add a new data in detail table at the same time
        /// </summary>
        public int RuleDetailList_DetailAdd(int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex, string setDetailName, int setProcessCode, int setDetailCode)
        {
            // Find the largest detail index of the operation in the detail array  
            int myDetailIndex = 0;
            // Takes the largest DetailIndex within the given method and operation; with no
            // details, or only the operation's own row at 0, the new detail becomes 1. Example:
            // details 0, 1 and 3 give 4.
            foreach (RuleDetailList myRuleDetailList in MyRuleDetailList)
            {
                if (myRuleDetailList.FeatureType == setFeatureType)
                {
                    if (myRuleDetailList.RuleIndex == setRuleIndex)
                    {
                        if (myRuleDetailList.Method == setMethod && myRuleDetailList.OperationIndex == setOperationIndex)
                        {
                            if (myRuleDetailList.DetailIndex > myDetailIndex)
                            {
                                myDetailIndex = myRuleDetailList.DetailIndex;
                            }
                        }
                    }
                }
            }

            // Prepare the parameters 
            FeatureType = setFeatureType;
            // Overwrites the current-row properties; SaveData also creates the parent operation
            // row if it is not there yet.
            RuleIndex = setRuleIndex;
            Method = setMethod;
            OperationIndex = setOperationIndex;
            DetailIndex = myDetailIndex + 1;
            ProcessCode = setProcessCode;
            DetailCode = setDetailCode;
            ItemName = setDetailName;
            IsChecked = false;

            // save data into database
            if (!SaveData(true))
            {
                // -1 means nothing was stored; the list is only added to after a successful save.
                return -1;
            }

            // Add data in the detail array 
            MyRuleDetailList.Add(new RuleDetailList(FeatureType, RuleIndex, Method, OperationIndex, DetailIndex, ProcessCode, DetailCode, ItemName, IsChecked));

            // Returns the DetailIndex given to the new row.
            return myDetailIndex + 1;
        }
        /// <summary>
        /// The RuleDetailList_DetailDelete function deletes the data in Table "TableTemplate_Rule_Operation_Detail"
        /// </summary>
        public bool RuleDetailList_DetailDelete(int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex, int setDetailIndex)
        {
            // Unlike the Delete overloads, the template name and part type come from the current
            // properties, so they must be set before the call.
            string textTemplateName = StringFunctions.ConvertToDoubleQuotes(TemplateName);
            string sqlString = "TemplateName = " + textTemplateName + " and " +
                "PartType = " + PartType.ToString() + " and " +
                "FeatureType = " + setFeatureType.ToString() + " and " +
                "RuleIndex = " + setRuleIndex.ToString() + " and " +
                "Method = " + setMethod.ToString() + " and " +
                "OperationIndex = " + setOperationIndex.ToString() + " and " +
                "DetailIndex = " + setDetailIndex.ToString();

            Table myTable = new();
            // The list is left untouched when the database delete fails.
            if (!myTable.DeleteFromDatabase("TableTemplate_Rule_Operation_Detail", sqlString))
            {
                return false;
            }

            // Modify the detail array 
            for (int index = MyRuleDetailList.Count - 1; index >= 0; index--) // Loop throughout the List array
            {
                // Backward walk so removals do not skip entries; the match uses the five list
                // keys.
                RuleDetailList myRuleDetailList = MyRuleDetailList[index];
                if (myRuleDetailList.FeatureType == setFeatureType)
                {
                    if (myRuleDetailList.RuleIndex == setRuleIndex)
                    {
                        if (myRuleDetailList.Method == setMethod &&
                        myRuleDetailList.OperationIndex == setOperationIndex)
                        {
                            if (myRuleDetailList.DetailIndex == setDetailIndex)
                            {
                                MyRuleDetailList.RemoveAt(index);
                            }
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// The ChangeDetailIndex function gets the specific RuleDetailList from the array, modifies it and saves it into the array again
        /// </summary>
        public void ChangeDetailIndex(int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex, int setDetailIndex, int setNewDetailIndex)
        {
            // Renumbers one detail in the database and in the list; it returns nothing, so a
            // caller cannot tell whether a row was found or stored.
            Table mTable = new();

            // Prepare the keys
            FeatureType = setFeatureType;
            // These keys are copied into the properties because the WHERE clause below is built
            // from them together with the current TemplateName and PartType.
            RuleIndex = setRuleIndex;
            Method = setMethod;
            OperationIndex = setOperationIndex;
            DetailIndex = setDetailIndex;

            // The database is updated from inside the loop, once for each matching list entry, so
            // when the list holds no entry for these keys nothing is written.
            for (int index = 0; index < MyRuleDetailList.Count; index++)
            {
                RuleDetailList myRuleDetailList = MyRuleDetailList[index];
                if (myRuleDetailList.FeatureType == setFeatureType)
                {
                    if (myRuleDetailList.RuleIndex == setRuleIndex)
                    {
                        if (myRuleDetailList.Method == setMethod)
                        {
                            if (myRuleDetailList.OperationIndex == setOperationIndex)
                            {
                                if (myRuleDetailList.DetailIndex == setDetailIndex)
                                {
                                    // Only DetailIndex is rewritten; the condition picks the row
                                    // by its old index. A row already holding the new index under
                                    // the same operation is not moved out of the way here.
                                    string sqlString = "DetailIndex = " + setNewDetailIndex + " WHERE " +
                                        "TemplateName = " + StringFunctions.ConvertToDoubleQuotes(TemplateName) + " and " +
                                        "PartType = " + PartType.ToString() + " AND " +
                                        "FeatureType = " + FeatureType.ToString() + " AND " +
                                        "RuleIndex = " + RuleIndex.ToString() + " AND " +
                                        "Method = " + Method.ToString() + " AND " +
                                        "OperationIndex = " + OperationIndex.ToString() + " AND " +
                                        "DetailIndex = " + DetailIndex.ToString();
                                    if (!mTable.StoreData("TableTemplate_Rule_Operation_Detail", string.Empty, sqlString))
                                    {
                                        // On failure the method stops before the list entry is
                                        // changed, so list and table still agree.
                                        return;
                                    }

                                    // Save new data in detail array 
                                    myRuleDetailList.DetailIndex = setNewDetailIndex;
                                    // The struct copy must be stored back, or the new index would
                                    // be lost.
                                    MyRuleDetailList[index] = myRuleDetailList; // set data to the List array
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The SetOperationCheck function modifies the IsChecked field of an operation's details in table and in the detail array
        /// </summary>
        public void SetOperationCheck(int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex, bool setCheckState)
        {
            // Sets the check flag on every detail of one operation at once, both in the database
            // and in the list.
            Table mTable = new();

            // Prepare the keys
            FeatureType = setFeatureType;
            // The keys go into the properties so the condition below, with the current
            // TemplateName and PartType, picks all detail rows of this operation whatever their
            // DetailIndex.
            RuleIndex = setRuleIndex;
            Method = setMethod;
            OperationIndex = setOperationIndex;

            int isChecked = setCheckState ? 1 : 0;
            string sqlString = "IsChecked = " + isChecked + " WHERE " +
                "TemplateName = " + StringFunctions.ConvertToDoubleQuotes(TemplateName) + " and " +
                "PartType = " + PartType.ToString() + " AND " +
                "FeatureType = " + FeatureType.ToString() + " AND " +
                "RuleIndex = " + RuleIndex.ToString() + " AND " +
                "Method = " + Method.ToString() + " AND " +
                "OperationIndex = " + OperationIndex.ToString();
            // A failed store returns before the list is touched; the method has no result value to
            // report it.
            if (!mTable.StoreData("TableTemplate_Rule_Operation_Detail", string.Empty, sqlString))
            {
                return;
            }

            for (int index = 0; index < MyRuleDetailList.Count; index++)
            {
                // Every matching entry is updated, including the operation's own DetailIndex 0
                // row, matching the database change above.
                RuleDetailList myRuleDetailList = MyRuleDetailList[index];
                if (myRuleDetailList.FeatureType == setFeatureType)
                {
                    if (myRuleDetailList.RuleIndex == setRuleIndex)
                    {
                        if (myRuleDetailList.Method == setMethod)
                        {
                            if (myRuleDetailList.OperationIndex == setOperationIndex)
                            {
                                // Save new data in detail array 
                                myRuleDetailList.IsChecked = setCheckState;
                                // Writes the changed struct copy back into the list.
                                MyRuleDetailList[index] = myRuleDetailList; // set data to the List array
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The GetDetails function reads all details in the table, and adds each row of data into an array list
        /// </summary>
        public void GetDetails(string setTemplateName, int setPartType, int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex)
        {
            // Replaces the whole cache with the details of one operation, so entries for other
            // operations are gone after this call.
            MyRuleDetailList.Clear(); // Empty the List array

            // The name is looked up only when no earlier call has set it; an unknown template
            // leaves the list empty and returns silently.
            if (string.IsNullOrEmpty(TableName)) // if the table name is not known yet
            {
                Table mTable = new();
                TableName = mTable.InDatabaseOrLibrary("MT_DATA", "TABLES", "TemplateName", setTemplateName, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    return;
                }
                TableName += "_Rule";
            }

            string textTemplateName = StringFunctions.ConvertToDoubleQuotes(setTemplateName);

            // Selects only the five detail columns; the loop below reads them by position 0 to 4,
            // so this order must stay as it is.
            string sqlString = "SELECT " +
                "[" + TableName + "_Detail].DetailIndex, " +
                "[" + TableName + "_Detail].ProcessCode, " +
                "[" + TableName + "_Detail].DetailCode, " +
                "[" + TableName + "_Detail].ItemName, " +
                "[" + TableName + "_Detail].IsChecked " +
                "FROM " +
                "[" + TableName + "_Detail] " +

                "INNER JOIN " +
                "[" + TableName + "] " +
                "ON " +
                "[" + TableName + "].TemplateName= " + textTemplateName + " AND [" + TableName + "].PartType = " + setPartType.ToString() + " AND " +
                "[" + TableName + "].FeatureType = " + setFeatureType.ToString() + " AND " +
                "[" + TableName + "].RuleIndex = " + setRuleIndex.ToString() + " AND " +

                "[" + TableName + "_Detail].TemplateName = [" + TableName + "].TemplateName AND " +
                "[" + TableName + "_Detail].PartType = [" + TableName + "].PartType AND " +
                "[" + TableName + "_Detail].FeatureType = [" + TableName + "].FeatureType AND " +
                "[" + TableName + "_Detail].RuleIndex = [" + TableName + "].RuleIndex AND " +
                "[" + TableName + "_Detail].Method = [" + TableName + "].Method AND " +
                "[" + TableName + "_Detail].OperationIndex = [" + TableName + "].OperationIndex AND " +

                "[" + TableName + "_Detail].DetailIndex = [" + TableName + "].DetailIndex " +

                "WHERE " +
                "[" + TableName + "_Detail].TemplateName = " + textTemplateName + " and " +
                "[" + TableName + "_Detail].PartType = " + setPartType.ToString() + " and " +
                "[" + TableName + "_Detail].FeatureType = " + setFeatureType.ToString() + " and " +
                "[" + TableName + "_Detail].RuleIndex = " + setRuleIndex.ToString() + " and " +
                "[" + TableName + "_Detail].Method = " + setMethod.ToString() + " and " +
                "[" + TableName + "_Detail].OperationIndex = " + setOperationIndex.ToString();
            // Errors are shown through ErrorCatch and swallowed; the caller only sees a list that
            // is empty or partly filled.
            try
            {
                using SqlConnection connection = new(sqlConnectString);
                using SqlCommand command = new SqlCommand(sqlString, connection);
                connection.Open();
                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // The four key fields are taken from the arguments instead of the reader,
                    // since the WHERE clause fixes them for every returned row.
                    int featureType = setFeatureType;
                    int ruleIndex = setRuleIndex;
                    int method = setMethod;
                    int operationIndex = setOperationIndex;
                    // Ordinal reads follow the SELECT order: DetailIndex, ProcessCode, DetailCode,
                    // ItemName, IsChecked.
                    int detailIndex = Convert.ToInt16(reader[0]);
                    int processCode = Convert.ToInt16(reader[1]);
                    int detailCode = Convert.ToInt16(reader[2]);
                    string itemName = Convert.ToString(reader[3]);
                    bool isChecked = Convert.ToBoolean(reader[4]);

                    MyRuleDetailList.Add(new RuleDetailList(featureType, ruleIndex, method, operationIndex, detailIndex, processCode, detailCode, itemName, isChecked));
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }
        /// <summary>
        /// The GetDetailNames reads all detail names of a rule in the detail table
        /// </summary>
        public void GetDetailNames(string setTemplateName, int setMethodType, int setPartType, int setFeatureType, int setRuleIndex)
        {
            // Replaces the cache with name entries for one method of one rule; these entries are
            // not full detail rows.
            MyRuleDetailList.Clear(); // Empty the List array

            // Same cached-name rule as GetDetails: the lookup runs only on the first read by this
            // instance.
            if (string.IsNullOrEmpty(TableName)) // if the table name is not known yet
            {
                Table mTable = new();
                TableName = mTable.InDatabaseOrLibrary("MT_DATA", "TABLES", "TemplateName", setTemplateName, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    return;
                }
                TableName += "_Rule";
            }
            string textTemplateName = StringFunctions.ConvertToDoubleQuotes(setTemplateName);

            // Returns the item name, method and codes for each detail row of the rule whose Method
            // equals setMethodType. The DetailIndex match with the rule table is part of the WHERE
            // clause here rather than the ON clause.
            string sqlString = "SELECT " +
                "[" + TableName + "_Detail].ItemName, " +
                "[" + TableName + "_Detail].Method, " +
                "[" + TableName + "_Detail].ProcessCode, " +
                "[" + TableName + "_Detail].DetailCode " +
                "FROM " +
                "[" + TableName + "_Detail] " +

                "INNER JOIN " +
                "[" + TableName + "] " +
                "ON " +
                "[" + TableName + "].TemplateName= " + textTemplateName + " AND [" + TableName + "].PartType = " + setPartType.ToString() + " AND " +
                "[" + TableName + "].FeatureType = " + setFeatureType.ToString() + " AND " +
                "[" + TableName + "].RuleIndex = " + setRuleIndex.ToString() + " AND " +
                "[" + TableName + "_Detail].TemplateName = [" + TableName + "].TemplateName AND " +
                "[" + TableName + "_Detail].PartType = [" + TableName + "].PartType AND " +
                "[" + TableName + "_Detail].FeatureType = [" + TableName + "].FeatureType AND " +
                "[" + TableName + "_Detail].RuleIndex = [" + TableName + "].RuleIndex AND " +
                "[" + TableName + "_Detail].Method = [" + TableName + "].Method AND " +
                "[" + TableName + "_Detail].OperationIndex = [" + TableName + "].OperationIndex " +
                "WHERE " +
                "[" + TableName + "_Detail].DetailIndex = [" + TableName + "].DetailIndex AND " +
                "[" + TableName + "_Detail].Method = " + setMethodType.ToString();
            // Errors are shown and swallowed, as in GetDetails.
            try
            {
                using SqlConnection connection = new(sqlConnectString);
                using SqlCommand command = new SqlCommand(sqlString, connection);
                connection.Open();
                using SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    int method = Convert.ToInt16(reader["Method"]);
                    int processCode = Convert.ToInt16(reader["ProcessCode"]);
                    int detailCode = Convert.ToInt16(reader["DetailCode"]);
                    string itemName = Convert.ToString(reader["ItemName"]);

                    // FeatureType, RuleIndex, OperationIndex and DetailIndex are stored as 0 and
                    // IsChecked as false, so methods that match list entries by those keys find
                    // these entries only when passed 0.
                    MyRuleDetailList.Add(new RuleDetailList(0, 0, method, 0, 0, processCode, detailCode, itemName, false));
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
        }
        /// <summary>
        /// The OperationDelete function removes the details of an operation from the attribute "myRuleDetailList"
        /// </summary>
        public bool OperationDelete(int setFeatureType, int setRuleIndex, int setOperationIndex)
        {
            // Works only on method 1 and only on the list; the database rows are left as they are,
            // and the result is always true.
            int method = 1;

            // Modify the detail array 
            for (int index = MyRuleDetailList.Count - 1; index >= 0; index--) // Loop throughout the List array
            {
                // Backward walk so RemoveAt does not skip entries; all details of the operation,
                // including its DetailIndex 0 row, are removed.
                RuleDetailList myRuleDetailList = MyRuleDetailList[index];
                if (myRuleDetailList.FeatureType == setFeatureType && myRuleDetailList.RuleIndex == setRuleIndex)
                {
                    if (myRuleDetailList.Method == method && myRuleDetailList.OperationIndex == setOperationIndex)
                    {
                        MyRuleDetailList.RemoveAt(index);
                    }

                }
            }
            return true;
        }
        /// <summary>
        /// The ChangeOperationIndex function gets the specific RuleDetailList from the array, modifies it and saves it into the array again
        /// </summary>
        public void ChangeOperationIndex(int setFeatureType, int setRuleIndex, int setMethod, int setOperationIndex, int setNewOperationIndex)
        {
            // Renumbers an operation in the list only; no database statement is run here.
            _ = new Table();

            // Prepare the keys
            FeatureType = setFeatureType;
            // The properties are overwritten with the old keys as a side effect, which a later
            // SaveData would use.
            RuleIndex = setRuleIndex;
            Method = setMethod;
            OperationIndex = setOperationIndex;

            // Modify the detail array 
            for (int index = 0; index < MyRuleDetailList.Count; index++) // Loop throughout the List array 
            {
                RuleDetailList myRuleDetailList = MyRuleDetailList[index];
                if (myRuleDetailList.FeatureType == setFeatureType)
                {
                    if (myRuleDetailList.RuleIndex == setRuleIndex)
                    {
                        if (myRuleDetailList.Method == setMethod)
                        {
                            // Every entry of the old operation, all its details included, moves to
                            // the new index; if entries with the new index already exist, both
                            // sets end up under the same index.
                            if (myRuleDetailList.OperationIndex == setOperationIndex)
                            {
                                myRuleDetailList.OperationIndex = setNewOperationIndex;
                                // Writes the changed struct copy back so the new operation index
                                // stays in the list.
                                MyRuleDetailList[index] = myRuleDetailList; // set data to the List array
                            }
                        }
                    }
                }
            }
        }
    }
}
