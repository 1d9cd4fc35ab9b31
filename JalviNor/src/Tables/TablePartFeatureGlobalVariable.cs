/*
 * Stores named variable values, each with a unit, for one part. A part is identified by part
 * number, alternate key, version and state, and the rows live in the MTPartFeatureGlobalVariable
 * table. GetRecord reads one variable into the public properties, and StoreData writes those same
 * properties back as an insert or an update. For repeated lookups, FillArray loads every variable
 * of one part into a private list, and GetGlobalVariable searches that list. It calls FillArray
 * only on first use, which it tracks with a flag.
 */
namespace JalviNor.Tables
{
    using System;
    using Microsoft.Data.SqlClient;
    using System.Collections.Generic;

    public class TablePartFeatureGlobalVariable
    {
        private readonly string sqlConnectString;
        /// <summary>
        /// Set only by FillArray after a successful read, and checked by GetGlobalVariable to
        /// decide whether the list must be loaded.
        /// </summary>
        private bool gotVariableList;
        private readonly DatabaseInit databaseInit = new();
        /// <summary>
        /// Cache of the variables of one part, filled by FillArray and searched by
        /// GetGlobalVariable.
        /// </summary>
        private readonly List<PartFeatureGlobalVariableList> partFeatureGlobalVariableList = new();

        public TablePartFeatureGlobalVariable()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("ConnectBird");
            gotVariableList = false;
        }

        #region Public properties

        /// <summary>
        /// PartNumber, AlternateKey, Version and State form the key that StoreData writes with;
        /// GetRecord does not set them, so the caller must.
        /// </summary>
        public string PartNumber { get; set; }

        public string AlternateKey { get; set; }

        public int Version { get; set; }

        public int State { get; set; }

        public string VariableName { get; set; }

        public string Value { get; set; }

        public int UnitMeasure { get; set; }

        #endregion

        #region Sql read\write

        /// <summary>
        /// Resets VariableName, Value and UnitMeasure, then fills them from the matching row. It
        /// returns true only when a non-empty Value was found.
        /// </summary>
        public bool GetRecord(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setVariableName)
        {
            VariableName = "";
            Value = "";
            UnitMeasure = 0;

            string variableName = setVariableName;

            if (!string.IsNullOrEmpty(variableName))
            {
                // Spaces and angle brackets are stripped from both ends, so "<Width> " is looked
                // up as "Width".
                char[] whitespace = new char[] { ' ', '<', '>' };
                variableName = variableName.Trim(whitespace);
            }
            const string SqlSelect = "SELECT * FROM [MFDDataBase].[ConnectBird].[MTPartFeatureGlobalVariable] WHERE PartNumber = @partNumber AND AlternateKey = @alternateKey AND Version = @version AND State = @state AND VariableName = @variableName";
            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand sqlCommand = new(SqlSelect, sqlConnection);
                sqlCommand.Parameters.AddWithValue("@partNumber", (object)setPartNumber ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@alternateKey", (object)setAlternateKey ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@version", setVersion);
                sqlCommand.Parameters.AddWithValue("@state", setState);
                sqlCommand.Parameters.AddWithValue("@variableName", (object)variableName ?? DBNull.Value);
                sqlConnection.Open();
                using SqlDataReader sqlReader = sqlCommand.ExecuteReader();

                // With more than one matching row, the last row read sets the properties.
                while (sqlReader.Read())
                {
                    VariableName = Convert.ToString(sqlReader["VariableName"]);
                    Value = Convert.ToString(sqlReader["Value"]);
                    UnitMeasure = Convert.ToInt16(sqlReader["UnitMeasure"]);
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(NetFunctions.GetCurrentMethod(), "Select error", ex.Message);
                return false;
            }
            // No matching row and a row with an empty value both give false, because Value stays
            // "" after the reset above.
            if (string.IsNullOrEmpty(Value)) 
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the current property values as one row; it returns false without touching the
        /// database when VariableName is empty.
        /// </summary>
        public bool StoreData()
        {
            if(string.IsNullOrEmpty(VariableName))
            {
                return false;
            }

            string partNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            string alternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
            string variableName = StringFunctions.ConvertToDoubleQuotes(VariableName);
            string itemValue = StringFunctions.ConvertToDoubleQuotes(Value);
            bool newRecord = true;

            Table table = new();
            // The count uses all five key columns, so the same variable name under another version
            // or state counts as a separate row.
            string sqlSelect = string.Format("PartNumber = {0} AND AlternateKey = {1} AND Version = {2} AND State = {3} AND VariableName = {4}", partNumber, alternateKey, this.Version, this.State, variableName);
            if (table.GetSqlCount("[MFDDataBase].[ConnectBird].[MTPartFeatureGlobalVariable]", sqlSelect) > 0)
            {
                newRecord = false;
            }
            string sqlCommand = "INSERT [MFDDataBase].[ConnectBird].[MTPartFeatureGlobalVariable](PartNumber,AlternateKey,Version,State,VariableName,Value,UnitMeasure) VALUES({0},{1},{2},{3},{4},{5},{6})";
            if (!newRecord)
            {
                sqlCommand = "UPDATE [MFDDataBase].[ConnectBird].[MTPartFeatureGlobalVariable] SET PartNumber = {0},AlternateKey = {1},Version = {2},State = {3},VariableName = {4},Value = {5},UnitMeasure = {6} WHERE PartNumber = {0} AND AlternateKey = {1} AND Version = {2} AND State = {3} AND VariableName = {4}";
            }

            // Version, State and UnitMeasure are integers and go into the text unquoted; the
            // string values come from ConvertToDoubleQuotes.
            string sqlStore = string.Format(sqlCommand, partNumber, alternateKey, this.Version, this.State, variableName, itemValue, this.UnitMeasure);
            if (!table.StoreData("[MFDDataBase].[ConnectBird].[MTPartFeatureGlobalVariable]", string.Empty, sqlStore))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns one variable's value and unit through the out parameters. It gives false with ""
        /// and 0 when the list cannot be loaded or holds no such name.
        /// </summary>
        public bool GetGlobalVariable(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setVariableName, out string setValue, out int setUnitMeasure)
        {
            setValue = string.Empty;
            setUnitMeasure = 0;

            // Once the list is loaded, later calls search it as it stands and do not reload, even
            // when the part arguments differ; call FillArray to load another part.
            if (!gotVariableList) 
            {
                if (!FillArray(setPartNumber, setAlternateKey, setVersion, setState))
                {
                    return false;
                }
            }

            foreach (PartFeatureGlobalVariableList item in partFeatureGlobalVariableList)
            {
                // The match is exact and case-sensitive, with no trimming as in GetRecord; the
                // first match ends the search.
                if (item.VariableName == setVariableName)
                {
                    setValue = item.Value;
                    setUnitMeasure = item.UnitMeasure;
                    return true;
                }
            }
            return false;
        }

        public bool FillArray(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            // Cleared before the query, so on failure the list is left empty.
            partFeatureGlobalVariableList.Clear();

            const string SqlSelect = "SELECT * FROM [MFDDataBase].[ConnectBird].[MTPartFeatureGlobalVariable] WHERE PartNumber = @partNumber AND AlternateKey = @alternateKey AND Version = @version AND State = @state";
            try
            {
                using SqlConnection sqlConnection = new(sqlConnectString);
                using SqlCommand sqlCommand = new(SqlSelect, sqlConnection);
                sqlCommand.Parameters.AddWithValue("@partNumber", (object)setPartNumber ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@alternateKey", (object)setAlternateKey ?? DBNull.Value);
                sqlCommand.Parameters.AddWithValue("@version", setVersion);
                sqlCommand.Parameters.AddWithValue("@state", setState);
                sqlConnection.Open();
                using SqlDataReader sqlReader = sqlCommand.ExecuteReader();

                while (sqlReader.Read())
                {
                    var setVariableName = Convert.ToString(sqlReader["VariableName"]);
                    var setValue = Convert.ToString(sqlReader["Value"]);
                    // ToInt16 throws on values outside -32768 to 32767, and the catch below turns
                    // that into a false result.
                    var setUnitMeasure = Convert.ToInt16(sqlReader["UnitMeasure"]);
                    partFeatureGlobalVariableList.Add(new PartFeatureGlobalVariableList(PartNumber, AlternateKey, Version, State, setVariableName, setValue, setUnitMeasure));
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(NetFunctions.GetCurrentMethod(), "Select error", ex.Message);
                return false;
            }
            // Reached only when the whole read succeeded.
            gotVariableList = true;
            return true;
        }

        #region PartFeatureGlobalVariableList
        /// <summary>
        /// One cached variable row, as held in the list that FillArray fills; as a struct it is
        /// copied by value into and out of the list.
        /// </summary>
        public struct PartFeatureGlobalVariableList
        {
            public PartFeatureGlobalVariableList(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setVariableName, string setValue, int setUnitMeasure)
            {
                PartNumber = setPartNumber;
                AlternateKey = setAlternateKey;
                Version = setVersion;
                State = setState;
                VariableName = setVariableName;
                Value = setValue;
                UnitMeasure = setUnitMeasure;
            }

            public string PartNumber { get; set; }

            public string AlternateKey { get; set; }

            public int Version { get; set; }

            public int State { get; set; }

            public string VariableName { get; set; }

            public string Value { get; set; }

            public int UnitMeasure { get; set; }
        }
        #endregion
        #endregion
    }
}
