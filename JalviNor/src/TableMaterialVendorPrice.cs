/*
 * Loads, edits and saves the vendor price-break rows of one item, and finds the price break that
 * fits a stock weight. GetDataList fills an in-memory list from MaterialVendorPriceList.
 * MaterialVendorPrice_Set and the DeletePlant overloads edit that list, and SaveDataList replaces
 * the item's stored rows with it. The lookup methods query a table whose name comes from the
 * item's ItemMaster part-table entry; that name is cached in TableName, so the first lookup fixes
 * the table until TableName is set again. GetPriceBreak leaves its answer in PriceBreak_Min,
 * PriceBreak_Max and Price, and GetListVendor leaves its answer in VendorNumberList.
 */
using DevComponents.DotNetBar;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace JalviNor
{
    public class TableMaterialVendorPrice
    {
        #region Common Data

        /// <summary>
        /// Built once in the constructor and reused for every connection this instance opens.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>
        /// The field is readonly, so MyMaterialVendorPriceList always hands out this same list;
        /// edits made through the property are what SaveDataList writes.
        /// </summary>
        private readonly List<MaterialVendorPrice> myListMaterialVendorPrice = new List<MaterialVendorPrice>();
        /// <summary>
        /// Not readonly, because GetListVendor replaces it through an out argument; a reference
        /// taken from VendorNumberList before that call keeps pointing at the old list.
        /// </summary>
        private List<string> listVendorNumber = new List<string>();

        // ----- Public Class -----

        public class MaterialVendorPrice
        {
            /// <summary>
            /// One price-break row: for this vendor and plant, Price applies to quantities from
            /// Minimum to Maximum.
            /// </summary>
            public string VendorNumber { get; set; }
            public string PlantCode { get; set; }
            public double Minimum { get; set; }
            public double Maximum { get; set; }
            public double Price { get; set; }
        }

        // Constructor *************************************************************************************
        // *************************************************************************************************
        public TableMaterialVendorPrice()
        {
            // The server name is read when the object is built, so a later change to
            // DataInit.DataServerName does not affect this instance.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(DataInit.DataServerName);
            // Starts the lookup results empty and at zero, the same values GetPriceBreak resets to
            // before each search.
            Plant = string.Empty;
            PriceBreak_Min = 0;
            PriceBreak_Max = 0;
            Price = 0;
        }

        // Property *************************************************************************************** 
        // ************************************************************************************************

        public List<MaterialVendorPrice> MyMaterialVendorPriceList => myListMaterialVendorPrice;
        public List<string> VendorNumberList => listVendorNumber;
        /// <summary>
        /// Empty until the first lookup fills it as "MaterialVendorPriceList" plus the item's
        /// part-table name; the public setter lets a caller preset or clear it.
        /// </summary>
        public string TableName { get;  set; }
        public string Plant { get; private set; }
        public double PriceBreak_Min { get; private set; }
        public double PriceBreak_Max { get; private set; }
        public double Price { get;  set; }

        #endregion

        // ==========================================================================================
        //                             Routine
        // ==========================================================================================

        public bool GetDataList(string setItemNumber)
        {
            // Cleared before the query, so after an error the list holds only the rows read before
            // the failure.
            myListMaterialVendorPrice.Clear();

            // Reads from the fixed MaterialVendorPriceList table, not from the table named by
            // TableName, and leaves ItemCode out of each list entry.
            string sqlQuery = "SELECT ItemCode,VendorNumber,PlantCode,Minimum,Maximum,Price FROM MaterialVendorPriceList WHERE ItemCode = @ItemCode";

            try
            {
                using (SqlConnection sqlConn = new SqlConnection(sqlConnectString))
                using (SqlCommand sqlComm = new SqlCommand(sqlQuery, sqlConn))
                {
                    sqlComm.Parameters.AddWithValue("@ItemCode", (object)setItemNumber ?? DBNull.Value);
                    sqlConn.Open();

                    using (SqlDataReader sqlReader = sqlComm.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            string ivendorNumber = Convert.ToString(sqlReader["VendorNumber"]);
                            string iplantCode = Convert.ToString(sqlReader["PlantCode"]);
                            double iminimum = Convert.ToDouble(sqlReader["Minimum"]);
                            double imaximum = Convert.ToDouble(sqlReader["Maximum"]);
                            double iprice = Convert.ToDouble(sqlReader["Price"]);

                            myListMaterialVendorPrice.Add(new MaterialVendorPrice
                            {
                                VendorNumber = ivendorNumber,
                                PlantCode = iplantCode,
                                Minimum = iminimum,
                                Maximum = imaximum,
                                Price = iprice
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user here; the method still reaches the return below and
                // reports true.
                ErrorCatch.ShowErrorMessage("MVP 200", "Table MVPL:GetList()", ex.Message);
            }

            return true;
        }

        public bool SaveDataList(string setItemNumber)
        {
            // Without an item number nothing is deleted or written.
            if (string.IsNullOrEmpty(setItemNumber)) return false;

            try
            {
                using (SqlConnection sqlConn = new SqlConnection(sqlConnectString))
                {
                    sqlConn.Open();
                    // The old rows are deleted and the list is written in one transaction, so an insert that fails keeps the old rows.
                    using (var transaction = sqlConn.BeginTransaction())
                    {
                        using (SqlCommand deleteComm = new SqlCommand("DELETE FROM MaterialVendorPriceList WHERE ItemCode = @ItemCode", sqlConn, transaction))
                        {
                            deleteComm.Parameters.AddWithValue("@ItemCode", setItemNumber);
                            // Removes every stored row for the item before the inserts, so an
                            // empty list leaves the item with no rows after Commit.
                            deleteComm.ExecuteNonQuery();
                        }

                        foreach (var item in myListMaterialVendorPrice)
                        {
                            string insertQuery = "INSERT INTO MaterialVendorPriceList ([ItemCode],[VendorNumber],[PlantCode],[Minimum],[Maximum],[Price]) " +
                                                 "VALUES (@ItemCode,@VendorNumber,@PlantCode,@Minimum,@Maximum,@Price)";

                            using (SqlCommand sqlComm = new SqlCommand(insertQuery, sqlConn, transaction))
                            {
                                // The list entries carry no item code, so every inserted row takes
                                // the item number passed in.
                                sqlComm.Parameters.AddWithValue("@ItemCode", (object)setItemNumber ?? DBNull.Value);
                                sqlComm.Parameters.AddWithValue("@VendorNumber", (object)item.VendorNumber ?? DBNull.Value);
                                sqlComm.Parameters.AddWithValue("@PlantCode", (object)item.PlantCode ?? DBNull.Value);
                                sqlComm.Parameters.AddWithValue("@Minimum", item.Minimum);
                                sqlComm.Parameters.AddWithValue("@Maximum", item.Maximum);
                                sqlComm.Parameters.AddWithValue("@Price", item.Price);
                                sqlComm.ExecuteNonQuery();
                            }
                        }

                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("MVP 218", "Table:MVPL;save()", ex.Message);
                // The transaction is disposed without Commit on this path, so the false result
                // means the stored rows are as they were before the call.
                return false;
            }

            return true;
        }

        public bool Delete(string setItemNumber)
        {
            // The item number is embedded directly in the WHERE text that Table.DeleteFromDatabase
            // receives; every row with that ItemCode is removed.
            string setItemNumberSql = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
            string sqlStatement = "WHERE ItemCode = " + setItemNumberSql + ""; // all deleted

            Table myTable = new Table();
            if (!myTable.DeleteFromDatabase("MaterialVendorPriceList", sqlStatement))
            {
                return false;
            }
            return true;
        }

        public int GetSqlCount(string setItemNumber, string setVendorNumber, string setPlant)
        {
            // Any empty key returns 0 without touching the database, the same result as a search
            // that matches no rows.
            if (string.IsNullOrEmpty(setItemNumber) || string.IsNullOrEmpty(setVendorNumber) || string.IsNullOrEmpty(setPlant)) return 0;

            Table myTable = new Table();
            // TableName is resolved only once; later calls reuse it whatever item number they
            // pass.
            if (string.IsNullOrEmpty(TableName))
            {
                TableName = myTable.InDatabaseOrLibrary("ItemMaster", "PartTable", "ItemCode2", setItemNumber, true);
                if (string.IsNullOrEmpty(TableName)) return 0;
                // For example, a part-table name "Steel" gives the table
                // MaterialVendorPriceListSteel.
                TableName = $"MaterialVendorPriceList{TableName}";
            }

            string setItemNumberSql = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
            string setVendorNumberSql = StringFunctions.ConvertToDoubleQuotes(setVendorNumber);
            string setPlantSql = StringFunctions.ConvertToDoubleQuotes(setPlant);

            string myQuery = $"WHERE ItemCode = {setItemNumberSql} AND VendorNumber = {setVendorNumberSql} AND PlantCode = {setPlantSql}";
            // Returns the count Table.GetSqlCount gives for rows matching item, vendor and plant
            // in the resolved table.
            return myTable.GetSqlCount(TableName, myQuery);
        }

        /// <summary>
        /// Picks the plant used for the price search: the given plant if it has rows for this item
        /// and vendor, otherwise the code "00". Plant is updated only when the given plant is
        /// found; otherwise it keeps its earlier value.
        /// </summary>
        private string GetPriceBreakPlant(string setItemNumber, string setVendorNumber, string setPlant)
        {

            Table myTable = new Table();
            if (string.IsNullOrEmpty(TableName))
            {
                TableName = myTable.InDatabaseOrLibrary("ItemMaster", "PartTable", "ItemCode2", setItemNumber, true);
                if (string.IsNullOrEmpty(TableName)) return string.Empty;
                TableName = $"MaterialVendorPriceList{TableName}";
            }

            string setItemNumberSql = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
            string setVendorNumberSql = StringFunctions.ConvertToDoubleQuotes(setVendorNumber);
            string setPlantSql = StringFunctions.ConvertToDoubleQuotes(setPlant);

            string myQuery = $"WHERE ItemCode = {setItemNumberSql} AND VendorNumber = {setVendorNumberSql} AND PlantCode = {setPlantSql}";
            // With no matching rows for the requested plant, the search falls back to the rows
            // stored under plant "00".
            if (myTable.GetSqlCount(TableName, myQuery) == 0) return "00";

            Plant = setPlant;
            return setPlant;
        }

        /// <summary>
        /// Arguments = item number, vendor number, plant, unit(empty), stock weight; out:  give me min/max/price)
        /// </summary>
        /// <param name="setItemNumber"></param>
        /// <param name="setVendorNumber"></param>
        /// <param name="setPlant"></param>
        /// <param name="setUnit"></param>
        /// <param name="setStockWeight"></param>
        public void GetPriceBreak(string setItemNumber, string setVendorNumber, string setPlant, int setUnit, double setStockWeight)
        {
            // Reset first, so an unresolved table, an empty result or an error leaves all three at
            // zero.
            PriceBreak_Min = 0;
            PriceBreak_Max = 0;
            Price = 0;

            Table myTable = new Table();
            if (string.IsNullOrEmpty(TableName))
            {
                TableName = myTable.InDatabaseOrLibrary("ItemMaster", "PartTable", "ItemCode2", setItemNumber, true);
                // Returns with the zero values when the item has no part-table entry.
                if (string.IsNullOrEmpty(TableName)) return;
                TableName = $"MaterialVendorPriceList{TableName}";
            }

            // ---- Get Plant ----
            setPlant = GetPriceBreakPlant(setItemNumber, setVendorNumber, setPlant);

            // The table name is inserted as text; the other values are passed as parameters.
            // Ordering by Minimum lets the loop below walk the breaks from smallest to largest.
            string myQuery = $"SELECT Minimum,Maximum,Price FROM {TableName} WHERE ItemCode = @ItemCode " +
                            "AND VendorNumber = @VendorNumber AND PlantCode = @PlantCode ORDER BY Minimum,Maximum";

            // True only while the first row is being checked, so the equality test below can match
            // the first row only.
            bool isMinTextFound = true;

            try
            {
                using (SqlConnection sqlConn = new SqlConnection(sqlConnectString))
                using (SqlCommand sqlComm = new SqlCommand(myQuery, sqlConn))
                {
                    sqlComm.Parameters.AddWithValue("@ItemCode", (object)setItemNumber ?? DBNull.Value);
                    sqlComm.Parameters.AddWithValue("@VendorNumber", (object)setVendorNumber ?? DBNull.Value);
                    sqlComm.Parameters.AddWithValue("@PlantCode", (object)setPlant ?? DBNull.Value);
                    sqlConn.Open();

                    using (SqlDataReader sqlReader = sqlComm.ExecuteReader())
                    {
                        while (sqlReader.Read())
                        {
                            double iMinimum = Convert.ToDouble(sqlReader["Minimum"]);
                            double iMaximum = Convert.ToDouble(sqlReader["Maximum"]);
                            double iPrice = Convert.ToDouble(sqlReader["Price"]);

                            // The first row whose Minimum is above the weight is chosen. Example
                            // with rows (0,100,5), (100,500,4), (500,1000,3) and weight 250: the
                            // first two rows fail this test and are stored in turn, then the third
                            // row has 250 < 500, so the result is 500/1000/3.
                            if (setStockWeight < iMinimum)
                            {
                                PriceBreak_Min = iMinimum;
                                PriceBreak_Max = iMaximum;
                                Price = iPrice;
                                break;
                            }

                            // Catches a weight equal to the first row's Minimum, e.g. weight 0
                            // with a first row starting at 0, which takes that row at once.
                            if (setStockWeight <= iMinimum & isMinTextFound)
                            {
                                PriceBreak_Min = iMinimum;
                                PriceBreak_Max = iMaximum;
                                Price = iPrice;
                                break;
                            }

                            // A row whose Minimum is at or below the weight is kept as the current
                            // answer, so a weight beyond every Minimum ends with the last row.
                            // Example: weight 1200 with the rows above gives 500/1000/3.
                            PriceBreak_Min = iMinimum;
                            PriceBreak_Max = iMaximum;
                            Price = iPrice;
                            isMinTextFound = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("MVP 200", "Table:MaterialVendor;GetPriceBreak()", ex.Message);
            }
        }

        /// <summary>
        /// Returns the number of distinct vendors found, and the list itself in VendorNumberList,
        /// sorted by vendor number.
        /// </summary>
        public int GetListVendor(string setItemNumber, string setPlant, bool setFindExist)
        {
            Table myTable = new Table();

            if (string.IsNullOrEmpty(TableName))
            {
                TableName = myTable.InDatabaseOrLibrary("ItemMaster", "PartTable", "ItemCode2", setItemNumber, true);
                if (string.IsNullOrEmpty(TableName)) return 0;
                TableName = $"MaterialVendorPriceList{TableName}";
            }

            string setItemNumberSql = StringFunctions.ConvertToDoubleQuotes(setItemNumber);
            string setPlantSql = StringFunctions.ConvertToDoubleQuotes(setPlant);
            string myQuery;

            // True lists vendors that have rows for the given plant; false lists vendors that have
            // rows only under other plant codes, including any that appear under the given plant
            // too.
            if (setFindExist)
            {
                myQuery = "SELECT DISTINCT VendorNumber FROM " + TableName + " WHERE ItemCode = " + setItemNumberSql + " AND PlantCode = " + setPlantSql + " ORDER BY VendorNumber";
            }
            else
            {
                myQuery = "SELECT DISTINCT VendorNumber FROM " + TableName + " WHERE ItemCode = " + setItemNumberSql + " AND PlantCode <> " + setPlantSql + " ORDER BY VendorNumber";
            }

            // The out argument swaps in a new list object for listVendorNumber.
            int rows = myTable.GetSqlStringList(myQuery, out listVendorNumber, false);
            return listVendorNumber.Count;
        }

        /// <summary>
        /// Works on the in-memory list only, with no database call. It returns the distinct plant
        /// codes of one vendor in order of first appearance, comparing vendor and plant without
        /// regard to case.
        /// </summary>
        public List<string> GetPlantListFromList(string setVendorNumber)
        {
            var foundPlant = new List<string>();

            foreach (var myMvpl in myListMaterialVendorPrice)
            {
                string tVendorNumber = myMvpl.VendorNumber;
                string tPlantCode = myMvpl.PlantCode;

                // An entry is added only if its vendor matches and its plant is not yet collected.
                // Example: entries (V1,A), (V2,B), (V1,a), (V1,C) for vendor "v1" give [A, C].
                bool found = true;
                if (string.Compare(tVendorNumber, setVendorNumber, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    foreach (var valueExist in foundPlant)
                    {
                        if (string.Compare(tPlantCode, valueExist, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            found = false;
                        }
                    }
                }
                else
                {
                    found = false;
                }

                if (found)
                {
                    foundPlant.Add(tPlantCode);
                }
            }

            return foundPlant;
        }

        /// <summary>
        /// Appends a row without checking for an existing vendor, plant and range, so repeated
        /// calls store duplicates until SaveDataList writes them.
        /// </summary>
        public void MaterialVendorPrice_Set(string setVendorNumber, string setPlantCode, double setMinimum, double setMaximum, double setPrice)
        {
            myListMaterialVendorPrice.Add(new MaterialVendorPrice
            {
                VendorNumber = setVendorNumber,
                PlantCode = setPlantCode,
                Minimum = setMinimum,
                Maximum = setMaximum,
                Price = setPrice
            });

        }

        public void MaterialVendorPrice_DeletePlant(string setVendorNumber)
        {
            // Walks backwards so that RemoveAt does not shift the entries still to be checked.
            for (int n = myListMaterialVendorPrice.Count - 1; n >= 0; n--)
            {
                // The compare is ordinal and case-sensitive, unlike GetPlantListFromList, so "v1"
                // does not remove rows stored as "V1".
                if (string.CompareOrdinal(setVendorNumber, myListMaterialVendorPrice[n].VendorNumber) == 0)
                {
                    myListMaterialVendorPrice.RemoveAt(n);
                }
            }
        }

        /// <summary>
        /// Removes only the rows that match both the vendor and the plant code exactly; the
        /// vendor's rows for other plants stay in the list.
        /// </summary>
        public void MaterialVendorPrice_DeletePlant(string setVendorNumber, string setPlantCode)
        {
            for (int n = myListMaterialVendorPrice.Count - 1; n >= 0; n--)
            {
                if (string.CompareOrdinal(setVendorNumber, myListMaterialVendorPrice[n].VendorNumber) == 0)
                {
                    if (string.CompareOrdinal(setPlantCode, myListMaterialVendorPrice[n].PlantCode) == 0)
                    {
                        myListMaterialVendorPrice.RemoveAt(n);
                    }
                }
            }
        }
    }
}
