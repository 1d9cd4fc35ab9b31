/*
 * Loads, edits and saves the vendor entries of one material item against a SQL Server table.
 * GetDataList fills an in-memory list of MaterialVendor records, MaterialVendor_Get copies one
 * record into the flat properties, MaterialVendor_Set writes the flat properties back into the
 * list, and SaveDataList replaces the item's stored rows with that list. GetData, GetSqlInteger
 * and FindPreferredVendor read single rows or values directly. They share TableName, which is
 * resolved once on first use and then reused. GetLogicalVendor picks a vendor: the preferred one
 * first, then fallbacks from TableMaterialVendorPrice.
 */
namespace JalviNor
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Data.SqlClient;

    /// <summary>
    /// Besides the list, the flat properties act as a one-record buffer between callers and the
    /// list.
    /// </summary>
    public class TableMaterialVendor
    {
        /// <summary>
        /// Working copy of the item's vendor rows; it is filled by GetDataList, changed by the
        /// MaterialVendor_* methods and written by SaveDataList.
        /// </summary>
        private readonly List<MaterialVendor> myListMaterialVendor = new List<MaterialVendor>();
        /// <summary>
        /// Built once in the constructor and used for every connection opened here.
        /// </summary>
        private readonly string sqlConnectString;

        private readonly DatabaseInit databaseInit = new DatabaseInit();

        public TableMaterialVendor()
        {
            // The connection string comes from DatabaseInit for this fixed identifier; every query
            // in this class uses it.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("8ebc34b8-0030-4e44-ba7a-639e29adf871");
            VendorName = "";
            ShippingCharge = 0.0;
            MinimumLotCharge = 0.0;
        }

        // List
        public List<MaterialVendor> MyMaterialVendorList => myListMaterialVendor;

        public string ItemNumber { get; set; }

        public string VendorNumber { get; set; }

        public string VendorName { get; set; }

        public string VendorPartNumber { get; set; }

        public bool Preferred { get; set; }

        public int LeadTimeDays { get; set; }

        public double ShippingCharge { get; set; }

        public double MinimumOrderQuantity { get; set; }

        public double MinimumLotCharge { get; set; }

        public int MeasureBuy { get; set; }

        public DateTime PriceValidUntilDate { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Set on first use by GetData, GetSqlInteger or FindPreferredVendor, and then wrapped in
        /// double quotes. Once it is non-empty, later calls reuse it even for a different item
        /// number.
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// Fills the flat properties from the row matching item and vendor; returns false when no
        /// table name is found or any exception occurs.
        /// </summary>
        public bool GetData(string setItemNumber, string setVendorNumber)
        {
            var myTable = new Table();

            if (string.IsNullOrEmpty(TableName))
            {
                // An empty result means no table could be resolved for this item, so the method
                // stops before any query runs.
                TableName = myTable.InDatabaseOrLibrary("material", "itemnumber", "materialvendordatabase", setItemNumber, false);
                if (string.IsNullOrEmpty(TableName))
                {
                    return false;
                }

                // Quoting lets the name be placed as an identifier in the statement text.
                TableName = $"\"{TableName}\"";
            }

            // The table name is put into the text, while item and vendor go in as parameters.
            var sQLStatement = $"Select * From {TableName} Where itemnumber = @itemnumber AND vendornumber = @vendornumber";

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand sqlCommand = new SqlCommand(sQLStatement, sqlConnection))
                    {
                        // Null inputs are sent as empty strings, so a null key matches rows with
                        // an empty key rather than none.
                        sqlCommand.Parameters.AddWithValue("@itemnumber", setItemNumber ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@vendornumber", setVendorNumber ?? string.Empty);
                        sqlConnection.Open();
                        using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            // Each row overwrites the properties, so with several matches the last
                            // row read wins; with no match the method still returns true and the
                            // properties keep their earlier values.
                            while (sqlDataReader.Read())
                            {
                                ItemNumber = setItemNumber;
                                VendorNumber = setVendorNumber;
                                // VendorName and ShippingCharge are not columns read here; they
                                // are reset to the constructor defaults.
                                VendorName = "";
                                VendorPartNumber = Convert.ToString(sqlDataReader["vendorpartnumber"]);
                                Preferred = Convert.ToBoolean(sqlDataReader["preferred"]);
                                // Convert.ToInt16 throws for values outside -32768..32767 or for
                                // DBNull; the catch below turns that into a false result.
                                LeadTimeDays = Convert.ToInt16(sqlDataReader["leadtimedays"]);
                                ShippingCharge = 0.0;
                                MinimumOrderQuantity = Convert.ToDouble(sqlDataReader["minimumorderquantity"]);
                                MinimumLotCharge = Convert.ToDouble(sqlDataReader["minimumlotcharge"]);
                                MeasureBuy = Convert.ToInt16(sqlDataReader["measurebuy"]);
                                // A DBNull date throws InvalidCastException, which also ends in
                                // the catch.
                                PriceValidUntilDate = Convert.ToDateTime(sqlDataReader["pricevaliduntildate"]);
                                Note = Convert.ToString(sqlDataReader["note"]);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The error is shown to the user, and false tells the caller that the properties
                // may be only partly set.
                ErrorCatch.ShowErrorMessage("GetData", "MySQL-Get", exception.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the in-memory list for one item from materialvendordatabase directly, ignoring
        /// TableName.
        /// </summary>
        public bool GetDataList(string setItemNumber)
        {
            // Clearing comes first, so a failed read leaves the list empty or partly filled, never
            // mixed with older rows.
            myListMaterialVendor.Clear();

            var sQLStatement = "Select * From materialvendordatabase Where itemnumber = @itemnumber";

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    // This command is not in a using block, so the finally below disposes it.
                    SqlCommand sqlCommand = new SqlCommand(sQLStatement, sqlConnection);
                    try
                    {
                        sqlCommand.Parameters.AddWithValue("@itemnumber", setItemNumber ?? string.Empty);
                        sqlConnection.Open();
                        using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            while (sqlDataReader.Read())
                            {
                                var myVendorNumber = Convert.ToString(sqlDataReader["vendornumber"]);
                                var myVendorPartNumber = Convert.ToString(sqlDataReader["vendorpartnumber"]);
                                var myPreferred = Convert.ToBoolean(sqlDataReader["preferred"]);
                                var myLeadTimeDays = Convert.ToInt16(sqlDataReader["leadtimedays"]);
                                var myMinimumOrderQuantity  =
                                    Convert.ToDouble(sqlDataReader["minimumorderquantity"]);
                                var myMinimumLotCharge = Convert.ToDouble(sqlDataReader["minimumlotcharge"]);
                                var myMeasureBuy = Convert.ToInt16(sqlDataReader["measurebuy"]);
                                var myPriceValidUntilDate =
                                    Convert.ToDateTime(sqlDataReader["pricevaliduntildate"]);
                                var myNote = Convert.ToString(sqlDataReader["note"]);
                                // Records hold no item number and leave VendorName and
                                // ShippingCharge at their defaults, because those columns are not
                                // read.
                                myListMaterialVendor.Add(new MaterialVendor
                                {
                                    VendorNumber = myVendorNumber,
                                    VendorPartNumber = myVendorPartNumber,
                                    Preferred = myPreferred,
                                    LeadTimeDays = myLeadTimeDays,
                                    MinimumOrderQuantity = myMinimumOrderQuantity,
                                    MinimumLotCharge = myMinimumLotCharge,
                                    MeasureBuy = myMeasureBuy,
                                    PriceValidUntilDate = myPriceValidUntilDate,
                                    Note = myNote
                                });
                            }
                        }
                    }
                    finally
                    {
                        sqlCommand?.Dispose();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorCatch.ShowErrorMessage("GetDataList", "MySQL-Get", exception.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Replaces all stored rows of the item with the current list; returns false for an empty
        /// item number or any database error.
        /// </summary>
        public bool SaveDataList(string setItemNumber)
        {
            if (string.IsNullOrEmpty(setItemNumber))
            {
                return false;
            }

            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(sqlConnectString))
                {
                    sqlConnection.Open();
                    // The old rows are deleted and the list is written in one transaction, so an insert that fails keeps the old rows.
                    using (var transaction = sqlConnection.BeginTransaction())
                    {
                        // Deleting by item number removes every vendor row of the item, including
                        // vendors no longer in the list. With an empty list the item ends with no
                        // vendor rows.
                        using (SqlCommand deleteCommand = new SqlCommand("delete from materialvendordatabase Where itemnumber = @itemnumber", sqlConnection, transaction))
                        {
                            deleteCommand.Parameters.AddWithValue("@itemnumber", setItemNumber);
                            deleteCommand.ExecuteNonQuery();
                        }

                        // save now
                        foreach (var myRec in myListMaterialVendor)
                        {
                            // The flag goes into the SQL text as 1 or 0.
                            int tempPreferred = myRec.Preferred ? 1 : 0;

                            var myTable = new Table();

                            // Date Valid bis  kommt per speicherparameter, da ich die aussortieren muss
                            var sQLStatement =
                                "INSERT INTO materialvendordatabase (itemnumber, vendornumber, vendorpartnumber, preferred, leadtimedays, minimumorderquantity, minimumlotcharge, measurebuy, pricevaliduntildate, note) " +
                                FormattableString.Invariant($"Values (@itemnumber, @vendornumber, @vendorpartnumber, {tempPreferred}, {myRec.LeadTimeDays}, {myRec.MinimumOrderQuantity}, {myRec.MinimumLotCharge}, {myRec.MeasureBuy}, @pricevaliduntildate, @note)");

                            using (SqlCommand sqlCommand = new SqlCommand(sQLStatement, sqlConnection, transaction))
                            {
                                // The item number comes from the argument, not from the record,
                                // because MaterialVendor carries none.
                                sqlCommand.Parameters.AddWithValue("@itemnumber", setItemNumber);
                                sqlCommand.Parameters.AddWithValue("@vendornumber", myRec.VendorNumber ?? string.Empty);
                                sqlCommand.Parameters.AddWithValue("@vendorpartnumber", myRec.VendorPartNumber ?? string.Empty);
                                // The date is added as a typed SqlParameter rather than being
                                // placed in the text.
                                SqlParameter tempPriceValidUntilDate = new SqlParameter("@pricevaliduntildate", myRec.PriceValidUntilDate);
                                sqlCommand.Parameters.Add(tempPriceValidUntilDate);
                                sqlCommand.Parameters.AddWithValue("@note", myRec.Note ?? string.Empty);
                                var rowsAffected = sqlCommand.ExecuteNonQuery();
                            }
                        }

                        // Only this commit makes the delete and the inserts permanent. An
                        // exception before it leaves the using block, and disposing the
                        // uncommitted transaction rolls it back.
                        transaction.Commit();
                    }
                }
            }
            catch (Exception exception)
            {
                ErrorCatch.ShowErrorMessage("SaveDataList", "MySQL-Save", exception.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes the item's rows in the database through Table.DeleteFromDatabase; the in-memory
        /// list is left unchanged.
        /// </summary>
        public bool Delete(string setItemNumber)
        {
            var tempItemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);

            var sQLStatement = $"delete from materialvendordatabase Where itemnumber = {tempItemNumber} ";

            var myTable = new Table();
            if (!myTable.DeleteFromDatabase("materialvendordatabase", sQLStatement))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads one integer column for an item and vendor; value is 0 whenever the method returns
        /// false early.
        /// </summary>
        public bool GetSqlInteger(string setItemNumber, string setVendorNumber, string setFieldName, out int value)
        {
            value = 0;
            // All three inputs are required, because each becomes part of the statement text.
            if (string.IsNullOrEmpty(setItemNumber) || string.IsNullOrEmpty(setVendorNumber) || string.IsNullOrEmpty(setFieldName))
            {
                return false;
            }
            var myTable = new Table();

            if (string.IsNullOrEmpty(TableName))
            {
                TableName = myTable.InDatabaseOrLibrary("material", "itemnumber", "materialvendordatabase", setItemNumber, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    return false;
                }

                TableName = $"\"{TableName}\"";
            }

            var tempItemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
            var tempVendorNumber = StringFunctions.ConvertToDoubleQuotes(setVendorNumber);

            // Fieldname muss rein ! ! !
            var tempFieldName = new SqlCommandBuilder().QuoteIdentifier(setFieldName);
            var sQLStatement = $"SELECT {tempFieldName} FROM {TableName} Where itemnumber = {tempItemNumber} AND vendornumber = {tempVendorNumber}";

            // Both the result and the success flag come from Table.GetSqlInteger.
            if (!myTable.GetSqlInteger(sQLStatement, out value))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the vendor flagged preferred = 1 for the item, but only if
        /// TableMaterialVendorPrice counts at least one entry for that item, vendor and plant;
        /// otherwise it returns an empty string.
        /// </summary>
        public string FindPreferredVendor(string setItemNumber, string setPlant)
        {
            var myTable = new Table();

            if (string.IsNullOrEmpty(TableName))
            {
                TableName = myTable.InDatabaseOrLibrary("material", "itemnumber", "materialvendordatabase", setItemNumber, true);
                if (string.IsNullOrEmpty(TableName))
                {
                    return string.Empty;
                }

                TableName = $"\"{TableName}\"";
            }

            var tempItemNumber = StringFunctions.ConvertToDoubleQuotes(setItemNumber);

            var sQLStatement =
                $"Select vendornumber From {TableName} Where itemnumber = {tempItemNumber} And preferred = 1";

            // When the lookup fails, the method returns whatever GetSqlString placed in the out
            // value, without the plant check.
            if (!myTable.GetSqlString(sQLStatement, out var foundVendorNumber, false))
            {
                return foundVendorNumber;
            }

            var myMaterialVendorPrice = new TableMaterialVendorPrice();

            // A preferred vendor with a count of zero for this plant is treated as no preferred
            // vendor.
            if (myMaterialVendorPrice.GetSqlCount(setItemNumber, foundVendorNumber, setPlant) == 0)
            {
                return string.Empty;
            }

            return foundVendorNumber;
        }

        /// <summary>
        /// Picks a vendor in three steps and stops at the first one found. It tries the preferred
        /// vendor from FindPreferredVendor, then the first entry of GetListVendor with true, then
        /// the first entry with false; if none is found it returns an empty string.
        /// </summary>
        public string GetLogicalVendor(string setItemNumber, string setPlant)
        {
            // first search the preferred vendor
            var myMaterialVendorPrice = new TableMaterialVendorPrice();
            // Both names refer to the same instance, so VendorNumberList holds the result of the
            // latest GetListVendor call.
            var myMaterialPrice = myMaterialVendorPrice;

            var tempVendor = FindPreferredVendor(setItemNumber, setPlant);

            if (string.IsNullOrEmpty(tempVendor))
            {
                // Index 0 is read only after the returned count is above zero.
                if (myMaterialPrice.GetListVendor(setItemNumber, setPlant, true) > 0)
                {
                    tempVendor = myMaterialPrice.VendorNumberList[0];
                }
            }

            // search first valid vendor
            if (string.IsNullOrEmpty(tempVendor))
            {
                if (myMaterialPrice.GetListVendor(setItemNumber, setPlant, false) > 0)
                {
                    tempVendor = myMaterialPrice.VendorNumberList[0];
                }
            }

            return tempVendor;
        }

        /// <summary>
        /// Counts the records in the list with Preferred set; an empty list gives 0.
        /// </summary>
        public int PreferredVendorArrayCount()
        {
            var myCount1 = 0;
            foreach (var myRec in myListMaterialVendor)
            {
                if (myRec.Preferred)
                {
                    myCount1 += 1;
                }
            }
            return myCount1;
        }

        /// <summary>
        /// One vendor entry of the list; the item number is not stored here but passed to
        /// GetDataList and SaveDataList.
        /// </summary>
        public class MaterialVendor
        {
            public string VendorNumber { get; set; }

            public string VendorName { get; set; }

            public string VendorPartNumber { get; set; }

            public bool Preferred { get; set; }

            public int LeadTimeDays { get; set; }

            public double ShippingCharge { get; set; }

            public double MinimumOrderQuantity { get; set; }

            public double MinimumLotCharge { get; set; }

            public int MeasureBuy { get; set; }

            public DateTime PriceValidUntilDate { get; set; }

            public string Note { get; set; }
        }

        /// <summary>
        /// Loads the first record whose vendor number matches, ignoring case, into the flat
        /// properties. With no match, every property is reset and the date becomes today.
        /// </summary>
        public void MaterialVendor_Get(string setVendorNumber)
        {
            foreach (var myRec in myListMaterialVendor)
            {
                if (string.Compare(myRec.VendorNumber, setVendorNumber, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    VendorNumber = myRec.VendorNumber;
                    VendorName = myRec.VendorName;
                    VendorPartNumber = myRec.VendorPartNumber;
                    Preferred = myRec.Preferred;
                    LeadTimeDays = myRec.LeadTimeDays;
                    ShippingCharge = myRec.ShippingCharge;
                    MinimumOrderQuantity = myRec.MinimumOrderQuantity;
                    MinimumLotCharge = myRec.MinimumLotCharge;
                    MeasureBuy = myRec.MeasureBuy;
                    PriceValidUntilDate = myRec.PriceValidUntilDate;
                    Note = myRec.Note;
                    return;
                }
            }

            // The reset lets callers fill the properties as a new entry and then call
            // MaterialVendor_Set. ItemNumber is not touched in either case.
            VendorNumber = "";
            VendorName = "";
            VendorPartNumber = "";
            Preferred = false;
            LeadTimeDays = 0;
            ShippingCharge = 0.0;
            MinimumOrderQuantity = 0.0;
            MinimumLotCharge = 0.0;
            MeasureBuy = 0;
            PriceValidUntilDate = DateTime.Today;
            Note = "";
        }

        /// <summary>
        /// Inserts or updates the list entry keyed by the VendorNumber property; nothing is saved
        /// until SaveDataList.
        /// </summary>
        public void MaterialVendor_Set()
        {
            var recordFound = false;
            var recordPosition = -1;
            var x = 0;
            while (x < myListMaterialVendor.Count)
            {
                // Matching here uses ==, which is ordinal and case-sensitive, unlike
                // MaterialVendor_Get. So "v1" will not update an entry stored as "V1" and adds a
                // second entry instead.
                if (VendorNumber == myListMaterialVendor[x].VendorNumber)
                {
                    recordFound = true;
                    recordPosition = x;
                    break;
                }

                x += 1;
            }

            if (recordFound)
            {
                // myRecord already in Memory, change
                var tempMaterialVendor = myListMaterialVendor[recordPosition];
                tempMaterialVendor.VendorNumber = VendorNumber;
                tempMaterialVendor.VendorName = VendorName;
                tempMaterialVendor.VendorPartNumber = VendorPartNumber;
                tempMaterialVendor.Preferred = Preferred;
                tempMaterialVendor.LeadTimeDays = LeadTimeDays;
                tempMaterialVendor.ShippingCharge = ShippingCharge;
                tempMaterialVendor.MinimumOrderQuantity = MinimumOrderQuantity;
                tempMaterialVendor.MinimumLotCharge = MinimumLotCharge;
                tempMaterialVendor.MeasureBuy = MeasureBuy;
                tempMaterialVendor.PriceValidUntilDate = PriceValidUntilDate;
                tempMaterialVendor.Note = Note;
                myListMaterialVendor[recordPosition] = tempMaterialVendor;
            }
            else
            {
                // new myRecord
                myListMaterialVendor.Add(new MaterialVendor
                {
                    VendorNumber = VendorNumber,
                    VendorName = VendorName,
                    VendorPartNumber = VendorPartNumber,
                    Preferred = Preferred,
                    LeadTimeDays = LeadTimeDays,
                    ShippingCharge = ShippingCharge,
                    MinimumOrderQuantity = MinimumOrderQuantity,
                    MinimumLotCharge = MinimumLotCharge,
                    MeasureBuy = MeasureBuy,
                    PriceValidUntilDate = PriceValidUntilDate,
                    Note = Note
                });
            }
        }

        /// <summary>
        /// Removes only the first entry with an exactly equal vendor number; with no match the list
        /// is unchanged. The database row stays until SaveDataList runs.
        /// </summary>
        public void MaterialVendor_Delete(string setVendorNumber)
        {
            var x = 0;
            while (x < myListMaterialVendor.Count)
            {
                if (string.CompareOrdinal(setVendorNumber, myListMaterialVendor[x].VendorNumber) == 0)
                {
                    myListMaterialVendor.RemoveAt(x);
                    return;
                }

                x += 1;
            }
        }
    }
}
