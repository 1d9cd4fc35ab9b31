/*
 * Reads work-center standards from a router table and loads them into this object or into
 * DevComponents AdvTree controls. Every query method first resolves the table name through
 * Table.InDatabaseOrLibrary, wraps it in brackets and stores it in TableName. That cached name is
 * then reused by later calls on the same instance until GetSqlCount overwrites it. GetData uses
 * GetSqlCount to choose between the work-center table and the master list in TableStandard.
 * FillTreeFamily adds one node per family, FillTreeFamilySub fills a chosen family node with its
 * items, and FillTreeAlpha lists the items flat.
 */
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    /// <summary>
    /// After a successful GetData the properties hold one standard's values, and TableName holds
    /// the cached table shared by all the query methods.
    /// </summary>
    public class TableWorkCenterStandard
    {
        /// <summary>
        /// Built once in the constructor from the "Database" setting. Each query opens and disposes
        /// its own connection with it.
        /// </summary>
        private readonly string sqlConnectString;
        readonly DatabaseInit databaseInit = new DatabaseInit();

        public TableWorkCenterStandard()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(@"Database");
        }

        public string ItemNumber { get; set; }
        public string StandardName { get; set; }
        public string Description { get; set; }
        public string Family { get; set; }
        public double UsesDefault { get; set; }
        public int UsesType { get; set; }
        public double TimeValue { get; set; }
        public int TimeUnit { get; set; }
        public bool AutoSelected { get; set; }
        public bool DatabaseUpdate { get; set; }
        public DateTime DateChanged { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// A bracketed table name such as "[name]", or empty. The fill methods resolve it only when
        /// it is empty, so a name found earlier is reused even for a different work-center number.
        /// GetSqlCount reassigns it on every call, even to empty.
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// Returns true when values came from either the work-center table or the master list. A
        /// master-list failure only sets ErrorCatch.Message, while a database error shows a message
        /// box; both return false.
        /// </summary>
        public bool GetData(string setItemNumber, string setStandardName)
        {
            // Set these for other functions.
            ItemNumber = setItemNumber;
            StandardName = setStandardName;

            // If it doesn't exist in the work center then get it from the master list.
            if (GetSqlCount(setItemNumber, setStandardName) == 0)
            {
                // GetSqlCount returns 0 both when no row matches and when no table is found, so
                // both cases fall back to the master list.
                TableStandard tableStandard = new TableStandard();
                if (!tableStandard.GetData(setStandardName))
                {
                    ErrorCatch.Message = @"Error getting master list information. Nothing was done.";
                    return false;
                }
                
                // AutoSelected and DatabaseUpdate are not copied here, so they keep their current
                // values, which are false on a new instance.
                Description = tableStandard.Description;
                Family = tableStandard.Family;
                TimeValue = tableStandard.TimeValue;
                TimeUnit = tableStandard.TimeUnit;
                UsesDefault = tableStandard.UsesDefault;
                UsesType = tableStandard.UsesType;
                Note = tableStandard.Note;
                DateChanged = tableStandard.DateChanged;
                return true;
            }

            if (string.IsNullOrEmpty(TableName))
            {
                // Get the table to query for alternate item numbers.
                Table table = new Table();
                TableName = table.InDatabaseOrLibrary(@"BOMCoC", @"dbo", @"Router_", setItemNumber, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    // No table.
                    return false;
                }
                TableName = $"[{TableName}]";
            }

            
            // The table name has to go into the SQL text because identifiers cannot be parameters.
            // The item and standard values are bound as parameters below.
            string sqlExecuteString = $"SELECT * " +
                $"FROM {TableName}{Environment.NewLine}" +
                $"WHERE (ItemNumber = @ItemNumber AND {Environment.NewLine}" +
                "          " + " StandardName = @StandardName);";

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(sqlExecuteString, sqlConnection))
                    {
                        // A null argument is bound as an empty string, so it matches rows whose
                        // column is '' rather than NULL ones.
                        sqlCommand.Parameters.AddWithValue("@ItemNumber", setItemNumber ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@StandardName", setStandardName ?? string.Empty);
                        sqlConnection.Open();
                        using (SqlDataReader readerA1 = sqlCommand.ExecuteReader())
                        {
                            // When several rows match, each one overwrites the properties and the
                            // last row read wins. When no rows come back, the properties keep
                            // their previous values and the method still returns true.
                            while (readerA1.Read())
                            {
                                Description = Convert.ToString(readerA1["Description"]);
                                Family = Convert.ToString(readerA1["Family"]);
                                // A NULL in a numeric, boolean or date column makes Convert throw
                                // InvalidCastException, which the catch turns into false;
                                // Convert.ToString yields an empty string for NULL. UsesType and
                                // TimeUnit also throw OverflowException outside -32768 to 32767.
                                UsesDefault = Convert.ToDouble(readerA1["UsesDefault"]);
                                UsesType = Convert.ToInt16(readerA1["UsesType"]);
                                TimeValue = Convert.ToDouble(readerA1["TimeValue"]);
                                TimeUnit = Convert.ToInt16(readerA1["TimeUnit"]);
                                AutoSelected = Convert.ToBoolean(readerA1["AutoSelected"]);
                                DatabaseUpdate = Convert.ToBoolean(readerA1["DatabaseUpdate"]);
                                DateChanged = Convert.ToDateTime(readerA1["DateChanged"]);
                                Note = Convert.ToString(readerA1["Note"]);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorCatch.ShowErrorMessage(@"Error: Get Work Center Standard Item data from the database", @"JalviNor: Table Work Center Standard", exception.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends nodes without clearing advTree, so a second call adds the families again.
        /// Children are not loaded here.
        /// </summary>
        public void FillTreeFamily(AdvTree advTree, int displayType, string workCenterNumber, string search)
        {
            var nullIn = false;

            // With search "pump", the filter also keeps rows whose Description, Family or Item
            // contains "pump", for example a Description of "sump pump kit".
            var sqlFilter = "Router_Workorder = @WorkCenterNumber";
            if (!string.IsNullOrEmpty(search))
            {
                sqlFilter = "Router_Workorder = @WorkCenterNumber AND (Description LIKE '%' + @Search + '%' OR " +
                            "Family LIKE '%' + @Search + '%' OR Item LIKE '%' + @Search + '%')";
            }

            // Let's see what table to use.
            if (string.IsNullOrEmpty(TableName))
            {
                // Get the table to query for alternate item numbers.
                Table table = new Table();
                // Here the table is looked up by work-center number, whereas GetData and
                // GetSqlCount look it up by item number.
                TableName = table.InDatabaseOrLibrary(@"BOMCoC", @"dbo", @"Router_", workCenterNumber, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    // No table.
                    return;
                }
                TableName = $"[{TableName}]";
            }

            // DISTINCT can still return NULL and '' as two separate rows, which is why the loop
            // merges blanks.
            string sqlExecuteString = $"SELECT DISTINCT Family FROM {TableName}{Environment.NewLine}" +
                                      $"WHERE {sqlFilter};";


            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(sqlExecuteString, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@WorkCenterNumber", workCenterNumber ?? string.Empty);
                        if (!string.IsNullOrEmpty(search))
                        {
                            sqlCommand.Parameters.AddWithValue("@Search", search);
                        }
                        sqlConnection.Open();
                        using (SqlDataReader readerA1 = sqlCommand.ExecuteReader())
                        {
                            while (readerA1.Read())
                            {
                                var addRecord = true;
                                
                                // DBNull.ToString() returns an empty string, so NULL and '' both
                                // take the blank branch. The first one becomes "(N/A)", and nullIn
                                // makes any later blank row be skipped.
                                string foundFamily = readerA1["Family"].ToString();
                                if (string.IsNullOrEmpty(foundFamily))
                                {
                                    if (!nullIn)
                                    {
                                        // Only add one time for nulls and blanks.
                                        foundFamily = @"(N/A)";
                                        nullIn = true;
                                    }
                                    else
                                    {
                                        addRecord = false;
                                    }
                                }
                                
                                if (!addRecord)
                                {
                                    continue;
                                }
                                
                                // Making the expand button visible lets the user open a family
                                // before it has any children. FillTreeFamilySub recognises the
                                // "(N/A)" text set here.
                                Node node = new Node
                                {
                                    Name = "",
                                    Text = foundFamily,
                                    ExpandVisibility = eNodeExpandVisibility.Visible
                                };

                                advTree.Nodes.Add(node);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorCatch.ShowErrorMessage(@"Error: Fill Work Center Standard Tree with Family data", @"JalviNor: Work Center Table Standards", exception.Message);
            }
        }

        /// <summary>
        /// Adds the items of parentNode's family as children of parentNode itself. parentNode must
        /// not be null, because its Text is read before the try block, so a null throws to the
        /// caller.
        /// </summary>
        public void FillTreeFamilySub(AdvTree advTree, int displayType, string workCenterNumber, string search,
            Node parentNode)
        {
            var parent = parentNode.Text;
            
            string familyQueryLine;
            // The placeholder is mapped back to a null-or-blank condition. A family actually
            // stored as "(N/A)" is therefore also queried as blank.
            if (string.CompareOrdinal(parent, @"(N/A)") == 0)
            {
                familyQueryLine = @"(Family IS NULL OR Family = '')";
            }
            else
            {
                familyQueryLine = "Family = @Family";
            }

            var searchLine = string.Empty;
            // If there is something in the search then add it.
            if (!string.IsNullOrEmpty(search))
            {
                // The search here matches only Item and Description.
                searchLine = "AND (Item LIKE '%' + @Search + '%' " +
                             "OR Description LIKE '%' + @Search + '%')";
            }

            // Let's see what table to use.
            if (string.IsNullOrEmpty(TableName))
            {
                // Get the table to query for alternate item numbers.
                Table table = new Table();
                TableName = table.InDatabaseOrLibrary(@"BOMCoC", @"dbo", @"Router_", workCenterNumber, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    // No table.
                    return;
                }
                TableName = $"[{TableName}]";
            }

            string sqlExecuteString = $"SELECT ItemNumber, Description FROM {TableName}{Environment.NewLine}" +
                $"WHERE Router_Workorder = @WorkCenterNumber AND {familyQueryLine} {searchLine};";

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(sqlExecuteString, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@WorkCenterNumber", workCenterNumber ?? string.Empty);
                        // @Family is bound even when familyQueryLine is the null-or-blank
                        // condition and does not reference it.
                        sqlCommand.Parameters.AddWithValue("@Family", parent ?? string.Empty);
                        if (!string.IsNullOrEmpty(search))
                        {
                            sqlCommand.Parameters.AddWithValue("@Search", search);
                        }
                        sqlConnection.Open();
                        using (SqlDataReader readerA1 = sqlCommand.ExecuteReader())
                        {
                            while (readerA1.Read())
                            {
                                var itemNumber = readerA1["ItemNumber"].ToString();
                                var description = readerA1["Description"].ToString();
                                var node = new Node();
                                {
                                    // Name and Text both hold the item number, and the description
                                    // goes into a second cell, shown as a column.
                                    node.Name = itemNumber;
                                    node.Text = itemNumber;
                                    var cellDescription = node.Cells.Add(new Cell(description));
                                    var subIndex = parentNode.Nodes.Add(node);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorCatch.ShowErrorMessage(@"Error: Fill TableStandard Tree with Item data", @"JalviNor: Work Center Table Standards", exception.Message);
            }
        }

        /// <summary>
        /// Clears advTree and lists every matching item of the work center as a top-level node,
        /// with no family grouping.
        /// </summary>
        public void FillTreeAlpha(AdvTree advTree, int displayType, string workCenterNumber, string setSearch)
        {
            // A null tree or an empty work-center number shows an informational box and returns
            // before the tree is touched.
            if (advTree == null || string.IsNullOrEmpty(workCenterNumber))
            {
                ErrorCatch.ShowMessageBox(@"Empty input.", @"Work Center Table Standard", MessageBoxIcon.Asterisk);
                return;
            }

            // Set before the nodes are cleared and refilled.
            advTree.ExpandWidth = 3;
            advTree.Nodes.Clear();

            var sqlFilter = "Router_Workorder = @WorkCenterNumber";
            if (!string.IsNullOrEmpty(setSearch))
            {
                sqlFilter = "Router_Workorder = @WorkCenterNumber AND (Description LIKE '%' + @Search + '%' OR " +
                            "Family LIKE '%' + @Search + '%' OR Item LIKE '%' + @Search + '%')";
            }

            // Let's see what table to use.
            if (string.IsNullOrEmpty(TableName))
            {
                // Get the table to query for alternate item numbers.
                Table table = new Table();
                TableName = table.InDatabaseOrLibrary(@"BOMCoC", @"dbo", @"Router_", workCenterNumber, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    // No table.
                    return;
                }
                TableName = $"[{TableName}]";
            }

            // Only ItemNumber and Description are read from the returned columns.
            string querySql = $"SELECT * FROM {TableName}{Environment.NewLine}" +
                              $"WHERE {sqlFilter};";

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(querySql, sqlConnection))
                    {
                        // Unlike the other fill methods, this binds workCenterNumber directly,
                        // which is safe here because the guard above has already rejected null or
                        // empty values.
                        sqlCommand.Parameters.AddWithValue("@WorkCenterNumber", workCenterNumber);
                        if (!string.IsNullOrEmpty(setSearch))
                        {
                            sqlCommand.Parameters.AddWithValue("@Search", setSearch);
                        }
                        sqlConnection.Open();
                        using (SqlDataReader readerA1 = sqlCommand.ExecuteReader())
                        {
                            while (readerA1.Read())
                            {
                                var itemNumber = readerA1["ItemNumber"].ToString();
                                var description = readerA1["Description"].ToString();
                                var node = new Node();
                                {
                                    node.Name = itemNumber;
                                    node.Text = itemNumber;
                                    var cellDescription = node.Cells.Add(new Cell(description));
                                    var subIndex = advTree.Nodes.Add(node);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorCatch.ShowErrorMessage(@"Error: Fill TableStandard Tree with Item data", @"JalviNor: Work Center Table Standards", exception.Message);
            }
        }

        /// <summary>
        /// Counts rows for the item and standard name in the table resolved from the item number.
        /// Resolution happens on every call, and the result replaces TableName.
        /// </summary>
        public int GetSqlCount(string setItemNumber, string setStandardName)
        {
            // Use double double quotes
            string setItemNumber1 = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
            // The converted values are placed directly into the filter text, because
            // Table.GetSqlCount takes only a table name and a filter string.
            string setStandardName1 = StringFunctions.ConvertToDoubleQuotes(setStandardName);

            Table table = new Table();
            TableName = table.InDatabaseOrLibrary(@"BOMCoC", @"dbo", @"Router_", setItemNumber, true);
            if (string.IsNullOrEmpty(TableName))
            {
                // TableName is left empty at this point, so the next call to a query method
                // resolves the table again.
                return 0;    
            }
            TableName = $"[{TableName}]";

            var filter = $"ItemNumber = {setItemNumber1} AND " +
                              $"StandardName = {setStandardName1}";

            // Convert.ToInt16 throws OverflowException above 32767; for example, 40000 matching
            // rows would raise it, and nothing here catches it.
            return Convert.ToInt16(table.GetSqlCount(TableName, filter));
        }
    }
}
