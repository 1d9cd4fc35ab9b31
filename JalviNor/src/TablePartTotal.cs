/*
 * Keeps a list of per-type total values for one part and moves it to and from the PartTotal table.
 * FillArray replaces the list with the rows stored for a part, plant and run quantity, and
 * AddArray appends rows built in code. GetArrayValue looks up a value by type, and StoreListBulk
 * sends the whole list in one call to spAddPartTotal as a table-valued parameter. Each entry takes
 * its part key from the instance's PartNumber, AlternateKey, Version and State at the moment it is
 * added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TablePartTotal
    {
        readonly string sqlConnectString;
        readonly DatabaseInit databaseInit = new();

        /// <summary>
        /// StoreListBulk does not clear this list, so storing twice sends the same rows again
        /// unless ClearArray or FillArray runs in between.
        /// </summary>
        readonly List<PartTotalArray> myPartTotalArray = new();

        public TablePartTotal()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(CommonNet.Database);

            AlternateKey = CommonNet.DefaultAlternateKey;
            State = 1;
        }

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public long Version { get; set; }
        public int State { get; set; }
        public string Plant { get; set; }
        public double RunQuantity { get; set; }
        public int Type { get; set; }
        public double Value { get; set; }

        public void ClearArray()
        {
            myPartTotalArray.Clear();
        }

        /// <summary>
        /// Clears the list before querying, so a failed query leaves it empty or partly filled.
        /// Rows go through AddArray, which stamps them with the instance's key properties rather
        /// than the setPartNumber and related arguments, so set those properties to match first.
        /// RunQuantity must equal the stored double exactly.
        /// </summary>
        public bool FillArray(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setPlant, double setRunQuantity)
        {
            myPartTotalArray.Clear();

            var mySqlString = "SELECT * FROM PartTotal WHERE PartNumber = @PartNumber AND AlternateKey = @AlternateKey AND Version = @Version AND State = @State AND Plant = @Plant AND RunQuantity = @RunQuantity";

            try
            {
                using (var sqlConnection = new SqlConnection(sqlConnectString))
                using (var cmd = new SqlCommand(mySqlString, sqlConnection))
                {
                    cmd.Parameters.AddWithValue("@PartNumber", setPartNumber);
                    cmd.Parameters.AddWithValue("@AlternateKey", setAlternateKey);
                    cmd.Parameters.AddWithValue("@Version", setVersion);
                    cmd.Parameters.AddWithValue("@State", setState);
                    cmd.Parameters.AddWithValue("@Plant", setPlant);
                    cmd.Parameters.AddWithValue("@RunQuantity", setRunQuantity);

                    sqlConnection.Open();

                    using (var myReader = cmd.ExecuteReader())
                    {
                        while (myReader.Read())
                        {
                            var myPlant = myReader["Plant"].ToString();
                            var myRunQty = Convert.ToDouble(myReader["RunQuantity"]);
                            var myType = Convert.ToInt16(myReader["Type"]);
                            var myValue = Convert.ToDouble(myReader["Value"]);

                            AddArray(myPlant, myRunQty, myType, myValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(nameof(TablePartTotal), nameof(FillArray), ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first entry whose Type matches, naming it from PartCalcConstant at index
        /// setType - 1; for example, type 3 reads name index 2. With no match it returns false, 0
        /// and an empty name.
        /// </summary>
        public bool GetArrayValue(int setType, out double value, out string name)
        {
            foreach (var tempArray in myPartTotalArray)
            {
                if (tempArray.Type == setType)
                {
                    value = tempArray.Value;
                    name = PartCalcConstant.GetName(setType - 1);
                    return true;
                }
            }

            value = 0;
            name = string.Empty;
            return false;
        }

        public bool StoreListBulk()
        {
            var myData = ConvertToDatatable();

            try
            {
                using var sqlConnection = new SqlConnection(sqlConnectString);
                using var cmd = new SqlCommand("spAddPartTotal", sqlConnection);

                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@PartFlowArray", myData).SqlDbType = SqlDbType.Structured;

                sqlConnection.Open();

                var dummy = (int)cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodInfo.GetCurrentMethod()!.Name, ex.Message);
                return false;
            }

            return true;
        }

        public void AddArray(string setPlant, double setRunQuantity, int setType, double setValue)
        {
            myPartTotalArray.Add(new PartTotalArray(PartNumber, AlternateKey, Version, State, setPlant, setRunQuantity, setType, setValue));
        }

        /// <summary>
        /// Builds one column per PartTotalArray property, in the order TypeDescriptor returns them,
        /// and one row per list entry. Nullable property types are unwrapped to their underlying
        /// type, because DataTable columns do not accept Nullable&lt;T&gt;.
        /// </summary>
        private DataTable ConvertToDatatable()
        {
            var propertiesList = TypeDescriptor.GetProperties(typeof(PartTotalArray));

            var table = new DataTable();

            for (var i = 0; i < propertiesList.Count; i++)
            {
                var property = propertiesList[i];
                if (property.PropertyType.IsGenericType)
                {
                    if (property.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        var column = table.Columns.Add(property.Name, property.PropertyType.GetGenericArguments()[0]);
                        continue;
                    }
                }

                var dataColumn = table.Columns.Add(property.Name, property.PropertyType);
            }

            // One values buffer serves every row. Rows.Add copies the values into the new row, so
            // overwriting the buffer for the next entry leaves earlier rows intact.
            var values = new object[propertiesList.Count];
            foreach (var tempPartTotalArray in myPartTotalArray)
            {
                for (var i = 0; i < values.Length; i++)
                {
                    values[i] = propertiesList[i].GetValue(tempPartTotalArray);
                }
                var dataRow = table.Rows.Add(values);
            }

            return table;
        }

        /// <summary>
        /// One list entry. The last four properties have private setters, so only the constructor
        /// sets them.
        /// </summary>
        private struct PartTotalArray
        {
            public PartTotalArray(string setPartNumber, string setAlternateKey, long setVersion, int setState, string setPlant,
                double setRunQuantity, int setType, double setValue)
            {
                // Assigning a default instance first makes every field definitely assigned, which
                // a struct constructor needs before it may call the auto-property setters below.
                this = new PartTotalArray();
                PartNumber = setPartNumber;
                AlternateKey = setAlternateKey;
                Version = setVersion;
                State = setState;
                Plant = setPlant;
                RunQuantity = setRunQuantity;
                Type = setType;
                Value = setValue;
            }

            public string PartNumber { get; set; }
            public string AlternateKey { get; set; }
            public long Version { get; set; }
            public int State { get; set; }
            public string Plant { get; private set; }
            public double RunQuantity { get; private set; }
            public int Type { get; private set; }
            public double Value { get; private set; }
        }
    }
}
