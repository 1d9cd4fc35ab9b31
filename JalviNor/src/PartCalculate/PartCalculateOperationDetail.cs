/*
 * Computes time, cost, allowance, tool-change and burden figures for one operation detail line of
 * a part and saves them as a batch of coded entries. Calculate clears the shared entry list, lets
 * ValidateData fill defaults and load rates, looks up RecordCodeName, then switches on RecordCode
 * to one calculator: the CMP_CALC_032 stored procedure, cost-model totals, cost-model detail rows,
 * fixture or gage costs, or a generic run-time query of type 1 or 2. Each calculator appends
 * (detail number, type code, value) entries to myDetailArray, and StoreArray writes the list in
 * one bulk call. CalculateSF runs the speeds and feeds model for code 590, then the cost-model
 * totals, without clearing or storing the list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.SqlClient;
using System.Data;

namespace JalviNor.PartCalculate
{
    /// <summary>
    /// The caller sets the key properties (PartNumber, AlternateKey, Version, State, Route,
    /// Operation, DetailNumber, Plant) and quantities, then calls Calculate. An instance can be
    /// reused: the entry list is cleared on each Calculate, but rates loaded once stay in place
    /// while RefreshRates is false.
    /// </summary>
    public class PartCalculateOperationDetail
    {
        /// <summary>
        /// Used only by the constructor to build the connection string.
        /// </summary>
        private readonly DatabaseInit databaseInit = new DatabaseInit();
        /// <summary>
        /// Built once at construction and reused by every query and stored procedure call, each of
        /// which opens its own connection.
        /// </summary>
        private readonly string sqlConnectString;
        /// <summary>
        /// One computed figure. Type is the information code and Value the figure. StoreArray sends
        /// only Type and Value and takes the detail number from the class property, so the entry's
        /// own DetailNumber is read only by DetailArrayRemove when it filters.
        /// </summary>
        private struct DetailArray
        {
            public DetailArray(int setDetailNumber, int setType, double setValue)
            {
                DetailNumber = setDetailNumber;
                Type = setType;
                Value = setValue;
            }

            public int DetailNumber { get; private set; }
            public int Type { get; private set; }
            public double Value { get; private set; }
        }
        /// <summary>
        /// Shared by every calculator method. They only append, so the order of entries is the
        /// order the calculators ran in. A type code can appear more than once, for example once
        /// per row in CalculateMiscellaneous.
        /// </summary>
        private readonly List<DetailArray> myDetailArray = new List<DetailArray>();
        
        /// <summary>
        /// Holds company policy lookups used by CalculateStandard and CalculateMiscellaneous.
        /// </summary>
        private readonly TableCompanyPolicy tableCompanyPolicy = new TableCompanyPolicy();
        
        /// <summary>
        /// The defaults here match the ones ValidateData puts back when the values are blank.
        /// RefreshRates starts as true, so the first Calculate loads the rates, allowance, tool
        /// change time and material index from the database.
        /// </summary>
        public PartCalculateOperationDetail()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql("");
            AlternateKey = "-";
            State = 1;
            Route = "(UNDEFINED)";
            RefreshRates = true;
        }

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }
        public int Operation { get; set; }
        public int DetailNumber { get; set; }
        public string Plant { get; set; }
        /// <summary>
        /// ValidateData turns 0 into 1. Other values, including negatives, are kept.
        /// </summary>
        public double Quantity { get; set; }
        /// <summary>
        /// Sent to the stored procedure and to the total table as part of each stored entry.
        /// </summary>
        public double RunQuantity { get; set; }
        public string Route { get; set; }
        /// <summary>
        /// Multiplies every per-piece figure into a total, and divides in the type 2 remainder, the
        /// cost-model stock size and misc process 2. ValidateData turns values of 0 or less into 1,
        /// so those divisions never divide by zero.
        /// </summary>
        public double TotalQuantity { get; set; }
        /// <summary>
        /// Chooses the calculator in Calculate and CalculateSF. When it is 0, ValidateData loads it
        /// from the stored detail line.
        /// </summary>
        public int RecordCode { get; set; }
        /// <summary>
        /// Set by Calculate from RecordCode and inserted as a table name into the type 1 and type 2
        /// queries.
        /// </summary>
        public string RecordCodeName { get; set; }
        /// <summary>
        /// Multiplies stock size in CalculateCostModeler and is passed to fixture and gage costing.
        /// </summary>
        public double SetupRate { get; set; }
        public double LaborRate { get; set; }
        public double BurdenRate { get; set; }
        /// <summary>
        /// A percentage, so 10 means 10 percent of the per-piece run time. At 0 the allowance
        /// entries 21 to 24 are left out.
        /// </summary>
        public double AllowancePercent { get; set; }
        /// <summary>
        /// Time per tool change. Each calculator multiplies it by its tool change count.
        /// </summary>
        public double ToolChangeTime { get; set; }
        public double QuantityNeeded { get; set; }
        public double QuantityNeededWithScrap { get; set; }
        /// <summary>
        /// Per-second forms of LaborRate and BurdenRate, derived again on each ValidateData. A
        /// LaborRate of 36 gives 0.01. They stay 0 when the hourly rate is 0 or negative.
        /// </summary>
        private double LaborRateSecond { get; set; }
        private double BurdenRateSecond { get; set; }
        private int MaterialIndex { get; set; }
        /// <summary>
        /// Cleared by ValidateData after a successful load, so rates the caller edits afterwards
        /// are not overwritten. Set it back to true to reload them from the part tables.
        /// </summary>
        public bool RefreshRates { get; set; }

        /// <summary>
        /// Returns false when validation fails, a calculator fails, or the bulk save fails. In all
        /// of these cases nothing is stored for this call.
        /// </summary>
        public bool Calculate()
        {
            // Clearing first keeps entries from an earlier call on this instance from being stored
            // a second time.
            DetailArrayRemove();

            // Fails quietly on a blank part number, and fails when the rates cannot be read. Both
            // stop Calculate before anything is computed.
            if (!ValidateData())
                return false;

            //  1 - Process totals taken from the detail line
            //  2 - Process totals taken from the detail line and its check time
            int returnAction = 0;

            //  Fill in the full record into the Edit record
            TablePartDetail tablePartDetail = new TablePartDetail();
            // This has to come after ValidateData, because ValidateData may load RecordCode when
            // it was 0. The name is later inserted as a table name in the type 1 and type 2 SQL.
            RecordCodeName = tablePartDetail.GetRecordCodeName(RecordCode);
            
            //  Check for record codes that currently are unrecognized or are no processing
            switch (RecordCode)
            {
                // These codes, and any code that reaches the default branch, add no entries.
                // StoreArray still runs, so an empty set is saved for the detail.
                case 400:        //  Material standard
                case 420:        //  Material specific costing                    
                case 505:        //  User calculation                    
                case 550:        //  Production calculation                    
                case 555:        //  Production date calculation                    
                    break;

                // Code 410 gets its time per piece from the CMP_CALC_032 stored procedure.
                case 410:        //  Material standard                    
                    if (!CalculateStandard())                    
                        return false;
                    break;
                
                // Code 490 and code 510 use the generic type 1 totals query and run no other
                // calculator.
                case 490:        //  Standard process, EO Model same as standard
                case 510:        //  Fixed time process                    
                    returnAction = 1;
                    break;

                // CalculateAssembly adds nothing, so code 421 also stores an empty set.
                case 421:        //  Assembly position                    
                    if (!CalculateAssembly())                    
                        return false;
                    break;
                
                case 500:        //  Miscellaneous costing                    
                    if (!CalculateMiscellaneous())                    
                        return false;
                    break;
                
                case 450:
                case 455:
                case 456:
                case 480:
                case 483:
                case 484:
                case 515:        //  Standard
                case 521:        //  Standard                    
                case 522:        //  Standard                    
                case 523:        //  Standard                    
                case 565:        //  Hourly determined (Special service)                    
                case 570:        //  Standard                    
                case 572:        //  Standard                    
                case 573:        //  Standard                    
                case 574:        //  Standard
                    returnAction = 1;
                    break;
                
                // Type 2 reads the same run time as type 1 and also the check-time columns, which
                // give entries 42 and 43.
                case 520:        //  Processing time for unmethoded operation
                    returnAction = 2;
                    break;
                
                case 430:
                case 431:
                case 432:
                case 433:
                case 440:
                case 460:
                case 461:
                case 462:
                case 470:
                case 471:
                case 530:        //  Standard                    
                case 560:        //  Standard                    
                case 561:        //  Standard                    
                case 562:        //  Standard                    
                case 580:        //  Standard
                    returnAction = 2;
                    break;
                
                // Fixture costing returns three pairs of setup-charge and per-set run-cost figures
                // for the operation, setup and run fixtures.
                case 540:        //  Fixture standard                    
                    {
                        TableFixture tableFixture = new TableFixture();
                        tableFixture.PartCalculate(PartNumber, AlternateKey, Version, State, Route, Operation, DetailNumber, TotalQuantity, SetupRate, out double operationFixturesChargeToSetup, out double operationFixturesPerSetRunCost, out double setupFixturesChargeToSetup, out double setupFixturesPerSetRunCost, out double runFixturesChargeToSetup, out double runFixturesPerSetRunCost);
                        // The setup and run fixture pairs are stored as types 1 to 4 only when the
                        // setup charge is not zero. The operation pair is always stored. For
                        // example, a setup charge of 0 leaves only types 25 and 26.
                        if (!setupFixturesChargeToSetup.Equals(0))
                        {
                            // We need to add setup fixture items for the detail record fixture information
                            myDetailArray.Add(new DetailArray(DetailNumber, 1, setupFixturesChargeToSetup));
                            myDetailArray.Add(new DetailArray(DetailNumber, 2, setupFixturesPerSetRunCost));
                            myDetailArray.Add(new DetailArray(DetailNumber, 3, runFixturesChargeToSetup));
                            myDetailArray.Add(new DetailArray(DetailNumber, 4, runFixturesPerSetRunCost));
                        }

                        // Operation fixture figures go in types 25 and 26. The gage branch below
                        // uses 27 and 28 for the same figures.
                        myDetailArray.Add(new DetailArray(DetailNumber, 25, operationFixturesChargeToSetup));
                        myDetailArray.Add(new DetailArray(DetailNumber, 26, operationFixturesPerSetRunCost));
                    }
                    break;

                // This is the same costing call as code 540, except that SetIsGage(true) is set
                // first. The operation figures are stored under types 27 and 28.
                case 545:        //  Gage standard                    
                    {
                        TableFixture tableGage = new TableFixture();
                        tableGage.SetIsGage(true);
                        tableGage.PartCalculate(PartNumber, AlternateKey, Version, State, Route, Operation, DetailNumber, TotalQuantity, SetupRate, out double operationFixturesChargeToSetup, out double operationFixturesPerSetRunCost, out double setupFixturesChargeToSetup, out double setupFixturesPerSetRunCost, out double runFixturesChargeToSetup, out double runFixturesPerSetRunCost);

                        if (!setupFixturesChargeToSetup.Equals(0))
                        {
                            // We need to add setup fixture items for the detail record fixture information
                            myDetailArray.Add(new DetailArray(DetailNumber, 1, setupFixturesChargeToSetup));
                            myDetailArray.Add(new DetailArray(DetailNumber, 2, setupFixturesPerSetRunCost));
                            myDetailArray.Add(new DetailArray(DetailNumber, 3, runFixturesChargeToSetup));
                            myDetailArray.Add(new DetailArray(DetailNumber, 4, runFixturesPerSetRunCost));
                        }

                        myDetailArray.Add(new DetailArray(DetailNumber, 27, operationFixturesChargeToSetup));
                        myDetailArray.Add(new DetailArray(DetailNumber, 28, operationFixturesPerSetRunCost));
                    }
                    break;

                // Code 590 reads the stored cost-model totals. It does not run the speeds and
                // feeds model, which only CalculateSF does.
                case 590:        //  Cost Modeler Process/Machine                    
                    if (!CalculateCostModeler())                    
                        return false;
                    break;

                // Unlisted codes compute nothing and go straight to storage.
                default:
                    returnAction = 0;
                    break;
            }

            // This runs after the switch. The codes that set returnAction add no entries in the
            // switch itself, so these queries are their only source of figures.
            if (returnAction == 1)
            {
                // Process item - all info is in these lines
                if (!GetTotalType1())
                    return false;
            }
            else if (returnAction == 2)
            {
                // Process item where the active line is a second line under the process line with all information
                if (!GetTotalType2())
                    return false;
            }

            // Save the collected details
            if (!StoreArray())
                return false;
            // True only when validation, the calculator and the bulk save have all succeeded.
            return true;
        }

        /// <summary>
        /// Adds no entries and always succeeds, so Calculate saves whatever the list holds, which
        /// is empty after the clear.
        /// </summary>
        private bool CalculateAssembly()
        {
            // All that is done is to store the array
            return true;
        }

        /// <summary>
        /// Only code 590 does any work here. Every other code, listed or not, returns true
        /// untouched. It does not call ValidateData, so the per-second rates are the ones left by
        /// the last Calculate, and 0 before any Calculate.
        /// </summary>
        public bool CalculateSF()
        {
            // This does a similar job to Calculate but for when the record was already loaded by CalculateSF (Speeds & Feeds)
            switch (RecordCode)
            {
                case 400:
                case 430:
                case 431:
                case 432:
                case 433:
                case 460:
                case 461:
                case 462:
                case 470:
                case 471:
                case 580:
                    break;

                // The cost-model detail record must be filled before IsSpeedFeedRequired is asked,
                // because that check looks at the filled data.
                case 590:
                    {
                        TablePartDetailCostModelDetail tablePartDetailCostModelDetail = new TablePartDetailCostModelDetail();
                        tablePartDetailCostModelDetail.PartNumber = PartNumber;
                        tablePartDetailCostModelDetail.AlternateKey = AlternateKey;
                        tablePartDetailCostModelDetail.Version = Version;
                        tablePartDetailCostModelDetail.State = State;
                        tablePartDetailCostModelDetail.Operation = Operation;
                        tablePartDetailCostModelDetail.DetailNumber = DetailNumber;
                        // The key is copied from this instance. A failed fill stops before any
                        // model work.
                        if (!tablePartDetailCostModelDetail.FillArray())
                            return false;

                        // Compute the Speeds & Feeds if required
                        if (tablePartDetailCostModelDetail.IsSpeedFeedRequired())
                        {
                            ModelCalculate modelCalculate = new ModelCalculate();
                            // The model is loaded, calculated and saved in that order, so
                            // CalculateCostModeler below reads totals that already include the new
                            // speeds and feeds. A failure at any step returns false.
                            if (!modelCalculate.LoadModel_PartEdit(PartNumber, AlternateKey, Version, State, Route, Operation, DetailNumber))
                                return false;
                            if (!modelCalculate.Calculate(""))
                                return false;
                            if (!modelCalculate.SaveModel_Part())
                                return false;
                        }

                        // If we are returning from the Speed & Feeds editor then we need to get the cost model details
                        if (!CalculateCostModeler())
                            return false;

                        break;
                    }
            }
            // Codes without a case arrive here and report success without doing any work.
            return true;
        }

        /// <summary>
        /// Reads the run time of the detail line from the table named by RecordCodeName and builds
        /// run, setup, allowance, tool-change and burden entries from it. Times are per piece, and
        /// totals are per piece times TotalQuantity.
        /// </summary>
        private bool GetTotalType1()
        {
            // Get the record - if Cost Model Loop 2 then need to get totals across all loops
            double setupTime = 0;
            double runTime = 0;
            double setupTimeTotal = 0;
            double runTimeTotal = 0;
            int toolChanges = 0;
            // PART_NUMBER, ALT_KEY and ROUTE go in as parameters, while the numeric key parts and
            // the table name are put into the text. The query also returns a constant and a count
            // of code 589 rows for the linked part, but the loop reads only RunTime and
            // ApplyToolChanges.
            string sqlString = $"SELECT 1 AS ActualProcess, (SELECT COUNT(*) FROM PART_DETAIL WHERE (PART_NUMBER = (select part from part_detail where PART_NUMBER = @PART_NUMBER AND ALT_KEY = @ALT_KEY AND VERSION = {Version} AND STATE = {State} AND ROUTE = @ROUTE AND OPERATION = {Operation} AND DETAIL_NUMBER = {DetailNumber})) AND (ALT_KEY = (select altkey from part_detail where PART_NUMBER = @PART_NUMBER AND ALT_KEY = @ALT_KEY AND VERSION = {Version} AND STATE = {State} AND ROUTE = @ROUTE AND OPERATION = {Operation} AND DETAIL_NUMBER = {DetailNumber})) AND (VERSION = {Version}) AND (STATE = {State}) AND (REC_CODE = 589)) AS ResultTools, {RecordCodeName}.RUN_TIME AS RunTime, {RecordCodeName}.APPLY_TOOL_CHANGES_TO_SETUPS AS ApplyToolChanges FROM {RecordCodeName} WHERE (PART_NUMBER = @PART_NUMBER) AND (ALT_KEY = @ALT_KEY) AND (VERSION = {Version}) AND (STATE = {State}) AND (ROUTE = @ROUTE) AND (OPERATION = {Operation}) AND (DETAIL_NUMBER = {DetailNumber})";

            try
            {
                // Each call opens and disposes its own connection, so no connection is kept
                // between calculations.
                using (var connection = new SqlConnection(sqlConnectString))
                using (var command = new SqlCommand(sqlString, connection))
                {
                    command.Parameters.Add("@PART_NUMBER", SqlDbType.NVarChar, 50).Value = PartNumber;
                    command.Parameters.Add("@ALT_KEY", SqlDbType.NVarChar, 50).Value = AlternateKey;
                    command.Parameters.Add("@ROUTE", SqlDbType.NVarChar, 20).Value = Route;
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // If several rows come back, the last row's values are the ones used. If
                        // no row comes back, all figures stay 0 and the zero entries are still
                        // added below.
                        while (reader.Read())
                        {
                            runTime = Convert.ToDouble(reader["RunTime"]);
                            // The flag only switches the count between 0 and 1, so the tool change
                            // time is at most one ToolChangeTime per piece.
                            if (Convert.ToBoolean(reader["ApplyToolChanges"]))
                            {
                                toolChanges = 1;
                            }

                            // For example, a RunTime of 12, a TotalQuantity of 100 and a LaborRate
                            // of 36 give a total of 1200, type 15 of 1200 / 3600 * 36 = 12, and
                            // type 16 of 12 / 3600 * 36 = 0.12.
                            runTimeTotal = runTime * TotalQuantity;
                            setupTimeTotal = runTimeTotal / 3600 * LaborRate;
                            setupTime = runTime / 3600 * LaborRate;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // On any database or conversion error the message is shown and false is returned
                // before any entries are added, so Calculate skips storage.
                ErrorCatch.ShowErrorMessage("Failed to Compute Time Totals", "ObmeVex", e.Message);
                return false;
            }

            // Add details to array
            myDetailArray.Add(new DetailArray(DetailNumber, 13, runTimeTotal));
            myDetailArray.Add(new DetailArray(DetailNumber, 14, runTime));
            myDetailArray.Add(new DetailArray(DetailNumber, 15, setupTimeTotal));
            myDetailArray.Add(new DetailArray(DetailNumber, 16, setupTime));
            myDetailArray.Add(new DetailArray(DetailNumber, 41, toolChanges));

            // Compute allowance
            double allowance = 0;
            double allowanceSecond = 0;
            // For example, at 10 percent with a RunTime of 12, the per-piece allowance is 1.2 and
            // the total is 120. At LaborRateSecond 0.01, type 23 is 1.2 and type 24 is 0.012.
            if (!AllowancePercent.Equals(0))
            {
                double percentage = (AllowancePercent / 100);
                allowanceSecond = (runTime * percentage);
                allowance = allowanceSecond * TotalQuantity;

                myDetailArray.Add(new DetailArray(DetailNumber, 21, allowance));
                myDetailArray.Add(new DetailArray(DetailNumber, 22, allowanceSecond));
                myDetailArray.Add(new DetailArray(DetailNumber, 23, allowance * LaborRateSecond));
                myDetailArray.Add(new DetailArray(DetailNumber, 24, allowanceSecond * LaborRateSecond));
            }

            // Compute tool change times
            double toolChangeTime = (ToolChangeTime * toolChanges);
            double toolChangeTimeTotal = toolChangeTime * TotalQuantity;
            double toolChangeCostSecond = toolChangeTime * LaborRateSecond;
            double toolChangeCostTotal = toolChangeTimeTotal * LaborRateSecond;
            myDetailArray.Add(new DetailArray(DetailNumber, 44, toolChangeTimeTotal));
            myDetailArray.Add(new DetailArray(DetailNumber, 45, toolChangeTime));
            myDetailArray.Add(new DetailArray(DetailNumber, 46, toolChangeCostTotal));
            myDetailArray.Add(new DetailArray(DetailNumber, 47, toolChangeCostSecond));

            // Compute Burden Rate       
            double burdenRate = (runTimeTotal + allowance + toolChangeTimeTotal) * BurdenRateSecond;
            double burdenRateSecond = (runTime + allowanceSecond + toolChangeTime) * BurdenRateSecond;
            myDetailArray.Add(new DetailArray(DetailNumber, 11, burdenRate));
            myDetailArray.Add(new DetailArray(DetailNumber, 12, burdenRateSecond));

            return true;
        }
        
        /// <summary>
        /// Works like GetTotalType1, but joins the check-time record to add the remainder entries
        /// 42 and 43. Its burden figures leave out the allowance.
        /// </summary>
        private bool GetTotalType2()
        {
            // Get the record -   If Cost Model Loop 2 Then need to get totals across all loops
            double setupTime = 0;
            double runTime = 0;
            double setupTimeTotal = 0;
            double runTimeTotal = 0;
            int toolChanges = 0;
            double timeRemainder = 0;
            double timeRemainderRunQuantity = 0;

            // The FULL OUTER JOIN to PART_DETAIL_CHECK_TIME keeps the detail row when there is no
            // check-time record. The GROUP BY can return more than one row when the joined values
            // differ.
            string sqlString = $"SELECT COUNT(*) AS ResultTools, PART_DETAIL.REC_CODE AS ActualProcess, {RecordCodeName}.RUN_TIME AS RunTime, {RecordCodeName}.APPLY_TOOL_CHANGES_TO_SETUPS AS ApplyToolChanges, CHECK_TIME_UNITS_PER AS UnitsPerPiece, CHECK_TIME_UNITS_TO_COMPLETE AS UnitsToComplete, CHECK_TIME_MINUTES_PER AS MinutesPerPiece FROM PART_DETAIL INNER JOIN {RecordCodeName} ON PART_DETAIL.PART_NUMBER = {RecordCodeName}.PART_NUMBER AND PART_DETAIL.ALT_KEY = {RecordCodeName}.ALT_KEY AND PART_DETAIL.VERSION = {RecordCodeName}.VERSION AND PART_DETAIL.STATE = {RecordCodeName}.STATE AND PART_DETAIL.ROUTE = {RecordCodeName}.ROUTE AND PART_DETAIL.OPERATION = {RecordCodeName}.OPERATION AND PART_DETAIL.DETAIL_NUMBER = {RecordCodeName}.DETAIL_NUMBER FULL OUTER JOIN PART_DETAIL_CHECK_TIME ON PART_DETAIL.PART_NUMBER = PART_DETAIL_CHECK_TIME.PART_NUMBER AND PART_DETAIL.ALT_KEY = PART_DETAIL_CHECK_TIME.ALT_KEY AND PART_DETAIL.VERSION = PART_DETAIL_CHECK_TIME.VERSION AND PART_DETAIL.STATE = PART_DETAIL_CHECK_TIME.STATE AND PART_DETAIL.ROUTE = PART_DETAIL_CHECK_TIME.ROUTE AND PART_DETAIL.OPERATION = PART_DETAIL_CHECK_TIME.OPERATION AND PART_DETAIL.DETAIL_NUMBER = PART_DETAIL_CHECK_TIME.DETAIL_NUMBER WHERE (PART_DETAIL.PART_NUMBER = @PART_NUMBER) AND (PART_DETAIL.ALT_KEY = @ALT_KEY) AND (PART_DETAIL.VERSION = {Version}) AND (PART_DETAIL.STATE = {State}) AND (PART_DETAIL.ROUTE = @ROUTE) AND (PART_DETAIL.OPERATION = {Operation}) AND (PART_DETAIL.DETAIL_NUMBER = {DetailNumber}) GROUP BY PART_DETAIL.REC_CODE, {RecordCodeName}.RUN_TIME, {RecordCodeName}.APPLY_TOOL_CHANGES_TO_SETUPS, CHECK_TIME_UNITS_PER, CHECK_TIME_UNITS_TO_COMPLETE, CHECK_TIME_MINUTES_PER";
            
            try
            {
                using (var connection = new SqlConnection(sqlConnectString))
                using (var command = new SqlCommand(sqlString, connection))
                {
                    command.Parameters.Add("@PART_NUMBER", SqlDbType.NVarChar, 50).Value = PartNumber;
                    command.Parameters.Add("@ALT_KEY", SqlDbType.NVarChar, 50).Value = AlternateKey;
                    command.Parameters.Add("@ROUTE", SqlDbType.NVarChar, 20).Value = Route;
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // As in type 1, the last row read sets the figures, and zeros are stored
                        // when there is no row.
                        while (reader.Read())
                        {
                            runTime = Convert.ToDouble(reader["RunTime"]);
                            bool toolChange = Convert.ToBoolean(reader["ApplyToolChanges"]);
                            double unitsPer = reader["UnitsPerPiece"] == DBNull.Value ? 0 : Convert.ToDouble(reader["UnitsPerPiece"]);
                            double unitsTo = reader["UnitsToComplete"] == DBNull.Value ? 0 : Convert.ToDouble(reader["UnitsToComplete"]);
                            // The check-time remainder is worked out only when both unit counts
                            // are positive. Otherwise types 42 and 43 are saved as zero. A line
                            // with no check-time record reads nulls from the outer join, which
                            // count as zero.
                            if (unitsPer > 0 && unitsTo > 0)
                            {
                                // Total the piece count
                                timeRemainder = (Math.Ceiling((runTime / 60 * TotalQuantity / unitsPer)) * unitsTo);
                                timeRemainderRunQuantity = timeRemainder / TotalQuantity;
                            }

                            if (toolChange)
                            {
                                toolChanges = 1;
                            }

                            runTimeTotal = runTime * TotalQuantity;
                            setupTimeTotal = runTimeTotal / 3600 * LaborRate;
                            setupTime = runTime / 3600 * LaborRate;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage("Failed to Compute Time Totals", "ObmeVex", e.Message);
                return false;
            }

            // Add details to array
            myDetailArray.Add(new DetailArray(DetailNumber, 13, runTimeTotal));
            myDetailArray.Add(new DetailArray(DetailNumber, 14, runTime));
            myDetailArray.Add(new DetailArray(DetailNumber, 15, setupTimeTotal));
            myDetailArray.Add(new DetailArray(DetailNumber, 16, setupTime));
            myDetailArray.Add(new DetailArray(DetailNumber, 41, toolChanges));
            // Types 42 and 43 are always added. They are 0 when the check-time condition above did
            // not hold.
            myDetailArray.Add(new DetailArray(DetailNumber, 42, timeRemainder));
            myDetailArray.Add(new DetailArray(DetailNumber, 43, timeRemainderRunQuantity));

            // Compute allowance
            if (!AllowancePercent.Equals(0))
            {
                double percentage = (AllowancePercent / 100);
                double allowanceSecond = (runTime * percentage);
                double allowance = allowanceSecond * TotalQuantity;

                myDetailArray.Add(new DetailArray(DetailNumber, 21, allowance));
                myDetailArray.Add(new DetailArray(DetailNumber, 22, allowanceSecond));
                myDetailArray.Add(new DetailArray(DetailNumber, 23, allowance * LaborRateSecond));
                myDetailArray.Add(new DetailArray(DetailNumber, 24, allowanceSecond * LaborRateSecond));
            }

            // Compute tool change times
            double toolChangeTime = ToolChangeTime * toolChanges;
            double toolChangeTimeTotal = toolChangeTime * TotalQuantity;
            double toolChangeCostSecond = toolChangeTime * LaborRateSecond;
            double toolChangeCostTotal = toolChangeTimeTotal * LaborRateSecond;
            myDetailArray.Add(new DetailArray(DetailNumber, 44, toolChangeTimeTotal));
            myDetailArray.Add(new DetailArray(DetailNumber, 45, toolChangeTime));
            myDetailArray.Add(new DetailArray(DetailNumber, 46, toolChangeCostTotal));
            myDetailArray.Add(new DetailArray(DetailNumber, 47, toolChangeCostSecond));
            
            // Compute Burden Rate       
            double burdenRate = (runTimeTotal + toolChangeTimeTotal) * BurdenRateSecond;
            double burdenRateSecond = (runTime + toolChangeTime) * BurdenRateSecond;
            myDetailArray.Add(new DetailArray(DetailNumber, 11, burdenRate));
            myDetailArray.Add(new DetailArray(DetailNumber, 12, burdenRateSecond));
            
            return true;
        }

        /// <summary>
        /// Fills defaults in place on the instance, loads RecordCode and rates when needed, and
        /// derives the per-second rates. It returns false only for a blank part number or a failed
        /// rate read.
        /// </summary>
        private bool ValidateData()
        {
            // No defaults are set in this case, and Calculate returns false without an error
            // message.
            if (string.IsNullOrEmpty(PartNumber))
                // This is not an error if the first is blank
                return false;

            if (string.IsNullOrEmpty(AlternateKey))
                AlternateKey = "-";

            if (string.IsNullOrEmpty(Route))
                Route = "(UNDEFINED)";

            if (string.IsNullOrEmpty(Plant))
                Plant = "MAIN";

            // Only exactly 0 is replaced. A negative Quantity passes through unchanged.
            if (Quantity.Equals(0))
                Quantity = 1;                                   // Set to 1 to prevent divide by zero without negating results if they try to do this

            // Every later division by TotalQuantity depends on this floor of 1.
            if (TotalQuantity <= 0)
                TotalQuantity = 1;

            // A code of 0 means the caller did not supply one, so it is read from the stored
            // detail line. The value loaded here is the one used by the switch in Calculate.
            if (RecordCode == 0)
            {
                TablePartDetail tablePartDetail = new TablePartDetail();
                RecordCode = tablePartDetail.GetInteger(PartNumber, AlternateKey, Version, State, Route, Operation, DetailNumber, "RecordCode");
            }

            // The refresh runs on the first call by default. Afterwards it runs only when the
            // caller sets RefreshRates back to true.
            if (RefreshRates)
            {
                // Set the rates from part rates as these are now editable for flexibility, but we need a copy of the values for future rate replacement
                TablePartOperationRates tablePartOperationRates = new TablePartOperationRates();
                // Rates are read per plant, which is why Plant has to be defaulted above. On
                // failure RefreshRates stays true, so the next call tries again.
                if (!tablePartOperationRates.GetRates(PartNumber, AlternateKey, Version, State, Operation, Plant))
                    return false;
                SetupRate = tablePartOperationRates.SetupRate;
                LaborRate = tablePartOperationRates.LaborRate;
                BurdenRate = tablePartOperationRates.BurdenRate;

                // Get allowance
                TablePartOperation tablePartOperation = new TablePartOperation();
                tablePartOperation.GetData_PartCalculate(PartNumber, AlternateKey, Version, State, Route, Operation, Plant);
                AllowancePercent = tablePartOperation.Allowance;
                ToolChangeTime = tablePartOperation.ToolChangeTime;
                MaterialIndex = tablePartOperation.MaterialIndex;

                // Clearing the flag keeps rates the caller edits from being replaced by the stored
                // ones on later calls.
                RefreshRates = false;
            }

            // Resetting the per-second rates on every call means an edited hourly rate takes
            // effect here, and a rate of 0 or below leaves them at 0.
            LaborRateSecond = 0;
            BurdenRateSecond = 0;
            // For example, a LaborRate of 36 per hour gives 36 / 3600 = 0.01 per second.
            if (LaborRate > 0)
            {
                LaborRateSecond = LaborRate / 3600;
            }
            if (BurdenRate > 0)
            {
                BurdenRateSecond = BurdenRate / 3600;
            }

            return true;
        }

        /// <summary>
        /// Reads the process kind, run time per unit, setup time, stock size and tool change count
        /// stored for the cost model, then derives entries from them. Process 1 treats setupTime as
        /// a per-piece amount that goes into entries 48 and 49, and any other process fills the
        /// run-based entries.
        /// </summary>
        private bool CalculateCostModeler()
        {
            // Access the cost model record
            TablePartDetailCostModel tablePartDetailCost = new TablePartDetailCostModel();
            // If the totals cannot be read, false is returned before any entries are added.
            if (!tablePartDetailCost.GetDetailTotals(PartNumber, AlternateKey, Version, State, Route, Operation, DetailNumber, out int process, out double runTimePerUnit, out double setupTime, out double stockSize, out int toolChanges))
                return false;

            double runTime = 0;
            double laborSecond = 0;
            double setupTimeTotal = 0;
            double runTimeSTime = 0;
            // For example, with process 1, a setupTime of 5 and TotalQuantity 100, type 48 gets
            // 500 and type 49 gets 5. Types 13, 15 and 16 are then 0.
            if (process == 1)
            {
                setupTimeTotal = setupTime * TotalQuantity;
                runTimeSTime = setupTime;
                setupTime = 0;
            }
            else
            {
                // For example, a runTimePerUnit of 12, TotalQuantity 100 and LaborRate 36 give
                // type 13 = 1200, type 15 = 12 and type 16 = 0.12.
                runTime = runTimePerUnit * TotalQuantity;
                laborSecond = runTime / 3600 * LaborRate;
                setupTime = runTimePerUnit / 3600 * LaborRate;
            }

            // Stock size goes into types 1 to 4 only when it is positive. For example, 50 over 100
            // pieces at SetupRate 2 gives 50, 0.5, 100 and 1.
            if (stockSize > 0)
            {
                double stockSizeTotal = stockSize;
                double stockSizeSecond = stockSize / TotalQuantity;
                double stockSizeSetup = stockSize * SetupRate;
                double stockSizeSetupSecond = stockSizeSecond * SetupRate;
                myDetailArray.Add(new DetailArray(DetailNumber, 1, stockSizeTotal));
                myDetailArray.Add(new DetailArray(DetailNumber, 2, stockSizeSecond));
                myDetailArray.Add(new DetailArray(DetailNumber, 3, stockSizeSetup));
                myDetailArray.Add(new DetailArray(DetailNumber, 4, stockSizeSetupSecond));
            }

            myDetailArray.Add(new DetailArray(DetailNumber, 13, runTime));
            myDetailArray.Add(new DetailArray(DetailNumber, 14, runTimePerUnit));
            myDetailArray.Add(new DetailArray(DetailNumber, 15, laborSecond));
            myDetailArray.Add(new DetailArray(DetailNumber, 16, setupTime));
            // The tool change count is added only when it is not zero. Unlike the type 1 and type
            // 2 queries, it can be more than 1 and scales ToolChangeTime.
            if (toolChanges != 0)
            {
                myDetailArray.Add(new DetailArray(DetailNumber, 41, toolChanges));
            }
            if (!setupTimeTotal.Equals(0))
            {
                myDetailArray.Add(new DetailArray(DetailNumber, 48, setupTimeTotal));
                myDetailArray.Add(new DetailArray(DetailNumber, 49, runTimeSTime));
            }

            // Compute allowance
            double allowance = 0;
            double allowanceSecond = 0;
            // The allowance is based on runTimePerUnit even for process 1, where the run time
            // total is 0.
            if (!AllowancePercent.Equals(0))
            {
                double percentage = (AllowancePercent / 100);
                allowanceSecond = (runTimePerUnit * percentage);
                allowance = allowanceSecond * TotalQuantity;

                myDetailArray.Add(new DetailArray(DetailNumber, 21, allowance));
                myDetailArray.Add(new DetailArray(DetailNumber, 22, allowanceSecond));
                myDetailArray.Add(new DetailArray(DetailNumber, 23, allowance * LaborRateSecond));
                myDetailArray.Add(new DetailArray(DetailNumber, 24, allowanceSecond * LaborRateSecond));
            }

            // Compute tool change times
            double toolChangeTime = ToolChangeTime * toolChanges;
            double toolChangeTimeTotal = toolChangeTime * TotalQuantity;
            double toolChangeCostSecond = toolChangeTime * LaborRateSecond;
            double toolChangeCostTotal = toolChangeTimeTotal * LaborRateSecond;
            // The four tool change entries are skipped when the count is 0 or negative. The burden
            // below still uses the computed tool change times.
            if (toolChanges > 0)
            {
                myDetailArray.Add(new DetailArray(DetailNumber, 44, toolChangeTimeTotal));
                myDetailArray.Add(new DetailArray(DetailNumber, 45, toolChangeTime));
                myDetailArray.Add(new DetailArray(DetailNumber, 46, toolChangeCostTotal));
                myDetailArray.Add(new DetailArray(DetailNumber, 47, toolChangeCostSecond));
            }

            // Compute Burden Rate       
            double burdenRate = (runTime + allowance + toolChangeTimeTotal) * BurdenRateSecond;
            double burdenRateSecond = (runTimePerUnit + allowanceSecond + toolChangeTime) * BurdenRateSecond;
            myDetailArray.Add(new DetailArray(DetailNumber, 11, burdenRate));
            myDetailArray.Add(new DetailArray(DetailNumber, 12, burdenRateSecond));

            return true;
        }

        /// <summary>
        /// Reads each cost-model detail row for this line and appends a full set of entries per
        /// row. The time unit of each row is chosen by CALCULATION_TIME_TYPE and its treatment by
        /// PROCESS.
        /// </summary>
        private bool CalculateMiscellaneous()
        {
            // For each line in Part detail Cost Model Detail
            // Decide what to do and save the result to the information array
            tableCompanyPolicy.GetValueYesNo("TM_GLOBAL.TOOL_CHANGE_SPEED", "CALCULATE_PRODUCTION_SPEEDS");

            // The join matches header and detail on the full key including LOOP, so a line with
            // several loops returns rows for each of them.
            string sqlString = $"SELECT PART_DETAIL_COST_MODEL_DETAIL.PROCESS, PART_DETAIL_COST_MODEL_DETAIL.COST_MODEL_TIME, CALCULATION_TIME_TYPE, QUANTITY, APPLY_TOOL_CHANGES_TO_SETUPS FROM PART_DETAIL_COST_MODEL INNER JOIN PART_DETAIL_COST_MODEL_DETAIL ON PART_DETAIL_COST_MODEL.PART_NUMBER = PART_DETAIL_COST_MODEL_DETAIL.PART_NUMBER AND PART_DETAIL_COST_MODEL.ALT_KEY = PART_DETAIL_COST_MODEL_DETAIL.ALT_KEY AND PART_DETAIL_COST_MODEL.VERSION = PART_DETAIL_COST_MODEL_DETAIL.VERSION AND PART_DETAIL_COST_MODEL.STATE = PART_DETAIL_COST_MODEL_DETAIL.STATE AND PART_DETAIL_COST_MODEL.ROUTE = PART_DETAIL_COST_MODEL_DETAIL.ROUTE AND PART_DETAIL_COST_MODEL.OPERATION = PART_DETAIL_COST_MODEL_DETAIL.OPERATION AND PART_DETAIL_COST_MODEL.DETAIL_NUMBER = PART_DETAIL_COST_MODEL_DETAIL.DETAIL_NUMBER AND PART_DETAIL_COST_MODEL.LOOP = PART_DETAIL_COST_MODEL_DETAIL.LOOP WHERE PART_DETAIL_COST_MODEL_DETAIL.PART_NUMBER = @PART_NUMBER AND PART_DETAIL_COST_MODEL_DETAIL.ALT_KEY = @ALT_KEY AND PART_DETAIL_COST_MODEL_DETAIL.VERSION = {Version} AND PART_DETAIL_COST_MODEL_DETAIL.STATE = {State} AND PART_DETAIL_COST_MODEL_DETAIL.ROUTE = @ROUTE AND PART_DETAIL_COST_MODEL_DETAIL.OPERATION = {Operation} AND PART_DETAIL_COST_MODEL_DETAIL.DETAIL_NUMBER = {DetailNumber}";
            try
            {
                using (var connection = new SqlConnection(sqlConnectString))
                using (var command = new SqlCommand(sqlString, connection))
                {
                    command.Parameters.Add("@PART_NUMBER", SqlDbType.NVarChar, 50).Value = PartNumber;
                    command.Parameters.Add("@ALT_KEY", SqlDbType.NVarChar, 50).Value = AlternateKey;
                    command.Parameters.Add("@ROUTE", SqlDbType.NVarChar, 20).Value = Route;
                    connection.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // Every row appends its own entries 13 to 16, 44 to 47, 11 and 12, so a
                        // line with two rows stores each of those type codes twice.
                        while (reader.Read())
                        {
                            short process = Convert.ToInt16(reader["Process"]);
                            double costModelTime = Convert.ToDouble(reader["Cost_Model_Time"]);
                            short calculationTimeType = Convert.ToInt16(reader["Calculation_Time_Type"]);
                            double quantity = Convert.ToDouble(reader["Quantity"]);
                            bool toolChange = Convert.ToBoolean(reader["Apply_Tool_Changes_To_Setups"]);
                            double timePerPiece;
                            // Type 1 multiplies the time by 60, type 0 by 3600, and any other type
                            // by 1. This turns the stored time into seconds.
                            switch (calculationTimeType)
                            {
                                case 1:
                                    timePerPiece = 60;
                                    break;
                                case 0:
                                    timePerPiece = 3600;
                                    break;
                                default:
                                    timePerPiece = 1;
                                    break;
                            }

                            double stockSizeTotal = 0;
                            double stockSizeSecond = 0;
                            double runTimeTotal = 0;
                            double runTimeSecond = 0;
                            double toolChangeTimeTotal = 0;
                            double toolChangeTimeSecond = 0;
                            // For process 0 with a time of 0.5, type 1, quantity 2, LaborRate 36
                            // and TotalQuantity 100: the run time is 60 seconds per piece and 6000
                            // in total, and the cost is 0.6 per piece and 60 in total.
                            if (process == 0)
                            {
                                // Direct cost
                                runTimeSecond = costModelTime * quantity * timePerPiece;
                                stockSizeSecond = runTimeSecond / 3600 * LaborRate;
                                runTimeTotal = runTimeSecond * TotalQuantity;
                                stockSizeTotal = stockSizeSecond * TotalQuantity;
                            }
                            else if (process == 1)
                            {
                                // Cost times total quantity
                                toolChangeTimeSecond = costModelTime * quantity;
                                // Process 1 treats the time as a per-piece amount. For example, 3
                                // × quantity 2 gives 6 per piece and 600 over 100 pieces.
                                toolChangeTimeTotal = toolChangeTimeSecond * TotalQuantity;
                            }
                            else if (process == 2)
                            {
                                // Cost divided by total quantity
                                toolChangeTimeTotal = costModelTime * quantity;
                                // Process 2 treats the time as a lot amount spread over the
                                // quantity. For example, 6 over 100 pieces gives 0.06 per piece.
                                // Any other process value leaves all the times at 0.
                                toolChangeTimeSecond = toolChangeTimeTotal / TotalQuantity;
                            }

                            // The count is only ever 0 or 1 per row, taken from the row's own
                            // flag.
                            int tooChanges = 0;
                            if (toolChange)
                            {
                                tooChanges = 1;
                            }

                            myDetailArray.Add(new DetailArray(DetailNumber, 13, runTimeTotal));
                            myDetailArray.Add(new DetailArray(DetailNumber, 14, runTimeSecond));
                            myDetailArray.Add(new DetailArray(DetailNumber, 15, stockSizeTotal));
                            myDetailArray.Add(new DetailArray(DetailNumber, 16, stockSizeSecond));
                            if (tooChanges != 0)
                            {
                                myDetailArray.Add(new DetailArray(DetailNumber, 41, tooChanges));
                            }
                            // The process 1 and 2 amounts go into types 48 and 49 only when the
                            // total is not zero, so process 0 rows never add them.
                            if (!toolChangeTimeTotal.Equals(0))
                            {
                                myDetailArray.Add(new DetailArray(DetailNumber, 48, toolChangeTimeTotal));
                                myDetailArray.Add(new DetailArray(DetailNumber, 49, toolChangeTimeSecond));
                            }

                            // Compute allowance
                            double allowance = 0;
                            double allowanceSecond = 0;
                            // The allowance is based only on the process 0 run time, so for
                            // process 1 and 2 rows it is 0 even when the percent is set.
                            if (!AllowancePercent.Equals(0))
                            {
                                double percentage = (AllowancePercent / 100);
                                allowanceSecond = (runTimeSecond * percentage);
                                allowance = allowanceSecond * TotalQuantity;

                                myDetailArray.Add(new DetailArray(DetailNumber, 21, allowance));
                                myDetailArray.Add(new DetailArray(DetailNumber, 22, allowanceSecond));
                                myDetailArray.Add(new DetailArray(DetailNumber, 23, allowance * LaborRateSecond));
                                myDetailArray.Add(new DetailArray(DetailNumber, 24, allowanceSecond * LaborRateSecond));
                            }

                            // Compute tool change times
                            double toolChangeTime = ToolChangeTime * tooChanges;
                            double toolChangeTimeCostTotal = toolChangeTime * TotalQuantity;
                            double toolChangeCostSecond = toolChangeTime * LaborRateSecond;
                            double toolChangeCostTotal = toolChangeTimeCostTotal * LaborRateSecond;
                            myDetailArray.Add(new DetailArray(DetailNumber, 44, toolChangeTimeCostTotal));
                            myDetailArray.Add(new DetailArray(DetailNumber, 45, toolChangeTime));
                            myDetailArray.Add(new DetailArray(DetailNumber, 46, toolChangeCostTotal));
                            myDetailArray.Add(new DetailArray(DetailNumber, 47, toolChangeCostSecond));

                            // Compute Burden Rate       
                            double burdenRate = (runTimeTotal + allowance + toolChangeTimeCostTotal) * BurdenRateSecond;
                            double burdenRateSecond = (runTimeSecond + allowanceSecond + toolChangeTime) * BurdenRateSecond;
                            myDetailArray.Add(new DetailArray(DetailNumber, 11, burdenRate));
                            myDetailArray.Add(new DetailArray(DetailNumber, 12, burdenRateSecond));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage("Failed to Compute Time Totals", "ObmeVex", e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Calls the CMP_CALC_032 stored procedure with the key, quantities, labor rate, production
        /// speed policy and material index, and reads two time-per-piece results from its output
        /// parameters. It then adds time, allowance and burden entries but no tool change entries.
        /// </summary>
        private bool CalculateStandard()
        {
            // Run the standard calculation for this step
            // The policy flag is passed to the stored procedure as a numeric parameter.
            bool calculateProductionSpeeds = tableCompanyPolicy.GetValueYesNo("TM_GLOBAL.TOOL_CHANGE_SPEED", "CALCULATE_PRODUCTION_SPEEDS");

            try
            {
                // The procedure is run with ExecuteNonQuery. The results come back only through
                // @RESULTB and @RESULTA, which are readable once the call returns.
                using (var connection = new SqlConnection(sqlConnectString))
                using (var command = new SqlCommand("CMP_CALC_032", connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.Add("@PART_NUMBER", SqlDbType.NVarChar, 50).Value = PartNumber;
                    command.Parameters.Add("@ALT_KEY", SqlDbType.NVarChar, 50).Value = AlternateKey;
                    command.Parameters.Add("@VERSION", SqlDbType.Int).Value = Version;
                    command.Parameters.Add("@STATE", SqlDbType.SmallInt).Value = State;
                    command.Parameters.Add("@ROUTE", SqlDbType.NVarChar, 20).Value = Route;
                    command.Parameters.Add("@OPERATION", SqlDbType.Int).Value = Operation;
                    command.Parameters.Add("@DETAIL_NUMBER", SqlDbType.SmallInt).Value = DetailNumber;
                    command.Parameters.Add("@PLANT", SqlDbType.NVarChar, 50).Value = Plant;
                    // @RUN_QTY, @SET_UP and @TRAVERSE_RUN are all given RunQuantity.
                    command.Parameters.Add("@RUN_QTY", SqlDbType.Float).Value = RunQuantity;
                    command.Parameters.Add("@SET_UP", SqlDbType.Float).Value = RunQuantity;
                    command.Parameters.Add("@TRAVERSE_RUN", SqlDbType.Float).Value = RunQuantity;
                    command.Parameters.Add("@LABOR_RATE", SqlDbType.Float).Value = LaborRate;
                    command.Parameters.Add("@PAR_CALC_SPEED", SqlDbType.Float).Value = calculateProductionSpeeds;
                    command.Parameters.Add("@MATERIAL_INDEX", SqlDbType.Float).Value = MaterialIndex;
                    command.Parameters.Add("@RESULTB", SqlDbType.Float).Direction = ParameterDirection.Output;
                    command.Parameters.Add("@RESULTA", SqlDbType.Float).Direction = ParameterDirection.Output;

                    connection.Open();
                    // ReSharper disable once UnusedVariable
                    int rowsAffected = command.ExecuteNonQuery();

                    // RESULTB becomes the per-piece time stored as type 18 and drives the
                    // allowance and burden. RESULTA becomes type 20. A DBNull in either output
                    // makes Convert throw, which the catch turns into false.
                    double timePerPieceS = Convert.ToDouble(command.Parameters["@RESULTB"].Value);
                    double timePerPieceSecond = Convert.ToDouble(command.Parameters["@RESULTA"].Value);
                    // For example, RESULTB 4 and RESULTA 2 with TotalQuantity 100 give type 17 =
                    // 400 and type 19 = 200.
                    double timePerPieceTotal = timePerPieceS * TotalQuantity;
                    double timePerPieceTotalSecond = timePerPieceSecond * TotalQuantity;
                    myDetailArray.Add(new DetailArray(DetailNumber, 17, timePerPieceTotal));
                    myDetailArray.Add(new DetailArray(DetailNumber, 18, timePerPieceS));
                    myDetailArray.Add(new DetailArray(DetailNumber, 19, timePerPieceTotalSecond));
                    myDetailArray.Add(new DetailArray(DetailNumber, 20, timePerPieceSecond));

                    // Compute allowance
                    double allowance = 0;
                    double allowanceSecond = 0;
                    // For example, at 10 percent with RESULTB 4, the allowance is 0.4 per piece
                    // and 40 in total.
                    if (!AllowancePercent.Equals(0))
                    {
                        double percentage = (AllowancePercent / 100);
                        allowanceSecond = (timePerPieceS * percentage);
                        allowance = allowanceSecond * TotalQuantity;
                        myDetailArray.Add(new DetailArray(DetailNumber, 21, allowance));
                        myDetailArray.Add(new DetailArray(DetailNumber, 22, allowanceSecond));
                        myDetailArray.Add(new DetailArray(DetailNumber, 23, allowance * LaborRateSecond));
                        myDetailArray.Add(new DetailArray(DetailNumber, 24, allowanceSecond * LaborRateSecond));
                    }

                    // Compute Burden Rate       
                    double burdenRate = (timePerPieceTotal + allowance) * BurdenRateSecond;
                    double burdenRateSecond = (timePerPieceS + allowanceSecond) * BurdenRateSecond;
                    myDetailArray.Add(new DetailArray(DetailNumber, 11, burdenRate));
                    myDetailArray.Add(new DetailArray(DetailNumber, 12, burdenRateSecond));
                }
            }
            catch (Exception e)
            {
                ErrorCatch.ShowErrorMessage("Failed to Compute Time Totals", "ObmeVex", e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the key of this detail into a fresh total table, adds one row per entry in list
        /// order, and saves them in a single bulk call.
        /// </summary>
        private bool StoreArray()
        {
            // Save the array
            TablePartTotalOperationDetail tablePartTotalOperationDetail = new TablePartTotalOperationDetail();
            // The total table is cleared before the key is set, so only this call's entries are
            // saved.
            tablePartTotalOperationDetail.ClearArray();
            tablePartTotalOperationDetail.PartNumber = PartNumber;
            tablePartTotalOperationDetail.AlternateKey = AlternateKey;
            tablePartTotalOperationDetail.Version = Version;
            tablePartTotalOperationDetail.State = State;
            tablePartTotalOperationDetail.Plant = Plant;
            tablePartTotalOperationDetail.RunQuantity = RunQuantity;
            tablePartTotalOperationDetail.Operation = Operation;
            tablePartTotalOperationDetail.DetailNumber = DetailNumber;

            // Every row is written with the class DetailNumber, Plant, RunQuantity and Operation.
            // Only Type and Value come from the entry.
            foreach (var item in myDetailArray)
            {
                // Add to PTEMP list
                int information = item.Type;
                double infoData = item.Value;
                tablePartTotalOperationDetail.AddArray(Plant, RunQuantity, Operation, DetailNumber, information, infoData);
            }

            // Save changes to file
            if (!tablePartTotalOperationDetail.StoreListBulk())
                return false;
            // Reached only after the bulk save has succeeded.
            return true;
        }

        /// <summary>
        /// With no argument, or 0, the whole list is cleared. Any other value removes only the
        /// entries with that detail number. Calculate always calls it with no argument.
        /// </summary>
        private void DetailArrayRemove(int setDetailNumber = 0)
        {
            // Removes all these components
            if (setDetailNumber == 0)
            {
                myDetailArray.Clear();
                return;
            }

            // Else work backwards and remove only those specified
            for (int x = myDetailArray.Count - 1; x >= 0; x--)
            {
                // The loop walks from the end of the list so that each RemoveAt shifts only
                // entries already checked. For example, removing index 3 of 5 leaves indexes 0 to
                // 2 still to be visited.
                if (myDetailArray[x].DetailNumber == setDetailNumber)
                {
                    myDetailArray.RemoveAt(x);
                }
            }
        }
    }
}
