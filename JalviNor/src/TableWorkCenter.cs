/*
 * Reads, saves, copies and searches work-center rows in two SQL Server tables, "hsmWorks - Work
 * Center" and "AIM Work Center", using a connection string built once in the constructor. GetData
 * fills the public properties from one row, and SaveData writes them back as an INSERT or UPDATE
 * chosen by IsNew, always into the hsmWorks table. The fill methods feed autocomplete lists and
 * AdvTree views; they read the AIM table when setSource is 1 and the hsmWorks table otherwise.
 * GetData and IsSetupRequired share TableName, so a table resolved once is reused on later calls.
 * Errors inside each method's try block are shown through ErrorCatch and turned into a false or
 * partial result.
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
    public class TableWorkCenter
    {
        /// <summary>
        /// Set once per instance from the AIM database settings and used for every SqlConnection
        /// this class opens; being readonly, it cannot be changed after construction.
        /// </summary>
        private readonly string sqlConnectString;

        /// <summary>
        /// In the shown code this is used only by the constructor, to build the connection string.
        /// </summary>
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        public TableWorkCenter()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("AIM");
        }

        #region Properties

        public string ErrorMessage { get; private set; }
        // Read/write fields.
        public string ItemNumber { get; set; }
        public string ItemName { get; set; }
        public string Description { get; set; }
        public string Family { get; set; }
        public string ProcessCode { get; set; }
        public string DeptCode { get; set; }
        public string Category { get; set; }
        public int OperationType { get; set; }
        public int AccumulateTime { get; set; }
        public int Units { get; set; }
        public bool Setups { get; set; }
        public double SetupBase { get; set; }
        public double SetupTool { get; set; }
        public double Efficiency { get; set; }
        public double Allowance { get; set; }
        public double HorsepowerMax { get; set; }
        public double RPMMin { get; set; }
        public double RPMMax { get; set; }
        public double FeedMax { get; set; }
        public double Strokes { get; set; }
        public double PunchTime { get; set; }
        public double PunchCapacity { get; set; }
        public double RapidTraverse { get; set; }
        public double InjectionRate { get; set; }
        public double ToolChangeTime { get; set; }
        public double LoadUnloadTime { get; set; }
        public double Chip2ChipTime { get; set; }
        public int NumberSpindles { get; set; }
        public int NumberTools { get; set; }
        public int NumberAxis { get; set; }
        public string Manufacturer { get; set; }
        public string MfgModelNumber { get; set; }
        public double MaxToolLength { get; set; }
        public double MaxToolDiameter { get; set; }
        public double MaxWorkPieceWeight { get; set; }
        public double MaxTableLength { get; set; }
        public double MaxTableWidth { get; set; }
        public int Source { get; set; }
        public double AverageHoursPerDay { get; set; }
        public double MachinePrice { get; set; }
        public double DepreciationYears { get; set; }
        public int NumberOperators { get; set; }
        public string OperatorType { get; set; }
        public string Parent { get; set; }
        public string Note { get; set; }
        public DateTime DateChanged { get; set; }
        /// <summary>
        /// GetData fills this only when the row came from the hsmWorks table; for the AIM table it
        /// is reset to false. SaveData writes it as 1 or 0.
        /// </summary>
        public bool InLibraryFlag { get; set; }
        /// <summary>
        /// Chooses INSERT over UPDATE in SaveData. GetData never changes it, so callers must set it
        /// to match whether the Item Number already exists.
        /// </summary>
        public bool IsNew { get; set; }
        public int DataSource { get; set; }
        /// <summary>
        /// Once set, GetData and IsSetupRequired query this table for every later item, without
        /// resolving it again. Clear it to force a new lookup.
        /// </summary>
        public string TableName { get; set; }

        #endregion Properties

        #region Getters And Setters

        /// <summary>
        /// Loads one work center into the properties by Item Number. It returns false when no table
        /// can be resolved or when a read or conversion fails, and true otherwise. A true result
        /// does not mean a row was found.
        /// </summary>
        public bool GetData(string setItemNumber, int setSource = 0)
        {
            // The converted value goes straight into the SQL text with no quotes added around it,
            // so it must already be a complete SQL literal.
            string itemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);

            // Stored before the lookup, so ItemNumber holds the requested key even when the method
            // returns false.
            ItemNumber = setItemNumber;

            // TableName is resolved only when empty; a value left over from an earlier call is
            // used as is.
            if (string.IsNullOrEmpty(TableName))
            {
                Table tableClass = new Table();
                // The lookup gets the hsmWorks table name, the AIM table name, the key column and
                // the raw item number. An empty result means the item was not found, and the
                // method stops with false.
                TableName = tableClass.InDatabaseOrLibrary("hsmWorks - Work Center", "AIM Work Center", "Item Number", setItemNumber, true);
                if (string.IsNullOrEmpty(TableName)) { return false; }
            }

            // SELECT * returns every column, and each one read below must exist in the resolved
            // table or the reader throws.
            string selectQuery = $@"SELECT * FROM [{TableName}] WHERE [Item Number] = {itemNumber}";

            try
            {
                using (SqlConnection conn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(selectQuery, conn))
                    {
                        conn.Open();
                        using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            // Each row overwrites every property, so if several rows share the key
                            // the last one wins. With no rows, the properties keep their earlier
                            // values and the method still returns true.
                            while (reader.Read())
                            {
                                ItemNumber = Convert.ToString(reader["Item Number"]);
                                ItemName = Convert.ToString(reader["Item Name"]);
                                Description = Convert.ToString(reader["Description"]);
                                ProcessCode = Convert.ToString(reader["Process Code"]);
                                Family = Convert.ToString(reader["Family"]);
                                DeptCode = Convert.ToString(reader["Dept Code"]);
                                Category = Convert.ToString(reader["Category"]);
                                // Integer columns go through Convert.ToInt16, so a stored value
                                // outside -32768..32767 raises an OverflowException. The catch
                                // then returns false, with properties filled only up to that
                                // column.
                                OperationType = Convert.ToInt16(reader["Operation Type"]);
                                AccumulateTime = Convert.ToInt16(reader["Accumulate Time"]);
                                Units = Convert.ToInt16(reader["Units"]);
                                // A NULL column becomes an empty string in the string conversions,
                                // but it throws in the Boolean, Double, Int16 and DateTime
                                // conversions, which also ends in the catch and a false result.
                                Setups = Convert.ToBoolean(reader["Setups"]);
                                SetupBase = Convert.ToDouble(reader["Setup Base"]);
                                SetupTool = Convert.ToDouble(reader["Setup Tool"]);
                                Efficiency = Convert.ToDouble(reader["Efficiency"]);
                                Allowance = Convert.ToDouble(reader["Allowance"]);
                                HorsepowerMax = Convert.ToDouble(reader["Horsepower Max"]);
                                RPMMin = Convert.ToDouble(reader["RPM Min"]);
                                RPMMax = Convert.ToDouble(reader["RPM Max"]);
                                FeedMax = Convert.ToDouble(reader["Feed Max"]);
                                Strokes = Convert.ToDouble(reader["Strokes"]);
                                PunchTime = Convert.ToDouble(reader["Punch Time"]);
                                PunchCapacity = Convert.ToDouble(reader["Punch Capacity"]);
                                RapidTraverse = Convert.ToDouble(reader["Rapid Traverse"]);
                                InjectionRate = Convert.ToDouble(reader["Injection Rate"]);
                                ToolChangeTime = Convert.ToDouble(reader["Tool Change Time"]);
                                LoadUnloadTime = Convert.ToDouble(reader["Load Unload Time"]);
                                Chip2ChipTime = Convert.ToDouble(reader["Chip 2 Chip Time"]);
                                NumberSpindles = Convert.ToInt16(reader["Number Spindles"]);
                                NumberTools = Convert.ToInt16(reader["Number Tools"]);
                                NumberAxis = Convert.ToInt16(reader["Number Axis"]);
                                Manufacturer = Convert.ToString(reader["Manufacturer"]);
                                MfgModelNumber = Convert.ToString(reader["Mfg Model Number"]);
                                MaxToolLength = Convert.ToDouble(reader["Max Tool Length"]);
                                MaxToolDiameter = Convert.ToDouble(reader["Max Tool Diameter"]);
                                MaxWorkPieceWeight = Convert.ToDouble(reader["Max WorkPiece Weight"]);
                                MaxTableLength = Convert.ToDouble(reader["Max Table Length"]);
                                MaxTableWidth = Convert.ToDouble(reader["Max Table Width"]);
                                Source = Convert.ToInt16(reader["Source"]);
                                AverageHoursPerDay = Convert.ToDouble(reader["Average Hours Per Day"]);
                                MachinePrice = Convert.ToDouble(reader["Machine Price"]);
                                DepreciationYears = Convert.ToDouble(reader["Depreciation Years"]);
                                NumberOperators = Convert.ToInt16(reader["Number Operators"]);
                                OperatorType = Convert.ToString(reader["Operator Type"]);
                                Parent = Convert.ToString(reader["Parent"]);
                                Note = Convert.ToString(reader["Note"]);
                                DateChanged = Convert.ToDateTime(reader["Date Changed"]);
                                // Reset on every row because only the hsmWorks table's In Library
                                // Flag column is read. The table-name comparison ignores case, so
                                // a differently cased TableName still matches.
                                InLibraryFlag = false;
                                if (string.Compare(TableName, "hsmWorks - Work Center", StringComparison.OrdinalIgnoreCase) == 0)
                                    InLibraryFlag = Convert.ToBoolean(reader["In Library Flag"]);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // Shows the class name, method name and exception message, then reports failure to
                // the caller.
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
                return false;
            }

            return true;
        }

        #endregion Getters And Setters

        #region Public Methods

        /// <summary>
        /// Writes the current properties to the hsmWorks table and returns false only when the
        /// command throws. IsNew selects INSERT or UPDATE. For inserts, a setSource of 1 also
        /// writes In Library Flag, while other values leave that column out.
        /// </summary>
        public bool SaveData(int setSource = 1)
        {
            // Every text property is converted the same way and placed into the SQL as it stands,
            // so each converted value must form a complete SQL literal.
            string itemNumber = StringFunctions.ConvertToDoubleQuotes(ItemNumber);
            string itemName = StringFunctions.ConvertToDoubleQuotes(ItemName);
            string description = StringFunctions.ConvertToDoubleQuotes(Description);
            string processCode = StringFunctions.ConvertToDoubleQuotes(ProcessCode);
            string family = StringFunctions.ConvertToDoubleQuotes(Family);
            string deptCode = StringFunctions.ConvertToDoubleQuotes(DeptCode);
            string category = StringFunctions.ConvertToDoubleQuotes(Category);
            string manufacturer = StringFunctions.ConvertToDoubleQuotes(Manufacturer);
            string mfgModelNumber = StringFunctions.ConvertToDoubleQuotes(MfgModelNumber);
            string operatorType = StringFunctions.ConvertToDoubleQuotes(OperatorType);
            string parent = StringFunctions.ConvertToDoubleQuotes(Parent);
            string note = StringFunctions.ConvertToDoubleQuotes(Note);

            // Bools are sent as 1 or 0 for the bit columns; for example, Setups = true fills
            // placeholder {10} with 1.
            int setBit = Setups ? 1 : 0;

            int inLibraryBit = InLibraryFlag ? 1 : 0;



            // The target is fixed here, so data loaded from the AIM table by GetData is saved into
            // the hsmWorks table.
            string table = "hsmWorks - Work Center";

            string sql;
            if (IsNew)
            {
                // This insert lists 47 columns and ends with {46}, the library flag; the else
                // branch has the same list without In Library Flag.
                if (setSource == 1)
                {
                    sql = "INSERT INTO  [" + table + "] ([Item Number], [Item Name], [Description], [Family], [Process Code], [Dept Code], [Category], " +
                    "[Operation Type], [Accumulate Time], [Units], [Setups], [Setup Base], [Setup Tool], " +
                    "[Efficiency], [Allowance], [Horsepower Max], [RPM Min], [RPM Max], [Feed Max], [Strokes], " +
                    "[Punch Time], [Punch Capacity], [Rapid Traverse], [Injection Rate], [Tool Change Time], [Load Unload Time], [Chip 2 Chip Time], " +
                    "[Number Spindles], [Number Tools], [Number Axis], [Manufacturer], [Mfg Model Number], " +
                    "[Max Tool Length], [Max Tool Diameter], [Max WorkPiece Weight], [Max Table Length], [Max Table Width], " +
                    "[Source], [Average Hours Per Day], [Machine Price], [Depreciation Years], " +
                    "[Number Operators], [Operator Type], [Parent], [Note], [Date Changed], [In Library Flag])" +
                    "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, " +
                     "{7} ,{8}, {9}, {10} ,{11}, {12}, " +
                     "{13}, {14}, {15}, {16}, {17}, {18}, {19}, " +
                     "{20}, {21}, {22}, {23}, {24}, {25}, {26}, " +
                     "{27}, {28}, {29}, {30}, {31}, " +
                     "{32}, {33}, {34}, {35}, {36}, " +
                     "{37}, {38}, {39}, {40}, " +
                     "{41}, {42}, {43}, {44}, @pDateChanged, {46})";
                }
                else
                {
                    // Used for any setSource other than 1. In Library Flag is omitted, so the new
                    // row takes whatever the table gives it by default.
                    sql = "INSERT INTO  [" + table + "] ([Item Number], [Item Name], [Description], [Family], [Process Code], [Dept Code], [Category], " +
                        "[Operation Type], [Accumulate Time], [Units], [Setups], [Setup Base], [Setup Tool], " +
                        "[Efficiency], [Allowance], [Horsepower Max], [RPM Min], [RPM Max], [Feed Max], [Strokes], " +
                        "[Punch Time], [Punch Capacity], [Rapid Traverse], [Injection Rate], [Tool Change Time], [Load Unload Time], [Chip 2 Chip Time], " +
                        "[Number Spindles], [Number Tools], [Number Axis], [Manufacturer], [Mfg Model Number], " +
                        "[Max Tool Length], [Max Tool Diameter], [Max WorkPiece Weight], [Max Table Length], [Max Table Width], " +
                        "[Source], [Average Hours Per Day], [Machine Price], [Depreciation Years], " +
                        "[Number Operators], [Operator Type], [Parent], [Note], [Date Changed])" +
                        "VALUES ({0}, {1}, {2}, {3}, {4}, {5}, {6}, " +
                       "{7} ,{8}, {9}, {10} ,{11}, {12}, " +
                       "{13}, {14}, {15}, {16}, {17}, {18}, {19}, " +
                       "{20}, {21}, {22}, {23}, {24}, {25}, {26}, " +
                       "{27}, {28}, {29}, {30}, {31}, " +
                       "{32}, {33}, {34}, {35}, {36}, " +
                       "{37}, {38}, {39}, {40}, " +
                       "{41}, {42}, {43}, {44}, @pDateChanged)";
                }
            }
            else
            {
                // Item Number ({0}) appears only in the WHERE clause, so this branch cannot rename
                // an item; it always overwrites In Library Flag with {46}.
                sql = "Update [" + table + "] SET [Item Name] = {1}, [Description] = {2}, [Family] = {3}, [Process Code] = {4}, [Dept Code] = {5}, [Category] = {6}, " +
                "[Operation Type] = {7}, [Accumulate Time] = {8}, [Units] = {9}, [Setups] = {10}, [Setup Base] = {11}, [Setup Tool] = {12}, " +
                "[Efficiency] = {13}, [Allowance] = {14}, [Horsepower Max] = {15}, [RPM Min] = {16}, [RPM Max] = {17}, [Feed Max] = {18}, [Strokes] = {19}, " +
                "[Punch Time] = {20}, [Punch Capacity] = {21}, [Rapid Traverse] = {22}, [Injection Rate] = {23}, [Tool Change Time] = {24}, [Load Unload Time] = {25}, [Chip 2 Chip Time] = {26}, " +
                "[Number Spindles] = {27}, [Number Tools] = {28}, [Number Axis] = {29}, [Manufacturer] = {30}, [Mfg Model Number] = {31}, " +
                "[Max Tool Length] = {32}, [Max Tool Diameter] = {33}, [Max WorkPiece Weight] = {34}, [Max Table Length] = {35}, [Max Table Width] = {36}, " +
                "[Source] = {37},  [Average Hours Per Day] = {38}, [Machine Price] = {39}, [Depreciation Years] = {40}, " +
                "[Number Operators] = {41}, [Operator Type] = {42}, [Parent] = {43}, [Note] = {44}, [Date Changed] = @pDateChanged, [In Library Flag] = {46} " +
                "WHERE [Item Number] = {0}";
            }

            // All 47 arguments are passed for every variant, and format items that a text does not
            // use are ignored. Index 45 carries DateChanged, but no text contains {45}, because
            // the date is sent as @pDateChanged. InvariantCulture makes doubles print with a dot,
            // so 2.5 becomes 2.5 rather than 2,5.
            string queryString = string.Format(CultureInfo.InvariantCulture, sql,
                itemNumber, itemName, description, family, processCode, deptCode, category,
                OperationType, AccumulateTime, Units, setBit, SetupBase, SetupTool,
                Efficiency, Allowance, HorsepowerMax, RPMMin, RPMMax, FeedMax, Strokes, PunchTime, PunchCapacity,
                RapidTraverse, InjectionRate, ToolChangeTime, LoadUnloadTime, Chip2ChipTime,
                NumberSpindles, NumberTools, NumberAxis, manufacturer, mfgModelNumber,
                MaxToolLength, MaxToolDiameter, MaxWorkPieceWeight, MaxTableLength, MaxTableWidth,
                Source, AverageHoursPerDay, MachinePrice, DepreciationYears,
                NumberOperators, operatorType, parent, note, DateChanged, inLibraryBit);

            try
            {
                using (SqlConnection conn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(queryString, conn))
                    {
                        // Date changed parameter.
                        SqlParameter param = new SqlParameter("@pDateChanged", DateChanged);
                        // Bound before the command runs; without it, the @pDateChanged placeholder
                        // that every text variant contains would have no value and the command
                        // would fail.
                        sqlCommand.Parameters.Add(param);

                        conn.Open();
                        // The affected-row count is not checked, so an UPDATE whose WHERE matches
                        // no Item Number still makes the method return true.
                        int result = sqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns an N×2 array of Item Number and Description for rows whose Item Number,
        /// Description or Item Name contains the search text. On an empty match it returns an array
        /// with zero rows.
        /// </summary>
        public string[,] FillArray(string setSearch, int setSource = 1)      // For Autocomplete
        {
            Table tableClass = new Table();
            string table = "hsmWorks - Work Center";

            // The default setSource of 1 searches the AIM table; any other value searches the
            // hsmWorks table.
            if (setSource == 1) { table = "AIM Work Center"; }

            string search = StringFunctions.ConvertToDoubleQuotes(setSearch);

            // CONCAT wraps the converted search value in % wildcards, so "mill" matches "End Mill
            // 3". The same filter is used for the count and for the select.
            string filter = $"[Item Number] LIKE CONCAT('%', {search}, '%') Or [Description] LIKE CONCAT('%', {search}, '%') Or [Item Name] LIKE CONCAT('%', {search}, '%')";

            // The count sets the array length before any rows are read, because a rectangular
            // array cannot grow.
            long recordCount = tableClass.GetSqlCount($"[{table}]", filter);

            // With recordCount 0 this builds a 0×2 array, which is returned at once without
            // querying again.
            string[,] listString = new string[recordCount, 2];
            if (recordCount == 0) { return listString; }

            string queryString = $@"SELECT [Item Number], Description From [{table}]
                   WHERE {filter}";

            try
            {
                using (SqlConnection conn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(queryString, conn))
                    {
                        conn.Open();
                        using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            // Counts the rows read, so row k of the result fills listString[k, 0]
                            // and listString[k, 1].
                            int index = 0;
                            while (reader.Read())
                            {
                                listString[index, 0] = reader["Item Number"].ToString();
                                listString[index, 1] = reader["Description"].ToString();
                                index += 1;
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // No rethrow and no flag: the caller still gets the array, with any rows not yet
                // filled left null.
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
            }

            return listString;
        }

        /// <summary>
        /// Returns each distinct Family value that contains the search text. A List is used, so no
        /// count query is needed first. On error, the list holds whatever was read before the
        /// failure.
        /// </summary>
        public List<string> FillArrayFamily(string setSearch, int setSource = 1)      // For Autocomplete
        {
            List<string> listString = new List<string>();
            string table = "hsmWorks - Work Center";

            if (setSource == 1) { table = "AIM Work Center"; }

            string search = StringFunctions.ConvertToDoubleQuotes(setSearch);

            // DISTINCT removes repeats inside the query, so each family appears once. A NULL
            // Family, if the LIKE lets it through, is added as an empty string by ToString.
            string queryString = $@"SELECT DISTINCT [Family] From [{table}]
                                    WHERE [Family] LIKE CONCAT('%', {search}, '%')";

            try
            {
                using (SqlConnection conn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(queryString, conn))
                    {
                        conn.Open();
                        using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string result = reader["Family"].ToString();
                                listString.Add(result);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
            }

            return listString;
        }

        /// <summary>
        /// Works like FillArray but keeps only rows whose Family equals setFamily. It returns an
        /// N×2 array of Item Number and Description, with zero rows when nothing matches.
        /// </summary>
        public string[,] FillArraySubFamily(string setFamily, string setSearch, int setSource = 1)      // For Autocomplete
        {
            string table = "hsmWorks - Work Center";

            if (setSource == 1) { table = "AIM Work Center"; }

            string family = StringFunctions.ConvertToDoubleQuotes(setFamily);
            string search = StringFunctions.ConvertToDoubleQuotes(setSearch);

            Table tableClass = new Table();

            // The parentheses make AND apply to the whole OR group. For search "drill" and family
            // "CNC", a row must contain "drill" in one of the three columns and also have Family
            // exactly "CNC".
            string filter = $"([Item Number] LIKE CONCAT('%', {search}, '%') Or [Description] LIKE CONCAT('%', {search}, '%') Or [Item Name] LIKE CONCAT('%', {search}, '%')) AND [Family] = {family}";

            long recordCount = tableClass.GetSqlCount($"[{table}]", filter);

            string[,] listString = new string[recordCount, 2];
            if (recordCount == 0) { return listString; }

            string queryString = $@"SELECT [Item Number], Description From [{table}]
                   WHERE {filter}";

            try
            {
                using (SqlConnection conn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(queryString, conn))
                    {
                        conn.Open();
                        using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            int index = 0;
                            while (reader.Read())
                            {
                                listString[index, 0] = reader["Item Number"].ToString();
                                listString[index, 1] = reader["Description"].ToString();
                                index += 1;
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
            }

            return listString;
        }

        /// <summary>
        /// Rebuilds the tree as a flat list: one node per matching row, in Item Number order. It
        /// returns true on success or when nothing matches, and false only when the select throws.
        /// </summary>
        public bool FillTreeSingle(AdvTree advTree, string setSearch, int setSource = 1)
        {
            Table tableClass = new Table();

            string table = "hsmWorks - Work Center";

            if (setSource == 1) { table = "AIM Work Center"; }

            string search = StringFunctions.ConvertToDoubleQuotes(setSearch);

            // The tree is cleared before the count, so a zero-match search leaves it empty.
            advTree.Nodes.Clear();

            string countFilter = string.Empty;
            string selectFilter = string.Empty;

            // An empty or null search leaves both filters empty. The select then has no WHERE
            // clause and lists every row of the table.
            if (!string.IsNullOrEmpty(setSearch))
            {
                countFilter = $"[Item Number] LIKE CONCAT('%', {search}, '%') Or [Description] LIKE CONCAT('%', {search}, '%') Or [Item Name] LIKE CONCAT('%', {search}, '%')";
                selectFilter = $"WHERE [Item Number] LIKE CONCAT('%', {search}, '%') Or [Description] LIKE CONCAT('%', {search}, '%') Or [Item Name] LIKE CONCAT('%', {search}, '%')";
            }

            // Quick check to see if no records.
            if (tableClass.GetSqlCount($"[{table}]", countFilter) == 0) { return true; }

            // selectFilter already includes its WHERE keyword, so the text is valid whether or not
            // a search was given.
            string queryString = $@"SELECT [Item Number], [Item Name], Description FROM [{table}]
                   {selectFilter} ORDER BY [Item Number]";

            try
            {
                using (SqlConnection conn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(queryString, conn))
                    {
                        conn.Open();
                        using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string itemNumber = reader["Item Number"].ToString();
                                string itemName = reader["Item Name"].ToString();
                                string description = reader["Description"].ToString();
                                // The node text is the Item Number, and two cells follow it,
                                // holding Item Name and then Description, in that order.
                                Node resultNode = new Node { Text = itemNumber };
                                int innerCellIndex = resultNode.Cells.Add(new Cell(itemName));
                                innerCellIndex = resultNode.Cells.Add(new Cell(description));
                                advTree.Nodes.Add(resultNode);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the same flat, Item Number-ordered node list as FillTreeSingle, and also sets
        /// each node's Name to its Item Number. The return values follow the same rules.
        /// </summary>
        public bool FillTreeAlpha(AdvTree advTree, string setSearch, int setSource = 1)
        {
            Table tableClass = new Table();

            string table = "hsmWorks - Work Center";

            if (setSource == 1) { table = "AIM Work Center"; }

            string search = StringFunctions.ConvertToDoubleQuotes(setSearch);

            advTree.Nodes.Clear();

            string countFilter = string.Empty;
            string selectFilter = string.Empty;

            if (!string.IsNullOrEmpty(setSearch))
            {
                countFilter = $"[Item Number] LIKE CONCAT('%', {search}, '%') Or [Description] LIKE CONCAT('%', {search}, '%') Or [Item Name] LIKE CONCAT('%', {search}, '%')";
                // The select lists a row when its Item Number or Description contains the search
                // text.
                selectFilter = $"WHERE [Item Number] LIKE CONCAT('%', {search}, '%') OR [Description] LIKE CONCAT('%', {search}, '%')";
            }

            // Quick check to see if no records.
            if (tableClass.GetSqlCount($"[{table}]", countFilter) == 0) { return true; }

            string queryString = $@"SELECT [Item Number], [Item Name], Description FROM [{table}]
                   {selectFilter} ORDER BY [Item Number]";

            try
            {
                using (SqlConnection conn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(queryString, conn))
                    {
                        conn.Open();
                        using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string itemNumber = reader["Item Number"].ToString();
                                string itemName = reader["Item Name"].ToString();
                                string description = reader["Description"].ToString();
                                // Name is set as well as Text, so a node can be found by its Item
                                // Number name later.
                                Node resultNode = new Node { Name = itemNumber, Text = itemNumber };
                                resultNode.Cells.Add(new Cell(itemName));
                                int innerCellIndex = resultNode.Cells.Add(new Cell(description));
                                int nodeIndex = advTree.Nodes.Add(resultNode);
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds one top-level node per distinct Family among the rows that match the search, for
        /// use as a parent of FillTreeFamilySub. Existing nodes are not cleared here, and errors
        /// are shown without any return value.
        /// </summary>
        public void FillTreeFamily(AdvTree advTree, string setSearch, int setSource = 1)
        {
            string table = "hsmWorks - Work Center";

            if (setSource == 1) { table = "AIM Work Center"; }

            string search = string.Empty;

            if (!string.IsNullOrEmpty(setSearch))
            {
                string localSearch = StringFunctions.ConvertToDoubleQuotes(setSearch);
                // With no search, the WHERE clause is left out and every family in the table is
                // listed.
                search = $"WHERE [Item Number] LIKE CONCAT('%', {localSearch}, '%') OR [Description] LIKE CONCAT('%', {localSearch}, '%')";
            }

            // DISTINCT still returns an empty string and NULL as separate rows; both become <NONE>
            // below.
            string queryString = $@"SELECT DISTINCT [Family] FROM [{table}]
                   {search}";

            try
            {
                using (SqlConnection conn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(queryString, conn))
                    {
                        conn.Open();
                        using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string familyResult = reader["Family"].ToString();

                                // Blank and NULL families share this label, which
                                // FillTreeFamilySub turns back into an empty-or-NULL filter.
                                if (string.IsNullOrEmpty(familyResult))
                                    familyResult = @"<NONE>";

                                bool ok = true;

                                // Check if found already.
                                if (advTree.FindNodeByText(familyResult, true) != null)
                                {
                                    ok = false;
                                }

                                if (ok)
                                {
                                    // Name is left empty, unlike the item nodes. Visible expand
                                    // visibility shows the expand control even while the node has
                                    // no children yet.
                                    Node resultNode = new Node { Name = string.Empty, Text = familyResult, ExpandVisibility = eNodeExpandVisibility.Visible };
                                    int nodeIndex = advTree.Nodes.Add(resultNode);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
            }
        }

        /// <summary>
        /// Appends the items of one family as children of setParentNode, taking the family from
        /// that node's Text. Each child is named and labelled by Item Number, with Item Name and
        /// Description cells. Existing children are kept, and errors are only shown.
        /// </summary>
        public void FillTreeFamilySub(AdvTree advTree, string setSearch, Node setParentNode, int setSource = 1)
        {
            string table = "hsmWorks - Work Center";

            if (setSource == 1) { table = "AIM Work Center"; }

            string family = setParentNode.Text;

            string familyFilter;

            // The ordinal comparison matches only the exact label set by FillTreeFamily. A family
            // actually stored as "<NONE>" would also be read as blank-or-NULL here.
            if (string.CompareOrdinal(family, @"<NONE>") == 0)
            {
                familyFilter = "([Family] = '' OR [Family] IS NULL)";
            }
            else
            {
                string localFamily = StringFunctions.ConvertToDoubleQuotes(family);
                // Any other text is matched exactly, after the same conversion used for search
                // values.
                familyFilter = $"[Family] = {localFamily}";
            }

            string searchFilter = string.Empty;

            if (!string.IsNullOrEmpty(setSearch))
            {
                string search = StringFunctions.ConvertToDoubleQuotes(setSearch);
                // The trailing AND joins this onto familyFilter. With no search, the WHERE clause
                // holds only the family test.
                searchFilter = $"([Item Number] LIKE CONCAT('%', {search}, '%') OR [Description] LIKE CONCAT('%', {search}, '%')) AND ";
            }

            // For search "tap" and family "Drill", this reads WHERE ([Item Number] LIKE ... OR
            // [Description] LIKE ...) AND [Family] = the converted "Drill". No ORDER BY is given,
            // so child order is whatever the server returns.
            string queryString = $@"SELECT [Item Number], [Item Name], Description FROM [{table}]
                   WHERE {searchFilter} {familyFilter}";

            try
            {
                using (SqlConnection conn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(queryString, conn))
                    {
                        conn.Open();
                        using (SqlDataReader reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string itemNumber = reader["Item Number"].ToString();
                                string itemName = reader["Item Name"].ToString();
                                string description = reader["Description"].ToString();
                                Node resultNode = new Node();
                                {
                                    resultNode.Name = itemNumber;
                                    resultNode.Text = itemNumber;
                                    resultNode.Cells.Add(new Cell(itemName));
                                    resultNode.Cells.Add(new Cell(description));
                                    // Children are appended under the parent node passed in, not
                                    // under advTree.Nodes; the advTree argument is not otherwise
                                    // read.
                                    setParentNode.Nodes.Add(resultNode);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
            }
        }

        /// <summary>
        /// Copies a work center by calling the hsmWorksCopyWorkCenter procedure, after deciding the
        /// copy type and asking before overwriting. Returns false when the library-flag lookup
        /// fails, when the user declines, or when the procedure throws.
        /// </summary>
        public bool Copy(string setCopyFrom, string setCopyTo, int setCopyType)
        {
            // The converted values are used only in the filters below. The stored procedure gets
            // the raw setCopyFrom and setCopyTo as typed NVarChar parameters.
            string copyFrom = StringFunctions.ConvertToDoubleQuotes(setCopyFrom);
            string copyTo = StringFunctions.ConvertToDoubleQuotes(setCopyTo);

            // Local time is taken once and passed to the procedure as @pDateTime.
            DateTime dateTime = DateTime.Now;

            Table tableClass = new Table();

            // For type 0, the source row's In Library Flag in the hsmWorks table decides the type.
            // A failed lookup ends the copy before anything is written.
            if (setCopyType == 0)
            {
                string filter = $"[Item Number] = {copyFrom}";

                bool inLibraryFlag;
                if (!tableClass.GetInLibraryFlag("[hsmWorks - Work Center]", filter, out inLibraryFlag))
                { return false; }

                // A library source turns the copy into type 1. Type 1 skips the overwrite check,
                // so the prompt below only ever appears for a non-library type 0 copy or for type
                // 2.
                if (inLibraryFlag)
                    setCopyType = 1;
            }

            // Checks whether the target Item Number already exists in the hsmWorks table.
            if (setCopyType == 0 || setCopyType == 2)  // Check if copy to already exists.
            {
                string filter = $"[Item Number] = {copyTo}";
                if (tableClass.GetSqlCount("[hsmWorks - Work Center]", filter) > 0)
                {
                    // The message uses the raw target name. Declining returns false before the
                    // procedure runs.
                    if (!ErrorCatch.ShowMessageBoxYesNo($"{setCopyTo} already exists. Do you want to overwrite?", "", MessageBoxDefaultButton.Button1))
                    { return false; }
                }
            }

            // The procedure name is bracketed and run with CommandType.StoredProcedure, so its
            // parameters are bound by name and not built into the text.
            const string sqlStoreProcedure = "[hsmWorksCopyWorkCenter]";
            try
            {
                using (SqlConnection conn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(sqlStoreProcedure, conn))
                    {
                        sqlCommand.CommandType = CommandType.StoredProcedure;
                        sqlCommand.Parameters.Add("@pCopyFrom", SqlDbType.NVarChar).Value = setCopyFrom;
                        sqlCommand.Parameters.Add("@pCopyTo", SqlDbType.NVarChar).Value = setCopyTo;
                        sqlCommand.Parameters.Add("@pDateTime", SqlDbType.DateTime).Value = dateTime;
                        sqlCommand.Parameters.Add("@pCopyType", SqlDbType.SmallInt).Value = setCopyType;

                        conn.Open();
                        // The returned row count is ignored; success means only that no exception
                        // was thrown.
                        int result = sqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the Setups bit of the given item. It gives false when the table cannot be
        /// resolved, when no row matches, or when the query throws.
        /// </summary>
        public bool IsSetupRequired(string setItemNumber)
        {
            string itemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);

            // Shares the cached TableName with GetData, so after one GetData call this queries
            // that same table for any item number.
            if (string.IsNullOrEmpty(TableName))
            {
                Table tableClass = new Table();
                TableName = tableClass.InDatabaseOrLibrary("hsmWorks - Work Center", "AIM Work Center", "Item Number", setItemNumber, true);
                if (string.IsNullOrEmpty(TableName)) { return false; }
            }

            // TOP 1 makes the scalar well defined even if several rows share the Item Number.
            string sqlQuery = $@"SELECT TOP 1 [Setups] FROM [{TableName}] WHERE [Item Number] = {itemNumber}";

            bool setupsBit = false;

            try
            {
                using (SqlConnection conn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(sqlQuery, conn))
                    {
                        conn.Open();
                        // With no matching row, ExecuteScalar returns null, and
                        // Convert.ToBoolean(null) gives false. A NULL Setups value arrives as
                        // DBNull, which makes the conversion throw instead.
                        setupsBit = Convert.ToBoolean(sqlCommand.ExecuteScalar());
                    }
                }
            }
            catch (Exception error)
            {
                // The error is shown and setupsBit keeps its initial false, so a failure looks the
                // same to the caller as "no setup required".
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
            }

            return setupsBit;
        }
        #endregion Public Methods
    }
}
