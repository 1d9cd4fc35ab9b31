/*
 * Holds one row of PartTotalOperDetail, the stored setup and run time and cost of a single detail
 * line for a plant and run quantity. StoreData builds the SQL as formatted text: it counts rows
 * that match nine key columns, then inserts a new row or updates the matching one and hands the
 * command to Table. Update fills every field from its arguments, reads the setup and run values
 * through TablePartTotalOperationDetail, choosing which run fields by the detail's record code,
 * and then calls StoreData.
 */
using System;
using System.Globalization;

namespace JalviNor
{
    public class TablePartDetailTotal
    {
        #region Constructors/Destructors

        /// <summary>
        /// Same defaults as TablePartDetailStandard: alternate key and route hold the literal text
        /// "NULL", version 0 and state 1.
        /// </summary>
        public TablePartDetailTotal()
        {
            AlternateKey = "NULL";
            Version = 0;
            State = 1;
            Route = "NULL";        
        }

        #endregion

        #region Public Properties

        public string	PartNumber			    { get; set; }
        public string	AlternateKey		    { get; set; }
        /// <summary>
        /// Declared long, while TablePartDetailStandard and Update supply an int version.
        /// </summary>
        public long     Version                 { get; set; }
        public int      State                   { get; set; }
        public string	Route                   { get; set; }
        public int      Operation               { get; set; }
        public int      DetailNumber            { get; set; }

        public string	Plant			        { get; set; }
        public double	RunQuantity		        { get; set; }
        public double   TimeSetup               { get; set; }
        public double   TimeRun                 { get; set; }
        public double   CostSetup               { get; set; }
        public double   CostRun                 { get; set; }
        public string   DetailPlant             { get; set; }

        #endregion

        #region Public/Internal Methods

        /// <summary>
        /// Returns false only when Table.StoreData reports failure. There is no catch here, so
        /// whatever GetSqlCount or Table.StoreData do on a database error decides the outcome.
        /// </summary>
        public bool StoreData()
        {
            #region Variables 
            // The string fields are passed through StringFunctions.ConvertToDoubleQuotes and then
            // spliced into the SQL text exactly as returned; numeric fields go in unquoted.
            string partNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            string alternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
            string route = StringFunctions.ConvertToDoubleQuotes(Route);
            string plant = StringFunctions.ConvertToDoubleQuotes(Plant);
            string detailPlant = StringFunctions.ConvertToDoubleQuotes(DetailPlant);
            
            #endregion

            #region Store

            var sqlTable = new Table();

            #region Remove Duplicates
            var notDuplicate = true;
            // InvariantCulture makes doubles format with a period on any machine; a RunQuantity of
            // 2.5 is written 2.5, not 2,5. RunQuantity is matched by exact equality with that
            // text.
            var sqlSelect = String.Format(CultureInfo.InvariantCulture,
                @"SELECT [PartNumber] 
                  FROM [PartTotalOperDetail] 
                  WHERE [PartNumber]    = {0} AND
                        [AlternateKey]  = {1} AND 
	                    [Version]       =  {2}  AND 
	                    [State]         =  {3}  AND 
	                    [Route]         = {4} AND 
	                    [Operation]     =  {5}  AND 
	                    [DetailNumber]  =  {6}  AND 
                        [Plant]         = {7} AND
                        [RunQuantity]   =  {8}", partNumber, alternateKey, Version, State, route, Operation, DetailNumber, plant, RunQuantity);
            var count = sqlTable.GetSqlCount("PartTotalOperDetail", sqlSelect);
            // Any matching row, even more than one, switches the command to an UPDATE; none gives
            // an INSERT.
            if (count > 0) notDuplicate = false;
            #endregion

            // The column list follows placeholders {0} to {13} in order, the same order as the
            // argument list formatted in below.
            var sqlInsert = @"INSERT INTO [PartTotalOperDetail]
                                (
                                    [PartNumber],[AlternateKey],[Version],[State],[Route],
                                    [Operation],[DetailNumber],[Plant],[RunQuantity],
                                    [TimeSetup],[TimeRun],[CostSetup],[CostRun],[DetailPlant]
                                )
                                VALUES
                                (
                                        {0}, {1}, {2}, {3}, {4}, 
                                        {5}, {6}, {7}, {8}, 
                                        {9}, {10}, {11}, {12}, {13}
                                )";
            if (!notDuplicate)
            {
                // The WHERE clause repeats the nine columns of the duplicate check, so the update
                // touches exactly the rows that were counted; {0} to {8} feed both SET and WHERE.
                sqlInsert = @"UPDATE [PartTotalOperDetail]
                                SET [PartNumber]    = {0},
                                    [AlternateKey]  = {1},
                                    [Version]       =  {2},
                                    [State]         =  {3},
                                    [Route]         = {4},
                                    [Operation]     =  {5},
                                    [DetailNumber]  =  {6},
                                    [Plant]         = {7},
                                    [RunQuantity]   =  {8},
                                    [TimeSetup]     =  {9},
                                    [TimeRun]       =  {10},
                                    [CostSetup]     =  {11},
                                    [CostRun]       =  {12},
                                    [DetailPlant]   = {13} 
                                WHERE [PartNumber]    = {0} AND
	                                  [AlternateKey]  = {1} AND
	                                  [Version]       =  {2}  AND
	                                  [State]         =  {3}  AND 
	                                  [Route]         = {4} AND 
	                                  [Operation]     =  {5}  AND 
	                                  [DetailNumber]  =  {6}  AND 
                                      [Plant]         = {7} AND 
	                                  [RunQuantity]   =  {8}";
            }
            // One fourteen-value argument list fills either template, so the placeholder numbering
            // in the INSERT and UPDATE text must stay aligned with it.
            var sqlDataCommand = String.Format(CultureInfo.InvariantCulture, sqlInsert,
                                                partNumber, alternateKey, Version, State,
                                                route, Operation, DetailNumber, plant, RunQuantity,
                                                TimeSetup, TimeRun, CostSetup, CostRun, detailPlant);
            // The empty second argument is passed as-is; the command is complete SQL text by this
            // point.
            var successful = sqlTable.StoreData("PartTotalOperDetail", string.Empty, sqlDataCommand);

            if (!successful) return false;      
            #endregion
         
            return true;
        }

        /// <summary>
        /// Starts from a clean record: the time and cost fields are zeroed and DetailPlant is
        /// emptied before the stored values are read, so any value not set below stays 0 or empty.
        /// </summary>
        public bool Update(string setPartNumber, string setAlternateKey, int setPartVersion, int setPartState,
                                string setRoute, int setOperation, int setDetailNumber, string setPlant, double setRunQuantity)
        {
            PartNumber = setPartNumber;
            AlternateKey = setAlternateKey;
            Version = setPartVersion;
            State = setPartState;
            Route = setRoute;
            Operation = setOperation;
            DetailNumber = setDetailNumber;
            Plant = setPlant;
            RunQuantity = setRunQuantity;
            TimeSetup = 0;
            TimeRun = 0;
            CostSetup = 0;
            CostRun = 0;
            DetailPlant = "";

            var tablePartDetail = new TablePartDetail();
            // The detail's record code decides which run fields are read; 410 is the code
            // TablePartDetailStandard gives to standard lines.
            var recordCode = tablePartDetail.GetInteger(setPartNumber,setAlternateKey,setPartVersion,setPartState,
                                                        setRoute, setOperation, setDetailNumber, "RecordCode");

            var tableTotalOperation = new TablePartTotalOperationDetail();
            // The last argument selects which stored value is returned: 1 for setup time and 3 for
            // setup cost here, then 18 and 20 or 6 and 8 for run time and cost. The route is not
            // among the arguments.
            TimeSetup = tableTotalOperation.GetDouble(setPartNumber,setAlternateKey,setPartVersion,setPartState,
                                                        setOperation, setDetailNumber, setPlant,setRunQuantity,1);
            CostSetup = tableTotalOperation.GetDouble(setPartNumber, setAlternateKey, setPartVersion, setPartState,
                                                        setOperation, setDetailNumber, setPlant, setRunQuantity, 3);
            // Record code 410 reads run time and cost with selectors 18 and 20; every other code
            // reads them with 6 and 8.
            if (recordCode == 410)
            {
                TimeRun = tableTotalOperation.GetDouble(setPartNumber,setAlternateKey,setPartVersion,setPartState,
                                                        setOperation,setDetailNumber,setPlant,setRunQuantity,18);
                CostRun = tableTotalOperation.GetDouble(setPartNumber, setAlternateKey, setPartVersion, setPartState,
                                                        setOperation, setDetailNumber, setPlant, setRunQuantity, 20);
            }
            else
            {
                TimeRun = tableTotalOperation.GetDouble(setPartNumber, setAlternateKey, setPartVersion, setPartState,
                                                        setOperation, setDetailNumber, setPlant, setRunQuantity, 6);
                CostRun = tableTotalOperation.GetDouble(setPartNumber, setAlternateKey, setPartVersion, setPartState,
                                                        setOperation, setDetailNumber, setPlant, setRunQuantity, 8);
            }
            // Saves through StoreData, which updates the row when one already matches the nine key
            // values and inserts a new one otherwise.
            var storePartOperation = StoreData();
            if (!storePartOperation) return false;

            return true;
        }
                
        #endregion
    }
}
