/*
 * Loads, computes and saves one standard detail line of a part operation. GetData first fetches
 * the labor rate for the part, operation and plant. For a new line it then takes defaults from the
 * work center; otherwise it reads the matching PartDetail row. Both paths finish in Calculate,
 * which derives time and cost per piece. StoreData writes the line in up to three steps: a
 * TablePartDetail header for new lines, then the PartDetail row, then a PartTotalOperDetail row
 * through TablePartDetailTotal.
 */
using System;
using System.Globalization;
using Microsoft.Data.SqlClient;

namespace JalviNor
{
    public class TablePartDetailStandard      
    {
        #region Variable Declarations

        /// <summary>
        /// Built once in the constructor from the common database settings and shared by GetData
        /// and StoreData; each of those opens and disposes its own connection with it.
        /// </summary>
        private readonly string sqlConnectString;
        private readonly DatabaseInit databaseInit = new DatabaseInit();

        #endregion

        #region Constructors/Destructors
        public TablePartDetailStandard()
        {
            sqlConnectString = databaseInit.BuildDatabaseConnectionSql(DatabaseCommon.CommonDatabase);

            // Default key parts: version 0, state 1 and the literal text "NULL" for alternate key
            // and route. They take part in every WHERE clause below, so a caller must overwrite
            // them to reach any other row.
            Version                 = 0;
            AlternateKey            = "NULL";
            State                   = 1;
            Route                   = "NULL";
            // 410 matches the RecordCode that StoreData writes into the TablePartDetail header and
            // the code that TablePartDetailTotal.Update tests to choose its run-time and run-cost
            // fields.
            RecordCode              = 410;
            DateChanged             = DateTime.Now;

            if (String.IsNullOrEmpty(Plant) || String.IsNullOrEmpty(WorkCenterNumber))
            {
                var tablePartDetail = new TablePartDetail();
                tablePartDetail.GetMissingPartData(PartNumber,AlternateKey,Version,State,Route,Operation);

                // Fills Plant and WorkCenterNumber from the detail lookup; GetData later uses
                // Plant for the labor-rate lookup and WorkCenterNumber for a new line's defaults.
                Plant = tablePartDetail.ViewPlant;
                WorkCenterNumber = tablePartDetail.WorkCenterNumber;
            }
        }
        #endregion

        #region Public Properties

        public string   PartNumber      { get; set; }
        public string   AlternateKey    { get; set; }
        public int      Version         { get; set; }
        public int      State           { get; set; }
        public string   Route           { get; set; }
        public int      Operation       { get; set; }
        public int      DetailNumber    { get; set; }
        public int      RecordCode      { get; set; }
        public string   ItemName        { get; set; }
        public string   Description     { get; set; }
        public string   Family          { get; set; }
        public double   Uses            { get; set; }
        public int      UsesType        { get; set; }
        public double   TimeValue       { get; set; }
        public int      TimeUnit        { get; set; }
        public double   TimePiece       { get; set; }
        public double   CostPiece       { get; set; }
        public bool     AutoSelected    { get; set; }
        public DateTime DateChanged     { get; set; }
        public bool     OverrideDatabase { get; set; }
        public string   Note            { get; set; }
        public bool     IsNew           { get; set; }
        public string   Plant           { get; set; }
        public string   WorkCenterNumber { get; set; }
        public double   LaborRate       { get; set; }

        #endregion

        #region Data Methods

        /// <summary>
        /// Returns false only when a new line's work center is not found or the select throws. When
        /// no PartDetail row matches, the reader loop never runs, the properties keep their current
        /// values, Calculate still runs and the method returns true.
        /// </summary>
        public bool GetData()
        {
            #region Get Rates

            var tablePartOperationRates = new TablePartOperationRates();
            // If no rates are found, LaborRate keeps its current value, which is 0 on a fresh
            // object, so Calculate then yields a CostPiece of 0 while TimePiece is still computed.
            if (tablePartOperationRates.GetRates(PartNumber, AlternateKey, Version, State, Operation, Plant))
            {
                LaborRate = tablePartOperationRates.LaborRate;
            }

            #endregion

            #region New Detail

            // A new line has no PartDetail row yet, so its fields come from the work center record
            // for WorkCenterNumber and ItemName instead of from the database.
            if (IsNew)
            {
                TableWorkCenterStandard workCenter;
                workCenter = new TableWorkCenterStandard();
                // Returns before Calculate, so TimePiece and CostPiece are left as they were.
                if (!workCenter.GetData(WorkCenterNumber,ItemName)) return false;

                Description = workCenter.Description;
                Family = workCenter.Family;
                // Uses starts at the work center's default count; TimePiece and CostPiece are then
                // derived from these defaults, not read from anywhere.
                Uses = workCenter.UsesDefault;
                UsesType = workCenter.UsesType;
                TimeValue = workCenter.TimeValue;
                TimeUnit = workCenter.TimeUnit;

                Calculate();
                return true;                
            }
            
            #endregion

            #region Retrieve Detail
            // Selects by all seven key columns, so at most the one line identified by part,
            // alternate key, version, state, route, operation and detail number is expected.
            string sqlSelect =
                    @"SELECT [RecordCode],[ItemName],[Description],[Family],[Uses],
                             [UsesType],[TimeValue],[TimeUnit],[TimePiece],[CostPiece],[AutoSelected],
                             [DateChanged],[OverrideDatabase],[Note] 
                      FROM  [PartDetail] 
                      WHERE [PartNumber]    = @PartNumber AND 
                            [AlternateKey]  = @AlternateKey AND
                            [Version]       = @Version   AND 
                            [State]         = @State   AND 
                            [Route]         = @Route AND 
                            [Operation]     = @Operation   AND 
                            [DetailNumber]  = @DetailNumber";

            //Get data from the database
            try
            {
                using (var sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlSelect, sqlConnection))
                    {
                        // A null string is sent as an empty string, because SqlClient treats a
                        // parameter whose value is null as not supplied and the command would
                        // fail; the lookup then matches rows keyed on an empty string.
                        sqlCommand.Parameters.AddWithValue("@PartNumber", PartNumber ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@AlternateKey", AlternateKey ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@Version", Version);
                        sqlCommand.Parameters.AddWithValue("@State", State);
                        sqlCommand.Parameters.AddWithValue("@Route", Route ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@Operation", Operation);
                        sqlCommand.Parameters.AddWithValue("@DetailNumber", DetailNumber);

                        sqlConnection.Open();

                        using (var sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            // If several rows matched, each one overwrites the properties and the
                            // last one read wins.
                            while (sqlDataReader.Read())
                            {
                                RecordCode = Convert.ToInt16(sqlDataReader["RecordCode"]);
                                ItemName = Convert.ToString(sqlDataReader["ItemName"]);
                                Description = Convert.ToString(sqlDataReader["Description"]);
                                Family = Convert.ToString(sqlDataReader["Family"]);
                                Uses = Convert.ToDouble(sqlDataReader["Uses"]);
                                UsesType = Convert.ToInt16(sqlDataReader["UsesType"]);
                                TimeValue = Convert.ToDouble(sqlDataReader["TimeValue"]);
                                TimeUnit = Convert.ToInt16(sqlDataReader["TimeUnit"]);
                                TimePiece = Convert.ToDouble(sqlDataReader["TimePiece"]);
                                CostPiece = Convert.ToDouble(sqlDataReader["CostPiece"]);
                                AutoSelected = Convert.ToBoolean(sqlDataReader["AutoSelected"]);
                                DateChanged = Convert.ToDateTime(sqlDataReader["DateChanged"]);
                                OverrideDatabase = Convert.ToBoolean(sqlDataReader["OverrideDatabase"]);
                                Note = Convert.ToString(sqlDataReader["Note"]);
                            }
                        }
                    }
                }
            }
            catch (Exception eX)
            {
                // Failures are shown to the user and reported as a select; the exception is not
                // rethrown.
                ErrorCatch.ShowErrorMessage("TablePartDetailStandard", MsSql.SqlSelect, eX.Message);
                return false;
            }
            #endregion

            // Overwrites the TimePiece and CostPiece just read from the row with values recomputed
            // from Uses, TimeValue, TimeUnit and the LaborRate fetched in the first step.
            Calculate();

            return true;
        }

        /// <summary>
        /// Runs its steps in order and returns false at the first one that fails; a step already
        /// written is not undone. For example, a new line whose PartDetail insert throws leaves its
        /// TablePartDetail header in place.
        /// </summary>
        public bool StoreData()
        {
            #region Variables
                // The bit columns receive 1 or 0 rather than the bool values themselves.
                var autoSelect = AutoSelected ? 1 : 0;
                var overrideDatabase = OverrideDatabase ? 1 : 0;

            // Stamped before the write, so the saved row and this object carry the same time.
            DateChanged  = DateTime.Now;
            #endregion

            #region Table Standard
            
                if (IsNew)
                {
                    // The header for a new line uses fixed codes 410 and 204 and takes ItemName
                    // and Description as its detail text; the override texts start empty.
                    var tablePartDetail = new TablePartDetail
                                              {
                                                  PartNumber = PartNumber, AlternateKey = AlternateKey,
                                                  Version = Version, State = State, Route = Route,
                                                  Operation = Operation, DetailNumber = DetailNumber, RecordCode = 410,
                                                  ProcessCode = 204,DetailCode = 0, DetailText = ItemName, DetailDescription = Description,
                                                  DetailTextOverride = string.Empty, DetailDescriptionOverride = string.Empty
                                              };

                    if (!tablePartDetail.StoreData()) return false;
                }
            #endregion

            #region Store

            string sqlInsert;
            // IsNew alone chooses between INSERT and UPDATE; the flag is not changed here, so it
            // still reads true after a successful insert.
            if (IsNew)
            {
                sqlInsert =
                    @"INSERT INTO [PartDetail] 
                (
                    [PartNumber], [AlternateKey], [Version], [State], [Route], [Operation], [DetailNumber],
                    [RecordCode], [ItemName], [Description], [Family], [Uses], [UsesType],
                    [TimeValue], [TimeUnit], [TimePiece], [CostPiece], [AutoSelected],
                    [DateChanged], [OverrideDatabase], [Note]
                )
                VALUES 
                (
                        @PartNumber, @AlternateKey, @Version, @State, @Route, @Operation, @DetailNumber,
                        @RecordCode, @ItemName, @Description, @Family, @Uses, @UsesType, 
                        @TimeValue, @TimeUnit, @TimePiece, @CostPiece, @AutoSelected,
                        @DateChanged, @OverrideDatabase, @Note 
                )";
            }
            else
            {
                // Matches on the same seven key columns as GetData, and SET writes the key columns
                // back with the values they were matched on. ExecuteNonQuery's row count is not
                // checked, so an update that touches no row still continues and returns true.
                sqlInsert =
                        @"UPDATE [PartDetail]
                        SET [PartNumber]        = @PartNumber,
                            [AlternateKey]      = @AlternateKey,
                            [Version]           =  @Version,
                            [State]             =  @State,
                            [Route]             = @Route,
                            [Operation]         =  @Operation,
                            [DetailNumber]      =  @DetailNumber,
                            [RecordCode]        =  @RecordCode,
                            [ItemName]          = @ItemName,
                            [Description]       = @Description,
                            [Family]            = @Family,
                            [Uses]              =  @Uses,
                            [UsesType]          =  @UsesType,
                            [TimeValue]         =  @TimeValue,
                            [TimeUnit]          =  @TimeUnit,
                            [TimePiece]         =  @TimePiece,
                            [CostPiece]         =  @CostPiece,
                            [AutoSelected]      =  @AutoSelected,
                            [DateChanged]       =  @DateChanged,
                            [OverrideDatabase]  =  @OverrideDatabase,
                            [Note]              = @Note
                        WHERE [PartNumber]      = @PartNumber AND
                              [AlternateKey]    = @AlternateKey AND
                              [Version]         =  @Version  AND
	                          [State]           =  @State  AND 
	                          [Route]           = @Route AND 
	                          [Operation]       =  @Operation  AND 
                              [DetailNumber]    =  @DetailNumber;";
            }

            var sqlDataCommand = sqlInsert;


            try
            {
                using (var sqlConnection = new SqlConnection(sqlConnectString))
                {
                    using (var sqlCommand = new SqlCommand(sqlDataCommand, sqlConnection))
                    {
                        sqlCommand.Parameters.AddWithValue("@PartNumber", PartNumber ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@AlternateKey", AlternateKey ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@Version", Version);
                        sqlCommand.Parameters.AddWithValue("@State", State);
                        sqlCommand.Parameters.AddWithValue("@Route", Route ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@Operation", Operation);
                        sqlCommand.Parameters.AddWithValue("@DetailNumber", DetailNumber);
                        sqlCommand.Parameters.AddWithValue("@RecordCode", RecordCode);
                        sqlCommand.Parameters.AddWithValue("@ItemName", ItemName ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@Description", Description ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@Family", Family ?? string.Empty);
                        sqlCommand.Parameters.AddWithValue("@Uses", Uses);
                        sqlCommand.Parameters.AddWithValue("@UsesType", UsesType);
                        sqlCommand.Parameters.AddWithValue("@TimeValue", TimeValue);
                        sqlCommand.Parameters.AddWithValue("@TimeUnit", TimeUnit);
                        sqlCommand.Parameters.AddWithValue("@TimePiece", TimePiece);
                        sqlCommand.Parameters.AddWithValue("@CostPiece", CostPiece);
                        sqlCommand.Parameters.AddWithValue("@AutoSelected", autoSelect);
                        sqlCommand.Parameters.AddWithValue("@OverrideDatabase", overrideDatabase);
                        sqlCommand.Parameters.AddWithValue("@Note", Note ?? string.Empty);

                        // Added as an explicit SqlParameter built from the DateTime, alongside the
                        // AddWithValue calls for the other fields.
                        var dateInsert = new SqlParameter("@DateChanged", DateChanged);
                        sqlCommand.Parameters.Add(dateInsert);

                        sqlConnection.Open();
                        sqlCommand.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception eX)
            {
                // Reported with the select label, the same as a read failure, and the method
                // returns false before the total row is written.
                ErrorCatch.ShowErrorMessage("TablePartDetailStandard", MsSql.SqlSelect, eX.Message);
                return false;
            }
            #endregion
            #region Total Operation Standard

            // Plant and RunQuantity for the total row come from the part record, not from this
            // object's Plant property.
            var tablePart = new JalviNor.Tables.Part.TablePart();
            var plant = tablePart.GetString(PartNumber, AlternateKey, Version, State, "Plant");
            var runQuantity = tablePart.GetDouble(PartNumber, AlternateKey, Version, State, "RunQuantity");

            // A standard line has no setup share, so setup time and cost are 0 and the per-piece
            // TimePiece and CostPiece become the run values; DetailPlant is left empty.
            var tablePartDetailTotal = new TablePartDetailTotal
                                           {
                                               PartNumber = PartNumber, AlternateKey = AlternateKey, Version = Version, State = State,
                                               Route = Route, Operation = Operation, DetailNumber = DetailNumber,
                                               Plant = plant,RunQuantity = runQuantity, TimeSetup = 0, TimeRun = TimePiece, 
                                               CostSetup = 0, CostRun = CostPiece, DetailPlant =  string.Empty  
                                           };
            var storeDetail = tablePartDetailTotal.StoreData();
            if (!storeDetail) return false;

            #endregion

            return true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets TimePiece and CostPiece from Uses, TimeValue and TimeUnit, and from LaborRate,
        /// which must already be loaded because Calculate does not fetch it. Uses or TimeValue at
        /// or below 0, or UsesType 1, gives zero for both.
        /// </summary>
        public void Calculate()
        {
            if (Uses <= 0 || TimeValue <= 0 || UsesType == 1)
            {
                TimePiece = 0;
                CostPiece = 0;
                return;
            }
            var unitConversion = new UnitConversion();
            
            // Converts the entered time from TimeUnit into unit 2, and laborConvert converts unit
            // 2 into unit 0, the unit the labor rate is applied in.
            var timeConvert = unitConversion.GetTimeConvert(TimeUnit, 2);

            var laborConvert = unitConversion.GetTimeConvert(2, 0);

            // Example: Uses 2 and TimeValue 1.5 with a conversion factor f give TimePiece 3f; with
            // laborConvert g and LaborRate 40, CostPiece is 3f × g × 40 = 120fg.
            TimePiece  = Uses * (TimeValue * timeConvert);
            CostPiece  = TimePiece * laborConvert * LaborRate;

        }

        #endregion
    }
}
