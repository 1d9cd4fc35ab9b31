/*
 * Holds the variables of part features, each with a name, value, type, unit and PMI flag, and
 * moves them between a list and the Part Feature Variable table. FillArray replaces
 * MyPartFeatureVariable with the rows of one part version, and AddToList appends rows built by the
 * caller. StoreListBulk sends the whole list in one stored-procedure call as a table-valued
 * parameter built by ConvertToDataTable. Every list row carries its own part key, so one bulk call
 * may hold rows of several parts.
 */
using JalviNor.Properties;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace JalviNor.Tables.Part
{
    public class TablePartFeatureVariable
    {
        /// <summary>
        /// Reading and writing share this list: FillArray clears and refills it, and AddToList
        /// appends to it. StoreListBulk sends whatever it holds without clearing it afterwards, so
        /// a second call sends the same rows again.
        /// </summary>
        public List<PartFeatureVariable> MyPartFeatureVariable { get; set; } = new List<PartFeatureVariable>();
        /// <summary>
        /// The set and order of these properties define the columns of the table sent by
        /// StoreListBulk. Adding, removing or reordering a property changes what the stored
        /// procedure receives.
        /// </summary>
        public struct PartFeatureVariable
        {
            public PartFeatureVariable(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setFeatureName,
              string setVariableName, string setVariableValue, string setVariableType, int setUnitMeasure, bool setIsPmi)
            {
                PartNumber = setPartNumber;
                AlternateKey = setAlternateKey;
                Version = setVersion;
                State = setState;
                FeatureName = setFeatureName;
                VariableName = setVariableName;
                VariableValue = setVariableValue;
                VariableType = setVariableType;
                UnitMeasure = setUnitMeasure;
                IsPMI = setIsPmi;
            }
            public string PartNumber { get; set; }
            public string AlternateKey { get; set; }
            public int Version { get; set; }
            public int State { get; set; }
            public string FeatureName { get; set; }
            public string VariableName { get; set; }
            public string VariableValue { get; set; }
            public string VariableType { get; set; }
            public int UnitMeasure { get; set; }
            public bool IsPMI { get; set; }
        }

        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        /// <summary>
        /// Sets the instance-level defaults of alternate key "00" and state 1.
        /// </summary>
        public TablePartFeatureVariable()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Resources.DatabaseName);
            AlternateKey = @"00";
            State = 1;
        }

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }
        public string FeatureName { get; set; }
        public string VariableName { get; set; }
        public string VariableValue { get; set; }
        public string VariableType { get; set; }
        public bool IsPMI { get; set; }
        
        public bool FillArray(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            MyPartFeatureVariable.Clear();

            //Build SQL statement
            const string sqlExpression = @"SELECT * FROM [dbo].[Part Feature Variable]  WHERE Number= @Number And AlternateKey = @AlternateKey And Version = @Version And [State] = @State";
            try
            {
                using var connection = new SqlConnection(sqlConnectString);
                using var command = new SqlCommand(sqlExpression, connection);
                // Null key parts are sent as DBNull and, under the default ANSI_NULLS setting,
                // match no row, so the call returns true with an empty list.
                command.Parameters.Add(@"@Number", SqlDbType.NVarChar).Value = (object)setPartNumber ?? DBNull.Value;
                command.Parameters.Add(@"@AlternateKey", SqlDbType.NVarChar).Value = (object)setAlternateKey ?? DBNull.Value;
                command.Parameters.Add(@"@Version", SqlDbType.Int).Value = setVersion;
                command.Parameters.Add(@"@State", SqlDbType.SmallInt).Value = setState;
                connection.Open();
                using SqlDataReader reader = command.ExecuteReader();

                while (reader.Read())
                {
                    string myFeatureName = Convert.ToString(reader[@"Name"]);
                    string myVariableName = Convert.ToString(reader[@"Variable"]);
                    string myVariableValue = Convert.ToString(reader[@"Value"]);
                    // Type is kept as text, and Convert.ToString turns a NULL into an empty
                    // string. A NULL Unit or PMI throws and ends the load with false.
                    string myVariableType = Convert.ToString(reader[@"Type"]);
                    int myUnit= Convert.ToInt16(reader[@"Unit"]);
                    bool myIsPmi = Convert.ToBoolean(reader[@"PMI"]);
                    // Each row takes its part key from the arguments of this call, not from the
                    // columns read.
                    MyPartFeatureVariable.Add(new PartFeatureVariable(setPartNumber, setAlternateKey, setVersion, setState, myFeatureName,
                      myVariableName, myVariableValue, myVariableType, myUnit, myIsPmi));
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
        /// An empty list still produces a DataTable with columns and no rows, and the procedure is
        /// still called with it.
        /// </summary>
        public bool StoreListBulk()
        {
            // convert the list to a datatable
            DataTable table = ConvertToDataTable();
            try
            {
                using var sqlcon = new SqlConnection(sqlConnectString);
                using SqlCommand command = new SqlCommand(@"PartFeatureVariable_Store_Bulk", sqlcon);
                command.CommandType = CommandType.StoredProcedure;
                // The DataTable goes over as one structured parameter. SQL Server matches its
                // columns to the user-defined table type by position, not by name, so the column
                // order from ConvertToDataTable must follow that type.
                command.Parameters.AddWithValue(@"@PartFeatureVariableType", table).SqlDbType = SqlDbType.Structured;
                sqlcon.Open();
                _ = command.ExecuteNonQuery();                
            }
            catch (Exception error)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, error.Message);
                return false;
            }
            return true;
        }

        public void AddToList(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setFeatureName, string setVariableName,
          string setVariableValue, string setVariableType, int setUnitMeasure, bool setIsPmi)
        {
            MyPartFeatureVariable.Add(new PartFeatureVariable(setPartNumber, setAlternateKey, setVersion, setState, setFeatureName,
              setVariableName, setVariableValue, setVariableType, setUnitMeasure, setIsPmi));
        }

        /// <summary>
        /// Builds one DataTable column per public property of PartFeatureVariable, in the order
        /// TypeDescriptor returns them, and one row per list item.
        /// </summary>
        private DataTable ConvertToDataTable()
        {
            // Get all the propTypes from the list and sets them with column
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(PartFeatureVariable));
            var table = new DataTable();
            for (int i = 0; i < props.Count; i++)
            {
                PropertyDescriptor prop = props[i];
                if (prop.PropertyType.IsGenericType)
                {
                    // DataColumn does not accept Nullable<T> as its type, so a nullable property
                    // gets a column of its underlying type; for example, int? becomes Int32.
                    if(prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        _ = table.Columns.Add(prop.Name, prop.PropertyType.GetGenericArguments()[0]);
                        continue;
                    }
                }

                _ = table.Columns.Add(prop.Name, prop.PropertyType);
            }
            // The value array is allocated once and refilled for each item. values[i] is taken
            // from the property that defined column i, which keeps row values aligned with the
            // columns.
            var values = new object[props.Count];
            foreach (PartFeatureVariable item in MyPartFeatureVariable)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = props[i].GetValue(item);
                }
                _ = table.Rows.Add(values);
            }
            return table;
        }
    }  
}
