/*
 * Works out cost totals for one part key (part number, alternate key, version and state) across
 * its plants and run quantities. The public Calculate loads the matching quantity row through
 * GetDefaults and derives the scrap-adjusted need. It then hands off to the private Calculate,
 * which clears earlier totals and, for every quantity row and operation, runs each detail through
 * CalculateOperationDetail and the operation through CalculateOperation. Both of those reload the
 * row through GetDefaults and copy the key and quantity values into a long-lived operation or
 * detail calculator. PartCalculatePart then sums the operation totals by column number, adds
 * materials, markup, SGA, profit and commission as company policy directs, and StoreArray saves
 * the nonzero columns.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace JalviNor.PartCalculate
{
    /// <summary>
    /// The properties hold the key and the working values of the current run, and every entry point
    /// overwrites them, so a caller should read results right after the call that set them.
    /// </summary>
    public class PartCalculate
    {
        /// <summary>
        /// One instance is reused by every CalculateOperation call, so any field not assigned there
        /// keeps what an earlier call left in it.
        /// </summary>
        PartCalculateOperation partCalculateOperation = new PartCalculateOperation();
        /// <summary>
        /// Shared by every CalculateOperationDetail call; the private Calculate resets its rate
        /// fields before each operation's details run.
        /// </summary>
        PartCalculateOperationDetail partCalculateOperationDetail = new PartCalculateOperationDetail();
        /// <summary>
        /// Acts as a cache: GetDefaults fills it only while it is empty, and the private Calculate
        /// refills it for the current key.
        /// </summary>
        TablePartQuantity tablePartQuantity = new TablePartQuantity();

        /// <summary>
        /// Indexed by column number; PartCalculatePart rebuilds it on each call.
        /// </summary>
        List<double> totalList = new List<double>();

        public PartCalculate()
        {
            AlternateKey = "Standard";
            State = 1;
            Route = "Standard";

            // Nothing in this class assigns PartsPerAssembly after this, so unless a caller sets
            // it, GetDefaults makes TotalQuantityAssembly equal to Quantity.
            PartsPerAssembly = 1;
            TotalQuantityAssembly = 1;
        }

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }

        public double PartsPerAssembly { get; set; }
        public double TotalQuantityAssembly { get; set; }
        public string Plant { get; set; }
        public double Quantity { get; set; }
        public double ScrapPercent { get; set; }
        public double ScrapParts { get; set; }
        public double TotalQuantity { get; set; }
        public int Setups { get; set; }
        public double RunQuantity { get; set; }

        public double QuantityNeeded { get; set; }
        public double QuantityNeededWithScrap { get; set; }

        public double Amortize { get; set; }

        public double PartMarkupPercent { get; set; }
        public double SalesCommissionPercent { get; set; }
        public bool IncludeOneTimeCosts { get; set; }

        public double LearningCurvePercent { get; set; }

        public double SGAPercent { get; set; }
        public double ProfitPercent { get; set; }

        public string Route { get; set; }

        //**********FUNCTIONS**********
        public bool Calculate(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setPlant, double setRunQuantity)
        {
            // Returns false as soon as loading defaults or the private Calculate fails; true means
            // every operation calculated and the totals were stored.
            PartNumber = setPartNumber;
            AlternateKey = setAlternateKey;
            Version = setVersion;
            State = setState;

            // Route is forced back to "Standard" on every entry point, whatever a caller set
            // beforehand.
            Route = "Standard";


            Plant = setPlant;
            RunQuantity = setRunQuantity;
            // QuantityNeeded is set only here, so the scrap-adjusted need exists only after this
            // entry point has run.
            QuantityNeeded = setRunQuantity;


            if (string.IsNullOrEmpty(AlternateKey))
            {
                AlternateKey = "Standard";
            }

            // Set VARIABLES from PartQuantity
            if (!GetDefaults())
            {
                return false;
            }

            // Computed on every call, from the ScrapPercent that GetDefaults read for this call.
            QuantityNeededWithScrap = CalculateQuantityNeededWithScrap(this.QuantityNeeded, this.ScrapPercent);



            // The plant and run quantity passed in only steer GetDefaults and the scrap figure
            // here; the private Calculate takes them from each quantity row instead.
            if (!Calculate())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Calculates one operation for one plant and run quantity, using the quantity-derived
        /// values that GetDefaults looks up for that pair.
        /// </summary>
        public bool CalculateOperation(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setPlant, double setRunQuantity, int setOperation)
        {
            PartNumber = setPartNumber;
            AlternateKey = setAlternateKey;
            Version = setVersion;
            State = setState;

            Route = "Standard";

            Plant = setPlant;
            RunQuantity = setRunQuantity;

            if (string.IsNullOrEmpty(AlternateKey))
            {
                AlternateKey = "Standard";
            }

            if (!GetDefaults())
            {
                return false;
            }


            // Copying happens after GetDefaults so the calculator gets that call's Quantity,
            // ScrapParts, TotalQuantity and Setups rather than those of a previous row.
            partCalculateOperation.PartNumber = PartNumber;
            partCalculateOperation.AlternateKey = AlternateKey;
            partCalculateOperation.Version = Version;
            partCalculateOperation.State = State;

            partCalculateOperation.Route = Route;

            partCalculateOperation.Operation = setOperation;
            partCalculateOperation.Plant = Plant;
            partCalculateOperation.Quantity = Quantity;
            partCalculateOperation.ScrapPercent = ScrapPercent;
            partCalculateOperation.ScrapParts = ScrapParts;
            partCalculateOperation.TotalQuantity = TotalQuantity;
            partCalculateOperation.Setups = Setups;
            partCalculateOperation.RunQuantity = RunQuantity;

            // Already limited to 1..100 by GetDefaults.
            partCalculateOperation.LearningCurvePercent = LearningCurvePercent;

            if (!partCalculateOperation.Calculate())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same pattern as CalculateOperation, for one detail of one operation, with the detail
        /// number added.
        /// </summary>
        public bool CalculateOperationDetail(string setPartNumber, string setAlternateKey, int setVersion,
            int setState, string setPlant, double setRunQuantity, int setOperation, int setDetailNumber)
        {
            this.PartNumber = setPartNumber;
            this.AlternateKey = setAlternateKey;
            this.Version = setVersion;
            this.State = setState;
            Route = "Standard";

            this.Plant = setPlant;
            this.RunQuantity = setRunQuantity;


            if (string.IsNullOrEmpty(this.AlternateKey))
            {
                this.AlternateKey = "Standard";
            }

            if (!this.GetDefaults())
            {
                return false;
            }

            partCalculateOperationDetail.PartNumber = this.PartNumber;
            partCalculateOperationDetail.AlternateKey = this.AlternateKey;
            partCalculateOperationDetail.Version = this.Version;
            partCalculateOperationDetail.State = this.State;
            partCalculateOperationDetail.Route = this.Route;

            partCalculateOperationDetail.Operation = setOperation;
            partCalculateOperationDetail.DetailNumber = setDetailNumber;

            partCalculateOperationDetail.Plant = this.Plant;
            partCalculateOperationDetail.Quantity = this.Quantity;
            partCalculateOperationDetail.TotalQuantity = this.TotalQuantity;
            partCalculateOperationDetail.RunQuantity = this.RunQuantity;
            // QuantityNeeded and QuantityNeededWithScrap are not set by this method, so they carry
            // the values of the last public Calculate call, or zero on a fresh instance.
            partCalculateOperationDetail.QuantityNeeded = this.QuantityNeeded;
            partCalculateOperationDetail.QuantityNeededWithScrap = this.QuantityNeededWithScrap;

            if (!partCalculateOperationDetail.Calculate())
            {
                return false;
            }

            return true;
        }

        private bool GetDefaults()
        {
            // Set VARIABLES from PartQuantity
            if (tablePartQuantity.MyQuantityArray.Count == 0)
            {
                // A failed fill makes GetDefaults return false, which every caller passes on as a
                // failed calculation.
                if (!tablePartQuantity.FillQuantityArray(PartNumber, AlternateKey, Version, State))
                {
                    return false;
                }
            }

            // Every row is scanned and a later match overwrites an earlier one; if no row matches,
            // the properties keep their previous values and the method still returns true.
            foreach (var array in tablePartQuantity.MyQuantityArray)
            {
                if (array.Plant == Plant)
                {
                    // Exact double equality: a run quantity of 100 only matches a stored 100, not
                    // 99.9999.
                    if (array.RunQuantity.Equals(RunQuantity))
                    {
                        Quantity = array.Quantity;
                        ScrapPercent = array.ScrapRate;
                        Setups = array.Setups;
                        PartMarkupPercent = array.PartMarkup;
                        SalesCommissionPercent = array.SalesCommission;
                        IncludeOneTimeCosts = array.IncludeOneTimeCosts;
                        SGAPercent = array.SGA;
                        ProfitPercent = array.Profit;

                        // Example: Quantity 250 and PartsPerAssembly 1 give 250; ScrapPercent 3
                        // gives 7.5, raised to 8 scrap parts, so TotalQuantity is 258.
                        TotalQuantityAssembly = Quantity * PartsPerAssembly;
                        ScrapParts = System.Math.Ceiling(TotalQuantityAssembly * (ScrapPercent / 100));
                        TotalQuantity = TotalQuantityAssembly + ScrapParts;

                        LearningCurvePercent = array.LearningCurve;
                        // Example: a stored learning curve of 0 or 120 becomes 100, while 85 is
                        // kept.
                        if ((LearningCurvePercent < 1) || (LearningCurvePercent > 100))
                        {
                            LearningCurvePercent = 100;
                        }
                    }
                }
            }

            return true;
        }

        private bool Calculate()
        {
            Stopwatch stopWatchOne = new Stopwatch();
            // The stopwatch only runs when the system-test flag is set; otherwise nothing is timed
            // or logged.
            if (MyRegistry.SystemTest)
            {
                stopWatchOne.Start();
            }


            // Remove Any Prior Calculations
            if (!DeleteAll())
            {
                return false;
            }


            // Refilled unconditionally, so the loop below sees fresh rows for the current key even
            // if GetDefaults used cached ones.
            if (!tablePartQuantity.FillQuantityArray(PartNumber, AlternateKey, Version, State))
            {
                return false;
            }

            TablePartOperation myPart = new TablePartOperation();
            TablePartOperationRates tableRates = new TablePartOperationRates();
            TablePartDetail myDetail = new TablePartDetail();

            if (!myPart.FillPartOperationArray(PartNumber, AlternateKey, Version, State))
            {
                return false;
            }

            // Counted once; the inner loops iterate by index over the operation and detail lists.
            int totalOperations = myPart.MyPartOperationArray.Count;

            foreach (var array in tablePartQuantity.MyQuantityArray)
            {
                // Setting Plant and RunQuantity from the row makes the nested calls' GetDefaults
                // match this same row.
                this.Plant = array.Plant;
                RunQuantity = array.RunQuantity;

                PartMarkupPercent = array.PartMarkup / 100;
                SalesCommissionPercent = array.SalesCommission / 100;

                Setups = array.Setups;

                for (int counter = 0; counter < totalOperations; counter++)
                {
                    int thisOperation = myPart.MyPartOperationArray[counter].OperationNumber;

                    bool getRates = tableRates.GetRates(PartNumber, AlternateKey, Version, State, thisOperation, Plant);

                    bool detailArray = myDetail.FillDetailArray(PartNumber, AlternateKey, Version, State, thisOperation);

                    // Before each operation's details run, the rates are cleared and RefreshRates
                    // is set, so the detail calculator does not reuse the previous operation's
                    // rates.
                    partCalculateOperationDetail.RefreshRates = true;
                    partCalculateOperationDetail.SetupRate = 0;
                    partCalculateOperationDetail.LaborRate = 0;
                    partCalculateOperationDetail.BurdenRate = 0;

                    for (int inner = 0; inner < myDetail.MyOperationDetailArray.Count; inner++)
                    {
                        int detailNumber = myDetail.MyOperationDetailArray[inner].DetailNumber;

                        // Reset before every detail so a code left by the previous detail does not
                        // carry over.
                        partCalculateOperationDetail.RecordCode = 0;
                        // The result of each detail is not checked, so a failing detail does not
                        // stop the run. A failing operation does stop it, below.
                        bool exe = CalculateOperationDetail(PartNumber, AlternateKey, Version, State, Plant, RunQuantity, thisOperation, detailNumber);

                    }

                    if (!CalculateOperation(PartNumber, AlternateKey, Version, State, Plant, RunQuantity, thisOperation))
                    {
                        return false;
                    }


                }

            }

            // Runs once, after every row, using the Plant and RunQuantity left by the last
            // quantity row; if there were no rows, the values passed in remain.
            if (!PartCalculatePart())
            {
                return false;
            }


            if (MyRegistry.SystemTest)
            {
                stopWatchOne.Stop();
                // Get the elapsed time as a TimeSpan value.
                TimeSpan ts = stopWatchOne.Elapsed;
                // Format and display the TimeSpan value.
                string elapsedTime = $"{ts.Hours:00}:{ts.Minutes:00}:{ts.Seconds:00}.{ts.Milliseconds / 10:00}";
                string data = "Calculate Part  -  Time->  " + elapsedTime;
                System.Console.WriteLine(data);
                LogFile.Write(data, "");
            }

            return true;
        }


        /// <summary>
        /// Public so totals can be rebuilt from stored operation totals; it uses whatever key,
        /// plant, run quantity and percents the properties hold at the time.
        /// </summary>
        public bool PartCalculatePart()
        {
            TableCompanyPolicy tableSystemPolicy = new TableCompanyPolicy();

            totalList.Clear();
            // Creates 101 zeroed slots, indexes 0 to 100, so every column number can be used as an
            // index. A stored Type outside 0..100 throws ArgumentOutOfRangeException in the summing loop below.
            for (int counter = 0; counter <= 100; counter++)
            {
                totalList.Add(0);
            }

            TablePartTotalOperation tablePartTotalOperation = new TablePartTotalOperation();

            if (!tablePartTotalOperation.FillArray(PartNumber, AlternateKey, Version, State, Plant, RunQuantity, 0))
            {
                return false;
            }

            // With no operation totals it returns true without storing anything, so after
            // DeleteAll no part totals exist for this key.
            if (tablePartTotalOperation.MyPartTotalOperationArray.Count == 0)
            {
                return true;
            }

            foreach (var array in tablePartTotalOperation.MyPartTotalOperationArray)
            {
                int type = array.Type;
                double value = array.Value;

                // Several rows can share a type, and their values are added together.
                totalList[type] = totalList[type] + value;
            }

            TablePartMaterialPrice tablePartMaterialPrice = new TablePartMaterialPrice();

            double materialPrice =
                tablePartMaterialPrice.GetMaterialPrice(PartNumber, AlternateKey, Version, State);

            // Example: a price of 2.5 with run quantity 400 adds 1000 to column 39 and 2.5 to
            // column 40.
            double totalMaterials = materialPrice * RunQuantity;

            totalList[39] = totalList[39] + totalMaterials;
            totalList[40] = totalList[40] + materialPrice;

            double marginBase = totalList[7] + totalList[48] + totalList[25] + totalList[27] + totalList[42] + totalList[11];

            // calculate Part Markup
            if (PartMarkupPercent > 0)
            {
                double markup;
                // Policy value 1 works the markup as margin on price, otherwise as markup on cost.
                // Example: base 900 at 10 percent gives 900 / 0.9 - 900 = 100 in the first case
                // and 90 in the second.
                if (tableSystemPolicy.GetValueMarkup(TablesCommon.CompanyPolicy.Bids, TablesCommon.CompanyPolicy.MarkupNoFringeOutside) == 1)
                {
                    // At 100 percent the divisor is zero, and double division yields infinity
                    // instead of throwing.
                    markup = (marginBase / (1 - PartMarkupPercent / 100)) - marginBase;
                    if (tableSystemPolicy.GetValueYesNo(TablesCommon.CompanyPolicy.Bids, TablesCommon.CompanyPolicy.IncludeFringeOutside))
                    {
                        markup = markup + (totalList[3] / (1 - PartMarkupPercent / 100) - totalList[3]);
                    }
                }
                else
                {
                    markup = marginBase * (PartMarkupPercent / 100);
                    if (tableSystemPolicy.GetValueYesNo(TablesCommon.CompanyPolicy.Bids, TablesCommon.CompanyPolicy.IncludeFringeOutside))
                    {
                        markup = markup + (totalList[3] * (PartMarkupPercent / 100));
                    }
                }

                totalList[52] = totalList[52] + markup;
                // Per-unit figures divide by Quantity from GetDefaults, not RunQuantity; a zero
                // Quantity gives infinity or NaN.
                totalList[53] = totalList[53] + (markup / Quantity);
            }



            // calculate total margin
            double totalMargin = marginBase + totalList[52] + totalList[3] + totalList[39] + totalList[37];

            // calculate SGA
            if (SGAPercent > 0)
            {
                // Materials stay out of the SGA base unless the forecast policy flag includes
                // them.
                double totalInclusiveMargin = 0;
                if (tableSystemPolicy.GetValueYesNo(TablesCommon.CompanyPolicy.Forecast, TablesCommon.CompanyPolicy.InclusiveMaterialsSGA))
                {
                    // Materials enter the SGA and profit bases only when company policy says so.
                    // They enter at full value, and the formula applies the percent to them
                    // once.
                    totalInclusiveMargin = totalList[39];
                }

                // Example: columns 3, 7, 11 and 52 summing to 1000 at 12 percent give 120. Column
                // 58 is assigned, not added to, and it is also added to totalMargin.
                double sga = ((totalList[3] + totalList[7] + totalList[11] + totalList[52] + totalInclusiveMargin) * (SGAPercent / 100));

                totalList[58] = sga;
                totalList[62] = (sga / Quantity);

                totalMargin = totalMargin + sga;
            }

            // calculate Profit
            if (ProfitPercent > 0)
            {
                double totalInclusiveMargin = 0;
                if (tableSystemPolicy.GetValueYesNo(TablesCommon.CompanyPolicy.Forecast, TablesCommon.CompanyPolicy.InclusiveMaterialsProfit))
                {
                    totalInclusiveMargin = totalList[39];
                }


                // Profit is computed on a base that includes SGA in column 58, which is still zero
                // when SGAPercent is not positive. Example: base 1000 plus SGA 120 at 8 percent
                // gives 89.6.
                double profit = ((totalList[3] + totalList[7] + totalList[11] + totalList[52] + totalList[58] +
                                    totalInclusiveMargin) * (ProfitPercent / 100));

                totalList[59] = profit;
                totalList[63] = (profit / Quantity);



                totalMargin = totalMargin + profit;
            }

            // calculate Commission
            if (SalesCommissionPercent > 0)
            {
                double commission;
                // Policy value 1 grosses up the whole margin, otherwise a straight percent is
                // taken. Example: a margin of 2000 at 5 percent gives 2000 / 0.95 - 2000 ≈ 105.26
                // or 100.
                if (tableSystemPolicy.GetValueMarkup(TablesCommon.CompanyPolicy.Bids, TablesCommon.CompanyPolicy.CommissionNotCompound) == 1)
                {
                    commission = (totalMargin / (1 - SalesCommissionPercent / 100) - totalMargin);
                }
                else
                {
                    commission = totalMargin * (SalesCommissionPercent / 100);
                }

                totalList[50] = totalList[50] + commission;
                totalList[51] = totalList[51] + (commission / Quantity);
            }

            // Calculate Total Columns

            double totalItemOne = totalList[5] + totalList[1];
            double totalItemTwo = totalList[6] + totalList[2];
            // Column 56 sums the extended amounts. Column 57 sums their partners, including the
            // per-unit values written here (40, 53, 51, 62 and 63) along with 8, 4, 12 and 49.
            double totalItemThree = totalList[7] + totalList[3] + totalList[11] + totalList[39] + totalList[48] + totalList[52] + totalList[50] + totalList[58] + totalList[59];
            double totalItemFour = totalList[8] + totalList[4] + totalList[12] + totalList[40] + totalList[49] + totalList[53] + totalList[51] + totalList[62] + totalList[63];

            // Adding to these columns keeps any value that stored operation totals already placed
            // in them.
            totalList[54] = totalList[54] + totalItemOne;
            totalList[55] = totalList[55] + totalItemTwo;
            totalList[56] = totalList[56] + totalItemThree;
            totalList[57] = totalList[57] + totalItemFour;

            if (!StoreArray())
            {
                return false;
            }

            return true;
        }

        private bool DeleteAll()
        {
            // Both text keys are quoted before they are put into the filter; Version and State go
            // in as numbers.
            string partNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            string alternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);

            // The filter has no Plant or RunQuantity, so rows for every plant and run quantity of
            // this part key are targeted.
            string wpList = $"PartNumber = {partNumber} and AlternateKey = {alternateKey}" +
                            $" and Version = {Version}" +
                            $" and State = {State}";


            // Delete detail calculation
            Table table = new Table();
            // Delete results are not checked, and the method returns true whatever they are.
            table.DeleteFromDatabase(DatabaseTables.PartTotal, wpList);

            bool deleteOperationTotal = table.DeleteFromDatabase(DatabaseTables.PartOperationTotal, wpList);

            bool deleteTotal = table.DeleteFromDatabase(DatabaseTables.PartTotal, wpList);

            return true;
        }

        private bool StoreArray()
        {
            TablePartTotal partTotal = new TablePartTotal();

            // The array is cleared before the key is set so that only this run's columns are
            // stored.
            partTotal.ClearArray();
            partTotal.PartNumber = PartNumber;
            partTotal.AlternateKey = AlternateKey;
            partTotal.Version = Version;
            partTotal.State = State;

            partTotal.Plant = Plant;
            partTotal.RunQuantity = RunQuantity;

            // Column 0 is never stored, and zero values are skipped, so only nonzero columns 1 to
            // 100 reach the bulk store.
            for (int i = 1; i <= 100; i++)
            {
                int column = i;
                double value = totalList[i];

                if (!value.Equals(0))
                {
                    partTotal.AddArray(Plant, RunQuantity, column, value);
                }
            }

            if (!partTotal.StoreListBulk())
            {
                return false;
            }

            return true;

        }

        /// <summary>
        /// Example: a need of 500 at a 2 percent scrap rate adds a scrap amount of 10 before
        /// rounding, giving 510. This differs from ScrapParts in GetDefaults, which rounds up and
        /// starts from Quantity.
        /// </summary>
        private double CalculateQuantityNeededWithScrap(double dQuantityNeeded, double dScrapRate)
        {
            double quantityNeeded = dQuantityNeeded;
            double scrapAmount = Round.RoundDouble(dQuantityNeeded * (dScrapRate / 100.0), 0, 4);

            double quantityNeededWithScrap = quantityNeeded + scrapAmount;

            // A zero or negative result, for example from a need of 0, is raised to 1.
            if (quantityNeededWithScrap <= 0)
            {
                quantityNeededWithScrap = 1;
            }

            return quantityNeededWithScrap;
        }
    }
}
