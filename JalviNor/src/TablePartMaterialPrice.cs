/*
 * Reads and writes rows of the PELPartMaterialPrice table for one part's material pricing, on the
 * MTEST10 database. The public properties hold one row's values. StoreData counts rows with the
 * same key columns through Table.GetSqlCount and then runs either an INSERT or an UPDATE built
 * from those properties. FillArray loads plant, run quantity and quantity for a key into a private
 * list, and GetMaterialPrice returns CostPiece for a part key. Each method opens its own
 * connection and reports exceptions through ErrorCatch, returning false or 0 instead of throwing.
 */
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace JalviNor
{
    public class TablePartMaterialPrice
    {
        /// <summary>
        /// Built once in the constructor from DatabaseNames.MTEST10Database, so every method of an
        /// instance connects to that same database.
        /// </summary>
        private readonly string sqlConnectString;

        private readonly DatabaseInit databaseInit = new();

        /// <summary>
        /// Holds the rows read by FillArray; each call clears it first, so it never mixes results
        /// from two calls.
        /// </summary>
        private readonly List<MaterialPriceArray> myMaterialPriceArray = [];

        /// <summary>
        /// These defaults are written by StoreData unless the caller overrides them: alternate key
        /// "*", state 1, a price break range of 1 to 999999999 and today's date.
        /// </summary>
        public TablePartMaterialPrice()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(DatabaseNames.MTEST10Database);
            AlternateKey = "*";

            State = 1;

            PriceBreak_Min = 1;

            PriceBreak_Max = 999999999;

            PriceDate = System.DateTime.Today;
        }

        // get/set defaults

        #region PROPERTIES --------------------------------------------------------<

        public string PartNumber { get; set; }

        public string AlternateKey { get; set; }

        public int Version { get; set; }

        public int State { get; set; }

        public int DetailNumber { get; set; }

        public string Plant { get; set; }

        public double RunQuantity { get; set; }

        public double Quantity { get; set; }

        public double ScrapRate { get; set; }

        public string PlantAlt { get; set; }

        public double PriceBreak_Min { get; set; }

        public double PriceBreak_Max { get; set; }

        public string VendorNumber { get; set; }

        public string VendorPartNumber { get; set; }

        public int LeadDays { get; set; }

        public double MinimumOrder { get; set; }

        public double BuyPrice { get; set; }

        public int BuyUnitMeasure { get; set; }

        public double SellPriceMeasure { get; set; }

        public double MarkupPercent { get; set; }

        public double MarkupAmount { get; set; }

        public double SellPriceMeasureMarkup { get; set; }

        public double CostPiece { get; set; }

        public DateTime PriceDate { get; set; }

        public int OverrideFlag { get; set; }

        public double TotalWeight { get; set; }

        public double TotalStock { get; set; }

        #endregion

        /// <summary>
        /// One row as read by FillArray; the primary-constructor arguments set getters whose
        /// setters are private, so a stored entry keeps the values it was built with.
        /// </summary>
        private struct MaterialPriceArray(string setPlant, double setRunQuantity, double setQuantity)
        {
            public string Plant { get; private set; } = setPlant;

            public double RunQuantity { get; private set; } = setRunQuantity;

            public double Quantity { get; private set; } = setQuantity;
        }

        /// <summary>
        /// Returns true when the query runs, even if no rows match and the list stays empty. It
        /// returns false only after an exception has been shown through ErrorCatch.
        /// </summary>
        public bool FillArray(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setPlant, double setQuantity)
        {
            myMaterialPriceArray.Clear();

            string keyPartNumber = StringFunctions.ConvertToDoubleQuotes(setPartNumber);

            string keyAlternateKey = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            #region ROW COUNT <

            // Only Plant goes in as a parameter; the other key values are written into the SQL
            // text, and the part and alternate key first pass through
            // StringFunctions.ConvertToDoubleQuotes. The filter fixes a single plant, so the ORDER
            // BY effectively sorts by RunQuantity: run quantities 50, 10 and 25 come back as 10,
            // 25 and 50.
            string sqlCommand = $"SELECT Plant, RunQuantity, Quantity FROM PELPartMaterialPrice WHERE PartNumber = {keyPartNumber} AND AlternateKey = {keyAlternateKey} AND Version = {setVersion} AND State = {setState} AND Plant = @Plant" +
                $" AND Quantity = {setQuantity} ORDER BY Plant, RunQuantity";

            try
            {
                using SqlConnection connection = new(sqlConnectString);

                using SqlCommand command = new(sqlCommand, connection);

                // A null plant is sent as an empty string, so it matches only rows whose Plant is
                // empty instead of failing.
                command.Parameters.Add(new SqlParameter("@Plant", setPlant ?? string.Empty));

                connection.Open();

                using SqlDataReader dataReader = command.ExecuteReader();

                while (dataReader.Read())
                {
                    string tmpPlant = dataReader["Plant"].ToString();

                    double tmpRunQuantity = Convert.ToDouble(dataReader["RunQuantity"]);

                    double tmpQuantity = Convert.ToDouble(dataReader["Quantity"]);

                    myMaterialPriceArray.Add(new MaterialPriceArray(tmpPlant, tmpRunQuantity, tmpQuantity));
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("SyleLioDb.TablePartMaterialPrice", "FillArray", ex.Message);

                return false;
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Upserts one row keyed on PartNumber, AlternateKey, Version, State, DetailNumber, Plant
        /// and Quantity. A null or empty PartNumber returns false before any database access.
        /// </summary>
        public bool StoreData()
        {
            if (string.IsNullOrEmpty(PartNumber))
            {
                return false;
            }

            string keyPartNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);

            string keyAlternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);

            string keyPlant = StringFunctions.ConvertToDoubleQuotes(Plant);

            string keyPlantAlt = StringFunctions.ConvertToDoubleQuotes(PlantAlt);

            string keyVendorNumber = StringFunctions.ConvertToDoubleQuotes(VendorNumber);

            string keyVendorPartNumber = StringFunctions.ConvertToDoubleQuotes(VendorPartNumber);

            bool isNew = true;

            Table table = new();

            // Invariant formatting keeps a period as the decimal separator under any current
            // culture, so a Quantity of 2.5 is written as 2.5 rather than 2,5. The same filter is
            // used for the count and as the UPDATE's WHERE clause, so the row that was counted is
            // the row that gets updated.
            string sqlQuery = FormattableString.Invariant($"PartNumber = {keyPartNumber} AND AlternateKey = {keyAlternateKey} AND Version = {Version} AND State = {State} AND DetailNumber = {DetailNumber} AND Plant = {keyPlant} AND Quantity = {Quantity}");

            long count = table.GetSqlCount("PELPartMaterialPrice", sqlQuery);

            // Any count above zero chooses UPDATE; only a count of zero leads to INSERT.
            if (count > 0)
            {
                isNew = false;
            }

            // The INSERT writes all 27 columns. The UPDATE leaves the seven key columns of the
            // filter unchanged and rewrites the other 20, RunQuantity included.
            string sqlCommand = isNew
                ? FormattableString.Invariant($"INSERT INTO PELPartMaterialPrice (PartNumber, AlternateKey, Version, State, DetailNumber, Plant, RunQuantity, Quantity, ScrapRate, PlantAlt, PriceBreak_Min, PriceBreak_Max, VendorNumber, VendorPartNumber, LeadDays, MinimumOrder, BuyPrice, BuyUnitMeasure, SellPriceMeasure, MarkupPercent, MarkupAmount, SellPriceMeasureMarkup, CostPiece, PriceDate, OverrideFlag, TotalWeight, TotalStock) VALUES ({keyPartNumber}, {keyAlternateKey}, {Version}, {State}, {DetailNumber}, {keyPlant}, {RunQuantity}, {Quantity}, {ScrapRate}, {keyPlantAlt}, {PriceBreak_Min}, {PriceBreak_Max}, {keyVendorNumber}, {keyVendorPartNumber}, {LeadDays}, {MinimumOrder}, {BuyPrice}, {BuyUnitMeasure}, {SellPriceMeasure}, {MarkupPercent}, {MarkupAmount}, {SellPriceMeasureMarkup}, {CostPiece}, @1, {OverrideFlag}, {TotalWeight}, {TotalStock})")
                : FormattableString.Invariant($"UPDATE PELPartMaterialPrice SET RunQuantity = {RunQuantity}, ScrapRate = {ScrapRate}, PlantAlt = {keyPlantAlt}, PriceBreak_Min = {PriceBreak_Min}, PriceBreak_Max = {PriceBreak_Max}, VendorNumber = {keyVendorNumber}, VendorPartNumber = {keyVendorPartNumber}, LeadDays = {LeadDays}, MinimumOrder = {MinimumOrder}, BuyPrice = {BuyPrice}, BuyUnitMeasure = {BuyUnitMeasure}, SellPriceMeasure = {SellPriceMeasure}, MarkupPercent = {MarkupPercent}, MarkupAmount = {MarkupAmount}, SellPriceMeasureMarkup = {SellPriceMeasureMarkup}, CostPiece = {CostPiece}, PriceDate = @1, OverrideFlag = {OverrideFlag}, TotalWeight = {TotalWeight}, TotalStock = {TotalStock} WHERE {sqlQuery}");

            try
            {
                using SqlConnection connection = new(sqlConnectString);

                using SqlCommand command = new(sqlCommand, connection);
                SqlParameter parmChangeTime = new("@1", PriceDate);
                command.Parameters.Add(parmChangeTime);

                connection.Open();

                int rowsAffected = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The full SQL text is added to the message, so the values that were actually sent
                // appear in the shown error.
                string errorMessage = ex.Message + " SQL Commmand: " + sqlCommand + " ";

                ErrorCatch.ShowErrorMessage(GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, errorMessage);

                return false;
            }

            return true;
        }

        #region METHODS -----------------------------------------------------------<

        /// <summary>
        /// Reads every matching row and keeps the CostPiece of the last one read. The query has no
        /// ORDER BY, so when several rows match, for example different plants, the server's row
        /// order decides which value is returned. Both the no-match case and the error case return
        /// 0.
        /// </summary>
        public double GetMaterialPrice(string setPartNumber, string setAlternateKey, int setVersion, int setState)
        {
            double tmpPrice = 0;

            #region SQL COMMAND <

            string sqlcommand = $"SELECT CostPiece FROM PELPartMaterialPrice WHERE PartNumber = @PartNumber AND AlternateKey = @AlternateKey AND Version = {setVersion} AND State = {setState}";

            try
            {
                using SqlConnection connection = new(sqlConnectString);

                using SqlCommand command = new(sqlcommand, connection);

                // Null part and alternate keys are sent as empty strings, which match only rows
                // stored with empty values.
                command.Parameters.Add(new SqlParameter("@PartNumber", setPartNumber ?? string.Empty));

                command.Parameters.Add(new SqlParameter("@AlternateKey", setAlternateKey ?? string.Empty));

                connection.Open();

                using SqlDataReader dataReader = command.ExecuteReader();

                while (dataReader.Read())
                {
                    tmpPrice = Convert.ToDouble(dataReader["CostPiece"]);
                }
            }
            catch (Exception ex)
            {
                ErrorCatch.ShowErrorMessage("SyleLioDb.TablePartMaterialPrice", "FillArray", ex.Message);
                return 0;
            }

            #endregion

            return tmpPrice;
        }

        #endregion
    }
}
