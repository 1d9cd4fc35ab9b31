/*
 * Reads price-break rows of dbo.PurchasedVendorPrice keyed by item, vendor and plant. GetData
 * stores one Price for a quantity ceiling. GetBuyPrice picks the break whose range contains the
 * quantity needed, widening the plant and vendor keys to the literal value "%" when no exact rows
 * exist, and hands the chosen break back through its ref arguments. GetVendorList lists vendors
 * for an item. Counts and single values go through GetScalar, which maps DBNull and failures to
 * null, and every method opens its own connection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Data.SqlClient;

namespace JalviNor.Tables
{
    public class TablePurchasedVendorPrice
    {
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        public TablePurchasedVendorPrice()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(nameof(EnumDatabaseInit.MetalTester));
        }

        public double Price { get; set; }

        /// <summary>
        /// First checks with COUNT(*) that some row has BreakMaximum at or above the rounded value,
        /// returning false if none. Otherwise it reads every such row and keeps the Price of the
        /// last one returned, since the query has no ORDER BY. Returns true unless the read throws.
        /// </summary>
        public bool GetData(string itemNumber, string vendorNumber, string plantName, double valueMaximum)
        {
            var retVal = true;
            var keyField = "ItemNumber=@ItemNumber AND VendorNumber=@VendorNumber " +
                    "AND Plant=@Plant AND BreakMaximum>=@BreakMaximum";
            // Rounds to three decimals away from zero before comparing; for example 0.0625 becomes
            // 0.063, so a row with BreakMaximum 0.063 matches.
            var breakMaximum = Math.Round(valueMaximum, 3, MidpointRounding.AwayFromZero);
            // Builds fresh parameters for each command, because one SqlParameter cannot belong to
            // two commands' parameter collections at once.
            SqlParameter[] KeyParameters() => new[]
            {
                new SqlParameter("@ItemNumber", itemNumber),
                new SqlParameter("@VendorNumber", vendorNumber),
                new SqlParameter("@Plant", plantName),
                new SqlParameter("@BreakMaximum", breakMaximum)
            };
            var cnt = Convert.ToInt32(GetScalar("SELECT COUNT(*) FROM dbo.PurchasedVendorPrice WHERE " + keyField, KeyParameters()));
            if (cnt == 0)
            {
                return false;
            }

            var tempStr = "SELECT * FROM dbo.PurchasedVendorPrice WHERE " + keyField;

            try
            {
                using (var myCon = new SqlConnection(sqlConnectString))
                {
                    using (var myCommand = new SqlCommand(tempStr, myCon))
                    {
                        myCommand.Parameters.AddRange(KeyParameters());
                        myCon.Open();
                        using (var myAdapter = myCommand.ExecuteReader())
                        {
                            while (myAdapter.Read())
                            {
                                Price = Convert.ToDouble(myAdapter["Price"]);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the unit price for setTotalNeeded, or 0 when no rows or no matching break exist.
        /// The ref arguments work both ways: a non-empty setPlantAlt replaces setPlant and a
        /// positive setBreakMaximum replaces the quantity. On a match they receive the plant used
        /// and the break range, so passing them back on a later call reuses that plant and break.
        /// </summary>
        public double GetBuyPrice(string setItemNumber, string setVendorNumber, string setPlant, double setTotalNeeded, double setMinimumQuantity,
                                  ref string setPlantAlt, ref double setBreakMinimum, ref double setBreakMaximum)
        {
            if (!string.IsNullOrEmpty(setPlantAlt))
            {
                setPlant = setPlantAlt;
            }

            if (setBreakMaximum > 0)
            {
                setTotalNeeded = setBreakMaximum;
            }

            // Falls back in order: exact key, then Plant "%", then both Plant and VendorNumber
            // "%". GetSqlCount compares with =, so these match only rows that store a literal
            // percent sign, and the widened keys carry on into the query below.
            if (GetSqlCount(setItemNumber, setVendorNumber, setPlant) == 0)
            {
                setPlant = "%";
                if (GetSqlCount(setItemNumber, setVendorNumber, setPlant) == 0)
                {
                    setVendorNumber = "%";
                    if (GetSqlCount(setItemNumber, setVendorNumber, setPlant) == 0)
                    {
                        return 0;
                    }
                }
            }

            // Applied after setBreakMaximum has replaced the quantity, so the minimum quantity
            // also lifts a value taken from an earlier break.
            if (setTotalNeeded<setMinimumQuantity)
            {
                setTotalNeeded = setMinimumQuantity;
            }

            var retPrice = 0d;
            var tempStr = "SELECT * FROM dbo.PurchasedVendorPrice WHERE ItemNumber=@ItemNumber " +
                    "AND VendorNumber=@VendorNumber " +
                    "AND Plant=@Plant " +
                    "ORDER BY BreakMinimum;";

            try
            {
                double dBreakMinimum = 0;
                double dBreakMaximum = 0;
                double dPrice = 0;
                using (var myCon = new SqlConnection(sqlConnectString))
                {
                    using (var myCommand = new SqlCommand(tempStr, myCon))
                    {
                        myCommand.Parameters.AddWithValue("@ItemNumber", setItemNumber);
                        myCommand.Parameters.AddWithValue("@VendorNumber", setVendorNumber);
                        myCommand.Parameters.AddWithValue("@Plant", setPlant);
                        myCon.Open();
                        using (var myAdapter = myCommand.ExecuteReader())
                        {
                            while (myAdapter.Read())
                            {
                                dBreakMinimum = Convert.ToDouble(myAdapter["BreakMinimum"]);
                                dBreakMaximum = Convert.ToDouble(myAdapter["BreakMaximum"]);
                                dPrice = Convert.ToDouble(myAdapter["Price"]);

                                // Rows come in BreakMinimum order and each containing row
                                // overwrites the previous one, so overlapping breaks resolve to
                                // the highest BreakMinimum. Example: breaks 0 to 99 at 5.0 and 100
                                // to 499 at 4.0 with 150 needed give 4.0, setBreakMinimum 100 and
                                // setBreakMaximum 499. With 600 needed, no row matches, the ref
                                // arguments stay unchanged and 0 is returned.
                                if (dBreakMinimum <= setTotalNeeded & setTotalNeeded <= dBreakMaximum)
                                {
                                    setBreakMinimum = dBreakMinimum;
                                    setBreakMaximum = dBreakMaximum;
                                    // Reports the plant actually used, which may be "%" after a
                                    // fallback.
                                    setPlantAlt = setPlant;
                                    retPrice = dPrice;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On error the price reached so far is returned, which is 0 if no row had matched
                // before the failure.
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return retPrice;
        }

        /// <summary>
        /// Returns VendorNumber values for an item in vendor order. With setFindExact the plant
        /// must match. Otherwise AND binds tighter than OR, so the second clause admits rows for
        /// the item at any plant. On error the message is shown and the list read so far, possibly
        /// empty, is returned.
        /// </summary>
        public List<string> GetVendorList(string setItemNumber, string setPlant, bool setFindExact)
        {
            var myVendorList = new List<string>();

            string tempStr;
            if (setFindExact)
            {
                tempStr = "SELECT * FROM dbo.PurchasedVendorPrice WHERE ItemNumber=@ItemNumber " +
                        "AND Plant=@Plant " +
                        "GROUP BY VendorNumber ORDER BY VendorNumber;";
            }
            else
            {
                tempStr = "SELECT * FROM dbo.PurchasedVendorPrice WHERE ItemNumber=@ItemNumber " +
                        "AND Plant=@Plant OR " +
                        "ItemNumber=@ItemNumber GROUP BY VendorNumber ORDER BY VendorNumber;";
            }

            try
            {
                using (var myConnection = new SqlConnection(sqlConnectString))
                {
                    using (var myCommand = new SqlCommand(tempStr, myConnection))
                    {
                        myCommand.Parameters.AddWithValue("@ItemNumber", setItemNumber);
                        myCommand.Parameters.AddWithValue("@Plant", setPlant);
                        myConnection.Open();
                        using (var mySqlRead = myCommand.ExecuteReader())
                        {
                            while (mySqlRead.Read())
                            {
                                var myVendor = Convert.ToString(mySqlRead["VendorNumber"]);
                                myVendorList.Add(myVendor);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }
            return myVendorList;
        }

        /// <summary>
        /// Returns 0 when GetScalar gives null, because Convert.ToInt32 of null is 0, so a failed
        /// count looks like no rows to GetBuyPrice.
        /// </summary>
        public int GetSqlCount(string setItemNumber, string setVendorNumber, string setPlant)
        {
            return Convert.ToInt32(GetScalar("SELECT COUNT(*) FROM dbo.PurchasedVendorPrice WHERE ItemNumber=@ItemNumber " +
                    "AND VendorNumber=@VendorNumber " +
                    "AND Plant=@Plant;",
                    new SqlParameter("@ItemNumber", setItemNumber),
                    new SqlParameter("@VendorNumber", setVendorNumber),
                    new SqlParameter("@Plant", setPlant)));
        }

        /// <summary>
        /// Works like the helper in TablePurchasedVendor: DBNull and errors both become null, and
        /// errors are passed to ErrorCatch first.
        /// </summary>
        private object GetScalar(string sql, params SqlParameter[] parameters)
        {
            try
            {
                using (var myCon = new SqlConnection(sqlConnectString))
                {
                    using (var myCommand = new SqlCommand(sql, myCon))
                    {
                        myCommand.Parameters.AddRange(parameters);
                        myCon.Open();
                        var result = myCommand.ExecuteScalar();
                        return result == DBNull.Value ? null : result;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return null;
            }
        }
    }
}
