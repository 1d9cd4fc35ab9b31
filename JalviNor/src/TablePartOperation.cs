/*
 * Reads, writes, copies, moves, renumbers and deletes rows of the dbo.PartOperation table, each
 * row keyed by part number, alternate key, version, state, route and operation number. An instance
 * holds one row's columns in its properties: GetData fills them, and StoreData writes them back,
 * inserting when the key is absent and updating when it exists. After the write, StoreData
 * refreshes the work center and speed/feed, auto-attaches part details and rewrites the price and
 * user flags. Each method opens its own connection or goes through the Table helper; no connection
 * or transaction is shared between calls. Copy, Delete and Move run the part recalculation
 * afterwards unless told to skip it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using JalviNor.PartCalculate;
using JalviNor.Tables;

namespace JalviNor
{
    /// <summary>
    /// One instance carries the columns of a single PartOperation row plus a list of the operations
    /// of one part. Most methods take their key as arguments, but StoreData, UpdateOperation,
    /// ChangeWorkCenter and AddAutoAttach read the key from this instance's properties, so those
    /// properties must be set first.
    /// </summary>
    public class TablePartOperation
    {
        #region Constructor

        /// <summary>
        /// Sets defaults for a new operation: alternate key "---", state 1, route "Standard", and
        /// both UpdatePriceFlag and UserAdded true. A caller that stores without setting these gets
        /// these values written.
        /// </summary>
        public TablePartOperation()
        {
            // The connection string is built once from the MillTime data set and reused by every
            // method here that opens its own SqlConnection.
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(DataSetNames.MillTime);

            // AlternateKey, State and Route are key columns, so these defaults decide which row
            // StoreData targets when the caller does not set them.
            AlternateKey = "---";
            State = 1;             Route = "Standard";
            UpdatePriceFlag = true;
            UserAdded = true;

            DateChanged = null;
        }

        #endregion

        #region Instance Variables

        /// <summary>
        /// Shared by all direct ADO.NET calls here; the Table helper calls name the data set
        /// themselves instead.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        /// <summary>
        /// Filled by FillPartOperationArray and read by GetNextOperationNumber; it is cleared on
        /// each fill, so it only ever holds one part/alternate key/version/state at a time.
        /// </summary>
        private readonly List<PartOperationArray> partOperationArray = new List<PartOperationArray>();

        #region StoreData
        /// <summary>
        /// PartNumber through Operation form the row key used in every WHERE clause that StoreData
        /// builds.
        /// </summary>
        public string PartNumber  { get; set; }
        public string AlternateKey  { get; set; }
        public int Version  { get; set; }
        public int State  { get; set; }
        public string Route  { get; set; }
        public int Operation  { get; set; }

        public string WorkCenterNumber  { get; set; }
        public string WorkCenterName  { get; set; }
        public string Description  { get; set; }
        public string Family  { get; set; }
        public string DeptCode  { get; set; }
        public string Category  { get; set; }

        public int OperationType  { get; set; }
        public string OperationDescription  { get; set; }
        public int AccumulateTime  { get; set; }
        public int Units  { get; set; }

        public double SetupBase  { get; set; }
        public double SetupTool  { get; set; }
        public double Efficiency  { get; set; }
        public double Allowance  { get; set; }

        public double HorsepowerMax  { get; set; }
        public double RPMMin  { get; set; }
        public double RPMMax  { get; set; }
        public double FeedMax  { get; set; }
        public double Strokes  { get; set; }

        public double PunchTime  { get; set; }
        public double PunchCapacity  { get; set; }
        public double RapidTraverse  { get; set; }
        public double InjectionRate  { get; set; }

        public double ToolChangeTime  { get; set; }
        public double LoadUnloadTime  { get; set; }
        public double Chip2ChipTime  { get; set; }

        public int NumberSpindles  { get; set; }
        public int NumberTools  { get; set; }
        public int NumberAxis  { get; set; }

        public string Manufacturer  { get; set; }
        public string MfgModelNumber  { get; set; }

        public double MaxToolLength  { get; set; }
        public double MaxToolDiameter  { get; set; }
        public double MaxWorkPieceWeight  { get; set; }

        public double MaxTableLength  { get; set; }
        public double MaxTableWidth  { get; set; }

        public int Source  { get; set; }
        public double AverageHoursPerDay  { get; set; }
        public double NumberOperators  { get; set; }

        public string Note  { get; set; }

        /// <summary>
        /// Nullable so a row with no stored change date can be told apart from a real date; GetData
        /// only assigns it when the column is not empty.
        /// </summary>
        public DateTime? DateChanged  { get; set; }

        public bool LockFlag  { get; set; }

        public bool OverrideDatabase  { get; set; }
        public double ScrapRate  { get; set; }
        public int MaterialIndex  { get; set; }
        public string SpeedFeed  { get; set; }
        public bool UpdatePriceFlag  { get; set; }
        public bool UserAdded  { get; set; }

        public string Plant  { get; set; }

        #endregion


        #endregion

        #region Properties

        /// <summary>
        /// Returns the same list instance this class fills, so a caller holding it sees the
        /// contents change on the next FillPartOperationArray.
        /// </summary>
        public List<PartOperationArray> MyPartOperationArray
        {
            get
            {
                return this.partOperationArray;
            }
        }

        #endregion

        #region Methods (GetData)

        /// <summary>
        /// Loads every non-key column of the row matching the six key values into this instance.
        /// The key properties themselves are not assigned from the arguments or the row. If no row
        /// matches, all properties keep their previous values.
        /// </summary>
        public void GetData(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                        , int setOperationNumber)
        {
            // String key values pass through StringFunctions.ConvertToDoubleQuotes before being
            // placed in the SQL text; numeric keys are formatted in directly.
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

            // DateChanged is cast to date in SQL, so the time part is dropped and only the day
            // comes back.
            string queryString = string.Format(@"
select PartNumber, AlternateKey, Version, State, Route, Operation
, WorkCenterNumber, WorkCenterName, Description, Family, DeptCode, Category
, OperationType, OperationDescription, AccumulateTime, Units
, SetupBase, SetupTool, Efficiency, Allowance
, HorsepowerMax, RPMMin, RPMMax, FeedMax, Strokes
, PunchTime, PunchCapacity, RapidTraverse, InjectionRate
, ToolChangeTime, LoadUnloadTime, Chip2ChipTime
, NumberSpindles, NumberTools, NumberAxis
, Manufacturer, MfgModelNumber
, MaxToolLength, MaxToolDiameter, MaxWorkPieceWeight
, MaxTableLength, MaxTableWidth
, Source, AverageHoursPerDay, NumberOperators
, Note, LockFlag, OverrideDatabase, ScrapRate, MaterialIndex, SpeedFeed
, UpdatePriceFlag, UserAdded, cast(DateChanged as date) as DateChanged
from dbo.PartOperation
where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4} and Operation = {5}
"
                , partNumberS, alternateKeyS, setVersion, setState, routeS, setOperationNumber);
            // Any failure, whether in connection, query or conversion, is rethrown as
            // ApplicationException carrying only the original message, so the inner stack and
            // exception type are not kept.
            try
            {
                using (SqlConnection cnn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(queryString, cnn))
                    {
                        cnn.Open();
                        using (SqlDataReader rSql = cmd.ExecuteReader())
                        {
                            // The key should match at most one row; if several match, each later
                            // row overwrites the earlier values, so the last row read wins.
                            while (rSql.Read())
                            {
                                this.WorkCenterNumber = Convert.ToString(rSql["WorkCenterNumber"]);
                                this.WorkCenterName = Convert.ToString(rSql["WorkCenterName"]);
                                this.Description = Convert.ToString(rSql["Description"]);
                                this.Family = Convert.ToString(rSql["Family"]);
                                this.DeptCode = Convert.ToString(rSql["DeptCode"]);
                                this.Category = Convert.ToString(rSql["Category"]);
                                // Integer columns are converted with Convert.ToInt16, so a stored
                                // value outside -32768..32767 throws an OverflowException, which
                                // surfaces as the ApplicationException below. A DBNull in any
                                // numeric or boolean column also throws here.
                                this.OperationType = Convert.ToInt16(rSql["OperationType"]);
                                this.OperationDescription = Convert.ToString(rSql["OperationDescription"]);
                                this.AccumulateTime = Convert.ToInt16(rSql["AccumulateTime"]);
                                this.Units = Convert.ToInt16(rSql["Units"]);
                                this.SetupBase = Convert.ToDouble(rSql["SetupBase"]);
                                this.SetupTool = Convert.ToDouble(rSql["SetupTool"]);
                                this.Efficiency = Convert.ToDouble(rSql["Efficiency"]);
                                this.Allowance = Convert.ToDouble(rSql["Allowance"]);
                                this.HorsepowerMax = Convert.ToDouble(rSql["HorsepowerMax"]);
                                this.RPMMin = Convert.ToDouble(rSql["RPMMin"]);
                                this.RPMMax = Convert.ToDouble(rSql["RPMMax"]);
                                this.FeedMax = Convert.ToDouble(rSql["FeedMax"]);
                                this.Strokes = Convert.ToDouble(rSql["Strokes"]);
                                this.PunchTime = Convert.ToDouble(rSql["PunchTime"]);
                                this.PunchCapacity = Convert.ToDouble(rSql["PunchCapacity"]);
                                this.RapidTraverse = Convert.ToDouble(rSql["RapidTraverse"]);
                                this.InjectionRate = Convert.ToDouble(rSql["InjectionRate"]);
                                this.ToolChangeTime = Convert.ToDouble(rSql["ToolChangeTime"]);
                                this.LoadUnloadTime = Convert.ToDouble(rSql["LoadUnloadTime"]);
                                this.Chip2ChipTime = Convert.ToDouble(rSql["Chip2ChipTime"]);
                                this.NumberSpindles = Convert.ToInt16(rSql["NumberSpindles"]);
                                this.NumberTools = Convert.ToInt16(rSql["NumberTools"]);
                                this.NumberAxis = Convert.ToInt16(rSql["NumberAxis"]);
                                this.Manufacturer = Convert.ToString(rSql["Manufacturer"]);
                                this.MfgModelNumber = Convert.ToString(rSql["MfgModelNumber"]);
                                this.MaxToolLength = Convert.ToDouble(rSql["MaxToolLength"]);
                                this.MaxToolDiameter = Convert.ToDouble(rSql["MaxToolDiameter"]);
                                this.MaxWorkPieceWeight = Convert.ToDouble(rSql["MaxWorkPieceWeight"]);
                                this.MaxTableLength = Convert.ToDouble(rSql["MaxTableLength"]);
                                this.MaxTableWidth = Convert.ToDouble(rSql["MaxTableWidth"]);
                                this.Source = Convert.ToInt16(rSql["Source"]);
                                this.AverageHoursPerDay = Convert.ToDouble(rSql["AverageHoursPerDay"]);
                                this.NumberOperators = Convert.ToDouble(rSql["NumberOperators"]);
                                this.Note = Convert.ToString(rSql["Note"]);
                                this.LockFlag = Convert.ToBoolean(rSql["LockFlag"]); 
                                this.OverrideDatabase = Convert.ToBoolean(rSql["OverrideDatabase"]);
                                this.ScrapRate = Convert.ToDouble(rSql["ScrapRate"]);
                                this.MaterialIndex = Convert.ToInt16(rSql["MaterialIndex"]);
                                this.SpeedFeed = Convert.ToString(rSql["SpeedFeed"]);
                                this.UpdatePriceFlag = Convert.ToBoolean(rSql["UpdatePriceFlag"]);
                                this.UserAdded = Convert.ToBoolean(rSql["UserAdded"]);

                                // A DBNull column turns into an empty string through ToString, so
                                // DateChanged is left unchanged rather than cleared when the
                                // database holds no date.
                                if (!String.IsNullOrEmpty(rSql["DateChanged"].ToString()))
                                {
                                    this.DateChanged = Convert.ToDateTime(rSql["DateChanged"]);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionObj)
            {
                // Wraps with message only; callers catching this see ApplicationException whatever
                // the source error was.
                throw new System.ApplicationException(exceptionObj.Message);
            }
        }

        /// <summary>
        /// Loads only the values part calculation needs: setup base, setup tool, operators,
        /// allowance, tool change time and material index. When the operation row exists, rates for
        /// the given plant from TablePartOperationRates replace the first four values unless that
        /// rates object reports OverrideDefault.
        /// </summary>
        public void GetData_PartCalculate(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                                          , int setOperationNumber, string setPlant)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

            string queryString = string.Format(@"
select SetupBase, SetupTool, NumberOperators, Allowance, ToolChangeTime, MaterialIndex
from dbo.PartOperation
where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4} and Operation = {5}
"
                , partNumberS, alternateKeyS, setVersion, setState, routeS, setOperationNumber);

            // Counts matched rows so the rates lookup is skipped entirely when the operation does
            // not exist; in that case every property keeps its prior value.
            int countRecords = 0;
            try
            {
                using (SqlConnection cnn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(queryString, cnn))
                    {
                        cnn.Open();
                        using (SqlDataReader rSql = cmd.ExecuteReader())
                        {
                            while (rSql.Read())
                            {
                                countRecords++;
                                this.SetupBase = Convert.ToDouble(rSql["SetupBase"]);
                                this.SetupTool = Convert.ToDouble(rSql["SetupTool"]);
                                this.NumberOperators = Convert.ToDouble(rSql["NumberOperators"]);
                                this.Allowance = Convert.ToDouble(rSql["Allowance"]);
                                this.ToolChangeTime = Convert.ToDouble(rSql["ToolChangeTime"]);
                                this.MaterialIndex = Convert.ToInt16(rSql["MaterialIndex"]);
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionObj)
            {
                throw new System.ApplicationException(exceptionObj.Message);
            }

            // Example: if the row has SetupBase 1.5 and the plant rates have SetupBase 2.0 with
            // OverrideDefault false, SetupBase ends as 2.0. With OverrideDefault true, it stays
            // 1.5.
            if (countRecords > 0)
            {
                TablePartOperationRates tablePartOperationRates = new TablePartOperationRates();
                // Route is not passed to the rates lookup. The returned success flag is not
                // checked, so only OverrideDefault decides whether the rate values are copied.
                bool flag = tablePartOperationRates.GetRates(setPartNumber, setAlternateKey, setVersion, setState, setOperationNumber, setPlant);
                // ToolChangeTime and MaterialIndex are never replaced by rates; they always keep
                // the values read from PartOperation.
                if (!tablePartOperationRates.OverrideDefault)
                {
                    this.SetupBase = tablePartOperationRates.SetupBase;
                    this.SetupTool = tablePartOperationRates.SetupTool;
                    this.NumberOperators = tablePartOperationRates.NumberOperators;
                    this.Allowance = tablePartOperationRates.Allowance;
                }
            }
            
        }

        #endregion

        #region Methods (StoreData)

        /// <summary>
        /// Writes this instance as a PartOperation row, then runs the follow-up steps in order:
        /// work center and speed/feed update, detail auto-attach, and a rewrite of UpdatePriceFlag
        /// and UserAdded. Returns false as soon as the main write, UpdateOperation or the flag
        /// rewrite fails. The main write and the follow-ups are separate database calls, so a later
        /// failure leaves the earlier writes in place.
        /// </summary>
        public bool StoreData()
        {
            // Every string column is converted up front because both the insert and the update
            // statement reuse these same variables.
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(this.PartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(this.AlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(this.Route);
            string workCenterNumberS = StringFunctions.ConvertToDoubleQuotes(this.WorkCenterNumber);
            string workCenterNameS = StringFunctions.ConvertToDoubleQuotes(this.WorkCenterName);
            string descriptionS = StringFunctions.ConvertToDoubleQuotes(this.Description);
            string familyS = StringFunctions.ConvertToDoubleQuotes(this.Family);
            string deptCodeS = StringFunctions.ConvertToDoubleQuotes(this.DeptCode);
            string categoryS = StringFunctions.ConvertToDoubleQuotes(this.Category);
            string operationDescriptionS = StringFunctions.ConvertToDoubleQuotes(this.OperationDescription);
            string manufacturerS = StringFunctions.ConvertToDoubleQuotes(this.Manufacturer);
            string mfgModelNumberS = StringFunctions.ConvertToDoubleQuotes(this.MfgModelNumber);
            string noteS = StringFunctions.ConvertToDoubleQuotes(this.Note);
            string speedFeedS = StringFunctions.ConvertToDoubleQuotes(this.SpeedFeed);

            // Booleans are written as 1/0 literals into the SQL text, matching bit columns.
            int lockFlagI = (this.LockFlag) ? 1 : 0;
            int overrideDatabaseI = (this.OverrideDatabase) ? 1 : 0;
            int updatePriceFlagI = (this.UpdatePriceFlag) ? 1 : 0;
            int userAddedI = (this.UserAdded) ? 1 : 0;

            // The existence check runs as its own query before the write, so insert versus update
            // is decided by the row as it was at that moment.
            bool insert = !DoesOperationExist(this.PartNumber, this.AlternateKey, this.Version, this.State, this.Route, this.Operation);

            // The insert batch first creates the parent Part and PartAlternateKey rows when they
            // are missing, so a new part number can be stored in one call. DateChanged is set by
            // the server through GetDate().
            string sqlInsU = string.Format(@"
                IF NOT EXISTS (SELECT PartNumber FROM Part WHERE PartNumber = {0}) INSERT INTO dbo.Part (PartNumber) VALUES ({0});
                IF NOT EXISTS (SELECT AlternateKey FROM PartAlternateKey WHERE PartNumber = {0} AND AlternateKey = {1}) 
                    INSERT INTO dbo.PartAlternateKey (PartNumber, AlternateKey) VALUES ({0}, {1});

                INSERT INTO dbo.PartOperation
                (PartNumber, AlternateKey, Version, State, Route, Operation
                , WorkCenterNumber, WorkCenterName, Description, Family, DeptCode, Category
                , OperationType, OperationDescription, AccumulateTime, Units
                , SetupBase, SetupTool, Efficiency, Allowance
                , HorsepowerMax, RPMMin, RPMMax, FeedMax, Strokes
                , PunchTime, PunchCapacity, RapidTraverse, InjectionRate
                , ToolChangeTime, LoadUnloadTime, Chip2ChipTime
                , NumberSpindles, NumberTools, NumberAxis
                , Manufacturer, MfgModelNumber
                , MaxToolLength, MaxToolDiameter, MaxWorkPieceWeight, MaxTableLength, MaxTableWidth
                , Source, AverageHoursPerDay, NumberOperators, Note, DateChanged, LockFlag, OverrideDatabase, ScrapRate, MaterialIndex, SpeedFeed
                , UpdatePriceFlag, UserAdded)
                VALUES ({0}, {1}, {2}, {3}, {4}, {5}
                , {6}, {7}, {8}, {9}, {10}, {11}
                , {12}, {13}, {14}, {15}
                , {16}, {17}, {18}, {19}
                , {20}, {21}, {22}, {23}, {24}
                , {25}, {26}, {27}, {28}
                , {29}, {30}, {31}
                , {32}, {33}, {34}
                , {35}, {36}
                , {37}, {38}, {39}, {40}, {41}
                , {42}, {43}, {44}, {45}, GetDate(), {46}, {47}, {48}, {49}, {50}
                , {51}, {52});
                "
                , partNumberS, alternateKeyS, this.Version, this.State, routeS, this.Operation
                , workCenterNumberS, workCenterNameS, descriptionS, familyS, deptCodeS, categoryS
                , this.OperationType, operationDescriptionS, this.AccumulateTime, this.Units
                , this.SetupBase, this.SetupTool, this.Efficiency, this.Allowance
                , this.HorsepowerMax, this.RPMMin, this.RPMMax, this.FeedMax, this.Strokes
                , this.PunchTime, this.PunchCapacity, this.RapidTraverse, this.InjectionRate
                , this.ToolChangeTime, this.LoadUnloadTime, this.Chip2ChipTime
                , this.NumberSpindles, this.NumberTools, this.NumberAxis
                , manufacturerS, mfgModelNumberS
                , this.MaxToolLength, this.MaxToolDiameter, this.MaxWorkPieceWeight, this.MaxTableLength, this.MaxTableWidth
                , this.Source, this.AverageHoursPerDay, this.NumberOperators, noteS
                , lockFlagI, overrideDatabaseI, this.ScrapRate, this.MaterialIndex, speedFeedS
                , updatePriceFlagI, userAddedI
                );

            // When the row already exists, the insert text built above is replaced entirely by an
            // UPDATE of every column, including the key columns themselves, matched on the same
            // key.
            if (!insert)
            {
                // The change time is taken on the client just before building the update and is
                // sent as the @DateChanged parameter, not formatted into the text. Placeholder 46
                // is absent from the template, so the DateChanged value in the argument list does
                // not appear in the SQL.
                this.DateChanged = DateTime.Now;

                // Placeholders 54–59 repeat the key for the WHERE clause. Since the SET values for
                // the key equal the WHERE values, the row keeps its key.
                sqlInsU = string.Format(@"
                    UPDATE dbo.PartOperation SET 
                    PartNumber = {0}, AlternateKey = {1}, Version = {2}, State = {3}, Route = {4}, Operation = {5}
                    , WorkCenterNumber = {6}, WorkCenterName = {7}, Description = {8}, Family = {9}, DeptCode = {10}, Category = {11}
                    , OperationType = {12}, OperationDescription = {13}, AccumulateTime = {14}, Units = {15}
                    , SetupBase = {16}, SetupTool = {17}, Efficiency = {18}, Allowance = {19}
                    , HorsepowerMax = {20}, RPMMin = {21}, RPMMax = {22}, FeedMax = {23}, Strokes = {24}
                    , PunchTime = {25}, PunchCapacity = {26}, RapidTraverse = {27}, InjectionRate = {28}
                    , ToolChangeTime = {29}, LoadUnloadTime = {30}, Chip2ChipTime = {31}
                    , NumberSpindles = {32}, NumberTools = {33}, NumberAxis = {34}
                    , Manufacturer = {35}, MfgModelNumber = {36}
                    , MaxToolLength = {37}, MaxToolDiameter = {38}, MaxWorkPieceWeight = {39}, MaxTableLength = {40}, MaxTableWidth = {41}
                    , Source = {42}, AverageHoursPerDay = {43}, NumberOperators = {44}, Note = {45}, DateChanged = @DateChanged
                    , LockFlag = {47}, OverrideDatabase = {48}, ScrapRate = {49}, MaterialIndex = {50}, SpeedFeed = {51}
                    , UpdatePriceFlag = {52}, UserAdded = {53}
                    WHERE PartNumber = {54} and AlternateKey = {55} and Version = {56} and State = {57} and Route = {58} and Operation = {59}
                "
                    , partNumberS, alternateKeyS, this.Version, this.State, routeS, this.Operation
                    , workCenterNumberS, workCenterNameS, descriptionS, familyS, deptCodeS, categoryS
                    , this.OperationType, operationDescriptionS, this.AccumulateTime, this.Units
                    , this.SetupBase, this.SetupTool, this.Efficiency, this.Allowance
                    , this.HorsepowerMax, this.RPMMin, this.RPMMax, this.FeedMax, this.Strokes
                    , this.PunchTime, this.PunchCapacity, this.RapidTraverse, this.InjectionRate
                    , this.ToolChangeTime, this.LoadUnloadTime, this.Chip2ChipTime
                    , this.NumberSpindles, this.NumberTools, this.NumberAxis
                    , manufacturerS, mfgModelNumberS
                    , this.MaxToolLength, this.MaxToolDiameter, this.MaxWorkPieceWeight, this.MaxTableLength, this.MaxTableWidth
                    , this.Source, this.AverageHoursPerDay, this.NumberOperators, noteS, this.DateChanged
                    , lockFlagI, overrideDatabaseI, this.ScrapRate, this.MaterialIndex, speedFeedS
                    , updatePriceFlagI, userAddedI
                    , partNumberS, alternateKeyS, this.Version, this.State, routeS, this.Operation
                    );
            }

            try
            {
                using (SqlConnection cnn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(sqlInsU, cnn))
                    {
                        cnn.Open();
                        // In the update path DateChanged was just assigned, so the parameter
                        // carries that timestamp; otherwise it is bound to SQL null.
                        if (!insert && this.DateChanged != null)
                        {
                            SqlParameter sqlParameterDate = cmd.Parameters.AddWithValue("@DateChanged", this.DateChanged);
                        }
                        else
                        {
                            cmd.Parameters.AddWithValue("@DateChanged", System.Data.SqlTypes.SqlDateTime.Null);
                        }
                        int res = cmd.ExecuteNonQuery();
                        cnn.Close();
                    }
                }

            }
            catch (Exception exceptionObj)
            {
                // On a write failure the error is shown to the user and false is returned; none of
                // the follow-up steps below run.
                ErrorCatch.ShowErrorMessage("TablePartOperation", "StoreData", exceptionObj.Message);
                return false;
            }

            // Uses this instance's PartNumber, AlternateKey, Version and State, so the same key as
            // the row just written is targeted. Returns false when Operation is zero or negative.
            if (!UpdateOperation(this.Operation, this.WorkCenterNumber)) { return false; }

            TablePartDetail tablePartDetail = new TablePartDetail()
            {
                MaterialIndex = this.MaterialIndex,
                SpeedFeed = this.SpeedFeed
            };
            // Details are auto-attached for this operation and work center, given this material
            // index and speed/feed. The result flag is not checked, so a failed attach does not
            // stop StoreData.
            bool flgA = tablePartDetail.AutoAttach(this.PartNumber, this.AlternateKey, this.Version, this.State, this.Route, this.Operation, this.WorkCenterNumber, this.Plant);

            Table tableUpdPartDetail = new Table();
            // Runs after UpdateOperation and AutoAttach, so the final UpdatePriceFlag and
            // UserAdded in the row are the values held by this instance, whatever the earlier
            // steps wrote.
            string sqlInsUPartDetail = string.Format(@"
                UPDATE dbo.PartOperation SET UpdatePriceFlag = {0}, UserAdded = {1}
                WHERE PartNumber = {2} and AlternateKey = {3} and Version = {4} and State = {5} and Route = {6} and Operation = {7}
                ", updatePriceFlagI, userAddedI, partNumberS, alternateKeyS, this.Version, this.State, routeS, this.Operation);
            if (!tableUpdPartDetail.StoreData(DataSetNames.MillTime, "", sqlInsUPartDetail)) { return false; }

            return true;
        }


        #endregion

        #region Methods

        /// <summary>
        /// Loads units, efficiency, horsepower, RPM range and rapid traverse for one operation, and
        /// fills SpeedFeed only when this instance has none yet. Returns false after showing an
        /// error if the query fails, otherwise true, even when no row matched.
        /// </summary>
        public bool GetPartDetailValues(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                                        , int setOperation)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);
            string queryString = string.Format(@"
select Units, Efficiency, HorsepowerMax, RPMMin, RPMMax, RapidTraverse
, SpeedFeed
from dbo.PartOperation
where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4} and Operation = {5}
"
                , partNumberS, alternateKeyS, setVersion, setState, routeS, setOperation);
            try
            {
                using (SqlConnection cnn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(queryString, cnn))
                    {
                        cnn.Open();
                        using (SqlDataReader r = cmd.ExecuteReader())
                        {
                            // As in GetData, when several rows match, the last one read wins; with
                            // no row, the properties stay as they were.
                            while (r.Read())
                            {
                                this.Units = Convert.ToInt16(r["Units"]);
                                this.Efficiency = Convert.ToDouble(r["Efficiency"]);
                                this.HorsepowerMax = Convert.ToDouble(r["HorsepowerMax"]);
                                this.RPMMin = Convert.ToDouble(r["RPMMin"]);
                                this.RPMMax = Convert.ToDouble(r["RPMMax"]);
                                this.RapidTraverse = Convert.ToDouble(r["RapidTraverse"]);
                                // A SpeedFeed already set on this instance is never overwritten by
                                // the stored value.
                                if (String.IsNullOrEmpty(this.SpeedFeed))
                                {
                                    this.SpeedFeed = Convert.ToString(r["SpeedFeed"]);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionObj)
            {
                ErrorCatch.ShowErrorMessage("TablePartOperation", "GetPartDetailValues", exceptionObj.Message);
                return false;
            }

            // If SpeedFeed is still empty after the row read, the fallback chain in GetSpeedFeed
            // runs: first the operation row again, then the part's material when it has a single
            // distinct speed/feed. Exceptions from GetSpeedFeed propagate; they are not turned
            // into false.
            if (String.IsNullOrEmpty(this.SpeedFeed))
            {
                string strSpeedFeed;
                GetSpeedFeed(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperation, out strSpeedFeed);
                this.SpeedFeed = strSpeedFeed;
            }

            return true;
        }

        /// <summary>
        /// Replaces the in-memory operation list with all operations of one part, alternate key,
        /// version and state, across every route. Returns false after showing an error on failure,
        /// in which case the list may hold only the rows read before the failure.
        /// </summary>
        public bool FillPartOperationArray(string partNumber, string alternateKey, int partVersion, int partState)
        {
            // Cleared first so a refill never mixes operations from two parts.
            partOperationArray.Clear();

            string partNumberS = StringFunctions.ConvertToDoubleQuotes(partNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(alternateKey);

            // Ordering by version then operation, with version fixed by the WHERE clause, gives
            // ascending operation numbers. GetNextOperationNumber relies on the last element being
            // the highest operation.
            string queryString = string.Format(@"
select Operation, WorkCenterNumber, WorkCenterName, Description, MaterialIndex, SpeedFeed
, UpdatePriceFlag
from dbo.PartOperation
where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3}
order by Version
, PartOperation.Operation
"
                , partNumberS, alternateKeyS, partVersion, partState);
            try
            {
                using (SqlConnection cnn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(queryString, cnn))
                    {
                        cnn.Open();
                        using (SqlDataReader r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                // Convert.ToInt16 limits the operation number and material index
                                // to the Int16 range; larger values throw and end the fill.
                                int operation = Convert.ToInt16(r["Operation"]);
                                string workCenterNumber = r["WorkCenterNumber"].ToString();
                                string workCenterName = r["WorkCenterName"].ToString();
                                string text = r["Description"].ToString();
                                int materialIndex = Convert.ToInt16(r["MaterialIndex"]);
                                string speedFeed = r["SpeedFeed"].ToString();
                                bool updatePriceFlag = Convert.ToBoolean(r["UpdatePriceFlag"]);

                                this.partOperationArray.Add(new PartOperationArray()
                                {
                                    OperationNumber = operation,
                                    WorkCenterNumber = workCenterNumber,
                                    WorkCenterName = workCenterName,
                                    Description = text,
                                    MaterialIndex = materialIndex,
                                    SpeedFeed = speedFeed,
                                    UpdatePriceFlag = updatePriceFlag
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception exceptionObj)
            {
                ErrorCatch.ShowErrorMessage("TablePartOperation", "GetPartDetailValues", exceptionObj.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prepares this instance for a new operation under the given key and work center, looks up
        /// a default material index and speed/feed, then stores it. It returns true whatever the
        /// store result; a caller needing to know whether the row was written must check
        /// separately.
        /// </summary>
        public bool AddOperation(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                            , int setOperationNumber, string setWorkCenterNumber, bool setUserAdded)
        {
            PartNumber = setPartNumber;
            AlternateKey = setAlternateKey;
            Version = setVersion;
            State = setState;
            Route = setRoute;
            Operation = setOperationNumber;
            WorkCenterNumber = setWorkCenterNumber;

            // New operations start flagged for price update, and material is reset to 0 and an
            // empty speed/feed in case the lookup below fails.
            UpdatePriceFlag = true;

            MaterialIndex = 0;
            SpeedFeed = "";

            UserAdded = setUserAdded;

            try
            {
                // GetMaterialIndex throws when the part has no materials, or on a query failure;
                // the catch below writes the exception to the console and continues with material
                // index 0 and an empty speed/feed.
                GetMaterialIndex(PartNumber, AlternateKey, Version, State, Route, setOperationNumber, out var outMaterialIndex, out var outSpeedFeed);
                MaterialIndex = outMaterialIndex;
                SpeedFeed = outSpeedFeed;
            }
            catch (Exception exceptionObj)
            {
                Console.WriteLine(exceptionObj);
            }

            // The flag is not checked and the method always returns true, so a failed StoreData
            // only shows up through the error message StoreData itself displays.
            bool flag = StoreData();
            return true;
        }

        /// <summary>
        /// Sets the work center and its name on an operation of this instance's part, then calls
        /// USP_PartOperationSpeedFeed for that operation. Returns false for an operation number of
        /// zero or less, or when either database step fails.
        /// </summary>
        public bool UpdateOperation(int setOperationNumber, string setWorkCenterNumber)
        {
            // Zero and negative operation numbers are rejected before any SQL runs.
            if (setOperationNumber <= 0) { return false; }

            string partNumberS = StringFunctions.ConvertToDoubleQuotes(this.PartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(this.AlternateKey);
            string workCenterNumberS = StringFunctions.ConvertToDoubleQuotes(setWorkCenterNumber);

            Table tableUpdWorkCenter = new Table();
            // With an empty work center number, the work center update is skipped and only the
            // speed/feed procedure runs.
            if (!String.IsNullOrEmpty(setWorkCenterNumber))
            {
                // The name comes from dbo.WorkCenter; a missing work center gives 'No Name'
                // through COALESCE. The WHERE clause has no Route, so every route of that
                // operation number is updated.
                string sqlInsUWC = string.Format(@"
UPDATE dbo.PartOperation SET WorkCenterNumber = {0}, WorkCenterName = COALESCE((SELECT Name FROM dbo.WorkCenter WHERE WorkCenter.WorkCenterNumber = {0}) ,'No Name')
WHERE PartNumber = {1} and AlternateKey = {2} and Version = {3} and State = {4} and Operation = {5}
                "
                    , workCenterNumberS, partNumberS, alternateKeyS, this.Version, this.State, setOperationNumber);
                if (!tableUpdWorkCenter.StoreData(DataSetNames.MillTime, "", sqlInsUWC)) { return false; }
            }

            // Runs as a stored procedure with typed parameters, unlike the formatted SQL elsewhere
            // here; Version and Route are not passed.
            string sqlInsU = "USP_PartOperationSpeedFeed";

            try
            {
                using (SqlConnection cnn = new SqlConnection(sqlConnectString))
                {
                    using (SqlCommand cmd = new SqlCommand(sqlInsU, cnn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        // All four parameters are declared NVarChar, so state and operation are
                        // sent as text.
                        cmd.Parameters.Add("@partNumber", SqlDbType.NVarChar).Value = this.PartNumber;
                        cmd.Parameters.Add("@alternateKey", SqlDbType.NVarChar).Value = this.AlternateKey;
                        cmd.Parameters.Add("@state", SqlDbType.NVarChar).Value = this.State;
                        cmd.Parameters.Add("@operation", SqlDbType.NVarChar).Value = setOperationNumber;

                        cnn.Open();
                        int res = cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception sqlExObj)
            {
                // Failures are reported under the label "UpdateSpeedFeed" and turn into a false
                // return.
                ErrorCatch.ShowErrorMessage("TablePartOperation", "UpdateSpeedFeed", sqlExObj.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes one operation row and the PartDetail rows for that operation, then recalculates
        /// the part unless setSkipCalc is true. Returns false at the first failing step; earlier
        /// deletes are not undone.
        /// </summary>
        public bool Delete(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                            , int setOperation, bool setSkipCalc = false)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

            Table table = new Table();
            string sqlDel =
                string.Format(@"
                DELETE FROM dbo.PartOperation 
                        WHERE PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4} and Operation = {5}
                ", partNumberS, alternateKeyS, setVersion, setState, routeS, setOperation);
            // If Table.GetSqlCount reports zero for this statement, false is returned before
            // anything is deleted.
            if (table.GetSqlCount(DataSetNames.MillTime, sqlDel) == 0) { return false; }

            // The operation row goes first. If a later step fails, the operation is already gone
            // while its details may remain.
            if (!table.DeleteFromDatabase(DataSetNames.MillTime, sqlDel)) { return false; }

            // The detail delete does not filter on Route, so details for that operation number on
            // every route are removed.
            sqlDel =
                string.Format(@"
                DELETE FROM dbo.PartDetail 
                        WHERE PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Operation = {4}
                ", partNumberS, alternateKeyS, setVersion, setState, setOperation);
            // The same PartDetail delete runs against two data sets, OperationNotes and then
            // MillTime, and both must succeed.
            if (!table.DeleteFromDatabase(DataSetNames.OperationNotes, sqlDel)) { return false; }

            if (!table.DeleteFromDatabase(DataSetNames.MillTime, sqlDel)) { return false; }

            // Move passes true here so the recalculation runs once, after both the copy and the
            // delete.
            if (!setSkipCalc)
            {
                PartCalculate.PartCalculate partCalculate = new PartCalculate.PartCalculate();
                // Recalculation always uses PartVersionState.Quote, whatever state was passed in.
                bool flgUpdate = partCalculate.Calculate(setPartNumber, setAlternateKey, setVersion, PartVersionState.Quote, string.Empty, 0);
                if (!flgUpdate) { return false; }
            }

            return true;
        }


        /// <summary>
        /// Creates a part detail for each note that the work center is set to auto-attach,
        /// numbering them 1, 2, 3 in the order the work center lists them. Uses this instance's
        /// PartNumber, State, Operation, WorkCenterNumber and Plant, and always returns true.
        /// </summary>
        public bool AddAutoAttach()
        {
            TableWorkCenterAutoAttach tableWorkCenterAutoAttach = new TableWorkCenterAutoAttach(DataSetNames.MillTime);
            // Loads the auto-attach entries for this instance's current work center; set
            // WorkCenterNumber before calling.
            tableWorkCenterAutoAttach.FillArray(this.WorkCenterNumber);

            TablePartDetailStandard tablePd = new TablePartDetailStandard();
            int detailNumber = 0;
            // Entries whose process is not AttachNote are skipped and do not take up a detail
            // number. Example: entries Note, Labor, Note give detail numbers 1 and 2.
            foreach (TableWorkCenterAutoAttach.AutoAttachStruct autoAttachStruct in tableWorkCenterAutoAttach.MyDetailVariablesStruct)
            {
                if (autoAttachStruct.ProcessCode == PartDetailProcess.AttachNote)
                {
                    // Detail numbers restart at 1 on each call and are not checked against
                    // existing details.
                    detailNumber += 1;

                    tablePd.PartNumber = this.PartNumber;
                    // The detail goes under the default alternate key, version 0 and the default
                    // route, not this instance's AlternateKey, Version and Route.
                    tablePd.AlternateKey = DefaultValues.DefaultAlternateKey;
                    tablePd.Version = 0;
                    tablePd.State = this.State;
                    tablePd.Route = DefaultValues.DefaultRoute;
                    tablePd.Operation = this.Operation;
                    tablePd.DetailNumber = detailNumber;

                    tablePd.ItemName = autoAttachStruct.DetailText;

                    tablePd.Plant = this.Plant;
                    tablePd.WorkCenterNumber = this.WorkCenterNumber;

                    // One TablePartDetailStandard object is reused for every note, so each
                    // iteration sets every key field again before GetData and StoreData. The
                    // results of both calls are ignored.
                    tablePd.IsNew = true;
                    bool oK = tablePd.GetData();

                    bool flg2 = tablePd.StoreData();
                }
            }

            return true;
        }

        /// <summary>
        /// Reads one named column of one operation row as a string. Returns an empty string when
        /// the read reports failure.
        /// </summary>
        public string GetString(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation
                                , string setField)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

            // The column name is inserted as a bracket-quoted identifier, so a name with spaces or
            // a reserved word still parses as one column.
            string sqlQnw = string.Format(@"
                SELECT {0} FROM dbo.PartOperation 
                WHERE PartNumber = {1} and AlternateKey = {2} and Version = {3} and State = {4} and Route = {5} and Operation = {6}
                ", QuoteColumnName(setField), partNumberS, alternateKeyS, setVersion, setState, routeS, setOperation);

            Table tableRd = new Table();
            // The third argument passed to GetSqlString is true; its meaning lies in Table.
            if (!tableRd.GetSqlString(sqlQnw, out var outString, true))
            {
                return string.Empty;
            }
            return outString;
        }

        /// <summary>
        /// SqlCommandBuilder.QuoteIdentifier wraps the name in square brackets and doubles any
        /// closing bracket inside it. Example: "Units" becomes "[Units]".
        /// </summary>
        private static string QuoteColumnName(string columnName)
        {
            using (SqlCommandBuilder builder = new SqlCommandBuilder())
            {
                return builder.QuoteIdentifier(columnName);
            }
        }

        /// <summary>
        /// Returns the operation numbers for one part, alternate key, version, state and route in
        /// ascending order, or an empty list when there are none.
        /// </summary>
        public List<int> GetOperationList(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

            string sqlQnw = string.Format(@"
                SELECT Operation FROM dbo.PartOperation 
                WHERE PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4}
                ORDER BY Operation
                ", partNumberS, alternateKeyS, setVersion, setState, routeS);

            List<int> returnList = new List<int>();

            Table tableRd = new Table();
            // The success flag of GetSqlStringList is not checked; the loop goes over whatever
            // list comes back.
            tableRd.GetSqlStringList(sqlQnw, out var outList, true);
            foreach (string s in outList)
            {
                // Convert.ToInt32 throws if a returned string is not a valid integer.
                returnList.Add(Convert.ToInt32(s));
            }
            return returnList;
        }


        /// <summary>
        /// Reads one named column of one operation row as a double. Returns 0 when the read reports
        /// failure, which cannot be told apart from a stored zero.
        /// </summary>
        public double GetDouble(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation
                                , string setField)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

            string sqlQnw = string.Format(@"
                SELECT {0} FROM dbo.PartOperation 
                WHERE PartNumber = {1} and AlternateKey = {2} and Version = {3} and State = {4} and Route = {5} and Operation = {6}
                ", QuoteColumnName(setField), partNumberS, alternateKeyS, setVersion, setState, routeS, setOperation);

            Table tableRd = new Table();
            if (!tableRd.GetSqlDouble(sqlQnw, out var outDouble))
            {
                return 0;
            }
            return outDouble;
        }


        /// <summary>
        /// Reads one named column of one operation row as an integer. Returns 0 when the read
        /// reports failure, which cannot be told apart from a stored zero.
        /// </summary>
        public int GetInteger(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute, int setOperation
                                , string setField)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

            string sqlQnw = string.Format(@"
                SELECT {0} FROM dbo.PartOperation 
                WHERE PartNumber = {1} and AlternateKey = {2} and Version = {3} and State = {4} and Route = {5} and Operation = {6}
                ", QuoteColumnName(setField), partNumberS, alternateKeyS, setVersion, setState, routeS, setOperation);

            Table tableRd = new Table();

            if (!tableRd.GetSqlInteger(sqlQnw, out var outInteger))
            {
                return 0;
            }
            return outInteger;
        }

        /// <summary>
        /// Sets UpdatePriceFlag to 1 on one operation. Returns false when the row does not exist or
        /// the update fails.
        /// </summary>
        public bool SetUpdatePriceFlag(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                                        , int setOperation)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

            Table table = new Table();
            string sqlDel =
                string.Format(@"
                SELECT PartNumber FROM dbo.PartOperation 
                        WHERE PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4} and Operation = {5}
                ", partNumberS, alternateKeyS, setVersion, setState, routeS, setOperation);
            // The existence count is taken first so a missing row gives false instead of an update
            // that touches nothing.
            if (table.GetSqlCount(DataSetNames.MillTime, sqlDel) == 0) { return false; }

            string sqlUpd =
                string.Format(@"
                UPDATE dbo.PartOperation SET UpdatePriceFlag = 1
                WHERE PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4} and Operation = {5}
                ", partNumberS, alternateKeyS, setVersion, setState, routeS, setOperation);
            if (!table.StoreData(DataSetNames.MillTime, "", sqlUpd)) { return false; }

            return true;
        }

        /// <summary>
        /// Flags every operation that uses the given work center and has state 1 for price update,
        /// across all parts. Returns false only if the update itself fails.
        /// </summary>
        public bool SetUpdatePriceFlagWorkcenter(string setItemNumber)
        {
            Table table = new Table();

            string setPartNumberS = StringFunctions.ConvertToDoubleQuotes(setItemNumber);

            // The state filter is the literal 1, so operations in any other state are not flagged.
            string sqlUpd = @"UPDATE dbo.PartOperation SET UpdatePriceFlag = 1 WHERE WorkCenterNumber = " + setPartNumberS + @" and State = 1";

            if (!table.StoreData(DataSetNames.MillTime, "", sqlUpd)) { return false; }

            return true;
        }

        /// <summary>
        /// Proposes an operation number relative to setCurrentOperationNumber, using the increment
        /// and first-number settings from MyRegistry. If the current number is the last one or
        /// negative, the result is last plus the increment; otherwise it is the midpoint between
        /// the current number and the next higher one. Returns false when the list cannot be read
        /// or no whole number fits.
        /// </summary>
        public bool GetNextOperationNumber(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                                            , int setCurrentOperationNumber, out int newOpNumber)
        {
            // The increment is a divisor below; a value of 0 makes the division there throw.
            int operationIncrement = MyRegistry.PartOperationIncrement;

            if (!FillPartOperationArray(setPartNumber, setAlternateKey, setVersion, setState))
            {
                newOpNumber = 0;
                return false;
            }

            // A part with no operations yet gets the configured first operation number, whatever
            // the current number passed in.
            if (this.partOperationArray.Count == 0)
            {
                newOpNumber = MyRegistry.PartOperationFirst;
                return true;
            }

            int calcOpNumber;

            int controlValue = setCurrentOperationNumber;
            // Since FillPartOperationArray sorts by operation, this is the highest existing
            // operation number.
            int lastValueInOperationArray = partOperationArray[partOperationArray.Count - 1].OperationNumber;

            //Add come operationIncrement to end of list
            if (controlValue == lastValueInOperationArray || controlValue < 0)
            {
                // Both the "current is last" case and the negative case give last + increment.
                // Example: operations 10, 20, 30, increment 10, current 30 or -1 → 40.
                int endOpNumber = lastValueInOperationArray + operationIncrement;
                // The second test compares an expression with itself, so this early return is
                // taken whenever the current number equals the last one; the result equals
                // endOpNumber either way.
                if (lastValueInOperationArray == controlValue &&
                    (lastValueInOperationArray / operationIncrement).Equals(lastValueInOperationArray / operationIncrement))
                {
                    newOpNumber = lastValueInOperationArray + operationIncrement;
                    return true;
                }
                calcOpNumber = endOpNumber;
            }
            else
            {
                // Finds the first operation above the current one. If none is higher, for example
                // a current of 50 when the last is 30, foundValue stays 0 and the gap below is
                // negative.
                int foundValue = 0;
                foreach (PartOperationArray pOA in partOperationArray)
                {
                    if (pOA.OperationNumber > controlValue)
                    {
                        foundValue = pOA.OperationNumber;
                        break;
                    }
                }

                // The gap to the next operation decides whether a number can be inserted between
                // them.
                int goalValue = foundValue - controlValue;

                // Integer halving of the gap. Example: current 10, next 20 → gap 10 → 15; current
                // 10, next 12 → gap 2 → 11.
                if (goalValue > 1)
                {
                    calcOpNumber = controlValue + goalValue / 2;
                }
                else
                {
                    // A gap of 1 or less leaves no free whole number, for example current 14 and
                    // next 15; the caller gets 0 and false.
                    newOpNumber = 0;
                    return false;
                }
            }
            newOpNumber = calcOpNumber;
            return true;
        }


        #endregion

        #region Helper Methods

        /// <summary>
        /// Picks a default material index and speed/feed for an operation. A part with exactly one
        /// material supplies both values. Then, for a positive operation number, the stored
        /// operation row can override them: its material index only when the part has more than one
        /// material, and its speed/feed whenever it is non-empty. Throws ApplicationException when
        /// the part has no materials or the query fails.
        /// </summary>
        public void GetMaterialIndex(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                                                , int setOperationNumber
                                                , out int outMaterialIndex, out string outSpeedFeed)
        {
            bool singleRow = false;
            outMaterialIndex = 0;
            outSpeedFeed = string.Empty;

            // Materials are looked up by part, alternate key, version and state; route and
            // operation play no part in this list.
            TablePartMaterial tablePartMaterial = new TablePartMaterial();
            tablePartMaterial.FillPartMaterialArray(setPartNumber, setAlternateKey, setVersion, setState);

            int numberRows = tablePartMaterial.MyPartMaterialArray.Count;
            // Zero materials is treated as an error, not as "no default", so callers such as
            // AddOperation must catch this.
            if (numberRows == 0)
            {
                throw new System.ApplicationException("Error: No Materials defined!");
            }

            // With a single material its index is taken directly, and singleRow blocks the
            // operation's stored index from replacing it below.
            if (numberRows == 1)
            {
                singleRow = true;
                outMaterialIndex = tablePartMaterial.MyPartMaterialArray[0].Index;
                outSpeedFeed = tablePartMaterial.MyPartMaterialArray[0].SpeedFeed;
            }

            // Operation numbers of zero or less skip the row lookup, leaving only the
            // single-material result, or 0 and empty when there are several materials.
            if (setOperationNumber > 0)
            {

                string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
                string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
                string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

                string queryString = string.Format(@"
select MaterialIndex, SpeedFeed
from dbo.PartOperation
where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4} and Operation = {5}
"
                    , partNumberS, alternateKeyS, setVersion, setState, routeS, setOperationNumber);
                try
                {
                    using (SqlConnection cnn = new SqlConnection(sqlConnectString))
                    {
                        using (SqlCommand cmd = new SqlCommand(queryString, cnn))
                        {
                            cnn.Open();
                            using (SqlDataReader r = cmd.ExecuteReader())
                            {
                                while (r.Read())
                                {
                                    int outMaterialIndexRead = Convert.ToInt16(r["MaterialIndex"]);
                                    string outSpeedFeedRead = Convert.ToString(r["SpeedFeed"]);

                                    // A stored index of 0 or less is ignored. Example: two
                                    // materials, stored index 2 and speed/feed "A" → index 2 and
                                    // "A"; stored index 0 → index stays 0.
                                    if (outMaterialIndexRead > 0 && !singleRow)
                                    {
                                        outMaterialIndex = outMaterialIndexRead;
                                        outSpeedFeed = outSpeedFeedRead;
                                    }

                                    // A non-empty stored speed/feed wins even in the
                                    // single-material case, so the operation's own value takes
                                    // precedence over the material's.
                                    if (!string.IsNullOrEmpty(outSpeedFeedRead))
                                    {
                                        outSpeedFeed = outSpeedFeedRead;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exceptionObj)
                {
                    throw new System.ApplicationException(exceptionObj.Message);
                }
            }
        }

        /// <summary>
        /// Finds a speed/feed for an operation: first the non-empty value stored on the operation
        /// row, then, failing that, the part material's Speed_Feed when exactly one distinct value
        /// exists. Leaves an empty string when neither source gives one. Query failures are
        /// rethrown as ApplicationException.
        /// </summary>
        private void GetSpeedFeed(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                                      , int setOperationNumber
                                      , out string outSpeedFeed)
        {
            outSpeedFeed = string.Empty;

            // Get From PartOperation
            if (setOperationNumber > 0)
            {

                string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
                string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
                string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

                // Only non-empty values replace the result, so a matching row with a blank
                // SpeedFeed still falls through to the material lookup.
                string queryString = string.Format(@"
select SpeedFeed
from dbo.PartOperation
where PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4} and Operation = {5}
"
                    , partNumberS, alternateKeyS, setVersion, setState, routeS, setOperationNumber);
                try
                {
                    using (SqlConnection cnn = new SqlConnection(sqlConnectString))
                    {
                        using (SqlCommand cmd = new SqlCommand(queryString, cnn))
                        {
                            cnn.Open();
                            using (SqlDataReader r = cmd.ExecuteReader())
                            {
                                while (r.Read())
                                {
                                    string speedfeedPartOperation = Convert.ToString(r["SpeedFeed"]);

                                    if (!String.IsNullOrEmpty(speedfeedPartOperation))
                                    {
                                        outSpeedFeed = speedfeedPartOperation;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exceptionObj)
                {
                    throw new System.ApplicationException(exceptionObj.Message);
                }
                // A value found on the operation row ends the search, and the material table is
                // not read.
                if (!String.IsNullOrEmpty(outSpeedFeed)) { return; }
            }

            // Get From PartMaterial if only single row defined.
            TablePartMaterial partMaterial = new TablePartMaterial();
            // Only a single distinct speed/feed across the part's materials is taken as
            // unambiguous; two or more distinct values leave the result empty.
            if (partMaterial.GetCountDistinct(setPartNumber, setAlternateKey, setVersion, setState, "Speed_Feed") == 1)
            {
                // With one distinct value, any material row carries it, so the row index 0 is
                // read.
                outSpeedFeed = partMaterial.GetString(setPartNumber, setAlternateKey, setVersion, setState, 0, "Speed_Feed");
            }
        }

        /// <summary>
        /// Copies one operation to a new operation number within the same part, alternate key and
        /// state through USP_PartOperationCopy, then recalculates unless setSkipCalc is true.
        /// Returns false when the source is missing, with a message to the user, when the target
        /// already exists, with no message, or when the procedure or recalculation fails.
        /// </summary>
        public bool Copy(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                        , int setOperationFrom
                        , int setOperationTo
                        , bool setSkipCalc = false)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

            Table tableExist = new Table();
            string sqlExist =
                string.Format(@"
                SELECT PartNumber FROM dbo.PartOperation 
                        WHERE PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4} and Operation = {5}
                ", partNumberS, alternateKeyS, setVersion, setState, routeS, setOperationFrom);
            // A missing source gets a user-facing message, unlike a taken target below, which
            // fails silently.
            if (tableExist.GetSqlCount(DataSetNames.MillTime, sqlExist) == 0)
            {
                ErrorCatch.SetMessage(1, "TablePartOperation.Copy", "Operation copied doesn't exist. You must copy an Operation that exists.", "Copy Operation You Must Define."
                    , System.Reflection.MethodBase.GetCurrentMethod().Name, "");
                ErrorCatch.ShowMessage(null);
                return false;
            }

            sqlExist =
                string.Format(@"
                SELECT PartNumber FROM dbo.PartOperation 
                        WHERE PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4} and Operation = {5}
                ", partNumberS, alternateKeyS, setVersion, setState, routeS, setOperationTo);
            // Refuses to overwrite: an existing target operation makes the copy fail before the
            // procedure runs.
            if (tableExist.GetSqlCount(DataSetNames.MillTime, sqlExist) > 0)
            {
                // Operation Moved to already exist.
                return false;
            }


            string command;
            try
            {
                using (SqlConnection cnn = new SqlConnection(sqlConnectString))
                {
                    // Version and route are not passed to the procedure; the copy is addressed by
                    // part, alternate key, state and operation only.
                    command = "USP_PartOperationCopy";
                    using (SqlCommand cmd = new SqlCommand(command, cnn))
                    {
                        cnn.Open();
                        cmd.CommandType = CommandType.StoredProcedure;
                        // CommandTimeout is in seconds, so the procedure may run for up to 5000
                        // seconds before ADO.NET gives up.
                        cmd.CommandTimeout = 5000;
                        SqlParameter partNumber = cmd.Parameters.Add(new SqlParameter("@PartNumber", setPartNumber));
                        cmd.Parameters.Add(new SqlParameter("@AlternateKey", setAlternateKey));
                        SqlParameter state = cmd.Parameters.Add(new SqlParameter("@State", setState));
                        SqlParameter operationFrom = cmd.Parameters.Add(new SqlParameter("@FromOperation", setOperationFrom));

                        // The new part, alternate key and state are the same as the source, so the
                        // procedure copies within one part and only the operation number differs.
                        SqlParameter newPartNumber = cmd.Parameters.Add(new SqlParameter("@NewPartNumber", setPartNumber));
                        SqlParameter newAlternateKey = cmd.Parameters.Add(new SqlParameter("@NewAlternateKey", setAlternateKey));
                        cmd.Parameters.Add(new SqlParameter("@NewState", setState));
                        SqlParameter newOperation = cmd.Parameters.Add(new SqlParameter("@NewOperation", setOperationTo));

                        int res = cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception sqlExObj)
            {
                ErrorCatch.ShowErrorMessage("TablePartOperation", "Copy", sqlExObj.Message);
                return false;
            }

            // The recalculation uses PartVersionState.Quote whatever the state argument was.
            if (!setSkipCalc)
            {
                PartCalculate.PartCalculate partCalculate = new PartCalculate.PartCalculate();
                bool flg = partCalculate.Calculate(setPartNumber, setAlternateKey, setVersion, PartVersionState.Quote, string.Empty, 0);
                if (!flg) { return false; }
            }

            return true;
        }

        /// <summary>
        /// Moves an operation to a new number by copying it, deleting the original, then
        /// recalculating once. If the delete fails after a successful copy, both operations remain
        /// and no recalculation runs.
        /// </summary>
        public bool Move(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                        , int setOperationFrom
                        , int setOperationTo)
        {
            // The copy skips recalculation so the part is not recalculated while it still holds
            // both operations.
            if (!Copy(setPartNumber, setAlternateKey, setVersion, setState, setRoute
                        , setOperationFrom
                        , setOperationTo
                        , true))
            {
                return false;
            }

            // Move
            if (!Delete(setPartNumber, setAlternateKey, setVersion, setState, setRoute, setOperationFrom, true))
            {
                // Delete also skips its own recalculation, so the single recalculation below
                // covers both steps.
                return false;
            }

            // Recalculation uses PartVersionState.Quote whatever the state argument was.
            PartCalculate.PartCalculate partCalculate = new PartCalculate.PartCalculate();
            bool flg = partCalculate.Calculate(setPartNumber, setAlternateKey, setVersion, PartVersionState.Quote, string.Empty, 0);
            if (!flg) { return false; }


            return true;
        }

        /// <summary>
        /// Returns true when a PartOperation row exists for all six key values, based on
        /// Table.GetSqlCount for a select of that key.
        /// </summary>
        public bool DoesOperationExist(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                                        , int setOperation)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string routeS = StringFunctions.ConvertToDoubleQuotes(setRoute);

            Table table = new Table();
            string sqlDel =
                string.Format(@"
                SELECT PartNumber FROM dbo.PartOperation 
                        WHERE PartNumber = {0} and AlternateKey = {1} and Version = {2} and State = {3} and Route = {4} and Operation = {5}
                ", partNumberS, alternateKeyS, setVersion, setState, routeS, setOperation);
            if (table.GetSqlCount(DataSetNames.MillTime, sqlDel) == 0) { return false; }

            return true;
        }

        /// <summary>
        /// Moves one operation of this instance's part to another work center, then recalculates
        /// that operation's speeds and feeds. Returns false for an empty PartNumber or work center,
        /// an operation number of zero or less, a part detail the new work center cannot support,
        /// or a failing update or recalculation.
        /// </summary>
        public bool ChangeWorkCenter(int setOperationNumber, string setWorkCenterNumber)
        {
            // The part key comes from this instance, so PartNumber, AlternateKey, Version and
            // State must already be set.
            if (String.IsNullOrEmpty(PartNumber)) { return false; }
            if (String.IsNullOrEmpty(setWorkCenterNumber)) { return false; }
            if (setOperationNumber <= 0) { return false; }
           
            // Verification runs before any write, so a rejected change leaves the database
            // untouched.
            bool OK = ChangeWorkCenter_Verify(setOperationNumber, setWorkCenterNumber);
            if (!OK) { return false; }

            bool retVal = UpdateOperation(setOperationNumber, setWorkCenterNumber);
            if (!retVal) { return false; }

            PartCalculateOperation partCalculateOperation = new PartCalculateOperation();
            // Only the given operation number is passed; CalculateSF works out the rest itself.
            retVal = partCalculateOperation.CalculateSF(setOperationNumber);
            if (!retVal) { return false; }


            return true;
        }

        /// <summary>
        /// Verify there is not part detail of type not mirroring the work centers.
        /// Ex: if changing work centers and the current operations has a automatic attachETP but the new workcenter
        ///      doesn't.
        /// </summary>
        public bool ChangeWorkCenter_Verify(int setOperationNumber, string setWorkCenterNumber)
        {
            // Checks each part detail of the operation against the new work center's processes and
            // stops at the first one that has no match, after telling the user. Details whose
            // process is material-related are skipped, except equipment and labor attachments,
            // which are always checked.
            TableWorkCenterProcess tableWorkCenterProcess = new TableWorkCenterProcess();

            TablePartDetail tablePartDetail = new TablePartDetail();
            bool flg = tablePartDetail.FillDetailArray(this.PartNumber, this.AlternateKey, this.Version, this.State, setOperationNumber);

            foreach (PartDetailArray partDetailArray in tablePartDetail.MyOperationDetailArray)
            {
                bool flgOverride = false;
                int processCode = partDetailArray.ProcessCode;
                int detailCode = partDetailArray.DetailCode;
                string detailText = partDetailArray.DetailText;
                string detailTextWk = detailText;

                // Process codes at or above AttachMaterial, and AddMaterial, are exempt from the
                // check.
                if (processCode >= PartDetailProcess.AttachMaterial || processCode == PartDetailProcess.AddMaterial)
                {
                    flgOverride = true;
                }
                // Equipment and labor attachments clear the exemption again, so they are checked
                // even if their codes fall in the range above.
                if (processCode == PartDetailProcess.AttachEquipment || processCode == PartDetailProcess.AttachLabor)
                {
                    detailTextWk = detailText;
                    flgOverride = false;
                }

                if (flgOverride) { continue; }

                int cntWkProcess;
                // Equipment and labor are matched by the detail's text; every other process is
                // matched by its numeric detail code.
                if (processCode == PartDetailProcess.AttachEquipment || processCode == PartDetailProcess.AttachLabor)
                {
                    cntWkProcess = tableWorkCenterProcess.GetSqlCount(setWorkCenterNumber, processCode, detailTextWk);
                }
                else
                {
                    cntWkProcess = tableWorkCenterProcess.GetSqlCount(setWorkCenterNumber, processCode, detailCode);
                }

                // A zero count means the new work center lacks this process/detail pair; the user
                // is told to remove it first, and false is returned without checking the remaining
                // details.
                if (cntWkProcess == 0)
                {
                    string processName = MyDatabaseConstants.ProcessName(processCode);
                    if (String.IsNullOrEmpty(detailTextWk)) 
                    {
                      // When the detail has no text, the message uses the name registered for the
                      // process and detail code.
                      detailTextWk = MyDatabaseConstants.DetailName(processCode, detailCode);
                    }
                    
                    ErrorCatch.ShowMessageBox("Work Center: " + setWorkCenterNumber + " does not contain process: "  
                        + processName + "---" + detailTextWk
                        + "!\nRemove it and add Work Center Attachment and then Change Work Center."
                        , "", MessageBoxIcon.Information);
                    return false;
                }
            }

            return true;
        }


        #endregion

        /// <summary>
        /// Renumbers all operations of one part route from setOperationStart in steps of
        /// setOperationIncrement, moving their PartDetail rows with them. It works in two passes
        /// through a temporary range 10,000,000 higher, so a new number never collides with an old
        /// one still in use. Returns false at the first failing update, which can leave some
        /// operations in the temporary range.
        /// </summary>
        public bool Renumber(string setPartNumber, string setAlternateKey, int setVersion, int setState, string setRoute
                            , long setOperationStart, long setOperationIncrement)
        {

            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);

            // Example: operations 10, 25, 40 with start 10 and increment 10 become 10000010,
            // 10000020, 10000030 in the first pass, then 10, 20, 30 in the second.
            long setOperationNumber = 10000000 + setOperationStart;

            // Get list of operations to change.
            List<int> operationList = GetOperationList(setPartNumber, setAlternateKey, setVersion, setState, setRoute);

            Table tableRd = new Table();
            // The list is ascending, so the original order of operations is kept in the new
            // numbering.
            foreach (int opNumber in operationList)
            {
                // These updates filter on part, alternate key, state and operation, but not on
                // version or route.
                string sqlPartOper = string.Format(@"
update dbo.PartOperation set Operation = {0}
where PartNumber = {1} and AlternateKey = {2} 
and State = {3} and Operation = {4}"
                    , setOperationNumber, partNumberS, alternateKeyS, setState, opNumber);

                if (!tableRd.MyExecuteNonQuery(sqlPartOper))
                {
                    return false;
                }

                string sqlPartDetail = string.Format(@"
update dbo.PartDetail set Operation = {0}
where PartNumber = {1} and AlternateKey = {2} 
and State = {3} and Operation = {4}"
                    , setOperationNumber, partNumberS, alternateKeyS, setState, opNumber);

                if (!tableRd.MyExecuteNonQuery(sqlPartDetail)) { return false; }

                // The counter is a long, so the temporary numbers are computed without int
                // overflow. The columns still have to hold a value of 10,000,000 plus the start.
                setOperationNumber = setOperationNumber + setOperationIncrement;
            }

            // Update NewOperation to real Operation Value
            foreach (int opNumber in GetOperationList(setPartNumber, setAlternateKey, setVersion, setState, setRoute))
            {
                // The list is read again after the first pass, so every number in it carries the
                // temporary offset, and subtracting it gives the new number.
                setOperationNumber = opNumber - 10000000;

                string sql = string.Format(@"
update dbo.PartOperation set Operation = {0}
where PartNumber = {1} and AlternateKey = {2} 
and State = {3} and Operation = {4}"
                    , setOperationNumber, partNumberS, alternateKeyS, setState, opNumber);

                if (!tableRd.MyExecuteNonQuery(sql)) { return false; }

                // Update PartDetail operation.
                sql = string.Format(@"
update dbo.PartDetail set Operation = {0}
where PartNumber = {1} and AlternateKey = {2} 
and State = {3} and Operation = {4}"
                    , setOperationNumber, partNumberS, alternateKeyS, setState, opNumber);

                if (!tableRd.MyExecuteNonQuery(sql)) { return false; }
            }

            return true;
        }

        /// <summary>
        /// Sets the material index and speed/feed for one operation number of a part and state, on
        /// every version and route. The update's result is not checked; exceptions are written to
        /// the console and rethrown unchanged.
        /// </summary>
        public void UpdateMaterial(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setOperationNumber
                                    , int setMaterialIndex, string setSpeedFeed)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string speedFeedS = StringFunctions.ConvertToDoubleQuotes(setSpeedFeed);

            try
            {
                Table tableRd = new Table();

                // The WHERE clause has no version or route, unlike StoreData, so every matching
                // operation number under this part and state is changed.
                string sql = string.Format(@"
update dbo.PartOperation set MaterialIndex = {0}, SpeedFeed = {1}
where PartNumber = {2} and AlternateKey = {3} 
and State = {4} and Operation = {5}
"
                    , setMaterialIndex, speedFeedS, partNumberS, alternateKeyS, setState, setOperationNumber);

                // MyExecuteNonQuery's return value is not inspected, so a failure it reports as
                // false does not reach the caller.
                bool flg = tableRd.MyExecuteNonQuery(sql);
            }
            catch (Exception exceptionObj)
            {
                // The exception is logged and then rethrown with its original stack, so callers
                // still have to handle it.
                Console.WriteLine(exceptionObj);
                throw;
            }
        }

        /// <summary>
        /// Sets only the speed/feed for one operation number of a part and state, on every version
        /// and route. As in UpdateMaterial, the result is not checked, and exceptions are logged
        /// and rethrown.
        /// </summary>
        public void UpdateSpeedFeed(string setPartNumber, string setAlternateKey, int setVersion, int setState, int setOperationNumber
                                        , string setSpeedFeed)
        {
            string partNumberS = StringFunctions.ConvertToDoubleQuotes(setPartNumber);
            string alternateKeyS = StringFunctions.ConvertToDoubleQuotes(setAlternateKey);
            string speedFeedS = StringFunctions.ConvertToDoubleQuotes(setSpeedFeed);

            try
            {
                Table tableRd = new Table();

                // The filter is part, alternate key, state and operation; the version argument is
                // accepted but not used in the SQL.
                string sql = string.Format(@"
update dbo.PartOperation set SpeedFeed = {0}
where PartNumber = {1} and AlternateKey = {2} 
and State = {3} and Operation = {4}
"
                    , speedFeedS, partNumberS, alternateKeyS, setState, setOperationNumber);

                bool flg = tableRd.MyExecuteNonQuery(sql);
            }
            catch (Exception exceptionObj)
            {
                Console.WriteLine(exceptionObj);
                throw;
            }
        }

    }
}
