using System;
using System.Collections.Generic;
using System.Reflection;

namespace JalviNor
{
    /// <summary>
    /// This part total operation has an array that corresponds to the database table part total. 
    /// 
    /// Database Table Part Operation Total
    /// This table records the database total/cost that is associated with a part. 
    /// The record does not contain a serial number.
    /// The database Table Part Total Operation stores totals and costs for each operation.
    /// Usually most sites are going to want to use the To_Part_Total table.  The To_Part_Operation totals are 
    /// more complicate to calcuate and this table is made available for those users that need this functionality.
    /// </summary>
    public class TablePartTotalOperation
    {
        /// <summary>
        /// this is the connect string to access the database...
        /// </summary>
        private readonly string sqlConnectString;
        /// <summary>
        /// this is database Init instance function
        /// </summary>
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>
        /// This is the part total array. This corresponds to the database table part total
        /// </summary>
        private readonly List<PartTotalOperationArray> myPartTotalOperationArray = new List<PartTotalOperationArray>();

        /// <summary>
        /// this defines the constructor and sets the ConnectString
        /// </summary>
        public TablePartTotalOperation()
        {
            // The connection string is built once per instance and used for both reads and bulk
            // writes.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Table.DatabaseNameIdentifier);
            // New instances start at the default alternate key and the Current state until the
            // caller changes them.
            AlternateKey = PartTotal.DefaultAlternateKey;
            State = (int)PartCurrentState.Current;
        }

        /// <summary>
        /// The part number key structure contains the part number. This is accessed from By Part Number Dataset.
        /// </summary>
        public string PartNumber { get; set; }

        /// <summary>
        /// The part number key structure contains the AlternateKey. This is accessed from By Part Number Dataset.
        /// </summary>
        public string AlternateKey { get; set; }

        /// <summary>
        /// The part number key structure contains the Version. This is accessed from By Part Number Dataset.
        /// </summary>
        public long Version { get; set; }

        /// <summary>
        /// The part number key structure contains the State. This is accessed from By Part Number Dataset.
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// The Plant that the part is assigned to.
        /// </summary>
        public string Plant { get; set; }

        /// <summary>
        /// The RunQuantity that the part is assigned to.
        /// </summary>
        public double RunQuantity { get; set; }

        /// <summary>
        /// What operation step is this associated with 
        /// 0 = the totals at the top
        /// >0 is where this record is stored   
        /// </summary>
        public int Operation { get; set; }

        /// <summary>
        /// This is the PartOperationTotalType it represents  
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// This is the value for this type  
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Replace_Operation is a 'Magic Number' that is used to update the cached array stored in the database. 
        /// When 0 this is not used to replace a number. When not zero it is the item number that is to be replaced.
        /// </summary>
        public int Replace_Operation => 0;

        /// <summary>
        /// This returns the current List array
        /// </summary>
        public List<PartTotalOperationArray> MyPartTotalOperationArray => myPartTotalOperationArray;

        /// <summary>
        /// This clears the My Array value
        /// </summary>
        public void ClearArray()
        {
            // This only empties the in-memory list. Stored database rows are not touched.
            myPartTotalOperationArray.Clear();
        }

        /// <summary>
        /// This fills the array from the database
        /// </summary>
        /// <param name="setPartNumber">The part number to fill the array with</param>
        /// <param name="setAlternateKey">The alternate key set this the same as the Teamcenter</param>
        /// <param name="setVersion">The version is really the del_level_number (RecordDate)</param>
        /// <param name="setState">The state is really the record type (PartCurrentState)</param>
        /// <param name="setPlant">The Plant that the part is assigned to</param>
        /// <param name="setRunQuantity">The RunQuantity that the part is assigned to</param>
        /// <param name="setOperation">The operation default is 0</param>
        /// <returns></returns>
        public bool FillArray(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setPlant,
            double setRunQuantity, int setOperation = 0)
        {
            // The list is emptied before the query runs, so a failed read leaves it empty rather
            // than holding rows from an earlier part.
            myPartTotalOperationArray.Clear();
            var query = "SELECT dbo.To_Part_Total_Operation.[Plant], dbo.To_Part_Total_Operation.[RunQuantity], dbo.To_Part_Total_Operation.[Operation], dbo.To_Part_Total_Operation.[Type], dbo.To_Part_Total_Operation.Value "+
                        "FROM     dbo.To_Part_Needs_Plant INNER JOIN dbo.To_Part_Number ON dbo.To_Part_Needs_Plant.PartNumber = dbo.To_Part_Number.PartNumber AND dbo.To_Part_Needs_Plant.AlternateKey = dbo.To_Part_Number.AlternateKey INNER JOIN "+
                        "          dbo.To_Part_Total_Operation ON dbo.To_Part_Needs_Plant.PartNumber = dbo.To_Part_Total_Operation.PartNumber AND dbo.To_Part_Needs_Plant.AlternateKey = dbo.To_Part_Total_Operation.AlternateKey AND " +
                        "          dbo.To_Part_Needs_Plant.Plant = dbo.To_Part_Total_Operation.Plant AND dbo.To_Part_Needs_Plant.RunQuantity = dbo.To_Part_Total_Operation.RunQuantity AND dbo.To_Part_Needs_Plant.Version = dbo.To_Part_Total_Operation.Version AND " +
                        "          dbo.To_Part_Needs_Plant.State = dbo.To_Part_Total_Operation.State " +
                        "WHERE    (dbo.To_Part_Total_Operation.PartNumber = @PartNumber) AND (dbo.To_Part_Total_Operation.AlternateKey = @AlternateKey) AND (dbo.To_Part_Total_Operation.Version = @Version) AND "+
                        "         (dbo.To_Part_Total_Operation.State = @State) AND (dbo.To_Part_Total_Operation.Plant = @Plant) AND (dbo.To_Part_Total_Operation.RunQuantity = @RunQuantity) AND (dbo.To_Part_Total_Operation.Operation = @Operation)";

            // Operation 0 does not read the per-step table. It switches to
            // To_Part_Operation_Array, filtered on the fixed step
            // PartOperationTotalArray.ClearOperationStep, so the @Operation parameter is still
            // sent but not used by this query.
            if (setOperation == 0)
            {
                // This query still joins through To_Part_Needs_Plant and To_Part_Number, so rows
                // are returned only when the part is assigned to the plant and run quantity being
                // asked for.
                query =
                "SELECT dbo.To_Part_Operation_Array.[Plant], dbo.To_Part_Operation_Array.[RunQuantity], dbo.To_Part_Operation_Array.[Operation], dbo.To_Part_Operation_Array.[Type], dbo.To_Part_Operation_Array.Value " +
                "FROM     dbo.To_Part_Number INNER JOIN " +
                "          dbo.To_Part_Operation_Array INNER JOIN dbo.To_Part_Needs_Plant ON dbo.To_Part_Operation_Array.PartNumber = dbo.To_Part_Needs_Plant.PartNumber AND dbo.To_Part_Operation_Array.AlternateKey = dbo.To_Part_Needs_Plant.AlternateKey AND dbo.To_Part_Operation_Array.Version = dbo.To_Part_Needs_Plant.Version AND " +
                "          dbo.To_Part_Operation_Array.State = dbo.To_Part_Needs_Plant.State AND dbo.To_Part_Operation_Array.Plant = dbo.To_Part_Needs_Plant.Plant AND dbo.To_Part_Operation_Array.RunQuantity = dbo.To_Part_Needs_Plant.RunQuantity ON dbo.To_Part_Number.PartNumber = dbo.To_Part_Needs_Plant.PartNumber AND dbo.To_Part_Number.AlternateKey = dbo.To_Part_Needs_Plant.AlternateKey " +
                "WHERE    (dbo.To_Part_Number.PartNumber = @PartNumber) AND (dbo.To_Part_Number.AlternateKey = @AlternateKey) AND (dbo.To_Part_Operation_Array.Version = @Version) AND (dbo.To_Part_Operation_Array.State = @State) AND " +
                $"          (dbo.To_Part_Operation_Array.Plant = @Plant) AND (dbo.To_Part_Operation_Array.RunQuantity = @RunQuantity) AND (dbo.To_Part_Operation_Array.Operation = {PartOperationTotalArray.ClearOperationStep})";
            }

            // this loads the data into the part array
            try
            {
                using (var sqlCon = new Microsoft.Data.SqlClient.SqlConnection(sqlConnectString))
                {
                    using (var sqlCommand = new Microsoft.Data.SqlClient.SqlCommand(query, sqlCon))
                    {
                        // A null text key is sent as an empty string, so it matches only rows
                        // whose key is stored as empty text and never causes a null-parameter
                        // error.
                        sqlCommand.Parameters.AddWithValue("@PartNumber", setPartNumber ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@AlternateKey", setAlternateKey ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@Version", setVersion);
                        sqlCommand.Parameters.AddWithValue("@State", setState);
                        sqlCommand.Parameters.AddWithValue("@Plant", setPlant ?? string.Empty);
                        // RunQuantity is matched with exact equality on a double, so the value
                        // passed must equal the stored one exactly. For example, 100 matches 100.0
                        // but not 99.9999.
                        sqlCommand.Parameters.AddWithValue("@RunQuantity", setRunQuantity);
                        sqlCommand.Parameters.AddWithValue("@Operation", setOperation);
                        sqlCon.Open();
                        using (var reader = sqlCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                var loadPlant = reader["Plant"].ToString();
                                var loadRunQuantity = Convert.ToDouble(reader["RunQuantity"]);
                                // Operation and Type are read through Convert.ToInt16. A stored
                                // value above 32767 throws, which lands in the catch block, so the
                                // method returns false with a partly filled list.
                                var loadOperation = Convert.ToInt16(reader["Operation"]);
                                var loadType = Convert.ToInt16(reader["Type"]);
                                var loadValue = Convert.ToDouble(reader["Value"]);

                                // Rows are stamped with the part key they were read under.
                                myPartTotalOperationArray.Add(new PartTotalOperationArray(setPartNumber, setAlternateKey, setVersion, setState, loadPlant, loadRunQuantity, loadOperation, loadType, loadValue));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any database or conversion error is reported here and turned into a false
                // return. Callers must check the result, because nothing is thrown.
                ErrorCatch.ShowErrorMessage("Error reading data table Part Operation Total", MethodBase.GetCurrentMethod().Name, e.Message);
                return false;
            }

            // True also covers a query that found no rows. An empty list is a valid result.
            return true;

        }

        /// <summary>
        /// This gets the value and name for the Operation and Type.
        /// </summary>
        /// <param name="setOperation">The operation number to get</param>
        /// <param name="setType">The PartOperationTotalType to get</param>
        /// <param name="value">returns the value for the Operation and Type</param>
        /// <param name="name">returns the name for the Operation and Type</param>
        /// <returns></returns>
        public bool GetArrayValue(int setOperation, int setType, out double value, out string name)
        {
            //1. this iterates thru the list array to find the desired PartOperationTotalType by operation number
            foreach (var item in myPartTotalOperationArray)
            {
                // The first entry matching both operation and type wins. If the list holds
                // duplicates, later ones are never returned.
                if (setOperation == item.Operation)
                {
                    if (item.Type == setType)
                    {
                        value = item.Value;
                        // The name lookup is offset by one from the type number. For example, type
                        // 1 reads name index 0, so a type of 0 asks for index -1.
                        name = PartCalcConstant.GetName(setType - 1);
                        return true;
                    }
                }
            }
            // When nothing matches, the value is 0 and the name is empty. Check the false return
            // to tell this apart from a stored value of zero.
            value = 0;
            name = string.Empty;
            return false;
        }

        /// <summary>
        /// This writes the array to the database for storage for future reference.
        /// </summary>
        /// <returns></returns>
        public bool StoreListBulk()
        {
            // The table is built before the try block, so an error while converting the list is
            // not caught here and reaches the caller.
            var dt = ConvertToDatatable();
            try
            {
                using (var connection = new Microsoft.Data.SqlClient.SqlConnection(sqlConnectString))
                using (var command = new Microsoft.Data.SqlClient.SqlCommand("sp_AddUpdatePartTotalOperationArray", connection))
                {
                    command.CommandType = System.Data.CommandType.StoredProcedure;
                    // The whole list goes to the stored procedure as one table-valued parameter,
                    // so all rows are written in a single call. The column order and types come
                    // from the struct's properties and must line up with the table type the
                    // procedure expects.
                    command.Parameters.AddWithValue("@tblStaging", dt).SqlDbType = System.Data.SqlDbType.Structured;
                    connection.Open();
                    // The affected-row count is not checked. Success means only that the call did
                    // not throw.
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

        /// <summary>
        /// This adds one item to the list array using the current part number key
        /// </summary>
        /// <param name="setPlant">The plant part number key</param>
        /// <param name="setRunQuantity">The run quantity part number key</param>
        /// <param name="setOperation">The operation part number key</param>
        /// <param name="setType">The PartOperationTotalType item number at this operation</param>
        /// <param name="setValue">The PartOperationTotalType value</param>
        public void AddArray(string setPlant, double setRunQuantity, int setOperation, int setType, double setValue)
        {
            // The part-number key comes from the current properties, so set PartNumber,
            // AlternateKey, Version and State before adding rows.
            myPartTotalOperationArray.Add(new PartTotalOperationArray(PartNumber, AlternateKey, Version, State, setPlant, setRunQuantity, setOperation, setType, setValue));
        }

        /// <summary>This returns a datatable copy of the list array</summary>
        /// <returns>returns a datatable with one datarow per list item</returns>
        private System.Data.DataTable ConvertToDatatable()
        {
            // Create the table with headers 
            var properties = System.ComponentModel.TypeDescriptor.GetProperties(typeof(PartTotalOperationArray));
            // One column is made per property of PartTotalOperationArray, in the order the
            // property descriptors report them. Adding, removing or renaming a property changes
            // the table passed to the stored procedure.
            var datatable = new System.Data.DataTable();
            for (var i = 0; i < properties.Count; i++)
            {
                var property = properties[i];
                if (property.PropertyType.IsGenericType)
                {
                    // Nullable<T> properties become columns of T, because a DataTable column
                    // cannot be typed as Nullable<T>. The struct has none today, but this keeps
                    // new nullable fields working.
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
            foreach (var item in myPartTotalOperationArray)
            {
                for (var i = 0; i < values.Length; i++)
                {
                    values[i] = properties[i].GetValue(item);
                }
                var dr = datatable.Rows.Add(values);
            }
            return datatable;
        }

        /// <summary>
        /// this defines the array structure for PartTotal. This uses the structure directly from the sql.Database. No other programs are changed..
        /// </summary>
        public struct PartTotalOperationArray
        {
            /// <summary>
            /// The New defines the various parameters in the list array...
            /// </summary>
            /// <param name="setPartNumber">The part number key</param>
            /// <param name="setAlternateKey">The alternate part number key</param>
            /// <param name="setVersion">The version part number key</param>
            /// <param name="setState">The state part number key</param>
            /// <param name="setPlant">The plant part number key</param>
            /// <param name="setRunQuantity">The run quantity part number key</param>
            /// <param name="setOperation">The operation part number key</param>
            /// <param name="setType">The PartOperationTotalType item number at this operation</param>
            /// <param name="setValue">The PartOperationTotalType value that is associated with this item number and this operation or operations</param>
            public PartTotalOperationArray(string setPartNumber, string setAlternateKey, long setVersion, int setState,
                string setPlant, double setRunQuantity, int setOperation, int setType, double setValue) : this()
            {
                PartNumber = setPartNumber;
                AlternateKey = setAlternateKey;
                Version = setVersion;
                State = setState;
                Plant = setPlant;
                RunQuantity = setRunQuantity;
                Operation = setOperation;
                Type = setType;
                Value = setValue;
            }

            /// <summary>Part number key</summary>
            public string PartNumber { get; set; }
            /// <summary>AlternateKey key</summary>
            public string AlternateKey { get; set; }
            /// <summary>Version key</summary>
            public long Version { get; set; }
            /// <summary>State key</summary>
            public int State { get; set; }
            /// <summary>Plant key</summary>
            public string Plant { get; set; }
            /// <summary>Run quantity key</summary>
            public double RunQuantity { get; set; }
            /// <summary>PartOperationTotalType Operation key</summary>
            public int Operation { get; set; }
            /// <summary>PartOperationTotalType Type key</summary>
            public int Type { get; set; }
            /// <summary>PartOperationTotalType Value value that is associated with this item number and this operation or operations</summary>
            public double Value { get; set; }
        }


    }
}
