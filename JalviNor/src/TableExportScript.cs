/*
 * Loads, saves, lists and copies export script definitions kept in SQL Server tables, along with
 * the ordered token lines that make up each script. TableExportScript holds one script's header
 * fields. GetData reads them from the user table or the library table, and SaveData replaces the
 * user-table row of the same name with the current values. The fill methods put script names into
 * AdvTree controls or a string list, optionally filtered by a substring search, and Copy runs a
 * stored procedure once the copy type is resolved and any overwrite is confirmed.
 * TableExportScriptDetail reads token lines into an in-memory list in LineOrder order and writes
 * that list back, numbering lines from 1. Both classes build a connection string once in the
 * constructor and open a new connection for each query.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using DevComponents.AdvTree;
using System.Windows.Forms;

namespace JalviNor
{
    /// <summary>
    /// Header record of one export script, plus the queries that list and copy scripts across the
    /// user table DbTableExportScript and the library table DbLibTableExportScript.
    /// </summary>
    public class TableExportScript
    {
        /// <summary>
        /// Set once by the constructor; every method wraps its own SqlConnection around this string
        /// in a using block, so no connection stays open between calls.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        /// <summary>
        /// Output type codes as stored in TypeOutput; FillArray folds the xlsx code onto the xls
        /// code before filtering.
        /// </summary>
        const int Export_OutputType_Excel_xls = 1;
        const int Export_OutputType_Excel_xlsx = 2;
        /// <summary>
        /// Passing this as the data type to FillArray switches off both the DataType and the
        /// TypeOutput filters.
        /// </summary>
        const int Export_DataType_All = -1;

        public TableExportScript()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Constants.TRUSTED_CONNECTION);
            // GetData sends ScriptVersion as the @Version parameter, so a fresh instance looks up
            // version 1 unless the caller sets another version first.
            ScriptVersion = 1;
        }
        public string ScriptName { get; set; }      
        public int ScriptVersion { get; set; }
        public string Description {get; set;}
        public int DataType { get; set; }
        public int OutputFileType { get; set; }
        public string OutputPath { get; set; }
        public int Delimiter { get; set; }
        public int Quantity { get; set; }
        public bool QuantityForce {get; set;}
        public int FileOverwriteOption { get; set; }
        public int LibraryType { get; set; }
        public string Note { get; set; }
        public string ChangeNote { get; set; }
        public DateTime DateChanged { get; set; }
        public bool InLibraryFlag {get; set;}
        /// <summary>
        /// Records which table GetData read from; only GetData assigns it.
        /// </summary>
        public string TableName { get; private set; }

        /// <summary>
        /// With setDataSource 0 the table is chosen through Table.InDatabaseOrLibrary; any other
        /// value forces the library table. On success the properties hold the matched row's values.
        /// The result is true on every path, and a read error is shown through ErrorCatch instead
        /// of being returned.
        /// </summary>
        public bool GetData(string setScriptName, int setDataSource = 0)
        {
            ScriptName = setScriptName;

            Table tb4 = new Table();

            // Determine where the table resides
            if (setDataSource == 0)
            {
                TableName = tb4.InDatabaseOrLibrary("DbTableExportScript", "DbLibTableExportScript", "ScriptName", setScriptName, true);
            }
            else
            {
                TableName = "DbLibTableExportScript";
            }

            // SQL parameters cannot stand for a table name, so TableName is formatted into the
            // text while the script name and version go in as parameters.
            string strSQLcmd = string.Format("Select * From {0} Where ScriptName = @ScriptName and Version = @Version", TableName);
            try 
            {
                using (SqlConnection sqlCon = new SqlConnection(sqlConnectString))
                using (SqlCommand comdRead = new SqlCommand(strSQLcmd, sqlCon))
                {
                    // A null ScriptName is sent as DBNull; under the default ANSI_NULLS setting
                    // "ScriptName = NULL" matches no row, so the properties keep their previous
                    // values.
                    comdRead.Parameters.Add("@ScriptName", System.Data.SqlDbType.NVarChar).Value = (object)ScriptName ?? DBNull.Value;
                    comdRead.Parameters.Add("@Version", System.Data.SqlDbType.Int).Value = ScriptVersion;
                    sqlCon.Open();
                    using (SqlDataReader MyData = comdRead.ExecuteReader())
                    {
                        // When no row matches, every property keeps its old value; when several
                        // match, the last row read wins.
                        while (MyData.Read())
                        {
                            // Convert.ToString turns a NULL column into an empty string, but
                            // Convert.ToInt32, ToBoolean and ToDateTime throw on DBNull. The
                            // exception lands in the catch below, and properties already assigned
                            // from that row stay changed.
                            ScriptVersion = Convert.ToInt32(MyData["Version"]);
                            Description = Convert.ToString(MyData["Description"]);
                            DataType = Convert.ToInt32(MyData["DataType"]); ;
                            OutputFileType = Convert.ToInt32(MyData["TypeOutput"]); ;
                            OutputPath = Convert.ToString(MyData["PathOutput"]);
                            Delimiter = Convert.ToInt32(MyData["Delimiter"]);
                            Quantity = Convert.ToInt32(MyData["Qty"]);
                            QuantityForce = Convert.ToBoolean(MyData["QtyForceDelivery"]); 
                            FileOverwriteOption =  Convert.ToInt32(MyData["OptOverwrite"]);
                            LibraryType = Convert.ToInt32(MyData["LibType"]);
                            Note = Convert.ToString(MyData["Note"]);
                            ChangeNote = Convert.ToString(MyData["ChangeNote"]);
                            DateChanged = Convert.ToDateTime(MyData["DateChanged"]);
                        }// while
                    }  // using - read data
                }  // using - sql
            }  // try
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Error in Table Export Script", "Error reading Export Script for editing", ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Replaces the user-table row for ScriptName: any existing row of that name is deleted and
        /// the current property values are inserted. Text values pass through
        /// StringFunctions.ConvertToDoubleQuotes and are formatted straight into the SQL text. The
        /// result is whatever StoreDataDate reports.
        /// </summary>
        public bool SaveData()
        {           
            string strName = StringFunctions.ConvertToDoubleQuotes(ScriptName);
            string strDescription = StringFunctions.ConvertToDoubleQuotes(Description);
            string strPath = StringFunctions.ConvertToDoubleQuotes(OutputPath);
            string strNote = StringFunctions.ConvertToDoubleQuotes(Note);
            string strChangeNote = StringFunctions.ConvertToDoubleQuotes(ChangeNote);
            // Taken once here and handed to StoreDataDate, because DateChanged is not in the
            // insert's column list.
            DateTime thisDate = DateTime.Now;
            // InLibraryFlag is cleared before it is tested below, so every row written by this
            // method gets InLibrary = 0.
            InLibraryFlag = false;
            // The insert is built as text, so the bool properties are turned into 0/1 literals for
            // the bit columns.
            int myForceDelivery = 0;
            if (QuantityForce)
            {
                myForceDelivery = 1;
            }

            int myInLibrary = 0;
            if (InLibraryFlag)
            {
                myInLibrary = 1;
            }

            Table tb1 = new Table();
            // Delete this Export Script and store it again
            string strWhereClause = string.Format(" Where ScriptName = {0}", strName);
            // The count check means the delete only runs when a row with this name already exists.
            if (tb1.GetSqlCount("DbTableExportScript", strWhereClause) > 0)
            {
                bool bResult = tb1.DeleteFromDatabase("DbTableExportScript", strWhereClause);
            }

            // The order of the values in the format arguments must match the column list one to
            // one; ints are formatted into the text as plain numbers.
            string strSQLcmd = string.Format(@"Insert Into DbTableExportScript (ScriptName, Version, Description, DataType, TypeOutput, PathOutput, Delimiter, Qty, QtyForceDelivery, OptOverwrite, LibType, Note, ChangeNote, InLibrary) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13})", strName, ScriptVersion, strDescription, DataType, OutputFileType, strPath, Delimiter, Quantity, myForceDelivery, FileOverwriteOption, LibraryType, strNote, strChangeNote, myInLibrary);

            if (!tb1.StoreDataDate("DbTableExportScript", string.Empty, strSQLcmd, thisDate))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Appends one node per script (name, plus description in a second cell) without clearing
        /// the tree first. The library table is used only when tableType equals tableTypeLibrary;
        /// any other value uses the user table.
        /// </summary>
        public void FillTreeList(AdvTree advTree1, int tableType, string searchText)
        {
            string myWhere = string.Empty;
            if (!string.IsNullOrEmpty(searchText))
            {
                // The % wildcards are joined on in SQL around the @Search parameter. A % or _
                // typed into searchText still acts as a LIKE wildcard.
                myWhere = " Where ScriptName like '%' + @Search + '%'";
            }

            string myTable = "DbTableExportScript";
            // Compared as an int, so only the exact enum value selects the library table.
            if (tableType == (int)EnumeratorHelper.Constants.tableTypeLibrary)
            {
                myTable = "DbLibTableExportScript";
            }

            string strSQLcmd = string.Format(" Select ScriptName, Description From {0} {1} Order by ScriptName", myTable, myWhere);
            try
            {
                using (SqlConnection sqlCon = new SqlConnection(sqlConnectString))
                using (SqlCommand comdRead = new SqlCommand(strSQLcmd, sqlCon))
                {
                    if (!string.IsNullOrEmpty(searchText))
                    {
                        comdRead.Parameters.Add("@Search", System.Data.SqlDbType.NVarChar).Value = searchText;
                    }
                    sqlCon.Open();
                    using (SqlDataReader MyData = comdRead.ExecuteReader())
                    {
                        while (MyData.Read())
                        {
                            string myScript = MyData[0].ToString();
                            string myDescription = MyData[1].ToString();

                            // Name and Text both carry the script name, so a node can be looked up
                            // by name as well as shown.
                            Node node1 = new Node()
                            {
                                Name = myScript,
                                Text = myScript
                            };

                            node1.Cells.Add(new Cell(myDescription));

                            int i1 = advTree1.Nodes.Add(node1);
                        }   // while
                    }  // using - read record
                }  // using - open sql
            }  // try
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Error in Table Export Script", "Error while filling tree", ex.Message);
            }
        }

        /// <summary>
        /// Returns the script names that match the filters. Display type 0 lists library and user
        /// scripts together; any other value lists user scripts only. If the query fails, the list
        /// holds whatever was read before the error, possibly nothing.
        /// </summary>
        public List<string> FillArray(int setDisplayType, int setDataType, int setOutputType, string setSearchText)
        {
            List<string> fileArray = new List<string>();

            //If output type is XLSX, use the XLS type since they are similar in syntax 
            int myOutputType = setOutputType;
            // Example: output type 2 (xlsx) becomes 1, so xlsx requests match scripts stored with
            // TypeOutput 1.
            if (setOutputType == Export_OutputType_Excel_xlsx)
            {
                myOutputType = Export_OutputType_Excel_xls;
            }

            string whereClause = String.Empty;
            if (!string.IsNullOrEmpty(setSearchText))
            {
                whereClause = " ScriptName like '%' + @Search + '%'";
            }

            // The TypeOutput filter is applied only together with a DataType filter; with -1 the
            // output type has no effect on the result.
            if (setDataType != Export_DataType_All)  // -1 = all data types
            {
                if (string.IsNullOrEmpty(whereClause))
                {
                    whereClause = string.Format(" DataType = {0} and TypeOutput = {1}", setDataType, myOutputType);
                }
                else
                {
                    // Example: search "ab", data type 3, output type 2 give " Where  ScriptName
                    // like '%' + @Search + '%' and DataType = 3 and TypeOutput = 1" after the
                    // Where prefix below.
                    whereClause = string.Format(" {0} and DataType = {1} and TypeOutput = {2}", whereClause, setDataType, myOutputType);
                }
            }

            // The Where keyword is added only once there is at least one condition, so an empty
            // filter selects every row.
            if (!string.IsNullOrEmpty(whereClause))
            {
                whereClause = string.Format(" Where {0}", whereClause);
            }

            // 0 = Library and User Tables, otherwise User Tables only
            string strSQLcmd;
            if (setDisplayType == 0)
            {
                // The same where clause goes into both halves and refers to @Search twice; one
                // parameter serves both. UNION ALL keeps duplicates, so a name found in both
                // tables appears twice. The ORDER BY sorts the combined result.
                strSQLcmd = string.Format("Select ScriptName from DbLibTableExportScript {0} Union ALL Select ScriptName From DbTableExportScript {0} order by ScriptName", whereClause);
            }
            else
            {
                strSQLcmd = string.Format("Select ScriptName from DbTableExportScript {0} order by ScriptName", whereClause);
            }

            try
            {
                using (SqlConnection sqlCon = new SqlConnection(sqlConnectString))
                using (SqlCommand comdRead = new SqlCommand(strSQLcmd, sqlCon))
                {
                    if (!string.IsNullOrEmpty(setSearchText))
                    {
                        comdRead.Parameters.Add("@Search", System.Data.SqlDbType.NVarChar).Value = setSearchText;
                    }
                    sqlCon.Open();
                    using (SqlDataReader MyData = comdRead.ExecuteReader())
                    {
                        while (MyData.Read())
                        {
                            string myName = MyData[0].ToString();
                            fileArray.Add(myName);
                        }   // while reader
                    }  // using - read reader
                }  // using - sql
            }  // try
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Error in Table Export Script", "Error while filling Export Script array", ex.Message);
            }

            return fileArray;
        }

        /// <summary>
        /// Clears the tree and adds one node per script name, with Text set and Name left unset.
        /// dataType 1 reads the library table; any other value reads the user table. A count runs
        /// first, and when it is 0 the method returns with the tree empty. The result is true on
        /// every path.
        /// </summary>
        public bool FillTreeSingle(AdvTree tree, int dataType, int viewType, string search)
        {
            tree.Nodes.Clear();

            Table tb1 = new Table();
            string myTable = "DbTableExportScript";
            if (dataType == 1)  // Library Export Scripts
            {
                myTable = "DbLibTableExportScript";
            }
            string whereClause = string.Empty;
            string searchClause = string.Empty;
            if (!string.IsNullOrEmpty(search))
            {
                // The same filter is built twice: a quoted literal for GetSqlCount, which takes
                // where-clause text, and a parameterised form for the reader query.
                string mySearch = StringFunctions.ConvertToDoubleQuotes("%" + search + "%");
                whereClause = string.Format(" ScriptName like {0}", mySearch);
                searchClause = " Where ScriptName like '%' + @Search + '%'";
            }

            int myCount = tb1.GetSqlCount(myTable, whereClause);

            if (myCount == 0)
            {
                return true;
            }

            // This query has no ORDER BY, so the node order is whatever the server returns and is
            // not guaranteed to be alphabetical.
            string strSQLcmd = string.Format("/*30*/ Select ScriptName from {0} {1}", myTable, searchClause);
            try
            {
                using (SqlConnection sqlCon = new SqlConnection(sqlConnectString))
                using (SqlCommand comdRead = new SqlCommand(strSQLcmd, sqlCon))
                {
                    if (!string.IsNullOrEmpty(search))
                    {
                        comdRead.Parameters.Add("@Search", System.Data.SqlDbType.NVarChar).Value = search;
                    }
                    sqlCon.Open();
                    using (SqlDataReader MyData = comdRead.ExecuteReader())
                    {
                        while (MyData.Read())
                        {
                            string myName = MyData["ScriptName"].ToString();

                            Node node = new Node();
                            {
                                node.Text = myName;
                                int i1 = tree.Nodes.Add(node);
                            } // node
                        }  // while
                    }  // using - read record
                }  // using - open sql
            }  // try
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Error in Table Export Script", "Error while filling tree", ex.Message);

            }

            return true;
        }

        /// <summary>
        /// Copies a script by calling the stored procedure prTableExportScriptCopy with the chosen
        /// copy type. The quoted names serve only the where clauses built here, and the raw names
        /// go to the procedure as parameters. The result is false when the library-flag lookup
        /// fails or the procedure call throws, and true otherwise, including when the user declines
        /// an overwrite.
        /// </summary>
        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType)
        {
            string strNameFrom = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            string strNameTo = StringFunctions.ConvertToDoubleQuotes(setCopyTo);
            var dateUpdated = DateTime.Now;

            Table tb3 = new Table();

            // if the copy type is Smart, determine the Source file locations
            if (setCopyType == (int)EnumeratorHelper.Constants.copyScriptSmart)
            {
                string whereClauseFrom = string.Format(" Where ScriptName = {0}", strNameFrom);
                // For a Smart copy the source's InLibrary flag is read from the user table. A
                // failed lookup aborts the copy, and a library source turns the copy into a
                // library copy.
                if (!tb3.GetInLibraryFlag("DbTableExportScript", whereClauseFrom, out bool inLibraryFrom))
                {
                    return false;
                }

                if (inLibraryFrom)
                {
                    // export script is in the library, so that is the copy type
                    setCopyType = (int)EnumeratorHelper.Constants.copyScriptLibrary;
                }
            }

            // We are copying to User file, see if a script already exists with this name
            if ((setCopyType == (int)EnumeratorHelper.Constants.copyScriptSmart) || (setCopyType == (int)EnumeratorHelper.Constants.copyScriptUser))
            {
                string whereClauseTo = string.Format(" Where ScriptName = {0}", strNameTo);
                if (tb3.GetSqlCount("DbTableExportScript", whereClauseTo) > 0)
                {
                    var bQuery = ErrorCatch.ShowMessageBoxYesNo(string.Format("Export Script {0} already exists.  Overwrite?", setCopyTo), "", MessageBoxDefaultButton.Button1);
                    // Declining returns true without copying, so callers cannot tell a declined
                    // overwrite from a completed copy by the result.
                    if (!bQuery)
                    {
                        return true;
                    }
                }
            }

            try
            {
                using (SqlConnection sqlCon = new SqlConnection(sqlConnectString))
                using (SqlCommand sqlCom = new SqlCommand("prTableExportScriptCopy", sqlCon))
                {
                    sqlCom.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlCom.Parameters.Add("@nameFrom", System.Data.SqlDbType.NVarChar).Value = setCopyFrom;
                    sqlCom.Parameters.Add("@nameTo", System.Data.SqlDbType.NVarChar).Value = setCopyTo;
                    sqlCom.Parameters.Add("@dateUpdated", System.Data.SqlDbType.DateTime).Value = dateUpdated;
                    // Sent as SmallInt; by this point a Smart copy of a library source already
                    // carries the library copy type.
                    sqlCom.Parameters.Add("@copyType", System.Data.SqlDbType.SmallInt).Value = setCopyType;

                    sqlCon.Open();
                    int sqlResult = sqlCom.ExecuteNonQuery();
                }  // using - connection
            }  // try
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Error in Table Export Script", "Error installing Export Script", ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Behaves like FillTreeList but clears the tree first, picks the library table when
        /// displayType is 1, and reads columns by name rather than by position.
        /// </summary>
        public void FillTreeAlpha(AdvTree advTree, int displayType, string search)
        {
            advTree.Nodes.Clear();

            string myTable = "DbTableExportScript";
            if (displayType == 1)  // Library = 1
            {
                myTable = "DbLibTableExportScript";
            }

            string myWhere = string.Empty;
            if (!string.IsNullOrEmpty(search))
            {
                // The wildcards are joined on in SQL around @Search, as in the other fill methods.
                myWhere = " Where ScriptName like '%' + @Search + '%'";
            }

            string strSQLcmd = string.Format(" Select ScriptName, Description From {0} {1} Order by ScriptName", myTable, myWhere);

            try
            {
                using (SqlConnection sqlCon = new SqlConnection(sqlConnectString))
                using (SqlCommand comdRead = new SqlCommand(strSQLcmd, sqlCon))
                {
                    if (!string.IsNullOrEmpty(search))
                    {
                        comdRead.Parameters.Add("@Search", System.Data.SqlDbType.NVarChar).Value = search;
                    }
                    sqlCon.Open();
                    using (SqlDataReader MyData = comdRead.ExecuteReader())
                    {
                        while (MyData.Read())
                        {
                            string myScript = MyData["ScriptName"].ToString();
                            string myDescription = MyData["Description"].ToString();

                            Node node1 = new Node()
                            {
                                Name = myScript,
                                Text = myScript
                            };

                            node1.Cells.Add(new Cell(myDescription));

                            int i1 = advTree.Nodes.Add(node1);
                        }   // while
                    }  // using - read record
                }  // using - open sql
            }  // try
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Error in Table Export Script", "Error while filling tree", ex.Message);
            }
        }

    }

    /// <summary>
    /// Holds the ordered token lines of one export script in memory, loads them from a detail table
    /// and writes them to DbTableExportScriptDetail.
    /// </summary>
    public class TableExportScriptDetail
    {
        /// <summary>
        /// One token line. TokenType is read from the DataType column and written to the TokenType
        /// column; Cell maps to CellLocation, Parameter1 to Parameter5 map to Parm1 to Parm5, and
        /// the three flags map to ExportConvert, DelimiterFlag and QuoteFlag.
        /// </summary>
        public class ExportScriptArray
        {
            public ExportScriptArray()
            {
            }

            public string TokenClass { get; set; }
            public string TokenName { get; set; }
            public string TokenType { get; set; }
            public string Cell { get; set; }
            public string Parameter1 { get; set; }
            public string Parameter2 { get; set; }
            public string Parameter3 { get; set; }
            public string Parameter4 { get; set; }
            public string Parameter5 { get; set; }
            public bool UseExportConvert { get; set; }
            public bool IsDelimited { get; set; }
            public bool IsQuoted { get; set; }
            public string Note { get; set; }
        }
        private readonly string sqlConnectString;
        /// <summary>
        /// The shared list used by FillScriptArray, AddExportScriptArray and SaveScriptArray.
        /// Nothing here clears it, so loading twice appends the lines again.
        /// </summary>
        private readonly List<ExportScriptArray> myScriptArray = new List<ExportScriptArray>();
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        public TableExportScriptDetail()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Constants.TRUSTED_CONNECTION);
        }
        /// <summary>
        /// Returns the same list instance, so changes a caller makes to it are what SaveScriptArray
        /// writes.
        /// </summary>
        public List<ExportScriptArray> MyScriptArray
        {
            get
            {
                return this.myScriptArray;
            }
        }
        /// <summary>
        /// Appends the version-1 lines of a script from setTableName in LineOrder order. Either
        /// argument null or empty returns false without a query. On an exception it returns false,
        /// and lines read before the failure stay in the list.
        /// </summary>
        public bool FillScriptArray(string setScriptName, string setTableName)
        {
            if (string.IsNullOrEmpty(setScriptName) || (string.IsNullOrEmpty(setTableName)))
            {
                return false;
            }

            // The table name and the fixed version 1 are formatted into the text; the script name
            // goes in as a parameter.
            string strSQLcmd = string.Format("Select * from {0} where ScriptName = @ScriptName and Version = {1} Order By LineOrder", setTableName, 1);
            try
            {
                using (SqlConnection sqlCon = new SqlConnection(sqlConnectString))
                using (SqlCommand comdRead = new SqlCommand(strSQLcmd, sqlCon))
                {
                    comdRead.Parameters.Add("@ScriptName", System.Data.SqlDbType.NVarChar).Value = setScriptName;
                    sqlCon.Open();
                    using (SqlDataReader MyData = comdRead.ExecuteReader())
                    {
                        while (MyData.Read())
                        {
                            string myParmType = Convert.ToString(MyData["TokenClass"]);
                            string myName = Convert.ToString(MyData["TokenName"]);
                            string myDataType = Convert.ToString(MyData["DataType"]);
                            string myCell = Convert.ToString(MyData["CellLocation"]);
                            string myParm1 = Convert.ToString(MyData["Parm1"]);
                            string myParm2 = Convert.ToString(MyData["Parm2"]);
                            string myParm3 = Convert.ToString(MyData["Parm3"]);
                            string myParm4 = Convert.ToString(MyData["Parm4"]);
                            string myParm5 = Convert.ToString(MyData["Parm5"]);
                            bool myFlag1 = Convert.ToBoolean(MyData["ExportConvert"]);
                            bool myFlag2 = Convert.ToBoolean(MyData["DelimiterFlag"]);
                            bool myFlag3 = Convert.ToBoolean(MyData["QuoteFlag"]);
                            string myNote = Convert.ToString(MyData["Note"]);

                            // If the Token Type is empty and the token is a literal, set it to Literal
                            if (string.IsNullOrEmpty(myDataType))
                            {
                                if (string.Compare(myParmType, Constants.exportScriptLiteral, StringComparison.OrdinalIgnoreCase) == 0)
                                {
                                    myDataType = Constants.exportScriptLiteral;
                                }
                            }
                            bool bResult = AddExportScriptArray(myParmType, myName, myDataType, myCell, myParm1, myParm2, myParm3, myParm4, myParm5, myFlag1, myFlag2, myFlag3, myNote);
                        }   // while reader
                    }  // using - read reader
                }  // using - sql
            }  // try
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("Error in Table Export Script", "Error while filling Export Script array", ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Appends a new line to the end of the list with no duplicate check; the result is always
        /// true.
        /// </summary>
        public bool AddExportScriptArray(string setTokenClass, string setTokenName, string setTokenType, string setCell, string setParameter1, string setParameter2, string setParameter3, string setParameter4, string setParameter5, bool setUseExportConvert, bool setIsDelimited, bool setIsQuoted, string setNote)
        {
            this.myScriptArray.Add(new ExportScriptArray()
            {
                TokenClass = setTokenClass,
                TokenName = setTokenName,
                TokenType = setTokenType,
                Cell = setCell,
                Parameter1 = setParameter1,
                Parameter2 = setParameter2,
                Parameter3 = setParameter3,
                Parameter4 = setParameter4,
                Parameter5 = setParameter5,
                UseExportConvert = setUseExportConvert,
                IsDelimited = setIsDelimited,
                IsQuoted = setIsQuoted,
                Note = setNote,
            });
            return true;
        }
        /// <summary>
        /// Inserts one detail row per list entry, in list order, under version 1. Nothing is
        /// deleted first, and the method returns true after the loop whatever StoreData reports.
        /// </summary>
        public bool SaveScriptArray(string setScriptName)
        {
            Table tb1 = new Table();
            string scriptName = StringFunctions.ConvertToDoubleQuotes(setScriptName);

            int i1 = 0;
            foreach (ExportScriptArray thisArray in this.myScriptArray)
            {
                // Incremented before use, so LineOrder runs 1, 2, 3… (three entries give 1, 2 and
                // 3), the order FillScriptArray reads back.
                i1++;
                string tokenClass = StringFunctions.ConvertToDoubleQuotes(thisArray.TokenClass);
                string tokenName = StringFunctions.ConvertToDoubleQuotes(thisArray.TokenName);
                string tokenType = StringFunctions.ConvertToDoubleQuotes(thisArray.TokenType);
                string parmCell = StringFunctions.ConvertToDoubleQuotes(thisArray.Cell);
                string parmParm1 = StringFunctions.ConvertToDoubleQuotes(thisArray.Parameter1);
                string parmParm2 = StringFunctions.ConvertToDoubleQuotes(thisArray.Parameter2);
                string parmParm3 = StringFunctions.ConvertToDoubleQuotes(thisArray.Parameter3);
                string parmParm4 = StringFunctions.ConvertToDoubleQuotes(thisArray.Parameter4);
                string parmParm5 = StringFunctions.ConvertToDoubleQuotes(thisArray.Parameter5);
                string parmNote = StringFunctions.ConvertToDoubleQuotes(thisArray.Note);

                // The flags become 0/1 literals because the insert is built as text.
                int myExportConvert = 0;
                if (thisArray.UseExportConvert)
                {
                    myExportConvert = 1;
                }

                int myDelimiterFlag = 0;
                if (thisArray.IsDelimited)
                {
                    myDelimiterFlag = 1;
                }

                int myQuoteFlag = 0;
                if (thisArray.IsQuoted)
                {
                    myQuoteFlag = 1;
                }

                string strSQLcmd = string.Format(@"Insert Into DbTableExportScriptDetail (ScriptName, Version, LineOrder, TokenClass, TokenName, TokenType, CellLocation, Parm1, Parm2, Parm3, Parm4, Parm5, ExportConvert, DelimiterFlag, QuoteFlag, Note) Values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15})", scriptName, 1, i1, tokenClass, tokenName, tokenType, parmCell, parmParm1, parmParm2, parmParm3, parmParm4, parmParm5, myExportConvert, myDelimiterFlag, myQuoteFlag, parmNote);

                // Save data - no duplicates are allowed 
                tb1.StoreData("DbTableExportScriptDetail", string.Empty, strSQLcmd);
            }
            return true;
        }
    }
}
