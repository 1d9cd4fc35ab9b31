/*
 * Reads dbo.PurchasedVendor rows for an item and vendor, either into the public properties through
 * GetData or as single values through GetScalar. It also chooses a vendor for an item and plant:
 * GetLogicalVendorNumber tries FindPreferredVendor first, then falls back to the vendor lists of
 * TablePurchasedVendorPrice, first for the exact plant and then for any plant. Errors go to
 * ErrorCatch.ShowErrorMessage, and the methods return false, an empty string or zero instead of
 * throwing.
 */
using System;
using System.Reflection;
using Microsoft.Data.SqlClient;

namespace JalviNor.Tables
{
    public class TablePurchasedVendor
    {
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        public TablePurchasedVendor()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(nameof(EnumDatabaseInit.MetalTester));
        }

        public string VendorPartNumber { get; set; }

        public bool Preferred { get; set; }

        public int LeadDays { get; set; }

        public double MinimumOrder { get; set; }

        public string MeasureBuy { get; set; }

        public double MeasureFactor { get; set; }

        public DateTime PriceDate { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Copies the columns of the matching row into the properties and returns true if at least
        /// one row was read. With several matches the last row read wins. With none, the properties
        /// keep their earlier values and the result is false.
        /// </summary>
        public bool GetData(string setItemNumber, string setVendorNumber)
        {
            var retVal = false;

            var tempStr = "SELECT * FROM dbo.PurchasedVendor WHERE ItemNumber=@ItemNumber " +
                    "AND VendorNumber=@VendorNumber;";
            try
            {
                using (var myCon = new SqlConnection(sqlConnectString))
                {
                    using (var myCommand = new SqlCommand(tempStr, myCon))
                    {
                        myCommand.Parameters.AddWithValue("@ItemNumber", setItemNumber);
                        myCommand.Parameters.AddWithValue("@VendorNumber", setVendorNumber);
                        myCon.Open();
                        using (var myAdapter = myCommand.ExecuteReader())
                        {
                            while (myAdapter.Read())
                            {
                                VendorPartNumber = Convert.ToString(myAdapter["VendorPartNumber"]);
                                Preferred = Convert.ToBoolean(myAdapter["Preferred"]);
                                // LeadDays goes through Convert.ToInt16, so a value above 32767
                                // throws and GetData returns false through the catch.
                                LeadDays = Convert.ToInt16(myAdapter["LeadDays"]);
                                MinimumOrder = Convert.ToDouble(myAdapter["MinimumOrder"]);
                                MeasureBuy = Convert.ToString(myAdapter["MeasureBuy"]);
                                MeasureFactor = Convert.ToDouble(myAdapter["MeasureFactor"]);
                                PriceDate = Convert.ToDateTime(myAdapter["PriceDate"]);
                                Note = Convert.ToString(myAdapter["Note"]);
                                retVal = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
                return false;
            }
            return retVal;
        }

        public string GetVendorPartNumber(string setItemNumber, string setVendorNumber)
        {
            var tempStr = "SELECT VendorPartNumber FROM dbo.PurchasedVendor WHERE ItemNumber=@ItemNumber " +
                    "AND VendorNumber=@VendorNumber;";

            var result = GetScalar(tempStr, new SqlParameter("@ItemNumber", setItemNumber),
                    new SqlParameter("@VendorNumber", setVendorNumber));
            // A null from GetScalar covers no row, a NULL column and a failed query alike, so all
            // three give an empty string here.
            return result == null ? "" : Convert.ToString(result);
        }

        public int GetLeadDays(string setItemNumber, string setVendorNumber)
        {
            var tempStr = "SELECT LeadDays FROM dbo.PurchasedVendor WHERE ItemNumber=@ItemNumber " +
                    "AND VendorNumber=@VendorNumber;";

            var result = GetScalar(tempStr, new SqlParameter("@ItemNumber", setItemNumber),
                    new SqlParameter("@VendorNumber", setVendorNumber));
            // As above, a missing row, a NULL or an error all give 0.
            return result == null ? 0 : Convert.ToInt32(result);
        }

        public double GetMinimumOrder(string setItemNumber, string setVendorNumber)
        {
            var tempStr = "SELECT MinimumOrder FROM dbo.PurchasedVendor WHERE ItemNumber=@ItemNumber " +
                    "AND VendorNumber=@VendorNumber;";

            var result = GetScalar(tempStr, new SqlParameter("@ItemNumber", setItemNumber),
                    new SqlParameter("@VendorNumber", setVendorNumber));
            return result == null ? 0 : Convert.ToDouble(result);
        }

        /// <summary>
        /// Runs a parameterized single-value query on its own connection and turns DBNull into
        /// null. On error it shows the message and returns null, so the typed getters map every
        /// failure to their default. The SqlParameter objects passed in are attached to this
        /// command, so each caller builds new ones per call.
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

        /// <summary>
        /// Picks a vendor in three steps, stopping at the first non-empty result: the preferred
        /// vendor with prices at this plant, then the first vendor in VendorNumber order from the
        /// exact-plant price list, then the first from the list that admits any plant. Returns an
        /// empty string when all three find nothing.
        /// </summary>
        public string GetLogicalVendorNumber(string setItemNumber, string setPlant)
        {
            var tempStr = FindPreferredVendor(setItemNumber, setPlant);

            var pvp = new TablePurchasedVendorPrice();
            if (string.IsNullOrEmpty(tempStr))
            {
                var vList = pvp.GetVendorList(setItemNumber, setPlant, true);
                if (vList.Count > 0)
                {
                    tempStr = vList[0];
                }
            }

            if (string.IsNullOrEmpty(tempStr))
            {
                var vList2 = pvp.GetVendorList(setItemNumber, setPlant, false);
                if (vList2.Count > 0)
                {
                    tempStr = vList2[0];
                }
            }

            return tempStr;
        }

        /// <summary>
        /// Keeps the first vendor row of the item with Preferred true. The query has no ORDER BY,
        /// so with several preferred vendors the choice depends on the order the server returns
        /// rows.
        /// </summary>
        public string FindPreferredVendor(string setItemNumber, string setPlant)
        {
            var retStr = "";
            var tempStr = "SELECT * FROM dbo.PurchasedVendor WHERE ItemNumber=@ItemNumber;";

            try
            {
                using (var myCon = new SqlConnection(sqlConnectString))
                {
                    using (var myCommand = new SqlCommand(tempStr, myCon))
                    {
                        myCommand.Parameters.AddWithValue("@ItemNumber", setItemNumber);
                        myCon.Open();
                        using (var myAdapter = myCommand.ExecuteReader())
                        {
                            while (myAdapter.Read())
                            {
                                var tempStr2 = Convert.ToString(myAdapter["VendorNumber"]);
                                if (Convert.ToBoolean(myAdapter["Preferred"]))
                                {
                                    retStr = tempStr2;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed scan only shows the message and falls through to the count with retStr
                // still empty.
                ErrorCatch.ShowErrorMessage(GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message);
            }

            // The preferred vendor is kept only if dbo.PurchasedVendorPrice has a row for it at
            // this plant. A null from GetScalar makes Convert.ToInt32 yield 0, which also clears
            // the result. Example: a preferred vendor priced only at another plant gives count 0
            // and an empty string.
            var cnt = Convert.ToInt32(GetScalar("SELECT COUNT(*) FROM dbo.PurchasedVendorPrice WHERE ItemNumber=@ItemNumber " +
                    "AND VendorNumber=@VendorNumber " +
                    "AND Plant=@Plant;",
                    new SqlParameter("@ItemNumber", setItemNumber),
                    new SqlParameter("@VendorNumber", retStr),
                    new SqlParameter("@Plant", setPlant)));
            if (cnt == 0)
            {
                retStr = "";
            }
            return retStr;
        }
    }
}
