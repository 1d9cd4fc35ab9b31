/*
 * Keeps the cost model detail lines of one part routing operation in an in-memory list and moves
 * them between that list and a SQL Server database. The instance's key properties (PartNumber,
 * AlternateKey, Version, State, Route, Operation, DetailNumber) select the rows that FillArray
 * reads, and AddToListBulk stamps their current values onto each entry it appends. FillArray
 * clears the list and refills it from a query, correcting each row's control type against its
 * formula. StoreListBulk sends the whole list to a stored procedure in one call, as a table-valued
 * parameter built by ConvertToDatatable. UpdateOutputValue and FindVariable_OutputValue each work
 * on a single variable's output value, and IsSpeedFeedRequired scans the formulas already held in
 * the list.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace JalviNor
{
    public class TablePartDetailCostModelDetail
    {
        /// <summary>
        /// cBulkRecord structure
        /// </summary>
        public struct CostModelDetailListBulk
        {
            /// <summary>
            /// One detail line, carrying its full key as well as its own values. Every property is
            /// set here. ConvertToDatatable turns each property into a column, so adding, removing
            /// or reordering properties changes the table sent by StoreListBulk.
            /// </summary>
            public CostModelDetailListBulk(string setPartNumber, string setAlternateKey, long setVersion, int setState, string setRoute, int setOperation, int setDetailNumber, int setLineType, int setLineNumber, string setVariableName,
          string setDisplayName, int setControlType, int setUnitTime, int setUnitMeasure, string setFormula, bool setAllowNegative, bool setAllowOverride, bool setEnableRange, double setRangeMin, double setRangeMax,
          int setPrecision, string setDisplayRule, string setUnitLabel, bool setIsOverwritten, string setNote, string setOutputValue)
            {
                PartNumber = setPartNumber;
                AlternateKey = setAlternateKey;
                Version = setVersion;
                State = setState;
                Route = setRoute;
                Operation = setOperation;
                DetailNumber = setDetailNumber;
                LineType = setLineType;
                LineNumber = setLineNumber;
                VariableName = setVariableName;
                DisplayName = setDisplayName;
                ControlType = setControlType;
                UnitTime = setUnitTime;
                UnitMeasure = setUnitMeasure;
                Formula = setFormula;
                AllowNegative = setAllowNegative;
                AllowOverride = setAllowOverride;
                EnableRange = setEnableRange;
                RangeMin = setRangeMin;
                RangeMax = setRangeMax;
                Precision = setPrecision;
                DisplayRule = setDisplayRule;
                UnitLabel = setUnitLabel;
                IsOverwritten = setIsOverwritten;
                Note = setNote;
                OutputValue = setOutputValue;
            }

            public string PartNumber { get; set; }

            public string AlternateKey { get; set; }

            public long Version { get; set; }

            public int State { get; set; }

            public string Route { get; set; }

            public int Operation { get; set; }

            public int DetailNumber { get; set; }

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

            public string UnitLabel { get; set; }

            public bool IsOverwritten { get; set; }

            public string Note { get; set; }

            public string OutputValue { get; set; }
        }

        /// <summary>
        /// Built once in the constructor and reused by every method that opens its own
        /// SqlConnection.
        /// </summary>
        private readonly string sqlConnectString;

        private readonly DatabaseInit databaseInit = new();

        /// <summary>
        /// Owned by this instance. FillArray and ClearListBulk empty it, and AddToListBulk appends
        /// to it. MyCostModelDetailListBulk hands out this same object, so callers see and can
        /// change its contents.
        /// </summary>
        private readonly List<CostModelDetailListBulk> listCostModelDetailBulk = new();

        /// <summary>
        /// class constructor
        /// </summary>
        public TablePartDetailCostModelDetail()
        {
            // The connection string comes from DatabaseInit, built from the
            // MiscStrings.csqlConnectRail_500 setting.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(MiscStrings.csqlConnectRail_500);

            // Defaults for the key fields. A caller that sets only PartNumber, Version, Operation
            // and DetailNumber still queries with State 1 and these alternate key and route
            // values.
            AlternateKey = MiscStrings.csEmpty;

            State = 1;

            Route = MiscStrings.csSpace;
        }

        /// <summary>
        /// accessor PartNumber
        /// </summary>
        public string PartNumber { get; set; }

        /// <summary>
        /// accessor AlternateKey
        /// </summary>
        public string AlternateKey { get; set; }

        /// <summary>
        /// accessor Version
        /// </summary>
        public long Version { get; set; }

        /// <summary>
        /// accessor State
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// accessor Route
        /// </summary>
        public string Route { get; set; }

        /// <summary>
        /// accessor Operation
        /// </summary>
        public int Operation { get; set; }

        /// <summary>
        /// accessor DetailNumber
        /// </summary>
        public int DetailNumber { get; set; }

        /// <summary>
        /// accessor LineType
        /// </summary>
        public int LineType { get; set; }

        /// <summary>
        /// accessor LineNumber
        /// </summary>
        public int LineNumber { get; set; }

        /// <summary>
        /// accessor VariableName
        /// </summary>
        public string VariableName { get; set; }

        /// <summary>
        /// accessor DisplayName
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// accessor ControlType
        /// </summary>
        public int ControlType { get; set; }

        /// <summary>
        /// accessor UnitTime
        /// </summary>
        public int UnitTime { get; set; }

        /// <summary>
        /// accessor UnitMeasure
        /// </summary>
        public int UnitMeasure { get; set; }

        /// <summary>
        /// accessor Formula
        /// </summary>
        public string Formula { get; set; }

        /// <summary>
        /// accessor AllowNegative
        /// </summary>
        public bool AllowNegative { get; set; }

        /// <summary>
        /// accessor AllowOverride
        /// </summary>
        public bool AllowOverride { get; set; }

        /// <summary>
        /// accessor EnableRange
        /// </summary>
        public bool EnableRange { get; set; }

        /// <summary>
        /// accessor RangeMin
        /// </summary>
        public double RangeMin { get; set; }

        /// <summary>
        /// accessor RangeMax
        /// </summary>
        public double RangeMax { get; set; }

        /// <summary>
        /// accessor Precision
        /// </summary>
        public int Precision { get; set; }

        /// <summary>
        /// accessor DisplayRule
        /// </summary>
        public string DisplayRule { get; set; }

        /// <summary>
        /// accessor UnitLabel
        /// </summary>
        public string UnitLabel { get; set; }

        /// <summary>
        /// accessor IsOverwritten
        /// </summary>
        public bool IsOverwritten { get; set; }

        /// <summary>
        /// accessor Note
        /// </summary>
        public string Note { get; set; }

        /// <summary>
        /// accessor OutputValue
        /// </summary>
        public string OutputValue { get; set; }

        /// <summary>
        /// accessor MyCostModelDetailListBulk
        /// </summary>
        public List<CostModelDetailListBulk> MyCostModelDetailListBulk
        {
            // Returns the live list rather than a copy. Entries that callers add or remove here
            // are what StoreListBulk later writes.
            get => listCostModelDetailBulk;
        }

        /// <summary>
        /// FillArray
        /// </summary>
        /// <returns></returns>
        public bool FillArray()
        {
            string sqlCmd;
            // Clearing first means repeated calls replace the list instead of accumulating rows.
            // If reading fails partway, the list keeps the rows appended before the failure.
            listCostModelDetailBulk.Clear();

            // The key strings pass through StringFunctions.ConvertToDoubleQuotes before they are
            // formatted into the SQL text. The values are placed in the command string, not sent
            // as parameters.
            string partNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            string alternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
            string route = StringFunctions.ConvertToDoubleQuotes(Route);

            // initialize
            sqlCmd = string.Format(string.Format(MiscStrings.sqlSELECT_COST_MODEL_DETAIL,
                partNumber, alternateKey, Version, State, route, Operation, DetailNumber));

            // special handling of part routing cost models
            if (Operation == 0)
            {
                // When Operation is 0, a different query is used. It takes only the first five key
                // values and leaves out Operation and DetailNumber, so the returned rows can
                // belong to several operations and details.
                sqlCmd = string.Format(string.Format(MiscStrings.sqlSELECT_COST_MODEL_DETAIL_0,
                    partNumber, alternateKey, Version, State, route));
            }

            // connect to SQL database
            try
            {
                // format SQL statement
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand sqlCommand = new(sqlCmd, sqlConnection);
                // The using declarations dispose the reader, command and connection when the try
                // block ends, whether it returns normally or throws.
                sqlConnection.Open();

                // read the records here
                using SqlDataReader dataReader = sqlCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // Operation and DetailNumber are overwritten from each row before
                    // AddToListBulk stamps them onto the entry. Each entry therefore keeps its own
                    // row's values, and after the loop the instance holds the last row's values.
                    // With no rows, both stay as they were.
                    Operation = Convert.ToInt16(dataReader[MiscStrings.f_Operation]);

                    // Convert.ToInt16 throws if the column is DBNull or outside the short range.
                    // The catch below then reports the error and returns false.
                    DetailNumber = Convert.ToInt16(dataReader[MiscStrings.f_Detail_Number]);

                    int setLineType = Convert.ToInt16(dataReader[MiscStrings.f_Line_Type]);

                    int setLineNumber = Convert.ToInt16(dataReader[MiscStrings.f_Line_Number]);

                    string setVariableName = Convert.ToString(dataReader[MiscStrings.f_VariableName]);

                    string setDisplayName = Convert.ToString(dataReader[MiscStrings.f_DisplayName]);

                    int setControlType = Convert.ToInt16(dataReader[MiscStrings.f_ControlType]);

                    int setUnitTime = Convert.ToInt16(dataReader[MiscStrings.f_UnitTime]);

                    int setUnitMeasure = Convert.ToInt16(dataReader[MiscStrings.f_UnitMeasure]);

                    // Formula could be null from the table if overwrite option is checked
                    string setFormula = Convert.ToString(dataReader[MiscStrings.f_Formula]);

                    bool setAllowNegative = Convert.ToBoolean(dataReader[MiscStrings.f_AllowNegativeNumber]);

                    bool setAllowOverride = Convert.ToBoolean(dataReader[MiscStrings.f_AllowOverride]);

                    bool setEnableRange = Convert.ToBoolean(dataReader[MiscStrings.f_EnableRange]);

                    double setRangeMin = Convert.ToDouble(dataReader[MiscStrings.f_Min]);

                    double setRangeMax = Convert.ToDouble(dataReader[MiscStrings.f_Max]);

                    int setPrecision = Convert.ToInt16(dataReader[MiscStrings.f_Precision]);

                    string setDisplayRule = Convert.ToString(dataReader[MiscStrings.f_DisplayRuleNote]);

                    string setUnitLabel = Convert.ToString(dataReader[MiscStrings.f_UnitLabel]);

                    bool setIsOverwritten = Convert.ToBoolean(dataReader[MiscStrings.f_IsOverridden]);

                    string setNote = Convert.ToString(dataReader[MiscStrings.f_Comment]);

                    // output value
                    string setOutputValue = Convert.ToString(dataReader[MiscStrings.f_OutputValue]);

                    // validate control type
                    TableCostModelDetail testControlType = new();
                    // The control type is recomputed from the formula and takes precedence over
                    // the stored one. For example, a row stored as 1 whose formula yields 2 shows
                    // an error naming the stored 1, and the list entry then gets 2.
                    int controlType = testControlType.DetermineControlType(setFormula);
                    if (setControlType != controlType)
                    {
                        string message = string.Format(MiscStrings.Error_ControlTypeMismatch, setVariableName, setFormula, setControlType);

                        ErrorCatch.ShowErrorMessage(MiscStrings.Part, MiscStrings.Error_CostModelDetailRecord, message);

                        setControlType = controlType;
                    }

                    // make sure that equation exists
                    if (setControlType == 2)
                    {
                        // For control type 2, an empty output value is filled with the formula,
                        // and the formula itself is always cleared. For example, formula "A" with
                        // output "" becomes output "A" and formula ""; with output "5", the output
                        // stays "5" and the formula still becomes "".
                        if (string.IsNullOrEmpty(setOutputValue))
                        {
                            setOutputValue = setFormula;
                        }

                        setFormula = string.Empty;
                    }

                    // The row's values are combined with the instance's key fields as they stand
                    // at this moment.
                    AddToListBulk(setLineType, setLineNumber, setVariableName, setDisplayName, setControlType,
                        setUnitTime, setUnitMeasure, setFormula, setAllowNegative, setAllowOverride,
                        setEnableRange, setRangeMin, setRangeMax, setPrecision, setDisplayRule, setUnitLabel,
                        setIsOverwritten, setNote, setOutputValue);
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening, reading or converting ends the loop. The error is
                // shown and false is returned, with the list holding only the rows read so far.
                ErrorCatch.ShowErrorMessage(MiscStrings.Part, MiscStrings.Error_CostModelDetailFill, ex.Message);

                return false;
            }

            return true;
        }

        /// <summary>
        /// method ClearListBulk
        /// </summary>
        public void ClearListBulk()
        {
            // Lets a caller empty the list before adding entries by hand through AddToListBulk.
            listCostModelDetailBulk.Clear();
        }

        /// <summary>
        /// AddToListBulk - value type struct - NEW SO ALL FIELDS MUST BE SET
        /// </summary>
        public void AddToListBulk(
            int setLineType,
            int setLineNumber,
            string setVariableName,
            string setDisplayName,
            int setControlType,
            int setUnitTime,
            int setUnitMeasure,
            string setFormula,
            bool setAllowNegative,
            bool setAllowOverride,
            bool setEnableRange,
            double setRangeMin,
            double setRangeMax,
            int setPrecision,
            string setDisplayRule,
            string setUnitLabel,
            bool setIsOverwritten,
            string setNote,
            string setOutputValue)
        {
            // The key fields come from the instance properties, so a caller must set them before
            // each call. Because the entry is a struct, the list stores a copy: changing the
            // instance later does not touch entries already added, and changing an entry taken
            // from the list changes only that copy.
            listCostModelDetailBulk.Add(new CostModelDetailListBulk(
                PartNumber,
                AlternateKey,
                Version,
                State,
                Route,
                Operation,
                DetailNumber,
                setLineType,
                setLineNumber,
                setVariableName,
                setDisplayName,
                setControlType,
                setUnitTime,
                setUnitMeasure,
                setFormula,
                setAllowNegative,
                setAllowOverride,
                setEnableRange,
                setRangeMin,
                setRangeMax,
                setPrecision,
                setDisplayRule,
                setUnitLabel,
                setIsOverwritten,
                setNote,
                setOutputValue));
        }

        /// <summary>
        /// method StoreListBulk
        /// </summary>
        /// <returns></returns>
        public bool StoreListBulk()
        {
            // convert list to DataTable
            DataTable certificationTable = ConvertToDatatable();

            // The DataTable is built before the try block, so an exception thrown while converting
            // is not caught here.
            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand sqlCommand = new(MiscStrings.sqlSTORE_PDF_COST_MODEL_DETAIL, sqlConnection);
                // The list travels as a single structured (table-valued) parameter. SQL Server
                // maps its columns to the procedure's table type by position, so column order must
                // match. An empty list sends a table with no rows, and the procedure still runs.
                sqlCommand.CommandType = CommandType.StoredProcedure;

                // pass the DataTable as a parameter
                sqlCommand.Parameters.AddWithValue(MiscStrings.P_LIST_COST_MODEL, certificationTable).SqlDbType = SqlDbType.Structured;

                // Execute the command.
                sqlConnection.Open();
                sqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Errors are reported with this class's name and this method's name as context,
                // then false is returned.
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod()!.Name, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// method UpdateOutputValue
        /// </summary>
        public bool UpdateOutputValue(string setVariableName, string setOutputValue)
        {
            // Returns false without touching the database when either argument is null or empty. A
            // false result can therefore mean rejected input as well as a database failure.
            if (string.IsNullOrEmpty(setVariableName) || string.IsNullOrEmpty(setOutputValue))
            {
                return false;
            }

            // Connect to SQL Database
            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand sqlCommand = new(MiscStrings.sqlUPDATE_OUTPUT_VALUE, sqlConnection);
                sqlCommand.CommandType = CommandType.StoredProcedure;

                // parameters
                sqlCommand.Parameters.Add(MiscStrings.f_Part_Number, SqlDbType.NVarChar).Value = PartNumber;
                sqlCommand.Parameters.Add(MiscStrings.f_Alternate_Key, SqlDbType.NVarChar).Value = AlternateKey;
                // Version is a long, but this parameter is typed Int. A value outside the int
                // range fails at execution and ends in the catch below.
                sqlCommand.Parameters.Add(MiscStrings.f_Part_Version, SqlDbType.Int).Value = Version;
                sqlCommand.Parameters.Add(MiscStrings.f_Part_State, SqlDbType.SmallInt).Value = State;
                sqlCommand.Parameters.Add(MiscStrings.f_Route, SqlDbType.NVarChar).Value = Route;
                sqlCommand.Parameters.Add(MiscStrings.Operation, SqlDbType.Int).Value = Operation;
                sqlCommand.Parameters.Add(MiscStrings.f_Detail_Number, SqlDbType.SmallInt).Value = DetailNumber;
                sqlCommand.Parameters.Add(MiscStrings.f_VariableName, SqlDbType.NVarChar).Value = setVariableName;
                sqlCommand.Parameters.Add(MiscStrings.f_OutputValue, SqlDbType.NVarChar).Value = setOutputValue;

                sqlConnection.Open();
                // Only a thrown exception leads to false. The number of affected rows does not
                // change the result, so a call that matches no row still returns true.
                int recordsAffected = sqlCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(MiscStrings.Part, MiscStrings.Error_CostModelDetailUpdate, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// method IsSpeedFeedRequired
        /// </summary>
        /// <returns></returns>
        public bool IsSpeedFeedRequired()
        {
            // Reads only the in-memory list, so it reflects whatever FillArray or AddToListBulk
            // last put there. An empty list returns false. Entries that FillArray loaded with
            // control type 2 have empty formulas and never match.
            foreach (CostModelDetailListBulk p in MyCostModelDetailListBulk)
            {
                string strFormula = p.Formula;

                // these need speed and feed
                if (strFormula.IndexOf(MiscStrings.FUNC_INPUT_SPEED_S_, StringComparison.Ordinal) >= 0 ||
                    strFormula.IndexOf(MiscStrings.FUNC_INPUT_FEED_S_, StringComparison.Ordinal) >= 0 ||
                    strFormula.IndexOf(MiscStrings.FUNC_SPEED_TO_RPM_S_FT_MIN_, StringComparison.Ordinal) >= 0 ||
                    strFormula.IndexOf(MiscStrings.FUNC_INPUT_S_FT_, StringComparison.Ordinal) >= 0)
                {
                    // Stops at the first formula that contains any of the four markers. The
                    // comparison is ordinal, so it is case-sensitive.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// method FindVariable
        /// </summary>
        /// <returns></returns>
        public string FindVariable_OutputValue(string setPartNumber, string setAlternateKey, long setPartVersion, int setPartState, string setRoute, long setOperation, int setDetailNumber, string setVariableName)
        {
            // Unlike the other methods, the key is taken entirely from the arguments, so any
            // part's variable can be looked up without changing this instance. Operation is a long
            // here.
            string pPartNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string pAlternateKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string pRoute = StringFunctions.ConvertToDoubleQuotes(setRoute);
            string pVariableName = StringFunctions.ConvertToDoubleQuotes(setVariableName);

            string sqlCmd = string.Format(MiscStrings.sqlSELECT_VARIABLE_VALUE,
                pPartNumber, pAlternateKey, setPartVersion, setPartState, pRoute, setOperation, setDetailNumber, pVariableName);

            Table table = new();
            // The result is whatever Table.GetSqlString places in its out parameter for this
            // query.
            table.GetSqlString(sqlCmd, out string strResult, true);

            return strResult;
        }

        /// <summary>
        /// convert List object to data table
        /// </summary>
        /// <returns></returns>
        private DataTable ConvertToDatatable()
        {
            // Columns are generated from the struct's public properties, in the order
            // TypeDescriptor returns them, and each column takes the property's name and type.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(CostModelDetailListBulk));

            DataTable table = new();

            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor property = properties[i];
                if (property.PropertyType.IsGenericType)
                {
                    // DataColumn does not accept Nullable<T> types, so a nullable property becomes
                    // a column of its underlying type.
                    if (property.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        table.Columns.Add(property.Name, property.PropertyType.GetGenericArguments()[0]);
                        continue;
                    }
                }

                table.Columns.Add(property.Name, property.PropertyType);
            }

            // One values array is reused for every entry. Rows.Add copies the values into a new
            // row, so overwriting the array for the next entry does not change rows already added.
            object[] values = new object[properties.Count];
            foreach (CostModelDetailListBulk item in listCostModelDetailBulk)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // GetValue boxes the struct entry and reads each property in column order, so
                    // each value lines up with the column created for it above.
                    values[i] = properties[i].GetValue(item);
                }
                table.Rows.Add(values);
            }

            return table;
        }
    }
}
