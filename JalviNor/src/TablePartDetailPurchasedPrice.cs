/*
 * Builds, recalculates and saves the purchased-price rows for one purchased detail of a part, with
 * one row per plant and run quantity taken from the part's quantity table. UpdateData sets the
 * seven-value key that every query binds through AddKeyParameters. It then reloads the rows
 * already stored under that key, keeps their values where plant and run quantity still match, and
 * prices the other rows from the item's vendor and price tables. Each row passes through
 * Calculate, and the whole list replaces the stored rows through StoreArray. Calculate and
 * CalculateAll reprice rows after a grid edit, but only once UpdateData has filled the list and
 * the key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using Microsoft.Data.SqlClient;
using System.Transactions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JalviNor.Tables;

namespace JalviNor;

/// <summary>
/// The list of rows lives only in this instance, so UpdateData and later Calculate calls must use
/// the same object. A new instance starts with an empty list, null key strings and zero key
/// numbers.
/// </summary>
public class TablePartDetailPurchasedPrice
{
    /// <summary>
    /// Grid row indexes passed to Calculate as setRowChanged. Only PGrid_Vendor, PGrid_Plant,
    /// PGrid_PriceBreak, PGrid_MinimumQuantity, PGrid_BuyPrice, PGrid_MarkupPercent and
    /// PGrid_SellPriceMeasureMarkup select a branch there. Any other value only runs the scrap and
    /// markup refresh at the top of Calculate.
    /// </summary>
    public const int PGrid_Rows = 18;
    public const int PGrid_Quantity = 0;
    public const int PGrid_RunQuantity = 1;
    public const int PGrid_Scrap = 2;
    public const int PGrid_TotalQuantity = 3;
    public const int PGrid_Vendor = 4;
    public const int PGrid_VendorPartNumber = 5;
    public const int PGrid_LeadDays = 6;
    public const int PGrid_ConversionFactor = 7;
    public const int PGrid_Plant = 8;
    public const int PGrid_PriceBreak = 9;
    public const int PGrid_MinimumQuantity = 10;
    public const int PGrid_MinimumQuantityUnit = 11;
    public const int PGrid_BuyPrice = 12;
    public const int PGrid_BuyPriceUnit = 13;
    public const int PGrid_SellPriceMeasure = 14;
    public const int PGrid_MarkupPercent = 15;
    public const int PGrid_MarkupAmount = 16;
    public const int PGrid_SellPriceMeasureMarkup = 17;
    public const int PGrid_CostPrice = 18;
    /// <summary>
    /// Bit flags kept in each row's OverrideFlag and tested with bitwise AND in Calculate. A set
    /// bit lets Calculate reload that field from the vendor or price tables, while a clear bit
    /// leaves the value already in the row. New rows priced from vendor data in UpdateData start at
    /// Override_None, and new rows for an item with no logical vendor start at Override_All.
    /// </summary>
    public const int Override_None = 0;
    public const int Override_Vendor = 1;
    public const int Override_VendorPartNumber = 2;
    public const int Override_LeadDays = 4;
    public const int Override_MinimumQuantity = 8;
    public const int Override_BuyPrice = 16;
    public const int Override_Markup = 32;
    public const int Override_SellPrice = 64;
    public const int Override_PriceBreak = 128;
    public const int Override_Special = 8192;
    /// <summary>
    /// FillTempArray reads OverrideFlag back through Convert.ToInt16, so this value and any stored
    /// combination of flags must stay at or below 32767.
    /// </summary>
    public const int Override_All = 32703;

    /// <summary>
    /// Built once in the constructor; every query opens and disposes its own connection with this
    /// string.
    /// </summary>
    private readonly string sqlConnectString;
    private readonly Table table = new();
    private readonly TableCompanyPolicy tableCompanyPolicy = new();
    private readonly TablePartDetailPurchased tablePartDetailPurchased = new();
    private readonly TablePurchased tablePurchased = new();
    private readonly TablePurchasedVendor tablePurchasedVendor = new();
    private readonly TablePurchasedVendorPrice tablePurchasedVendorPrice = new();
    private readonly DatabaseInit databaseInit = new();
    /// <summary>
    /// Working set of price rows for the current key, rebuilt by UpdateData in the order of the
    /// quantity array. Calculate addresses rows by their index in this list.
    /// </summary>
    private readonly List<PartPurchasedPrice> partPurchasedPriceArray = [];

    // Class-level properties
    private string PartNumber { get; set; }
    /// <summary>
    /// Together with PartNumber, the values through DetailNumber form the key that AddKeyParameters
    /// binds to every select, delete and insert. Only UpdateData assigns them.
    /// </summary>
    private string AlternateKey { get; set; }
    private int Version { get; set; }
    private int State { get; set; }
    private string Route { get; set; }
    private int Operation { get; set; }
    private int DetailNumber { get; set; }
    /// <summary>
    /// The purchased item looked up in the Purchased, vendor and vendor price tables; it is not
    /// part of the stored key.
    /// </summary>
    private string ItemNumber { get; set; }
    /// <summary>
    /// Quantity of the item per part, loaded by UpdateData. It stays 0 when no purchased detail row
    /// exists, which makes every run quantity and CostPiece 0.
    /// </summary>
    private double QuantityPerPart { get; set; }
    /// <summary>
    /// Markup percent is looked up from the item only when this is true; otherwise new rows keep a
    /// markup of 0.
    /// </summary>
    private bool DoesItemExist { get; set; }

    /// <summary>
    /// Until UpdateData runs, AddKeyParameters sends empty strings and zeros, so Delete would
    /// target that empty key.
    /// </summary>
    public TablePartDetailPurchasedPrice()
    {
        sqlConnectString = databaseInit.BuildDatabaseConnectionSql(Data.GetBelbenexProdDatabase);
        partPurchasedPriceArray.Clear();
        DoesItemExist = false;
    }

    /// <summary>
    /// Resets the list and the key, then builds one row per quantity entry and replaces the stored
    /// rows with them. The key is assigned before any query because FillTempArray and StoreArray
    /// read it through AddKeyParameters.
    /// </summary>
    public void UpdateData(string setPartNumber, string setAlternateKey, int setVersion, int setState, 
        string setRoute, int setOperation, int setDetailNumber, string setItemNumber)
    {
        partPurchasedPriceArray.Clear();
        PartNumber = setPartNumber;
        AlternateKey = setAlternateKey;
        Version = setVersion;
        State = setState;
        Route = setRoute;
        Operation = setOperation;
        DetailNumber = setDetailNumber;
        ItemNumber = setItemNumber;
        QuantityPerPart = 0;

        if (tablePartDetailPurchased.GetData(setPartNumber, setAlternateKey, setVersion, setState, setRoute,
            setOperation, setDetailNumber))
        {
            QuantityPerPart = tablePartDetailPurchased.QuantityPerPart;
        }

        DoesItemExist = tablePurchased.DoesPurchasedExist(ItemNumber);

        // The quantity rows for the part's first four key values drive the loop below. An empty
        // quantity array leaves the list empty, so StoreArray then only deletes the stored rows.
        var tablePartQuantity = new TablePartQuantity();
        bool check = tablePartQuantity.FillQuantityArray(PartNumber, AlternateKey, Version, State);

        // Stored rows are read before StoreArray deletes them so that their vendor, price and
        // override values can be carried into the new list.
        var tempPurchasedPriceArray = new List<PartPurchasedPrice>();
        FillTempArray(ref tempPurchasedPriceArray);

        foreach (PartQuantityArray currentPartQuantity in tablePartQuantity.MyQuantityArray)
        {
            string currentPlant = currentPartQuantity.Plant;
            double currentRunQuantity = currentPartQuantity.RunQuantity;
            double currentQuantity = currentPartQuantity.Quantity;
            double currentScrapRate = currentPartQuantity.ScrapRate;

            // Defaults for a row with no stored match and no vendor data: zero prices and
            // quantities, each as the unit, no price date and Override_None.
            string currentPlantAlt = "";
            double currentPriceBreak_Minimum = 0;
            double currentPriceBreak_Maximum = 0;
            string currentVendorNumber = "";
            string currentVendorPartNumber = "";
            int currentLeadDays = 0;
            double currentMinimumOrder = 0;
            double currentBuySellFactor = 0;
            double currentBuyPrice = 0;
            string currentBuyUnitMeasure = Table.SellUnitMeasureEach;
            double currentSellPriceMeasure = 0;
            double currentMarkupPercent = 0;
            double currentMarkupAmount = 0;
            double currentSellPriceMeasureMarkup = 0;
            double currentCostPiece = 0;
            DateTime? priceDate = null;
            int currentOverrideFlag = 0;

            // Worked example: Quantity 100 and ScrapRate 5 give 100 * 0.05 = 5 before rounding, a
            // total of 105. With QuantityPerPart 2 the run quantity is 210, and that run quantity,
            // times the buy/sell factor, is what the price lookup receives.
            double scrapQuantity = Round.RoundDouble(currentQuantity * (currentScrapRate / 100), 0, 4);
            double currentTotalQuantity = currentQuantity + scrapQuantity;
            double totalQuantityRun = currentTotalQuantity * QuantityPerPart;

            bool foundIt = false;
            // A stored row matches on plant and on an exact run quantity. The loop has no break,
            // so if several stored rows match, the last one read wins. Quantity and scrap still
            // come from the current quantity row, not from the stored row.
            foreach (var priceRecord in tempPurchasedPriceArray)
            {
                int numCompare = currentRunQuantity.CompareTo(priceRecord.RunQuantity);
                if (currentPlant == priceRecord.Plant && numCompare == 0)
                {
                    foundIt = true;
                    currentPlantAlt = priceRecord.PlantAlt;
                    currentPriceBreak_Minimum = priceRecord.PriceBreak_Minimum;
                    currentPriceBreak_Maximum = priceRecord.PriceBreak_Maximum;
                    currentVendorNumber = priceRecord.VendorNumber;
                    currentVendorPartNumber = priceRecord.VendorPartNumber;
                    currentLeadDays = priceRecord.LeadDays;
                    currentMinimumOrder = priceRecord.MinimumOrder;
                    currentBuySellFactor = priceRecord.BuySellFactor;
                    currentBuyPrice = priceRecord.BuyPrice;
                    currentBuyUnitMeasure = priceRecord.BuyUnitMeasure;
                    currentSellPriceMeasure = priceRecord.SellPriceMeasure;
                    currentMarkupPercent = priceRecord.MarkupPercent;
                    currentMarkupAmount = priceRecord.MarkupAmount;
                    currentSellPriceMeasureMarkup = priceRecord.SellPriceMeasureMarkup;
                    currentCostPiece = priceRecord.CostPiece;
                    priceDate = priceRecord.PriceDate;
                    currentOverrideFlag = priceRecord.OverrideFlag;
                }
            }

            if (!foundIt)
            {
                currentMarkupPercent = 0;
                if (DoesItemExist)
                {
                    // The item's own markup percent is tried first, and a zero or negative value
                    // falls back to the company policy Markup.
                    currentMarkupPercent = table.GetDouble("Purchased", "MarkupPercent", 
                        "WHERE ItemNumber = " + StringFunctions.ConvertToDoubleQuotes(ItemNumber));
                    if (currentMarkupPercent <= 0)
                    {
                        currentMarkupPercent = tableCompanyPolicy.GetValueNumberDouble("Policy", "Markup");
                    }
                }

                currentVendorNumber = tablePurchasedVendor.GetLogicalVendorNumber(ItemNumber, currentPlant);
                // With no logical vendor for this plant, the row uses the placeholder vendor
                // number, a factor of 1, unit each and Override_All, so every refresh bit in
                // Calculate is set for the row.
                if (string.IsNullOrEmpty(currentVendorNumber))
                {
                    currentVendorNumber = Data.VendorNotFoundVendorNumber;
                    currentBuySellFactor = 1d;
                    currentBuyUnitMeasure = Table.SellUnitMeasureEach;
                    currentOverrideFlag = Override_All;
                }
                
                // If no vendor record is found, the vendor fields and prices keep their blank and
                // zero defaults.
                if (tablePurchasedVendor.GetData(ItemNumber, currentVendorNumber))
                {
                    currentVendorPartNumber = tablePurchasedVendor.VendorPartNumber;
                    currentLeadDays = tablePurchasedVendor.LeadDays;
                    currentMinimumOrder = tablePurchasedVendor.MinimumOrder;
                    currentBuyUnitMeasure = tablePurchasedVendor.MeasureBuy;
                    currentBuySellFactor = tablePurchasedVendor.MeasureFactor;
                    // The quantity passed is the run quantity converted into buy units by the
                    // factor; for example, 210 pieces at factor 0.5 asks for 105. GetBuyPrice
                    // fills the plant alt and both price break bounds through the ref arguments.
                    currentBuyPrice = tablePurchasedVendorPrice.GetBuyPrice(ItemNumber, currentVendorNumber,
                        currentPlant, totalQuantityRun * currentBuySellFactor, currentMinimumOrder,
                        ref currentPlantAlt, ref currentPriceBreak_Minimum, ref currentPriceBreak_Maximum);

                    // Worked example: BuyPrice 2.50 with factor 4 gives SellPriceMeasure 10. At 25
                    // percent in plain markup mode that gives MarkupAmount 2.5 and
                    // SellPriceMeasureMarkup 12.5, and with QuantityPerPart 2 CostPiece is 25.
                    currentSellPriceMeasure = currentBuyPrice * currentBuySellFactor;
                    currentMarkupAmount = CalculateMarkupAmount(currentSellPriceMeasure, currentMarkupPercent);
                    currentSellPriceMeasureMarkup = currentSellPriceMeasure + currentMarkupAmount;
                    currentCostPiece = currentSellPriceMeasureMarkup * QuantityPerPart;
                    // New rows have PriceBreak_Minimum reset to 0 after the lookup; Calculate does
                    // not reset it.
                    currentPriceBreak_Minimum = 0;
                }
            }

            // TotalQuantity comes from the current quantity row, scrap included, because Calculate
            // derives its run quantity from it.
            AddArray(currentPlant, currentRunQuantity, currentQuantity, currentScrapRate, 
                currentPlantAlt, currentPriceBreak_Minimum, currentPriceBreak_Maximum,
                currentVendorNumber, currentVendorPartNumber, currentLeadDays, 
                currentMinimumOrder, currentBuySellFactor, currentBuyPrice, 
                currentBuyUnitMeasure, currentSellPriceMeasure, currentMarkupPercent, 
                currentMarkupAmount, currentSellPriceMeasureMarkup, currentCostPiece, 
                priceDate, currentOverrideFlag, currentTotalQuantity);

            // 4 equals PGrid_Vendor, so each new row goes through the vendor branch. With
            // Override_None that only recomputes SellPriceMeasure, MarkupAmount and CostPiece from
            // the values set above. Matched rows follow their stored flags.
            Calculate(partPurchasedPriceArray.Count - 1, 4);
        }

        // Replaces the stored rows for the key with the list just built; StoreArray reports its
        // own errors.
        bool storedFlag = StoreArray();
    }

    /// <summary>
    /// Clears the list passed in, then reads every stored row for the key into it, sorted by plant
    /// and then run quantity. On any error the message is shown and the rows read so far remain, so
    /// UpdateData treats every unmatched quantity as a new row.
    /// </summary>
    private void FillTempArray(ref List<PartPurchasedPrice> tempPurchasedPriceArray)
    {
        tempPurchasedPriceArray.Clear();
        string sqlString = @"select * from PartDetailPurchasedPrice 
            where PartNumber = @PartNumber
            and AlternateKey = @AlternateKey
            and Version = @Version
            and State = @State
            and Route = @Route
            and Operation = @Operation
            and DetailNumber = @DetailNumber
            order by Plant asc, RunQuantity asc";

        try
        {
            using var sqlConnection = new SqlConnection(sqlConnectString);
            using var sqlCommand = new SqlCommand(sqlString, sqlConnection);
            AddKeyParameters(sqlCommand);
            sqlConnection.Open();
            using var sqlReader = sqlCommand.ExecuteReader();
            while (sqlReader.Read())
            {
                // A database null in a text column becomes an empty string through
                // Convert.ToString. A null in a numeric or date column throws instead and ends the
                // read through the catch below.
                string newPlant = Convert.ToString(sqlReader["Plant"]);
                double newRunQuantity = Convert.ToDouble(sqlReader["RunQuantity"]);
                double newQuantity = Convert.ToDouble(sqlReader["Quantity"]);
                double newScrapRate = Convert.ToDouble(sqlReader["ScrapRate"]);
                string newPlantAlt = Convert.ToString(sqlReader["PlantAlt"]);
                double newPriceBreak_Minimum = Convert.ToDouble(sqlReader["PriceBreak_Minimum"]);
                double newPriceBreak_Maximum = Convert.ToDouble(sqlReader["PriceBreak_Maximum"]);
                string newVendorNumber = Convert.ToString(sqlReader["VendorNumber"]);
                string newVendorPartNumber = Convert.ToString(sqlReader["VendorPartNumber"]);
                // LeadDays and OverrideFlag are converted through Int16, so stored values outside
                // -32768..32767 throw.
                int newLeadDays = Convert.ToInt16(sqlReader["LeadDays"]);
                double newMinimumOrder = Convert.ToDouble(sqlReader["MinimumOrder"]);
                double newBuySellFactor = Convert.ToDouble(sqlReader["BuySellFactor"]);
                double newBuyPrice = Convert.ToDouble(sqlReader["BuyPrice"]);
                string newBuyUnitMeasure = Convert.ToString(sqlReader["BuyUnitMeasure"]);
                double newSellPriceMeasure = Convert.ToDouble(sqlReader["SellPriceMeasure"]);
                double newMarkupPercent = Convert.ToDouble(sqlReader["MarkupPercent"]);
                double newMarkupAmount = Convert.ToDouble(sqlReader["MarkupAmount"]);
                double newSellPriceMeasureMarkup = Convert.ToDouble(sqlReader["SellPriceMeasureMarkup"]);
                double newCostPiece = Convert.ToDouble(sqlReader["CostPiece"]);
                DateTime newPriceDate = Convert.ToDateTime(sqlReader["PriceDate"]);
                int newOverrideFlag = Convert.ToInt16(sqlReader["OverrideFlag"]);
                // TotalQuantity has no column in the table; it is set to 0 here, and UpdateData
                // supplies its own value from the quantity row.
                double newTotalQuantity = 0;

                tempPurchasedPriceArray.Add(new PartPurchasedPrice
                {
                    Plant = newPlant,
                    RunQuantity = newRunQuantity,
                    Quantity = newQuantity,
                    ScrapRate = newScrapRate,
                    PlantAlt = newPlantAlt,
                    PriceBreak_Minimum = newPriceBreak_Minimum,
                    PriceBreak_Maximum = newPriceBreak_Maximum,
                    VendorNumber = newVendorNumber,
                    VendorPartNumber = newVendorPartNumber,
                    LeadDays = newLeadDays,
                    MinimumOrder = newMinimumOrder,
                    BuySellFactor = newBuySellFactor,
                    BuyPrice = newBuyPrice,
                    BuyUnitMeasure = newBuyUnitMeasure,
                    SellPriceMeasure = newSellPriceMeasure,
                    MarkupPercent = newMarkupPercent,
                    MarkupAmount = newMarkupAmount,
                    SellPriceMeasureMarkup = newSellPriceMeasureMarkup,
                    CostPiece = newCostPiece,
                    PriceDate = newPriceDate,
                    OverrideFlag = newOverrideFlag,
                    TotalQuantity = newTotalQuantity
                });
            }
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage("TablePartDetailPurchasedPrice", "FillTempArray", ex.Message);
        }
    }

    /// <summary>
    /// Appends one row in call order. Callers must keep the argument order exact, since most
    /// arguments are doubles and a swap would still compile.
    /// </summary>
    private void AddArray(string setPlant, double setRunQuantity, double setQuantity, double setScrapRate,
        string setPlantAlt, double setPriceBreak_Minimum, double setPriceBreak_Maximum, string setVendorNumber,
        string setVendorPartNumber, int setLeadDays, double setMinimumOrder, double setBuySellFactor,
        double setBuyPrice, string setBuyUnitMeasure, double setSellPriceMeasure, double setMarkupPercent,
        double setMarkupAmount, double setSellPriceMeasureMarkup, double setCostPiece, DateTime? setPriceDate, 
        int setOverrideFlag, double setTotalQuantity)
    {
        partPurchasedPriceArray.Add(new PartPurchasedPrice
        {
            Plant = setPlant,
            RunQuantity = setRunQuantity,
            Quantity = setQuantity,
            ScrapRate = setScrapRate,
            PlantAlt = setPlantAlt,
            PriceBreak_Minimum = setPriceBreak_Minimum,
            PriceBreak_Maximum = setPriceBreak_Maximum,
            VendorNumber = setVendorNumber,
            VendorPartNumber = setVendorPartNumber,
            LeadDays = setLeadDays,
            MinimumOrder = setMinimumOrder,
            BuySellFactor = setBuySellFactor,
            BuyPrice = setBuyPrice,
            BuyUnitMeasure = setBuyUnitMeasure,
            SellPriceMeasure = setSellPriceMeasure,
            MarkupPercent = setMarkupPercent,
            MarkupAmount = setMarkupAmount,
            SellPriceMeasureMarkup = setSellPriceMeasureMarkup,
            CostPiece = setCostPiece,
            PriceDate = setPriceDate,
            OverrideFlag = setOverrideFlag,
            TotalQuantity = setTotalQuantity
        });
    }

    /// <summary>
    /// Delete runs on its own connection before the TransactionScope exists, so the delete commits
    /// on its own. If an insert then fails, the inserts roll back and the key is left with no
    /// stored rows. A failed Delete does not stop the inserts. The method returns false after
    /// showing the error, and true otherwise.
    /// </summary>
    private bool StoreArray()
    {
        bool deletedFlag = Delete();

        try
        {
            using (var sqlConnection = new SqlConnection(sqlConnectString))
            {
                using (var transactionScope = new TransactionScope())
                {
                    // The connection is opened inside the scope so that it enlists in the ambient
                    // transaction; if it were opened before the scope, the inserts would run
                    // outside it.
                    sqlConnection.Open();

                    foreach (var currentPPP in partPurchasedPriceArray)
                    {
                        // The insert names no columns, so the values must follow the table's
                        // column order, with OverrideFlag before PriceDate.
                        using (var sqlCommand = new SqlCommand(@"insert into PartDetailPurchasedPrice 
                            values (@PartNumber,@AlternateKey,@Version,@State,@Route,@Operation,@DetailNumber,@Plant,@RunQuantity,@Quantity,@ScrapRate,@PlantAlt,
                            @PriceBreak_Minimum,@PriceBreak_Maximum,@VendorNumber,@VendorPartNumber,@LeadDays,
                            @MinimumOrder,@BuySellFactor,@BuyPrice,@BuyUnitMeasure,@SellPriceMeasure,@MarkupPercent,
                            @MarkupAmount,@SellPriceMeasureMarkup,@CostPiece,@OverrideFlag,@PriceDate)", sqlConnection))
                        {
                            string buyUnitMeasure = currentPPP.BuyUnitMeasure;
                            // An empty or null buy unit is stored as each.
                            if (string.IsNullOrEmpty(buyUnitMeasure))
                            {
                                buyUnitMeasure = Table.SellUnitMeasureEach;
                            }

                            AddKeyParameters(sqlCommand);
                            _ = sqlCommand.Parameters.AddWithValue("@Plant", currentPPP.Plant);
                            _ = sqlCommand.Parameters.AddWithValue("@RunQuantity", currentPPP.RunQuantity);
                            _ = sqlCommand.Parameters.AddWithValue("@Quantity", currentPPP.Quantity);
                            _ = sqlCommand.Parameters.AddWithValue("@ScrapRate", currentPPP.ScrapRate);
                            _ = sqlCommand.Parameters.AddWithValue("@PlantAlt", currentPPP.PlantAlt);
                            _ = sqlCommand.Parameters.AddWithValue("@PriceBreak_Minimum", currentPPP.PriceBreak_Minimum);
                            _ = sqlCommand.Parameters.AddWithValue("@PriceBreak_Maximum", currentPPP.PriceBreak_Maximum);
                            _ = sqlCommand.Parameters.AddWithValue("@VendorNumber", currentPPP.VendorNumber);
                            _ = sqlCommand.Parameters.AddWithValue("@VendorPartNumber", currentPPP.VendorPartNumber);
                            _ = sqlCommand.Parameters.AddWithValue("@LeadDays", currentPPP.LeadDays);
                            _ = sqlCommand.Parameters.AddWithValue("@MinimumOrder", currentPPP.MinimumOrder);
                            _ = sqlCommand.Parameters.AddWithValue("@BuySellFactor", currentPPP.BuySellFactor);
                            _ = sqlCommand.Parameters.AddWithValue("@BuyPrice", currentPPP.BuyPrice);
                            _ = sqlCommand.Parameters.AddWithValue("@BuyUnitMeasure", buyUnitMeasure);
                            _ = sqlCommand.Parameters.AddWithValue("@SellPriceMeasure", currentPPP.SellPriceMeasure);
                            _ = sqlCommand.Parameters.AddWithValue("@MarkupPercent", currentPPP.MarkupPercent);
                            _ = sqlCommand.Parameters.AddWithValue("@MarkupAmount", currentPPP.MarkupAmount);
                            _ = sqlCommand.Parameters.AddWithValue("@SellPriceMeasureMarkup", currentPPP.SellPriceMeasureMarkup);
                            _ = sqlCommand.Parameters.AddWithValue("@CostPiece", currentPPP.CostPiece);
                            _ = sqlCommand.Parameters.AddWithValue("@OverrideFlag", currentPPP.OverrideFlag);

                            // A row without a price date, such as a new row from UpdateData, is
                            // stored as SQL NULL.
                            if (currentPPP.PriceDate.HasValue)
                            {
                                _ = sqlCommand.Parameters.AddWithValue("@PriceDate", currentPPP.PriceDate);
                            }
                            else
                            {
                                _ = sqlCommand.Parameters.AddWithValue("@PriceDate", SqlDateTime.Null);
                            }

                            _ = sqlCommand.ExecuteNonQuery();
                            sqlCommand.Parameters.Clear();
                        }
                    }
                    // Complete marks the scope to commit; the commit happens when the scope is
                    // disposed at the end of its using block.
                    transactionScope.Complete();
                }
                sqlConnection.Close();
            }
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage("TablePartDetailPurchasedPrice", "StoreArray", ex.Message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Reruns the vendor branch on every row in list order. Each row reloads whatever its override
    /// bits allow and then recomputes its prices and cost.
    /// </summary>
    public void CalculateAll()
    {
        for (int index = 0; index < partPurchasedPriceArray.Count; index++)
        {
            Calculate(index, PGrid_Vendor);
        }
    }

    /// <summary>
    /// Reprices one row after the field at grid row setRowChanged has changed. setArrayIndex must
    /// be a valid index into the list, or the indexer throws ArgumentOutOfRangeException. Each
    /// branch recomputes only what follows the changed field in the chain: buy price, sell price
    /// per measure, markup amount, marked-up sell price, then cost per piece.
    /// </summary>
    public void Calculate(int setArrayIndex, int setRowChanged)
    {
        PartPurchasedPrice currentPPP = partPurchasedPriceArray[setArrayIndex];
        // The run quantity is taken from TotalQuantity before the scrap refresh below, so a
        // TotalQuantity updated there is first used by the next call.
        double currentRunQuantity = currentPPP.TotalQuantity * QuantityPerPart;

        // A zero or negative scrap rate makes the rate reload for the row's plant and quantity. If
        // the reloaded rate is still 0, the total equals the quantity.
        if (currentPPP.ScrapRate <= 0)
        {
            var tablePartQuantity = new TablePartQuantity();
            double scrapRate = tablePartQuantity.GetDouble(PartNumber, AlternateKey, Version, State,
                currentPPP.Plant, currentPPP.Quantity, "ScrapRate");

            double scrapQuantity = Round.RoundDouble(currentPPP.Quantity * (scrapRate / 100), 0, 4);
            currentPPP.ScrapRate = scrapRate;
            currentPPP.TotalQuantity = currentPPP.Quantity + scrapQuantity;
        }

        // With the markup bit set, the percent reloads by the same item-then-policy rule as
        // UpdateData. If the item does not exist, the row's current percent is kept.
        if ((currentPPP.OverrideFlag & Override_Markup) > 0)
        {
            if (DoesItemExist)
            {
                double currentMarkupPercent = table.GetDouble("Purchased", "MarkupPercent",
                    "WHERE ItemNumber = " + StringFunctions.ConvertToDoubleQuotes(ItemNumber));
                if (currentMarkupPercent <= 0)
                {
                    currentMarkupPercent = tableCompanyPolicy.GetValueNumberDouble("Policy", "Markup");
                }
                currentPPP.MarkupPercent = currentMarkupPercent;
            }
        }

        switch (setRowChanged)
        {
            case PGrid_Vendor:
                // VendorNumber is reloaded first because the vendor part number, lead days and
                // minimum order below are looked up by it.
                if ((currentPPP.OverrideFlag & Override_Vendor) > 0)
                {
                    currentPPP.VendorNumber = tablePurchasedVendor.GetLogicalVendorNumber(ItemNumber, currentPPP.Plant);
                }

                if ((currentPPP.OverrideFlag & Override_VendorPartNumber) > 0)
                {
                    currentPPP.VendorPartNumber = tablePurchasedVendor.GetVendorPartNumber(ItemNumber, currentPPP.VendorNumber);
                }

                if ((currentPPP.OverrideFlag & Override_LeadDays) > 0)
                {
                    currentPPP.LeadDays = tablePurchasedVendor.GetLeadDays(ItemNumber, currentPPP.VendorNumber);
                }

                if ((currentPPP.OverrideFlag & Override_MinimumQuantity) > 0)
                {
                    currentPPP.MinimumOrder = tablePurchasedVendor.GetMinimumOrder(ItemNumber, currentPPP.VendorNumber);
                }

                // Clearing PriceBreak_Maximum here means GetBuyPrice then receives 0 for it by
                // ref.
                if ((currentPPP.OverrideFlag & Override_PriceBreak) > 0)
                {
                    currentPPP.PriceBreak_Maximum = 0;
                }

                // The lookup gets the run quantity in buy units and may change the plant alt and
                // both price break bounds through the ref locals. Those locals are copied back
                // into the row afterwards.
                if ((currentPPP.OverrideFlag & Override_BuyPrice) > 0)
                {
                    // Use ref parameters for price break values
                    string plantAlt = currentPPP.PlantAlt;
                    double priceBreak_Min = currentPPP.PriceBreak_Minimum;
                    double priceBreak_Max = currentPPP.PriceBreak_Maximum;
                    
                    currentPPP.BuyPrice = tablePurchasedVendorPrice.GetBuyPrice(ItemNumber, currentPPP.VendorNumber,
                        currentPPP.Plant, currentRunQuantity * currentPPP.BuySellFactor, currentPPP.MinimumOrder,
                        ref plantAlt, ref priceBreak_Min, ref priceBreak_Max);
                    
                    // Update back from ref parameters
                    currentPPP.PlantAlt = plantAlt;
                    currentPPP.PriceBreak_Minimum = priceBreak_Min;
                    currentPPP.PriceBreak_Maximum = priceBreak_Max;
                }

                currentPPP.SellPriceMeasure = currentPPP.BuyPrice * currentPPP.BuySellFactor;
                currentPPP.MarkupAmount = CalculateMarkupAmount(currentPPP.SellPriceMeasure, currentPPP.MarkupPercent);
                // Without the sell price bit, SellPriceMeasureMarkup keeps its old value even
                // though SellPriceMeasure and MarkupAmount were recomputed, and CostPiece is based
                // on that kept value.
                if ((currentPPP.OverrideFlag & Override_SellPrice) > 0)
                {
                    currentPPP.SellPriceMeasureMarkup = currentPPP.SellPriceMeasure + currentPPP.MarkupAmount;
                }
                currentPPP.CostPiece = QuantityPerPart * currentPPP.SellPriceMeasureMarkup;
                break;

            // Plant, price break and minimum quantity edits need a new price lookup only when the
            // buy price bit is set; the rest matches the tail of the vendor branch.
            case PGrid_Plant:
            case PGrid_PriceBreak:
            case PGrid_MinimumQuantity:
                if ((currentPPP.OverrideFlag & Override_BuyPrice) > 0)
                {
                    // Use ref parameters for price break values
                    string plantAlt = currentPPP.PlantAlt;
                    double priceBreak_Min = currentPPP.PriceBreak_Minimum;
                    double priceBreak_Max = currentPPP.PriceBreak_Maximum;
                    
                    currentPPP.BuyPrice = tablePurchasedVendorPrice.GetBuyPrice(ItemNumber, currentPPP.VendorNumber,
                        currentPPP.Plant, currentRunQuantity * currentPPP.BuySellFactor, currentPPP.MinimumOrder,
                        ref plantAlt, ref priceBreak_Min, ref priceBreak_Max);
                    
                    // Update back from ref parameters
                    currentPPP.PlantAlt = plantAlt;
                    currentPPP.PriceBreak_Minimum = priceBreak_Min;
                    currentPPP.PriceBreak_Maximum = priceBreak_Max;
                }

                currentPPP.SellPriceMeasure = currentPPP.BuyPrice * currentPPP.BuySellFactor;
                currentPPP.MarkupAmount = CalculateMarkupAmount(currentPPP.SellPriceMeasure, currentPPP.MarkupPercent);
                if ((currentPPP.OverrideFlag & Override_SellPrice) > 0)
                {
                    currentPPP.SellPriceMeasureMarkup = currentPPP.SellPriceMeasure + currentPPP.MarkupAmount;
                }
                currentPPP.CostPiece = QuantityPerPart * currentPPP.SellPriceMeasureMarkup;
                break;

            // An entered buy price is kept as given, and only the values after it are recomputed.
            case PGrid_BuyPrice:
                currentPPP.SellPriceMeasure = currentPPP.BuyPrice * currentPPP.BuySellFactor;
                currentPPP.MarkupAmount = CalculateMarkupAmount(currentPPP.SellPriceMeasure, currentPPP.MarkupPercent);
                if ((currentPPP.OverrideFlag & Override_SellPrice) > 0)
                {
                    currentPPP.SellPriceMeasureMarkup = currentPPP.SellPriceMeasure + currentPPP.MarkupAmount;
                }
                currentPPP.CostPiece = QuantityPerPart * currentPPP.SellPriceMeasureMarkup;
                break;

            // SellPriceMeasure is kept here; only the markup amount and the values after it
            // change.
            case PGrid_MarkupPercent:
                currentPPP.MarkupAmount = CalculateMarkupAmount(currentPPP.SellPriceMeasure, currentPPP.MarkupPercent);
                if ((currentPPP.OverrideFlag & Override_SellPrice) > 0)
                {
                    currentPPP.SellPriceMeasureMarkup = currentPPP.SellPriceMeasure + currentPPP.MarkupAmount;
                }
                currentPPP.CostPiece = QuantityPerPart * currentPPP.SellPriceMeasureMarkup;
                break;

            // An entered marked-up sell price only changes the cost per piece; for example, 12.5
            // with QuantityPerPart 2 gives 25.
            case PGrid_SellPriceMeasureMarkup:
                currentPPP.CostPiece = QuantityPerPart * currentPPP.SellPriceMeasureMarkup;
                break;
        }

        // Every call stores the row back at its index, so a setRowChanged without a case still
        // keeps the scrap and markup refresh.
        partPurchasedPriceArray[setArrayIndex] = currentPPP;
    }

    /// <summary>
    /// Returns 0 for a zero or negative percent, and reads the policy through a new
    /// TableCompanyPolicy on each call. When the policy markup setting is 1, the percent is a
    /// margin on the selling price: 10 at 20 percent gives 10 / 0.8 - 10 = 2.5. Otherwise it is a
    /// markup on cost: 10 at 20 percent gives 2. In margin mode a percent of 100 makes the divisor
    /// 0, and double arithmetic then yields infinity rather than throwing.
    /// </summary>
    private double CalculateMarkupAmount(double setSellPriceMeasure, double setMarkupPercent)
    {
        double result = 0;
        if (setMarkupPercent > 0)
        {
            var tableCompanyPolicy = new TableCompanyPolicy();
            if (tableCompanyPolicy.GetValueMarkup("Policy", "Markup") == 1)
            {
                result = (setSellPriceMeasure / (1 - (setMarkupPercent / 100))) - setSellPriceMeasure;
            }
            else
            {
                result = setSellPriceMeasure * (setMarkupPercent / 100);
            }
        }
        return result;
    }

    /// <summary>
    /// Removes every stored row for the current key and returns false after showing the error on
    /// failure. It is public and can run before UpdateData, in which case it targets empty strings
    /// and zeros.
    /// </summary>
    public bool Delete()
    {
        string sqlString = @"delete from PartDetailPurchasedPrice 
               where PartNumber = @PartNumber
               and AlternateKey = @AlternateKey
               and Version = @Version
               and State = @State
               and Route = @Route
               and Operation = @Operation
               and DetailNumber = @DetailNumber";

        try
        {
            using var sqlConnection = new SqlConnection(sqlConnectString);
            using var sqlCommand = new SqlCommand(sqlString, sqlConnection);
            AddKeyParameters(sqlCommand);
            sqlConnection.Open();
            _ = sqlCommand.ExecuteNonQuery();
        }
        catch (Exception ex)
        {
            ErrorCatch.ShowErrorMessage("TablePartDetailPurchasedPrice", "Delete", ex.Message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Binds the seven key values shared by the select, delete and insert commands. Null strings
    /// are sent as empty strings so that every parameter has a value.
    /// </summary>
    private void AddKeyParameters(SqlCommand sqlCommand)
    {
        _ = sqlCommand.Parameters.AddWithValue("@PartNumber", (object)PartNumber ?? string.Empty);
        _ = sqlCommand.Parameters.AddWithValue("@AlternateKey", (object)AlternateKey ?? string.Empty);
        _ = sqlCommand.Parameters.AddWithValue("@Version", Version);
        _ = sqlCommand.Parameters.AddWithValue("@State", State);
        _ = sqlCommand.Parameters.AddWithValue("@Route", (object)Route ?? string.Empty);
        _ = sqlCommand.Parameters.AddWithValue("@Operation", Operation);
        _ = sqlCommand.Parameters.AddWithValue("@DetailNumber", DetailNumber);
    }
}
