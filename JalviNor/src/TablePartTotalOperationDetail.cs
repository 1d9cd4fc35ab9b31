using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalviNor
{
    /// <summary>
    /// This part total operation detail has an array that correspond to the database table part total
    /// 
    /// Database Table Part Operation Total
    /// This table records the database total/cost that is associated with a part. 
    /// The record does not contain a serial number.
    /// The database Table Part Total Operation stores totals and costs for each operation.
    /// Usually most sites are going to want to use the To_Part_Total table.  The To_Part_Operation totals are 
    /// more complicate to calcuate and this table is made available for those users that need this functionality.
    /// </summary>
    public class TablePartTotalOperationDetail
    {
        /// <summary>This is the connect string to access the database</summary>
        private readonly string sqlConnectString;
        /// <summary>This is database Init instance function</summary>
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>This is the part total array. This corresponds to the database table part total</summary>
        private readonly List<PartTotalDetailArray> myPartTotalDetailArray = new List<PartTotalDetailArray>();

        /// <summary>This is the constructor to define at startup and sets the ConnectString</summary>
        public TablePartTotalOperationDetail()
        {
            // The connection string is built once here and used for every read and write from this
            // instance.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Table.DatabaseNameIdentifier);
            // New instances default to the standard alternate key and the Current state.
            AlternateKey = PartTotal.DefaultAlternateKey;
            State =  (int)PartCurrentState.Current;
        }

        /// <summary>The part number key structure contains the part number. This is accessed from By Part Number Dataset.</summary>
        public string PartNumber { get; set; }

        /// <summary>The part number key structure contains the AlternateKey. This is accessed from By Part Number Dataset.</summary>
        public string AlternateKey { get; set;
        }

        /// <summary>The part number key structure contains the Version. This is accessed from By Part Number Dataset.</summary>
        public long Version { get; set; }

        /// <summary>The part number key structure contains the State. This is accessed from By Part Number Dataset.</summary>
        public int State { get; set; }

        /// <summary>The Plant that the part is assigned to.</summary>
        public string Plant { get; set; }

        /// <summary>The RunQuantity that the part is assigned to.</summary>
        public double RunQuantity { get; set; }

        /// <summary>This is the operation step</summary>
        public int Operation { get; set; }

        /// <summary>This is the operation detail</summary>
        public int DetailNumber { get; set; }

        /// <summary>This is the PartOperationTotalType it represents</summary>
        public int Type { get; set; }

        /// <summary>This is the value for this type</summary>
        public double Value { get; set; }

        /// <summary>This returns My Part Total Detail Array list</summary>
        public List<PartTotalDetailArray> MyPartTotalDetailArray => myPartTotalDetailArray;

        /// <summary>This clears the MyPartTotalArray list</summary>
        public void ClearArray()
        {
            // This clears only the in-memory list. Database rows stay as they are.
            myPartTotalDetailArray.Clear();
        }

        /// <summary>This fills the list array from the database</summary>
        /// <param name="setPartNumber">This is the Part Number data</param>
        /// <param name="setAlternateKey">This is the Alternate key that is the same as Teamcenter</param>
        /// <param name="setVersion">This is the version number</param>
        /// <param name="setState">This is the State</param>
        /// <param name="setPlant">This is the Plant</param>
        /// <param name="setRunQuantity">This is the Run Quantity</param>
        /// <param name="setOperation">This is the Operation step</param>
        /// <param name="setDetailNumber">This is the Operation Detail</param>
        /// <returns></returns>
        public bool FillArray(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setPlant,
            double setRunQuantity, int setOperation, int setDetailNumber)
        {
            myPartTotalDetailArray.Clear();
            var query = "SELECT To_Part_Total_Operation_Detail.Plant, To_Part_Total_Operation_Detail.RunQuantity, To_Part_Total_Operation_Detail.Operation, To_Part_Total_Operation_Detail.Detail, To_Part_Total_Operation_Detail.Type, To_Part_Total_Operation_Detail.Value " +
                        "FROM     To_Part_Needs_Plant INNER JOIN To_Part_Number ON To_Part_Needs_Plant.PartNumber = To_Part_Number.PartNumber AND To_Part_Needs_Plant.AlternateKey = To_Part_Number.AlternateKey INNER JOIN To_Part_Total_Operation_Detail ON To_Part_Needs_Plant.PartNumber = To_Part_Total_Operation_Detail.PartNumber AND " +
                        "         To_Part_Needs_Plant.AlternateKey = To_Part_Total_Operation_Detail.AlternateKey AND To_Part_Needs_Plant.Plant = To_Part_Total_Operation_Detail.Plant AND To_Part_Needs_Plant.RunQuantity = To_Part_Total_Operation_Detail.RunQuantity AND To_Part_Needs_Plant.Version = To_Part_Total_Operation_Detail.Version AND To_Part_Needs_Plant.State = To_Part_Total_Operation_Detail.State " +
                        "WHERE    (To_Part_Total_Operation_Detail.PartNumber = @PartNumber) AND (To_Part_Total_Operation_Detail.AlternateKey = @AlternateKey) AND (To_Part_Total_Operation_Detail.Version = @Version) AND (To_Part_Total_Operation_Detail.State = @State) AND (To_Part_Total_Operation_Detail.Plant = @Plant) AND " +
                        "          (To_Part_Total_Operation_Detail.RunQuantity = @RunQuantity) AND (To_Part_Total_Operation_Detail.Operation = @Operation) AND (To_Part_Total_Operation_Detail.Detail = @Detail)";
            // Detail number 0 drops the detail filter and returns every detail row for the
            // operation. The @Detail parameter is still added, but the query does not use it.
            if (setDetailNumber == 0)
            {
                query = "SELECT To_Part_Total_Operation_Detail.Plant, To_Part_Total_Operation_Detail.RunQuantity, To_Part_Total_Operation_Detail.Operation, To_Part_Total_Operation_Detail.Detail, To_Part_Total_Operation_Detail.Type, To_Part_Total_Operation_Detail.Value " +
                        "FROM     To_Part_Needs_Plant INNER JOIN To_Part_Number ON To_Part_Needs_Plant.PartNumber = To_Part_Number.PartNumber AND To_Part_Needs_Plant.AlternateKey = To_Part_Number.AlternateKey INNER JOIN To_Part_Total_Operation_Detail ON To_Part_Needs_Plant.PartNumber = To_Part_Total_Operation_Detail.PartNumber AND " +
                        "         To_Part_Needs_Plant.AlternateKey = To_Part_Total_Operation_Detail.AlternateKey AND To_Part_Needs_Plant.Plant = To_Part_Total_Operation_Detail.Plant AND To_Part_Needs_Plant.RunQuantity = To_Part_Total_Operation_Detail.RunQuantity AND To_Part_Needs_Plant.Version = To_Part_Total_Operation_Detail.Version AND To_Part_Needs_Plant.State = To_Part_Total_Operation_Detail.State " +
                        "WHERE    (To_Part_Total_Operation_Detail.PartNumber = @PartNumber) AND (To_Part_Total_Operation_Detail.AlternateKey = @AlternateKey) AND (To_Part_Total_Operation_Detail.Version = @Version) AND (To_Part_Total_Operation_Detail.State = @State) AND (To_Part_Total_Operation_Detail.Plant = @Plant) AND " +
                        "          (To_Part_Total_Operation_Detail.RunQuantity = @RunQuantity) AND (To_Part_Total_Operation_Detail.Operation = @Operation)";
            }

            // This check comes after the detail check, so operation 0 always uses
            // To_Part_Operation_Detail_Array at PartOperationTotalArray.ClearOperationStep,
            // whatever the detail number is.
            if (setOperation == 0)
            {
                // Like the per-step query, this joins through To_Part_Needs_Plant, so only plant
                // and run-quantity pairs assigned to the part return rows.
                query = "SELECT To_Part_Operation_Detail_Array.Plant, To_Part_Operation_Detail_Array.RunQuantity, To_Part_Operation_Detail_Array.Operation, To_Part_Operation_Detail_Array.Detail, To_Part_Operation_Detail_Array.[Type], To_Part_Operation_Detail_Array.Value " +
                        "FROM    To_Part_Number INNER JOIN To_Part_Operation_Detail_Array INNER JOIN To_Part_Needs_Plant ON To_Part_Operation_Detail_Array.PartNumber = To_Part_Needs_Plant.PartNumber AND To_Part_Operation_Detail_Array.AlternateKey = To_Part_Needs_Plant.AlternateKey AND To_Part_Operation_Detail_Array.Version = To_Part_Needs_Plant.Version AND To_Part_Operation_Detail_Array.State = To_Part_Needs_Plant.State AND To_Part_Operation_Detail_Array.Plant = To_Part_Needs_Plant.Plant AND To_Part_Operation_Detail_Array.RunQuantity = To_Part_Needs_Plant.RunQuantity ON To_Part_Number.PartNumber = To_Part_Needs_Plant.PartNumber AND To_Part_Number.AlternateKey = To_Part_Needs_Plant.AlternateKey " +
                        $"WHERE   (To_Part_Number.PartNumber = @PartNumber) AND (To_Part_Number.AlternateKey = @AlternateKey) AND (To_Part_Operation_Detail_Array.Version = @Version) AND (To_Part_Operation_Detail_Array.State = @State) AND (To_Part_Operation_Detail_Array.Plant = @Plant) AND (To_Part_Operation_Detail_Array.RunQuantity = @RunQuantity) AND (To_Part_Operation_Detail_Array.Operation = {PartOperationTotalArray.ClearOperationStep})";
            }

            try
            {
                using (var sqlCon = new Microsoft.Data.SqlClient.SqlConnection(sqlConnectString))
                {
                    using (var sqlCommand = new Microsoft.Data.SqlClient.SqlCommand(query, sqlCon))
                    {
                        // Null text keys are sent as empty strings, so a null key matches only
                        // rows whose key is stored as empty text.
                        sqlCommand.Parameters.AddWithValue("@PartNumber", setPartNumber ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@AlternateKey", setAlternateKey ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@Version", setVersion);
                        sqlCommand.Parameters.AddWithValue("@State", setState);
                        sqlCommand.Parameters.AddWithValue("@Plant", setPlant ?? string.Empty);
                        // The run quantity is matched exactly as a double, so the value must equal
                        // the stored one bit for bit.
                        sqlCommand.Parameters.AddWithValue("@RunQuantity", setRunQuantity);
                        sqlCommand.Parameters.AddWithValue("@Operation", setOperation);
                        sqlCommand.Parameters.AddWithValue("@Detail", setDetailNumber);
                        sqlCon.Open();
                        using (var reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var loadPlant = reader["Plant"].ToString();
                                var loadRunQuantity = Convert.ToDouble(reader["RunQuantity"]);
                                var loadOperation = Convert.ToInt16(reader["Operation"]);
                                // Detail, Operation and Type go through Convert.ToInt16, so a
                                // stored value over 32767 throws. The catch block then returns
                                // false with a partly filled list.
                                var loadDetail = Convert.ToInt16(reader["Detail"]);
                                var loadType = Convert.ToInt16(reader["Type"]);
                                var loadValue = Convert.ToDouble(reader["Value"]);

                                // Rows are stamped with the part key they were read under.
                                myPartTotalDetailArray.Add(new PartTotalDetailArray(setPartNumber, setAlternateKey, setVersion,
                                    setState,
                                    loadPlant, loadRunQuantity, loadOperation, loadDetail, loadType, loadValue));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are reported and returned as false, never thrown, so a failed read can
                // only be seen through the return value.
                ErrorCatch.ShowErrorMessage("Error reading part detail total", MethodBase.GetCurrentMethod().Name, e.Message);
                return false;
            }

            return true;

        }

        /// <summary>This gets the value and name for the Operation, Detail and Type</summary>
        /// <param name="setOperation">The operation number to get</param>
        /// <param name="setDetailNumber">The operation detail number to get</param>
        /// <param name="setType">The PartOperationTotalType to get</param>
        /// <param name="value">the value that is assigns to the Operation, Detail and Type</param>
        /// <param name="name">the name for the Operation, Detail, and Type</param>
        /// <returns></returns>
        public bool GetArrayValue(int setOperation, int setDetailNumber, int setType, out double value, out string name)
        {
            // iterate thru the list to find the detail item master
            foreach (var item in myPartTotalDetailArray)
            {
                // The first entry matching operation, detail and type is returned. Duplicates
                // after it are ignored.
                if (setOperation == item.Operation)
                {
                    if (setDetailNumber == item.DetailNumber)
                    {
                        if (item.Type == setType)
                        {
                            value = item.Value;
                            // The name index is the type minus one. For example, type 3 reads name
                            // 2.
                            name = PartCalcConstant.GetName(setType - 1);
                            return true;
                        }
                    }
                }
            }

            // No match gives 0 and an empty name, which cannot be told from a stored zero except
            // by the false return.
            value = 0;
            name = string.Empty;
            return false;
        }

        /// <summary>This writes the array to the database</summary>
        /// <returns></returns>
        public bool StoreListBulk()
        {
            // Conversion runs outside the try block, so an error while building the table reaches
            // the caller instead of returning false.
            var dt = ConvertToDatatable();
            try
            {
                using (var connection = new Microsoft.Data.SqlClient.SqlConnection(sqlConnectString))
                using (var command =
                       new Microsoft.Data.SqlClient.SqlCommand("sp_AddUpdatePartTotalOperationDetailArray", connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    // All rows go to the stored procedure as one structured parameter. The
                    // DataTable column order comes from PartTotalDetailArray's properties and must
                    // match the procedure's table type.
                    command.Parameters.AddWithValue("@tblStaging", dt).SqlDbType = System.Data.SqlDbType.Structured;
                    connection.Open();
                    // The row count returned here is ignored. Only an exception counts as failure.
                    var result = command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message);
                return false;
            }
            return true;
        }

        /// <summary>This adds one item to the list array using the current part number key</summary>
        /// <param name="setPlant">The plant part number key</param>
        /// <param name="setRunQuantity">The run quantity part number key</param>
        /// <param name="setOperation">The operation part number key</param>
        /// <param name="setDetailNumber">The operation detail number</param>
        /// <param name="setType">The PartOperationTotalType item number</param>
        /// <param name="setValue">The PartOperationTotalType value</param>
        public void AddArray(string setPlant, double setRunQuantity, int setOperation, int setDetailNumber, int setType, double setValue)
        {
            // The part-number key comes from the current properties, so they must be set before
            // rows are added.
            myPartTotalDetailArray.Add(new PartTotalDetailArray(PartNumber, AlternateKey, Version, State, setPlant, setRunQuantity, setOperation, setDetailNumber, setType, setValue));
        }

        /// <summary>
        /// this defines the array structure for PartTotal. This uses the structure directly from the sql.Database. No other programs are changed..
        /// </summary>
        public struct PartTotalDetailArray
        {
            /// <summary>
            /// Field order in this struct sets the column order of the table sent to
            /// sp_AddUpdatePartTotalOperationDetailArray. Reordering or renaming properties changes
            /// that table.
            /// </summary>
            public PartTotalDetailArray(string setPartNumber, string setAlternateKey, long setVersion, int setState,
                string setPlant, double setRunQuantity, int setOperation, int setDetailNumber, int setType, double setValue) : this()
            {
                PartNumber = setPartNumber;
                AlternateKey = setAlternateKey;
                Version = setVersion;
                State = setState;
                Plant = setPlant;
                RunQuantity = setRunQuantity;
                Operation = setOperation;
                DetailNumber = setDetailNumber;
                Type = setType;
                Value = setValue;
            }
            public string PartNumber { get; set; }
            public string AlternateKey { get; set; }
            public long Version { get; set; }
            public int State { get; set; }
            public string Plant { get; set; }
            public double RunQuantity { get; set; }
            public int Operation { get; set; }
            public int DetailNumber { get; set; }
            public int Type { get; set; }
            public double Value { get; set; }
        }

        /// <summary>Gets one field at the provided partKey</summary>
        /// <param name="setPartNumber">The part number</param>
        /// <param name="setAlternateKey">The alternate part number</param>
        /// <param name="setVersion">The Version number at the key</param>
        /// <param name="setState">The state number at the key</param>
        /// <param name="setOperationNumber">The operation number at the key</param>
        /// <param name="setDetailNumber">The detail number at the key</param>
        /// <param name="setPlant">The plant location at the key</param>
        /// <param name="setRunQuantity">The run quantity amount at the key</param>
        /// <param name="setFieldType">The The PartOperationTotalType type to get</param>
        /// <returns>Returns the value for this PartOperationTotalType at this PARTKEY</returns>
	    public double GetDouble(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setOperationNumber, int setDetailNumber, string setPlant, double setRunQuantity, int setFieldType)
        {
            // Single quotes in the keys are doubled before the keys go into the literal SQL text,
            // so a quote inside a part number does not end the N'' string.
            var setPartNumberL = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            var setAlternateKeyU = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            // The setPlant and setRunQuantity arguments do not filter this query.
            var query = $"SELECT To_Part_Total_Operation_Detail.[Value] FROM To_Part_Total_Operation_Detail WHERE (PartNumber = {setPartNumberL}) AND " +
                        $"(AlternateKey = {setAlternateKeyU}) AND (Version = {setVersion}) AND (State = {setState}) AND (Operation = {setOperationNumber}) AND (Detail = {setDetailNumber})  AND (Type = {setFieldType})";

            var tableTotal = new Table();
            // A failed lookup or a missing row returns 0, the same as a stored zero.
            return !tableTotal.GetSqlDouble(query, out var valueDouble) ? 0 : valueDouble;
        }

        /// <summary>This returns the datarow from a datatable drive copy of the list array</summary>
        /// <returns>returns a datatable from a datarow</returns>
        private System.Data.DataTable ConvertToDatatable()
        {
            // Create the table with headers 
            var properties = System.ComponentModel.TypeDescriptor.GetProperties(typeof(PartTotalDetailArray));
            // One column is made per property of PartTotalDetailArray, in descriptor order.
            var datatable = new System.Data.DataTable();
            for (var i = 0; i < properties.Count; i++)
            {
                var property = properties[i];
                if (property.PropertyType.IsGenericType)
                {
                    // Nullable<T> properties are stored as columns of T, because a DataTable
                    // column cannot be typed as Nullable<T>.
                    if (property.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                        datatable.Columns.Add(property.Name, property.PropertyType.GetGenericArguments()[0]);
                    else
                        datatable.Columns.Add(property.Name, property.PropertyType);
                }
                else
                    datatable.Columns.Add(property.Name, property.PropertyType);
            }

            // Load up the data  
            var values = new object[properties.Count];
            // The shared values buffer is safe to reuse, because Rows.Add copies it into each new
            // row.
            foreach (var item in myPartTotalDetailArray)
            {
                for (var i = 0; i < values.Length; i++)
                {
                    values[i] = properties[i].GetValue(item);
                }
                var dr = datatable.Rows.Add(values);
            }
            return datatable;
        }

    }
}
