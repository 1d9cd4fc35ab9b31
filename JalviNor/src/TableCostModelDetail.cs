/*
 * Reads and writes cost model detail rows in SQL Server, building each command on a connection
 * string made once in the constructor. FillCostModelDetailArray looks up the item's key in the
 * cost model table, then reads that item's detail rows in LineType, LineNumber order into a
 * private list exposed through MyCostModelDetailArray; along the way each stored control type is
 * checked against DetermineControlType and replaced when they differ. StoreData inserts one row
 * taken from the public properties, so a caller sets those first. DoesTableExistInOtherModels
 * lists the items whose LineType 10 rows have a given display name. Errors are shown through
 * ErrorCatch and reported as false or as a partial list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    // Handling CostModelDetail table
    public class TableCostModelDetail 
    {
        private readonly string sqlConnectString;                    // SQL connection string
        private readonly DatabaseInit databaseInit = new DatabaseInit();  // Database initialization. Will load the connection string
        /// <summary>
        /// Reused across calls: FillCostModelDetailArray clears it only after the key lookup
        /// succeeds, so a failed lookup leaves the previous item's rows in place.
        /// </summary>
        private readonly List<CostModelDetailArray> costModelDetailArray = new List<CostModelDetailArray>();
        // ==================================================================================================
        public TableCostModelDetail()
        {
            // the connection variables
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(CommonFunctions.ActiveDatabaseCatalog); // the string that will connect onto the database
        }
        // ==================================================================================================
        public string ItemName { get; set; }
        /// <summary>
        /// The properties from here down describe the single row StoreData inserts;
        /// FillCostModelDetailArray neither reads nor sets them.
        /// </summary>
        public int LineType { get; set; }
        public int LineNumber { get; set; }
        public string VariableName { get; set; }
        public string DisplayName { get; set; }
        public int ControlType { get; set; }
        public int UnitTime { get; set; }
        public int UnitMeasure { get; set; }
        public string Formula { get; set; }
        public bool AllowNegative { get; set; }
        public bool AllowOverride { get; set; }
        public bool EnableRange { get; set; }
        public double RangeMin { get; set; }
        public double RangeMax { get; set; }
        public int Precision { get; set; }
        public string DisplayRule { get; set; }
        public string Note { get; set; }
        // ==================================================================================================
        public List<CostModelDetailArray> MyCostModelDetailArray { get { return costModelDetailArray; } }
        // ==================================================================================================
        public bool FillCostModelDetailArray(string setItemName)
        {
            // Define objects
            UnitConversion myUnitConversion = new UnitConversion();
            // Used only to fetch the item's primary key value before the detail query.
            Table myTable = new Table();
            // Get ItemIDCode
            string itemIDCodeString = myTable.GetString(Table.CostModelTableName, Table.CostModelPrimaryField, Table.CostModelItemName + " = " + StringFunctions.ConvertToDoubleQuotes(setItemName));
            // An empty result means no cost model row has this item name, so the method stops
            // before clearing the list.
            if (string.IsNullOrEmpty(itemIDCodeString))   // no hit
            {
                return false;
            }
            // Convert quotes to double quote symbol
            string newItemName = StringFunctions.ConvertToDoubleQuotes(setItemName);
            // Fill array
            costModelDetailArray.Clear();   // in case one already exists
            // Query 
            string strQuery = "Select LineType,LineNumber,VariableName,DisplayName,ControlType,UnitTime,UnitMeasure,Formula,AllowNegative,AllowOverride,EnableRange,RangeMin,RangeMax,Precision,DisplayRule,Note "
                              + "FROM " + Table.CostModelDetailTableName + " Where ItemIDCode = " + itemIDCodeString + " And ItemName = " + newItemName + " Order by LineType,LineNumber";
            try
            {
                using SqlConnection myConnection = new SqlConnection(sqlConnectString);
                using SqlCommand myCommand = new SqlCommand(strQuery, myConnection);
                myConnection.Open();
                using SqlDataReader reader = myCommand.ExecuteReader();
                // always call Read before accessing data
                while (reader.Read())
                {
                    // Convert.ToInt16 throws on a NULL column or on a value outside -32768..32767,
                    // which ends the whole read in the catch below; the string columns instead
                    // turn NULL into an empty string.
                    var lineTypeValue = Convert.ToInt16(reader["LineType"]);
                    var lineNumberValue = Convert.ToInt16(reader["LineNumber"]);
                    var variableNameValue = Convert.ToString(reader["VariableName"]);
                    var displayNameValue = Convert.ToString(reader["DisplayName"]);
                    int controlTypeValue = Convert.ToInt16(reader["ControlType"]);
                    var unitTimeValue = Convert.ToInt16(reader["UnitTime"]);
                    var unitMeasureValue = Convert.ToInt16(reader["UnitMeasure"]);
                    var formulaValue = Convert.ToString(reader["Formula"]); 
                    var allowNegativeValue = Convert.ToBoolean(reader["AllowNegative"]);
                    var allowOverrideValue = Convert.ToBoolean(reader["AllowOverride"]);
                    var enableRangeValue = Convert.ToBoolean(reader["EnableRange"]);
                    var rangeMinValue = Convert.ToDouble(reader["RangeMin"]);
                    var rangeMaxValue = Convert.ToDouble(reader["RangeMax"]);
                    var precisionValue = Convert.ToInt16(reader["Precision"]);
                    var displayRuleValue = Convert.ToString(reader["DisplayRule"]);
                    var noteValue = Convert.ToString(reader["Note"]);
                    // The two labels are not stored columns; they are derived here from the unit
                    // codes so each list entry carries display text.
                    string timeLabelValue = myUnitConversion.GetTimeString(unitTimeValue);
                    string measureLabelValue = myUnitConversion.GetConversionUnit_UnitConversion(unitMeasureValue);
                    // See if the specified control type is valid based on the formula. Override the database value if necessary.
                    int setControlType = DetermineControlType(formulaValue);
                    // The formula decides the type over the stored value; for example a stored
                    // type of 10 with formula "100" gives 2, a message is shown, and 2 goes into
                    // the list while the database row keeps 10.
                    if (controlTypeValue != setControlType)
                    {
                        string myText = $@"Control type fix: £{setItemName}£ Variable £{variableNameValue}£ Formula £{formulaValue}£ Specified type: £{controlTypeValue}£";
                        // Shown once per mismatching row, so an item with several wrong rows
                        // produces several messages during one fill.
                        ErrorCatch.ShowErrorMessage(CommonFunctions.CostModelProgramName, "Cost Model", myText);
                        controlTypeValue = setControlType;
                    }
                    costModelDetailArray.Add(new CostModelDetailArray
                    {
                        LineType = lineTypeValue,
                        LineNumber = lineNumberValue,
                        VariableName = variableNameValue,
                        DisplayName = displayNameValue,
                        ControlType = controlTypeValue,
                        UnitTime = unitTimeValue,
                        UnitMeasure = unitMeasureValue,
                        Formula = formulaValue,
                        AllowNegative = allowNegativeValue,
                        AllowOverride = allowOverrideValue,
                        EnableRange = enableRangeValue,
                        RangeMin = rangeMinValue,
                        RangeMax = rangeMaxValue,
                        Precision = precisionValue,
                        DisplayRule = displayRuleValue,
                        Note = noteValue,
                        TimeLabel = timeLabelValue,
                        MeasureLabel = measureLabelValue
                    });
                }
            }
            catch (Exception ex)
            {
                // Rows read before the failure stay in the list even though false is returned.
                ErrorCatch.ShowErrorMessage(CommonFunctions.CostModelProgramName, "Cost Model", ex.Message);
                return false;
            }
            // exit
            return true;
        }
        // ==================================================================================================
        public bool StoreData()
        {
            // Convert quotes to double quote symbol
            string newItemName = StringFunctions.ConvertToDoubleQuotes(ItemName);
            // The insert puts these converted values into the statement without adding quotes, so
            // each converted string is used as the whole text literal.
            string newVariableName = StringFunctions.ConvertToDoubleQuotes(VariableName);
            string newDisplayName = StringFunctions.ConvertToDoubleQuotes(DisplayName);
            string newFormula = StringFunctions.ConvertToDoubleQuotes(Formula);
            string newDisplayRule = StringFunctions.ConvertToDoubleQuotes(DisplayRule);
            string newNote = StringFunctions.ConvertToDoubleQuotes(Note);
            // Convert true/false values
            int setAllowNegative = AllowNegative ? 1 : 0;
            // Booleans are written as 1 or 0 for the flag columns.
            int setAllowOverride = AllowOverride ? 1 : 0;
            int setEnableRange = EnableRange ? 1 : 0;
            // Build query
            string strQuery = "Insert into " + Table.CostModelDetailTableName + "(ItemName,LineType,LineNumber,VariableName,DisplayName,ControlType,UnitTime,UnitMeasure,Formula,AllowNegative,AllowOverride,EnableRange,RangeMin,RangeMax,Precision,DisplayRule,Note)"
                + " values(" + newItemName + "," + LineType + "," + LineNumber + "," + newVariableName + "," + newDisplayName + "," + ControlType + "," + UnitTime + "," + UnitMeasure + "," + newFormula + ","
                + setAllowNegative + "," + setAllowOverride + "," + setEnableRange + "," + RangeMin + "," + RangeMax + "," + Precision + "," + newDisplayRule + "," + newNote + ")";
            try
            {
                using SqlConnection myConnection = new SqlConnection(sqlConnectString);
                using SqlCommand myCommand = new SqlCommand(strQuery, myConnection);
                // Each call opens and closes its own connection; nothing is shared with
                // FillCostModelDetailArray.
                myConnection.Open();
                int qty = myCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // A failed insert is shown to the user and reported as false; no partial state is
                // kept in this object.
                ErrorCatch.ShowErrorMessage(CommonFunctions.CostModelProgramName, "Cost Model Detail Store Data", ex.Message);
                return false;
            }
            // exit 
            return true;
        }
        // ==================================================================================================
        public List<string> DoesTableExistInOtherModels(string tableName)
        {
            // Returned empty when no rows match or when the query fails before any row is read.
            List<string> modelList = new List<string>();
            // Only rows with LineType 10 whose DisplayName equals the argument match; an item
            // appears once per matching row, so the same name can repeat.
            string strQuery = "Select ItemName From [CostModelDetail] Where LineType=10 and DisplayName=@tableName";
            try
            {
                using SqlConnection myConnection = new SqlConnection(sqlConnectString);
                using SqlCommand myCommand = new SqlCommand(strQuery, myConnection);
                // A null argument is sent as an empty string, so it matches rows with an empty
                // DisplayName.
                myCommand.Parameters.AddWithValue("@tableName", tableName ?? string.Empty);
                myConnection.Open();
                using SqlDataReader reader = myCommand.ExecuteReader();
                // always call Read before accessing data
                while (reader.Read())
                {
                    // A NULL ItemName comes back as an empty string.
                    string result = reader[0].ToString();
                    modelList.Add(result);
                }
            }
            catch (Exception ex)
            {
                // The error is shown but not returned; the caller gets whatever names were read
                // before it.
                ErrorCatch.ShowErrorMessage(CommonFunctions.CostModelProgramName, "Cost Model Detail Does Table Exist Read Data", ex.Message);
            }
            // Exit
            return modelList;
        }
        // ==================================================================================================
        public int DetermineControlType(string setFormula)
        {
            // Later checks overwrite earlier ones, so precedence runs end time, start time,
            // SELTRANS, table reference, then number or formula; for example "$StartTime+$EndTime"
            // gives 8 and "SELTRANS(tblA)" gives 9.
            int newControlType = 0;
            // Check for empty
            if (string.IsNullOrEmpty(setFormula))    // Must be constant
            {
                // A null or empty formula is treated as a constant, type 2, and skips every text
                // search below.
                newControlType = 2;
                return newControlType;
            }
            // A formula that parses as a number is a constant, type 2; any other text starts as
            // formula, type 10.
            if (StringFunctions.IsNumeric(setFormula))
            {
                newControlType = 2;         // Hard type
            }
            else
            {
                newControlType = 10;        // Formula
            }
            // Check for a table reference
            if (setFormula.IndexOf("DELTABLE", StringComparison.Ordinal) >= 0 || setFormula.IndexOf("EXTABL", StringComparison.Ordinal) >= 0 || setFormula.IndexOf("tbl", StringComparison.Ordinal) >= 0) 
            {
                // Matching is ordinal and case sensitive on any substring, so "tblRates*2" gives 5
                // but "TBLRates" stays 10.
                newControlType = 5;     // Type is Table
            }
            // Check for a calulation
            if (setFormula.IndexOf("SELTRANS(", StringComparison.Ordinal) >= 0) 
            {
                newControlType = 9;     // Type is Transaction count
            }
            // Check for start time
            if (setFormula.IndexOf("$StartTime", StringComparison.Ordinal) >= 0) 
            {
                newControlType = 7;     // Type is Start Time
            }
            // Check for end time
            if (setFormula.IndexOf("$EndTime", StringComparison.Ordinal) >= 0) 
            {
                newControlType = 8;     // Type is End Time
            }
            // Exit
            return newControlType;
        }
        // ==================================================================================================
        public class CostModelDetailArray
        {
            /// <summary>
            /// One entry per detail row as FillCostModelDetailArray builds it, with the control
            /// type already replaced by the formula-derived value.
            /// </summary>
            public int LineType { get; set; }
            public int LineNumber { get; set; }
            public string VariableName { get; set; }
            public string DisplayName { get; set; }
            public int ControlType { get; set; }
            public int UnitTime { get; set; }
            public int UnitMeasure { get; set; }
            public string Formula { get; set; }
            public bool AllowNegative { get; set; }
            public bool AllowOverride { get; set; }
            public bool EnableRange { get; set; }
            public double RangeMin { get; set; }
            public double RangeMax { get; set; }
            public int Precision { get; set; }
            public string DisplayRule { get; set; }
            public string Note { get; set; }
            /// <summary>
            /// TimeLabel and MeasureLabel have no table columns; they hold text derived from
            /// UnitTime and UnitMeasure during the fill.
            /// </summary>
            public string TimeLabel { get; set; }
            public string MeasureLabel { get; set; }
        }
    }
}
