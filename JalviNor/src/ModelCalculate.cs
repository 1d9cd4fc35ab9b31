/*
 * Loads the lines of a cost model, evaluates their formulas through a math parser, and writes the
 * results to a part's detail tables. LoadModel_PartNew reads a model definition and
 * LoadModel_PartEdit reads the copy already stored for a part detail. Each source row is copied
 * into the Local* scratch properties and then passed to AddModelDetailArray (line type 0) or
 * AddModelTotalArray (other types), which fill the detail and total lists. Values are then
 * converted between the model's and the part's unit system. Calculate refreshes plant, quantity,
 * work center and shop rate, loads every detail row into the parser, evaluates formula rows and
 * then the totals. SaveModel_Part stores the header, replaces the stored detail rows and writes
 * the per-piece time and cost, so it relies on a load and usually a Calculate having run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace JalviNor
{
    /// <summary>
    /// The instance is meant to be reused. Both loaders clear the two lists, but PartUnit,
    /// ViewPlant, ViewQuantity, MaterialIndex and SpeedFeed are looked up only while they still
    /// hold their unset values. A second part loaded into the same instance therefore keeps those
    /// values from the first part unless the caller resets them.
    /// </summary>
    public class ModelCalculate
    {
        private readonly Table table = new Table();
        private readonly JalviNor.Tables.Part.TablePart tablePart = new JalviNor.Tables.Part.TablePart();
        private readonly TablePartDetail tablePartDetail = new TablePartDetail();
        private readonly TableCostModel tableCostModel = new TableCostModel();
        private readonly TableCostModelDetail tableCostModelDetail = new TableCostModelDetail();
        private readonly TablePartDetailCostModel tablePartDetailCostModel = new TablePartDetailCostModel();
        private readonly TablePartDetailCostModelDetail tablePartDetailCostModelDetail = new TablePartDetailCostModelDetail();
        /// <summary>
        /// One parser instance serves every Calculate call. Before any formula is evaluated,
        /// Calculate sets the part context and loads each detail row's variable into it.
        /// </summary>
        private readonly MathParser_CalcEngine mathParser = new MathParser_CalcEngine(false);
        private readonly TablePartOperationRates tablePartOperationRates = new TablePartOperationRates();
        private readonly TablePartDetailTotal tablePartDetailTotal = new TablePartDetailTotal();

        /// <summary>
        /// Rows whose LineType is 0. These are the inputs and intermediate formulas, evaluated in
        /// list order by Calculate.
        /// </summary>
        private readonly List<ModelDetailArray> listModelDetailArray = new List<ModelDetailArray>();
        /// <summary>
        /// Rows whose LineType is 1, 2 or 3. They are evaluated after all detail rows and include
        /// the TIMEPIECE and COSTPIECE entries read by SaveModel_Part.
        /// </summary>
        private readonly List<ModelTotalArray> listModelTotalArray = new List<ModelTotalArray>();

        /// <summary>
        /// PartUnit -1, an empty ViewPlant and a ViewQuantity of 0 are the unset values. While they
        /// hold, the loaders and PreCalculate fetch the real values from the part record. "!" is
        /// also the key that CheckParameters substitutes for a blank AlternateKey.
        /// </summary>
        public ModelCalculate()
        {
            AlternateKey = "!";
            State = 1;
            Route = "MAIN";
            PartUnit = -1;
            ResetMaterial = false;

            ViewPlant = "";

            ViewQuantity = 0.0d;

            IsNewPartDetailRecord = false;
        }

        /// <summary>
        /// True after LoadModel_PartNew and false after LoadModel_PartEdit. SaveModel_Part uses it
        /// to choose between creating the part's cost model header (NewRecord) and reading the
        /// existing one (GetData).
        /// </summary>
        public bool IsNewDetail { get; set; }

        /// <summary>
        /// When true, SaveModel_Part first stores a PartDetail row for the model, and
        /// CheckParameters accepts a DetailNumber of zero.
        /// </summary>
        public bool IsNewPartDetailRecord { get; set; }

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }
        public string Route { get; set; }
        public int OperationNumber { get; set; }
        public int DetailNumber { get; set; }
        public string ModelName { get; set; }
        /// <summary>
        /// -1 means not yet read from the part's UnitDimensionDatabase field. Otherwise it is
        /// compared with ModelUnit: when the two are equal, the conversion methods leave values
        /// unscaled.
        /// </summary>
        public int PartUnit { get; set; }
        public string WorkCenter { get; set; }
        /// <summary>
        /// PreCalculate resets and refetches this on every Calculate and scales it by a time
        /// conversion factor before handing it to the parser. A value set by a caller is therefore
        /// not kept.
        /// </summary>
        public double ShopRate2 { get; set; }
        public string ModelDescription { get; set; }
        public int ModelUnit { get; set; }
        public int ModelTimeUnit { get; set; }
        public bool ShowAsTool { get; set; }
        public bool CountTool { get; set; }
        public string Note { get; set; }
        public string FeatureName { get; set; }

        public bool ResetMaterial { get; set; }
        public string ViewPlant { get; set; }
        public double ViewQuantity { get; set; }
        /// <summary>
        /// LoadModel_PartEdit reads this and SpeedFeed from the operation when either is still
        /// unset. Calculate passes both to the parser.
        /// </summary>
        public int MaterialIndex { get; set; }
        public string MaterialNumber { get; set; }
        public string SpeedFeed { get; set; }
        /// <summary>
        /// Set by AddModelTotalArray when a TIMEPIECE total row is added. SaveModel_Part uses it to
        /// decide whether COSTPIECE is stored.
        /// </summary>
        public bool IsTimeModel { get; set; }

        /// <summary>
        /// Returns the live list, not a copy, so callers that change its rows change the state that
        /// Calculate and SaveModel_Part use.
        /// </summary>
        public List<ModelDetailArray> MyModelDetailArray => listModelDetailArray;

        public List<ModelTotalArray> MyModelTotalArray => listModelTotalArray;

        // Local containers
        private int LocalLineType { get; set; }
        /// <summary>
        /// Scratch values for the one source row being added. Both loaders set them before each Add
        /// call, and the Add methods also rewrite some of them. For example, AddModelTotalArray
        /// increments this line number when it inserts the extra COSTPIECE row after TIMEPIECE.
        /// </summary>
        private int LocalLineNumber { get; set; }
        private string LocalVariableName { get; set; }
        private string LocalDisplayName { get; set; }
        private int LocalUnitTime { get; set; }
        private int LocalUnitMeasure { get; set; }
        private string LocalFormula { get; set; }
        private bool LocalAllowNegative { get; set; }
        private bool LocalAllowOverride { get; set; }
        private bool LocalEnableRange { get; set; }
        private double LocalRangeMin { get; set; }
        private double LocalRangeMax { get; set; }
        private int LocalPrecision { get; set; }
        private string LocalDisplayRule { get; set; }
        private bool LocalIsOverwritten { get; set; }
        private string LocalNote { get; set; }
        private int LocalControlType { get; set; }
        private string LocalControlName { get; set; }
        private string LocalControlName_Label { get; set; }
        private string LocalControlName_Unit { get; set; }
        private bool LocalDisplayFlag { get; set; }
        private int LocalTabIndex { get; set; }
        private bool LocalTabStop { get; set; }
        private bool LocalIsFormula { get; set; }
        private string LocalUnitText_English { get; set; }
        private string LocalUnitText_Metric { get; set; }
        /// <summary>
        /// Defaults to 1.0 in AddModelDetailArray, so a row without a unit measure in the range 1
        /// to 21 is never scaled by the unit conversions.
        /// </summary>
        private double LocalUnitE2M_Convert { get; set; }
        private double LocalUnitM2E_Convert { get; set; }
        /// <summary>
        /// A new load starts both output values empty. An edit load copies the same stored value
        /// into both, and ConvertPartToModel then recomputes the model side.
        /// </summary>
        private string LocalOutputValue_Model { get; set; }
        private string LocalOutputValue_Part { get; set; }

        /// <summary>
        /// Builds the lists from the cost model definition for a detail that the part does not yet
        /// store. It records the keys, validates them, fills unset part values from the part
        /// record, and reads the model header. It then turns each definition row into a detail or
        /// total row and derives each detail row's part-unit value. It returns false when
        /// validation fails or the model cannot be found; in both cases a message box is shown.
        /// </summary>
        public bool LoadModel_PartNew(string setPartNumber, string setAlternateKey, int setVersion,
            int setState, string setRoute, int setOperationNumber, int setDetailNumber,
            string setModelName, bool setNewPartDetailRecord)
        {
            IsNewPartDetailRecord = setNewPartDetailRecord;
            IsNewDetail = true;

            PartNumber = setPartNumber;
            AlternateKey = setAlternateKey;
            Version = setVersion;
            State = setState;
            Route = setRoute;
            OperationNumber = setOperationNumber;
            DetailNumber = setDetailNumber;
            ModelName = setModelName;

            // CheckParameters reads the properties just set, so it must run after them. It may
            // also replace a blank AlternateKey with "!" before the part lookups below use it.
            if (!CheckParameters()) return false;

            if (PartUnit == -1)
                PartUnit = tablePart.GetInteger(PartNumber, AlternateKey, Version, State, "UnitDimensionDatabase");

            if (string.IsNullOrEmpty(ViewPlant))
                ViewPlant = tablePart.GetString(PartNumber, AlternateKey, Version, State, "Plant");

            // Any zero or negative quantity, whether the default or set by a caller, is replaced
            // by the part's stored Quantity.
            if (ViewQuantity <= 0.0d)
                ViewQuantity = tablePart.GetDouble(PartNumber, AlternateKey, Version, State, "Quantity");

            if (!tableCostModel.GetData(ModelName))
            {
                ErrorCatch.ShowMessageBox("Cannot find cost model.", "", MessageBoxIcon.Information);
                return false;
            }

            // Header values come from the model record. CountTool starts true for a new detail,
            // whereas the edit path reads IsTool from the stored part record.
            ModelName = tableCostModel.ItemName;
            ModelDescription = tableCostModel.Description;
            ModelUnit = tableCostModel.Units;
            ModelTimeUnit = tableCostModel.LaborTimeType;
            ShowAsTool = tableCostModel.ShowAsTool;
            CountTool = true;

            // Clearing makes a reload replace the rows rather than append to them. IsTimeModel is
            // reset because AddModelTotalArray sets it again only if a TIMEPIECE row arrives.
            MyModelDetailArray.Clear();
            MyModelTotalArray.Clear();
            IsTimeModel = false;

            var bo = tableCostModelDetail.FillCostModelDetailArray(ModelName);

            // A new detail starts with empty output values and nothing overwritten. A numeric
            // formula on an input row or a total becomes that row's starting value inside the Add
            // methods.
            foreach (var p in tableCostModelDetail.MyCostModelDetailArray)
            {
                LocalLineType = p.LineType;
                LocalLineNumber = p.LineNumber;
                LocalVariableName = p.VariableName;
                LocalDisplayName = p.DisplayName;
                LocalControlType = p.ControlType;
                LocalUnitTime = p.UnitTime;
                LocalUnitMeasure = p.UnitMeasure;
                LocalFormula = p.Formula;
                LocalAllowNegative = p.AllowNegative;
                LocalAllowOverride = p.AllowOverride;
                LocalEnableRange = p.EnableRange;
                LocalRangeMin = p.RangeMin;
                LocalRangeMax = p.RangeMax;
                LocalPrecision = p.Precision;
                LocalDisplayRule = p.DisplayRule;
                LocalIsOverwritten = false;
                LocalNote = p.Note;
                LocalOutputValue_Model = string.Empty;
                LocalOutputValue_Part = string.Empty;

                // Only line type 0 becomes a detail row. AddModelTotalArray adds rows for types 1,
                // 2 and 3 and silently adds nothing for any other type.
                if (p.LineType == 0)
                {
                    if (!AddModelDetailArray()) return false;
                }
                else
                {
                    if (!AddModelTotalArray()) return false;
                }
            }

            // Runs after every row is in the list. Where model and part units differ, a
            // unit-bearing row of control type 2, 3 or 10 with an empty part value gets "0" on
            // both sides. Any other row gets its model value copied to the part side.
            for (var i = 0; i < listModelDetailArray.Count; i++)
                ConvertModelToPart(i);

            return true;
        }

        /// <summary>
        /// Rebuilds the lists from the copy of the model stored for an existing part detail, keyed
        /// by part, alternate key, version, state, route, operation and detail number. Unlike
        /// LoadModel_PartNew, it does not call CheckParameters. It returns false with a message
        /// when no stored header exists.
        /// </summary>
        public bool LoadModel_PartEdit(string setPartNumber, string setAlternateKey, int setVersion,
            int setState, string setRoute, int setOperationNumber, int setDetailNumber)
        {
            IsNewDetail = false;

            PartNumber = setPartNumber;
            AlternateKey = setAlternateKey;
            Version = setVersion;
            State = setState;
            Route = setRoute;
            OperationNumber = setOperationNumber;
            DetailNumber = setDetailNumber;

            if (PartUnit == -1)
                PartUnit = tablePart.GetInteger(PartNumber, AlternateKey, Version, State, "UnitDimensionDatabase");

            // A failure while reading the operation is only written to the console. Loading
            // continues with whatever MaterialIndex and SpeedFeed held before.
            if (MaterialIndex == 0 || string.IsNullOrEmpty(SpeedFeed))
            {
                try
                {
                    var tablePartOperation = new TablePartOperation();
                    tablePartOperation.GetMaterialIndex(PartNumber, AlternateKey, Version, State, Route, setOperationNumber, out var mi, out var sf);
                    MaterialIndex = mi;
                    SpeedFeed = sf;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
            }

            MyModelDetailArray.Clear();
            MyModelTotalArray.Clear();
            IsTimeModel = false;

            if (!tablePartDetailCostModel.GetData(setPartNumber, setAlternateKey, setVersion, setState,
                        setRoute, setOperationNumber, setDetailNumber))
            {
                ErrorCatch.ShowMessageBox("Cannot find cost model.", "", MessageBoxIcon.Information);
                return false;
            }

            ModelName = tablePartDetailCostModel.ItemName;
            ModelDescription = tablePartDetailCostModel.Description;
            ModelUnit = tablePartDetailCostModel.Units;
            ModelTimeUnit = tablePartDetailCostModel.LaborTimeType;
            ShowAsTool = tablePartDetailCostModel.ShowAsTool;
            CountTool = tablePartDetailCostModel.IsTool;
            Note = tablePartDetailCostModel.Note;

            // FillArray takes no arguments, so the keys it reads by are set on the table object
            // first.
            tablePartDetailCostModelDetail.PartNumber = setPartNumber;
            tablePartDetailCostModelDetail.AlternateKey = setAlternateKey;
            tablePartDetailCostModelDetail.Version = setVersion;
            tablePartDetailCostModelDetail.State = setState;
            tablePartDetailCostModelDetail.Route = setRoute;
            tablePartDetailCostModelDetail.Operation = setOperationNumber;
            tablePartDetailCostModelDetail.DetailNumber = setDetailNumber;

            var bd = tablePartDetailCostModelDetail.FillArray();

            foreach (var p in tablePartDetailCostModelDetail.MyCostModelDetailListBulk)
            {
                LocalLineType = p.LineType;
                LocalLineNumber = p.LineNumber;
                LocalVariableName = p.VariableName;
                LocalDisplayName = p.DisplayName;
                LocalControlType = p.ControlType;
                LocalUnitTime = p.UnitTime;
                LocalUnitMeasure = p.UnitMeasure;
                LocalFormula = p.Formula;
                LocalAllowNegative = p.AllowNegative;
                LocalAllowOverride = p.AllowOverride;
                LocalEnableRange = p.EnableRange;
                LocalRangeMin = p.RangeMin;
                LocalRangeMax = p.RangeMax;
                LocalPrecision = p.Precision;
                LocalDisplayRule = p.DisplayRule;
                LocalIsOverwritten = p.IsOverwritten;
                LocalNote = p.Note;
                // SaveModel_Part stores detail rows from OutputValue_Part, so the stored value is
                // in part units. It seeds both sides here, and ConvertPartToModel below derives
                // the model-unit side from it.
                LocalOutputValue_Part = p.OutputValue;
                LocalOutputValue_Model = p.OutputValue;

                if (p.LineType == 0)
                {
                    if (!AddModelDetailArray()) return false;
                }
                else
                {
                    if (!AddModelTotalArray()) return false;
                }
            }

            // The reverse of the new-load conversion: part values are read from storage and model
            // values are derived from them.
            for (var i = 0; i < listModelDetailArray.Count; i++)
                ConvertPartToModel(i);

            return true;
        }

        /// <summary>
        /// Persists the current lists for this part detail. It reads TIMEPIECE and COSTPIECE,
        /// stores a PartDetail row if one is needed, then creates or reads the cost model header
        /// and updates it. After that it deletes all stored model rows for the detail and rebuilds
        /// them in one bulk store, and finally writes the run totals. The method returns false at
        /// the first step that fails and does not itself undo the steps already done.
        /// </summary>
        public bool SaveModel_Part()
        {
            Stopwatch stopwatch = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                stopwatch.Start();
            }

            double timePiece = 0.0d;
            double costPiece = 0.0d;

            // These matches are ordinal and case-sensitive, and the last matching row wins.
            // GetTimePiece and GetCostPiece, used further down, ignore case and return the first
            // match.
            foreach (var p in listModelTotalArray)
            {
                if (string.CompareOrdinal(p.VariableName, "TIMEPIECE") == 0)
                    timePiece = p.OutputValue;
                if (string.CompareOrdinal(p.VariableName, "COSTPIECE") == 0)
                    costPiece = p.OutputValue;
            }

            if (IsNewPartDetailRecord)
            {
                tablePartDetail.PartNumber = PartNumber;
                tablePartDetail.AlternateKey = AlternateKey;
                tablePartDetail.Version = Version;
                tablePartDetail.State = State;
                tablePartDetail.Route = Route;
                tablePartDetail.Operation = OperationNumber;
                tablePartDetail.DetailNumber = DetailNumber;
                tablePartDetail.RecordCode = 590;
                tablePartDetail.ProcessCode = 209;
                tablePartDetail.DetailCode = 0;
                tablePartDetail.DetailText = ModelName;
                tablePartDetail.DetailDescription = ModelDescription;
                tablePartDetail.DetailTextOverride = string.Empty;
                tablePartDetail.DetailDescriptionOverride = string.Empty;
                if (!tablePartDetail.StoreData())
                    return false;
                // When a caller passed 0 for a new part detail record, DetailNumber is taken from
                // tablePartDetail after StoreData. Every key written below then uses that number.
                if (DetailNumber == 0)
                    DetailNumber = tablePartDetail.DetailNumber;
            }

            if (IsNewDetail)
            {
                if (!tablePartDetailCostModel.NewRecord(PartNumber, AlternateKey, Version, State, Route, 
                        OperationNumber, DetailNumber, ModelName))
                    return false;
            }
            else
            {
                // In the edit path the existing header is read first, so StoreData below updates
                // it rather than inserting a new one.
                if (!tablePartDetailCostModel.GetData(PartNumber, AlternateKey, Version, State, Route, 
                        OperationNumber, DetailNumber)) return false;
            }


            tablePartDetailCostModel.TimePiece = timePiece;
            tablePartDetailCostModel.CostPiece = costPiece;
            tablePartDetailCostModel.IsTool = CountTool;
            tablePartDetailCostModel.UnitDimensionPart = PartUnit;
            tablePartDetailCostModel.Note = Note;
            tablePartDetailCostModel.FeatureName = FeatureName;
            if (!tablePartDetailCostModel.StoreData())
                return false;

            // The text keys go through ConvertToDoubleQuotes before being placed in the filter,
            // while the numeric keys are concatenated directly. The filter covers every stored
            // model row of this detail, so the old rows are dropped and the full set is written
            // again.
            var pnd = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            var akd = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
            var rnd = StringFunctions.ConvertToDoubleQuotes(Route);

            var sqlStatement = "PartNumber=" + pnd + " And AlternateKey=" + akd +
                               " And Version=" + Version +
                               " And State=" + State +
                               " And Route=" + rnd +
                               " And Operation=" + OperationNumber +
                               " And DetailNumber=" + DetailNumber;

            if (!table.DeleteFromDatabase("PartDetailCostModelDetail", sqlStatement))
                return false;

            // Emptied before rows are added so that only the current detail and total rows go into
            // the bulk store.
            tablePartDetailCostModelDetail.ClearListBulk();

            foreach (var mda in MyModelDetailArray)
            {
                tablePartDetailCostModelDetail.PartNumber = PartNumber;
                tablePartDetailCostModelDetail.AlternateKey = AlternateKey;
                tablePartDetailCostModelDetail.Version = Version;
                tablePartDetailCostModelDetail.State = State;
                tablePartDetailCostModelDetail.Route = Route;
                tablePartDetailCostModelDetail.Operation = OperationNumber;
                tablePartDetailCostModelDetail.DetailNumber = DetailNumber;
                // The part-unit value is what gets stored. The edit load later reads it into both
                // sides and converts back to model units.
                tablePartDetailCostModelDetail.AddToListBulk(
                    mda.LineType,
                    mda.LineNumber,
                    mda.VariableName,
                    mda.DisplayName,
                    mda.ControlType,
                    mda.UnitTime,
                    mda.UnitMeasure,
                    mda.Formula,
                    mda.AllowNegative,
                    mda.AllowOverride,
                    mda.EnableRange,
                    mda.RangeMin,
                    mda.RangeMax,
                    mda.Precision,
                    mda.DisplayRule,
                    mda.UnitText_English,
                    mda.IsOverwritten,
                    mda.Note,
                    mda.OutputValue_Part
                );
            }

            foreach (var mta in MyModelTotalArray)
            {
                var store = true;

                // A labour time model's cost is worked out again from TIMEPIECE on load; a cost
                // model's COSTPIECE is its only total and is stored.
                if (string.Compare(mta.VariableName, "COSTPIECE") == 0)
                {
                    // LaborType comes from the header record obtained by NewRecord or GetData
                    // above, so this check has to follow that call.
                    if (tablePartDetailCostModel.LaborType == 0 && IsTimeModel)
                        store = false;
                }

                if (store)
                {
                    tablePartDetailCostModelDetail.PartNumber = PartNumber;
                    tablePartDetailCostModelDetail.AlternateKey = AlternateKey;
                    tablePartDetailCostModelDetail.Version = Version;
                    tablePartDetailCostModelDetail.State = State;
                    tablePartDetailCostModelDetail.Route = Route;
                    tablePartDetailCostModelDetail.Operation = OperationNumber;
                    tablePartDetailCostModelDetail.DetailNumber = DetailNumber;
                    var controlType = tableCostModelDetail.DetermineControlType(mta.Formula);
                    tablePartDetailCostModelDetail.AddToListBulk(
                        mta.LineType,
                        mta.LineNumber,
                        mta.VariableName,
                        mta.DisplayName,
                        controlType,
                        mta.UnitTime, 0,
                        mta.Formula, false,
                        mta.AllowOverride,
                        false, 0, 0,
                        3, string.Empty, string.Empty,
                        mta.IsOverwritten,
                        string.Empty, Convert.ToString(mta.OutputValue)
                    );
                }
            }

            // All detail and total rows collected above are written in this one call.
            if (!tablePartDetailCostModelDetail.StoreListBulk())
                return false;

            // The run-level summary has zero setup time and cost. Run time and cost come from the
            // case-insensitive lookups GetTimePiece and GetCostPiece.
            tablePartDetailTotal.PartNumber = PartNumber;
            tablePartDetailTotal.AlternateKey = AlternateKey;
            tablePartDetailTotal.Version = Version;
            tablePartDetailTotal.State = State;
            tablePartDetailTotal.Route = Route;
            tablePartDetailTotal.Operation = OperationNumber;
            tablePartDetailTotal.DetailNumber = DetailNumber;
            tablePartDetailTotal.Plant = ViewPlant;
            tablePartDetailTotal.RunQuantity = ViewQuantity;
            tablePartDetailTotal.TimeSetup = 0.0d;
            tablePartDetailTotal.TimeRun = GetTimePiece();
            tablePartDetailTotal.CostSetup = 0.0d;
            tablePartDetailTotal.CostRun = GetCostPiece();
            tablePartDetailTotal.DetailPlant = string.Empty;
            if (!tablePartDetailTotal.StoreData())
                return false;

            // Timing is logged only in system test mode. The last field is milliseconds divided by
            // 10, so an elapsed time of 1.234 s is shown as 00:00:01.23.
            if (MyRegistry.SystemTest)
            {
                // Stop measuring execution time
                stopwatch.Stop();

                // Get the elapsed time
                TimeSpan elapsedTime = stopwatch.Elapsed;

                // Display elapsed time in hours, minutes, seconds, and milliseconds
                var info = string.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                    elapsedTime.Hours, elapsedTime.Minutes, elapsedTime.Seconds, elapsedTime.Milliseconds / 10);

                var log = "SaveModel_Part Execution time: " + info;

                Console.WriteLine(log);
                LogFile.Write(log);
            }

            return true;
        }

        /// <summary>
        /// Returns the output of the first total row named TIMEPIECE, ignoring case, or 0.0 when
        /// there is none. The value is whatever the last Calculate or load left there.
        /// </summary>
        public double GetTimePiece()
        {
            foreach (var p in MyModelTotalArray)
                if (string.Compare(p.VariableName, "TIMEPIECE", StringComparison.OrdinalIgnoreCase) == 0)
                    return p.OutputValue;

            return 0.0;
        }

        /// <summary>
        /// Returns the first COSTPIECE total, ignoring case, or 0.0. For a time model this row
        /// holds the TIMEPIECE/60*SHOPRATE2 result from the last Calculate.
        /// </summary>
        public double GetCostPiece()
        {
            foreach (var p in MyModelTotalArray)
                if (string.Compare(p.VariableName, "COSTPIECE", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return p.OutputValue;
                }


            return 0.0;
        }

        /// <summary>
        /// Gathers the part-level inputs that Calculate hands to the parser. Plant, quantity and
        /// part unit are fetched only while unset, but work center and shop rate are cleared and
        /// fetched again on every call. It returns false only when the work center query fails.
        /// </summary>
        private bool PreCalculate()
        {
            Stopwatch stopwatch = new Stopwatch();
            if (MyRegistry.SystemTest)
            {
                stopwatch.Restart();
            }

            if (PartUnit == -1)
                PartUnit = tablePart.GetInteger(PartNumber, AlternateKey, Version, State, "UnitDimensionDatabase");

            if (string.IsNullOrEmpty(ViewPlant))
                ViewPlant = tablePart.GetString(PartNumber, AlternateKey, Version, State, "Plant");

            if (ViewQuantity <= 0.0d)
                ViewQuantity = tablePart.GetDouble(PartNumber, AlternateKey, Version, State, "Quantity");

            // Clearing WorkCenter makes the lookup below run on every call, so a work center set
            // by a caller is not kept.
            WorkCenter = string.Empty;

            if (string.IsNullOrEmpty(WorkCenter))
            {
                var pnd = StringFunctions.ConvertToDoubleQuotes(PartNumber);
                var akd = StringFunctions.ConvertToDoubleQuotes(AlternateKey);

                // Version 0 and route "MAIN" are fixed in this query, while State and
                // OperationNumber come from the properties.
                var sqlState = "SELECT SheetToOperations.WorkCenter " + 
                    "FROM SheetToOperations " +
                    "WHERE ( " + "[PartNumber]=" + pnd + ") " + 
                    "AND ( [AlternateKey]=" + akd + ") " + 
                    "AND ( [Version]=" + 0 + ") " + 
                    "AND ( [State]=" + State + ") " + 
                    "AND ( [Route]=" + StringFunctions.ConvertToDoubleQuotes("MAIN") + ") " +
                    "AND ( [Operation]=" + OperationNumber + ")";

                if (!table.GetSqlString(sqlState, out var workCenter, true))
                    return false;

                WorkCenter = workCenter;
            }

            // ShopRate2 is reset so the rate is always read again. When GetRates fails, the rate
            // stays 0 and the conversion below is skipped.
            ShopRate2 = 0.0d;

            if (ShopRate2 <= 0.0d)
            {
                if (tablePartOperationRates.GetRates(PartNumber, AlternateKey, 0, State, OperationNumber, ViewPlant))
                    ShopRate2 = tablePartOperationRates.LaborRate;
            }

            if (ShopRate2 > 0.0d)
            {
                var unitConversion = new UnitConversion();
                var factor = unitConversion.GetTimeConvert(2, 0); //hr
                ShopRate2 *= factor;
            }

            if (MyRegistry.SystemTest)
            {
                // Stop measuring execution time
                stopwatch.Stop();

                // Get the elapsed time
                TimeSpan elapsedTime = stopwatch.Elapsed;

                // Display elapsed time in hours, minutes, seconds, and milliseconds
                var info = string.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                    elapsedTime.Hours, elapsedTime.Minutes, elapsedTime.Seconds, elapsedTime.Milliseconds / 10);

                var log = "PreCalculate Execution time: " + info;

                Console.WriteLine(log);
                LogFile.Write(log);
            }

            return true;
        }

        /// <summary>
        /// Re-evaluates the model in three passes over the detail rows and then one pass over the
        /// totals. The start row is the last detail row whose name matches setCurrentVariableName,
        /// ignoring case. Rows before it only have their stored values reloaded; from it onward,
        /// formulas are evaluated again. An empty or unmatched name starts at row 0. Example: with
        /// rows A, B and C and the name "b", the start is 1. Pass one loads B and C, pass two loads
        /// A, and pass three evaluates B and C.
        /// </summary>
        public bool Calculate(string setCurrentVariableName = "")
        {
            Stopwatch stopwatch = new Stopwatch();

            // PreCalculate runs before the stopwatch starts, so its own time is logged separately
            // and its failure stops Calculate before the parser is touched.
            if (!PreCalculate()) return false;

            if (MyRegistry.SystemTest)
            {
                stopwatch.Restart();
            }

            var i = 0;
            if (!string.IsNullOrEmpty(setCurrentVariableName))
            {
                for (var p = 0; p < MyModelDetailArray.Count; p++)
                    if (string.Compare(
                            MyModelDetailArray[p].VariableName, setCurrentVariableName,
                            StringComparison.OrdinalIgnoreCase) == 0)
                        i = p;
            }

            // The parser context uses version 0, state 1 and route "MAIN" as fixed values rather
            // than the Version, State and Route properties.
            mathParser.SetPartNumber(PartNumber);
            mathParser.SetAlternateKey(AlternateKey);
            mathParser.SetVersion(0);
            mathParser.SetState(1);
            mathParser.SetRoute("MAIN");
            mathParser.SetOperationNumber(OperationNumber);
            mathParser.SetWorkCenter(WorkCenter);
            mathParser.SetUnitDimensionDatabase(ModelUnit);
            mathParser.SetUnitDimensionPart(PartUnit);
            mathParser.SetShopRate2(ShopRate2);

            // When ResetMaterial is set, the parser's material is cleared first. The current
            // MaterialIndex and SpeedFeed are then applied a few lines below.
            if (ResetMaterial)
            {
                mathParser.SetMaterial(0, "");
            }

            mathParser.SetPlant(ViewPlant);

            mathParser.SetQuantity(ViewQuantity);

            mathParser.SetFeatureName(FeatureName);

            mathParser.SetMaterial(MaterialIndex, SpeedFeed);

            // Pass one loads the current value of every row from the start row onward. A control
            // type 2 row with an empty part value becomes "0" on both sides. Control type 5 values
            // are loaded as strings. Other numeric values are parsed with the invariant culture
            // and rounded to Precision when the row has a display name. Non-numeric values use the
            // string overload.
            for (var p = i; p < listModelDetailArray.Count; p++)
            {
                var modelDetailArray = listModelDetailArray[p];
                mathParser.SetOutputUnitTime(modelDetailArray.UnitTime);
                if (string.IsNullOrEmpty(listModelDetailArray[p].OutputValue_Part))
                {
                    if (listModelDetailArray[p].ControlType == 2)
                    {
                        modelDetailArray.OutputValue_Model = "0";
                        modelDetailArray.OutputValue_Part = "0";
                    }
                }
                if (StringFunctions.IsNumeric(listModelDetailArray[p].OutputValue_Model))
                {
                    if (listModelDetailArray[p].ControlType == 5)
                    {
                        mathParser.LoadVariableString(listModelDetailArray[p].VariableName,
                            listModelDetailArray[p].OutputValue_Model);
                    }
                    else
                    {
                        // Example: "3.14159" on a displayed row with Precision 2 is loaded as
                        // 3.14. On a row without a display name it is loaded unrounded.
                        var v = Convert.ToDouble(listModelDetailArray[p].OutputValue_Model, System.Globalization.CultureInfo.InvariantCulture);
                        if (!string.IsNullOrEmpty(listModelDetailArray[p].DisplayName))
                            v = Math.Round(v, listModelDetailArray[p].Precision);

                        mathParser.LoadVariable(listModelDetailArray[p].VariableName, v);
                    }
                }
                else
                {
                    if (listModelDetailArray[p].ControlType == 5)
                    {
                        mathParser.LoadVariableString(listModelDetailArray[p].VariableName,
                            listModelDetailArray[p].OutputValue_Model);
                    }
                    else
                    {
                        mathParser.LoadVariable(listModelDetailArray[p].VariableName,
                            listModelDetailArray[p].OutputValue_Model);
                    }
                }

                // ModelDetailArray is a class, so the edits above already changed the list item.
                // This write-back stores the same object again.
                listModelDetailArray[p] = modelDetailArray;
            }

            // Pass two reloads the rows before the start row with their stored values only,
            // through the string overload and without rounding. Their formulas are not evaluated
            // again.
            for (var p = 0; p < i; p++)
            {
                var modelDetailArray = listModelDetailArray[p];
                mathParser.SetOutputUnitTime(modelDetailArray.UnitTime);
                if (listModelDetailArray[p].ControlType == 5)
                {
                    mathParser.LoadVariableString(listModelDetailArray[p].VariableName,
                        listModelDetailArray[p].OutputValue_Model);
                }
                else
                {
                    if (string.IsNullOrEmpty(listModelDetailArray[p].OutputValue_Part))
                    {
                        if (listModelDetailArray[p].ControlType == 2)
                        {
                            modelDetailArray.OutputValue_Model = "0";
                            modelDetailArray.OutputValue_Part = "0";
                        }
                    }

                    mathParser.LoadVariable(listModelDetailArray[p].VariableName,
                        listModelDetailArray[p].OutputValue_Model);
                }
            }

            // Pass three goes through the rows in list order. Input and overwritten rows are
            // reloaded only when they are control type 2. Formula rows are evaluated, with a
            // precision of -1 when the row has no display name. A formula that refers to a later
            // formula row sees that row at the value loaded by pass one, not its new result.
            for (var p = i; p < listModelDetailArray.Count; p++)
            {
                var modelDetailArray = listModelDetailArray[p];
                mathParser.SetOutputUnitTime(modelDetailArray.UnitTime);
                if (listModelDetailArray[p].IsFormula == false || listModelDetailArray[p].IsOverwritten)
                {
                    if (listModelDetailArray[p].ControlType == 2)
                    {
                        if (string.IsNullOrEmpty(listModelDetailArray[p].OutputValue_Model))
                        {
                            modelDetailArray.OutputValue_Model = "0";
                            modelDetailArray.OutputValue_Part = "0";
                        }

                        if (StringFunctions.IsNumeric(listModelDetailArray[p].OutputValue_Model))
                        {
                            var v = Convert.ToDouble(
                                listModelDetailArray[p].OutputValue_Model,
                                System.Globalization.CultureInfo.InvariantCulture);
                            mathParser.LoadVariable(listModelDetailArray[p].VariableName, v);
                        }
                        else
                        {

                            mathParser.LoadVariable(listModelDetailArray[p].VariableName,
                                listModelDetailArray[p].OutputValue_Model);
                        }
                    }
                }
                else
                {
                    if (listModelDetailArray[p].ControlType == 5)
                    {
                        mathParser.LoadVariableString(listModelDetailArray[p].VariableName,
                            listModelDetailArray[p].OutputValue_Model);
                    }
                    else
                    {
                        var precision = -1;
                        if (!string.IsNullOrEmpty(listModelDetailArray[p].DisplayName))
                        {
                            precision = listModelDetailArray[p].Precision;
                        }
                        if (!mathParser.LoadFormula(listModelDetailArray[p].VariableName,
                                listModelDetailArray[p].Formula,
                                precision,
                                out var value))
                        {
                            modelDetailArray.OutputValue_Model = "0";
                            modelDetailArray.OutputValue_Part = "0";
                        }

                        modelDetailArray.OutputValue_Model = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                        listModelDetailArray[p] = modelDetailArray;

                        // The new model value is copied or converted into the part-side value
                        // right away, so both sides stay in step after each evaluated row.
                        ConvertModelToPart(p);
                    }
                }

                listModelDetailArray[p] = modelDetailArray;
            }

            // Totals are evaluated after all detail rows. A row that is not a formula or is
            // overwritten keeps its stored OutputValue. TIMEPIECE is wrapped so its result is
            // expressed in the time unit given by setting 2. For example, a formula "A+B" with
            // factor k becomes "(A+B)*k", evaluated at the detail-time precision. All other totals
            // use the cost precision. A COSTPIECE row added after TIMEPIECE comes later in the
            // list, so it is evaluated after it.
            for (var p = 0; p < listModelTotalArray.Count; p++)
            {
               
                var modelTotalArray = listModelTotalArray[p];
                var f = listModelTotalArray[p].Formula;
                if (listModelTotalArray[p].IsFormula == false || listModelTotalArray[p].IsOverwritten)
                    f = string.Empty;

                int precision;

                if (string.Compare(modelTotalArray.VariableName, "TIMEPIECE", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    precision = MyRegistry.PrecisionDetailTime;
                    var unitConversion = new UnitConversion();
                    var factor = unitConversion.GetTimeConvert(modelTotalArray.UnitTime, 2); //user setting time
                    if (!string.IsNullOrEmpty(f))
                        f = string.Format("({0})*{1}", f, factor);
                }
                else
                {
                    precision = MyRegistry.PrecisionDetailCost;
                }

                var value = listModelTotalArray[p].OutputValue;
                if (listModelTotalArray[p].IsFormula)
                {
                    if (!listModelTotalArray[p].IsOverwritten)
                        if (!mathParser.LoadFormula(listModelTotalArray[p].VariableName,
                                f,
                                precision,
                                out value))
                        {
                            // An invalid total formula aborts Calculate with a message. Totals
                            // earlier in the list keep the values they were just given.
                            ErrorCatch.ShowMessageBox("Subject :" + ModelName +
                                                      "\r\n\r\nVariable name :" + listModelTotalArray[p].VariableName +
                                                      "\r\n\r\nFormula :" + f +
                                                      "\r\n\r\nIt is not a valid formula.", "",
                                MessageBoxIcon.Information);
                            return false;
                        }
                }

                modelTotalArray.OutputValue = value;
                // ModelTotalArray is a struct, so the copy taken from the list has to be written
                // back or the new value is lost.
                listModelTotalArray[p] = modelTotalArray;
            }

            if (MyRegistry.SystemTest)
            {
                // Stop measuring execution time
                stopwatch.Stop();

                // Get the elapsed time
                TimeSpan elapsedTime = stopwatch.Elapsed;

                // Display elapsed time in hours, minutes, seconds, and milliseconds
                var info = string.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                    elapsedTime.Hours, elapsedTime.Minutes, elapsedTime.Seconds, elapsedTime.Milliseconds / 10);

                var log = "Calculate Execution time: " + info;

                Console.WriteLine(log);
                LogFile.Write(log);
            }

            return true;
        }

        /// <summary>
        /// Rescales stored part-side values when the user switches the part's unit system. Only
        /// control type 2 rows with a positive E2M factor and a numeric part value change. A
        /// non-numeric, non-empty value is skipped. Example: with a value of 10 and a factor of 2,
        /// switching to 1 gives 20 and switching to 0 gives 5. PartUnit takes the new value even
        /// when the two units are equal.
        /// </summary>
        public void ChangeUnitEM(int oldUnitEM, int newUnitEM)
        {
            if (oldUnitEM != newUnitEM)
            {
                for (var i = 0; i < listModelDetailArray.Count; i++)
                {
                    var modelDetailArray = listModelDetailArray[i];
                    var controlType = modelDetailArray.ControlType;
                    var unitE2MConvert = Convert.ToDouble(modelDetailArray.UnitE2M_Convert, System.Globalization.CultureInfo.InvariantCulture);
                    if (!StringFunctions.IsNumeric(modelDetailArray.OutputValue_Part))
                    {
                        if (!string.IsNullOrEmpty(modelDetailArray.OutputValue_Part))
                            continue;
                    }

                    if (unitE2MConvert > 0 && controlType == 2)
                    {
                        if (StringFunctions.IsNumeric(modelDetailArray.OutputValue_Part))
                        {
                            var value = Convert.ToDouble(modelDetailArray.OutputValue_Part, System.Globalization.CultureInfo.InvariantCulture);
                            if (newUnitEM == 0)
                                value /= unitE2MConvert;
                            else
                                value *= unitE2MConvert;
                            modelDetailArray.OutputValue_Part = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
                            listModelDetailArray[i] = modelDetailArray;
                        }
                    }
                }
            }

            PartUnit = newUnitEM;
        }

        /// <summary>
        /// Derives the part-unit value of one detail row from its model value. Rows without a unit
        /// measure, with matching units, or of a control type other than 2, 3 or 10 get the model
        /// value copied unchanged. A non-numeric or empty existing part value, or a model value of
        /// exactly "0" or "MAIN", sets both sides to "0". Otherwise PartUnit 0 divides by
        /// UnitE2M_Convert and any other unit multiplies. Example: a model value of 5 with factor 2
        /// becomes 10 when PartUnit is 1, and 2.5 when PartUnit is 0.
        /// </summary>
        public void ConvertModelToPart(int setArrayLine)
        {
            var modelDetailArray = listModelDetailArray[setArrayLine];
            if (modelDetailArray.UnitMeasure == 0 || PartUnit == ModelUnit)
            {
                modelDetailArray.OutputValue_Part = modelDetailArray.OutputValue_Model;
                listModelDetailArray[setArrayLine] = modelDetailArray;
                return;
            }

            if (modelDetailArray.ControlType != 2
                && modelDetailArray.ControlType != 3
                && modelDetailArray.ControlType != 10)
            {
                modelDetailArray.OutputValue_Part = modelDetailArray.OutputValue_Model;
                listModelDetailArray[setArrayLine] = modelDetailArray;
                return;
            }

            if (!StringFunctions.IsNumeric(modelDetailArray.OutputValue_Part) 
                || string.IsNullOrEmpty(modelDetailArray.OutputValue_Part))
            {
                modelDetailArray.OutputValue_Model = "0";
                modelDetailArray.OutputValue_Part = "0";
                listModelDetailArray[setArrayLine] = modelDetailArray;
                return;
            }

            if (modelDetailArray.OutputValue_Model == "0" || modelDetailArray.OutputValue_Model == "MAIN")
            {
                modelDetailArray.OutputValue_Model = "0";
                modelDetailArray.OutputValue_Part = "0";
                listModelDetailArray[setArrayLine] = modelDetailArray;
                return;
            }

            var outputValue = Convert.ToDouble(
                modelDetailArray.OutputValue_Model, System.Globalization.CultureInfo.InvariantCulture);

            if (PartUnit != ModelUnit)
            {
                if (PartUnit == 0)
                {
                    outputValue /= modelDetailArray.UnitE2M_Convert;
                }

                else
                {
                    outputValue *= modelDetailArray.UnitE2M_Convert;
                }

                modelDetailArray.OutputValue_Part = Convert.ToString(outputValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            listModelDetailArray[setArrayLine] = modelDetailArray;
        }

        /// <summary>
        /// The reverse of ConvertModelToPart for one detail row, and it is used after an edit load.
        /// Here rows without a unit measure, with matching units, or of a control type other than 2
        /// or 3 are left untouched rather than copied. PartUnit 1 divides and any other unit
        /// multiplies. Example: a part value of 10 with factor 2 and PartUnit 1 gives a model value
        /// of 5. Rounding to Precision applies only when the row is both displayed and has
        /// DisplayRuleState set.
        /// </summary>
        public void ConvertPartToModel(int setArrayLine)
        {
            var modelDetailArray = listModelDetailArray[setArrayLine];

            if (modelDetailArray.UnitMeasure == 0 || PartUnit == ModelUnit)
                return;
            if (modelDetailArray.ControlType != 2 && 
                modelDetailArray.ControlType != 3)
                return;

            if (!StringFunctions.IsNumeric(modelDetailArray.OutputValue_Model) 
                || string.IsNullOrEmpty(modelDetailArray.OutputValue_Model))
            {
                modelDetailArray.OutputValue_Model = "0";
                modelDetailArray.OutputValue_Part = "0";
                listModelDetailArray[setArrayLine] = modelDetailArray;
                return;
            }

            var outputValue = Convert.ToDouble(
                modelDetailArray.OutputValue_Part, System.Globalization.CultureInfo.InvariantCulture);

            if (PartUnit != ModelUnit)
            {
                if (PartUnit == 1)
                {
                    outputValue /= modelDetailArray.UnitE2M_Convert;

                }
                else
                {
                    outputValue *= modelDetailArray.UnitE2M_Convert;
                }

                if (modelDetailArray.DisplayFlag && modelDetailArray.DisplayRuleState)
                    outputValue = Math.Round(outputValue, modelDetailArray.Precision);

                modelDetailArray.OutputValue_Model = Convert.ToString(outputValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (PartUnit == ModelUnit)
            {
                if (string.CompareOrdinal(modelDetailArray.OutputValue_Part, modelDetailArray.OutputValue_Model) != 0)
                {
                    modelDetailArray.OutputValue_Part = modelDetailArray.OutputValue_Model;
                }
            }

            listModelDetailArray[setArrayLine] = modelDetailArray;
        }

        /// <summary>
        /// Validates the keys before a new load, showing a message and returning false at the first
        /// problem. A blank AlternateKey is replaced with "!" rather than rejected. A DetailNumber
        /// of zero or less is accepted only for a new part detail record, whose number
        /// SaveModel_Part obtains when it stores that record.
        /// </summary>
        private bool CheckParameters()
        {
            if (string.IsNullOrEmpty(PartNumber))
            {
                ErrorCatch.ShowMessageBox("PartNumber is blank.", "", MessageBoxIcon.Information);
                return false;
            }

            if (string.IsNullOrEmpty(AlternateKey))
                AlternateKey = "!";

            if (OperationNumber <= 0)
            {
                ErrorCatch.ShowMessageBox("Operation is invalid.", "", MessageBoxIcon.Information);
                return false;
            }

            if (!IsNewPartDetailRecord)
            {
                if (DetailNumber <= 0)
                {
                    ErrorCatch.ShowMessageBox("DetailNumber is invalid.", "", MessageBoxIcon.Information);
                    return false;
                }
            }

            if (string.IsNullOrEmpty(ModelName))
            {
                ErrorCatch.ShowMessageBox("Model name is blank.", "", MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Turns the current scratch row into a detail row and derives its unit texts, conversion
        /// factors, display flags and formula state. Because LocalTabIndex is reset to -1 on every
        /// call and raised at most once, displayed rows get 0 and all others keep -1; it is not a
        /// running count.
        /// </summary>
        private bool AddModelDetailArray()
        {
            LocalTabIndex = -1;
            LocalTabStop = true;
            LocalDisplayFlag = false;
            LocalUnitText_English = string.Empty;
            LocalUnitText_Metric = string.Empty;
            LocalUnitE2M_Convert = 1.0D;
            LocalUnitM2E_Convert = 1.0D;
            LocalIsFormula = true;

            // Only unit measures from 1 to 21 are looked up. Any other value keeps empty texts and
            // factors of 1.0.
            if (LocalUnitMeasure > 0)
                if (LocalUnitMeasure <= 21)
                {
                    GetUnitMeasure(LocalUnitMeasure, out var textEnglish, out var textMetric,
                        out var convertE2M, out var convertM2E);
                    LocalUnitText_English = textEnglish;
                    LocalUnitText_Metric = textMetric;
                    LocalUnitE2M_Convert = convertE2M;
                    LocalUnitM2E_Convert = convertM2E;
                }

            // Time units 0, 1 and 2 add " (sec)", " (min)" or " (hr)". With a unit measure the
            // suffix is appended after "/", so a unit text X becomes "X/ (min)". Without one, the
            // text is just " (min)".
            var unitTime = string.Empty;
            if (LocalUnitTime == 0)
                unitTime = " (sec)";
            else if (LocalUnitTime == 1)
                unitTime = " (min)";
            else if (LocalUnitTime == 2)
                unitTime = " (hr)";

            if (!string.IsNullOrEmpty(unitTime))
            {
                if (LocalUnitMeasure > 0 && LocalUnitMeasure <= 21)
                {
                    LocalUnitText_English += "/" + unitTime;
                    LocalUnitText_Metric += "/" + unitTime;
                }
                else
                {
                    LocalUnitText_English = unitTime;
                    LocalUnitText_Metric = unitTime;
                }
            }

            if (LocalControlType == 5)
            {
                LocalIsFormula = false;
            }

            // Control types 7, 8 and 9 are shown but cannot be tabbed to and are never evaluated.
            // Type 2 is an input whose numeric formula becomes its starting value; for example, a
            // formula "12" gives output values of "12" and an empty formula. Type 10 stays a
            // formula, and type 5 is loaded as a string.
            if (LocalControlType == 7 ||
                LocalControlType == 8 ||
                LocalControlType == 9)
            {
                LocalTabStop = false;
                LocalDisplayFlag = true;
                LocalIsFormula = false;
            }
            else if (LocalControlType == 2)
            {
                LocalIsFormula = false;
                if (!string.IsNullOrEmpty(LocalFormula))
                    if (StringFunctions.IsNumeric(LocalFormula))
                    {
                        LocalOutputValue_Model = LocalFormula;
                        LocalOutputValue_Part = LocalFormula;
                        LocalFormula = string.Empty;
                    }
            }
            else if (LocalControlType == 10)
                LocalIsFormula = true;

            // A row not already shown becomes displayed only when it has a display name, is line
            // type 0 and keeps its tab stop.
            if (!LocalDisplayFlag)
            {
                if (!string.IsNullOrEmpty(LocalDisplayName))
                    if (LocalLineType == 0)
                        if (LocalTabStop)
                        {
                            LocalDisplayFlag = true;
                            LocalTabIndex++;
                        }
            }

            // DisplayRuleState starts out equal to DisplayFlag. ConvertPartToModel needs both to
            // be set before it rounds a value.
            listModelDetailArray.Add(
                    new ModelDetailArray
                    {
                        LineType = LocalLineType,
                        LineNumber = LocalLineNumber,
                        VariableName = LocalVariableName,
                        DisplayName = LocalDisplayName,

                        UnitTime = LocalUnitTime,
                        UnitMeasure = LocalUnitMeasure,
                        Formula = LocalFormula,

                        AllowNegative = LocalAllowNegative,
                        AllowOverride = LocalAllowOverride,
                        EnableRange = LocalEnableRange,
                        RangeMin = LocalRangeMin,
                        RangeMax = LocalRangeMax,
                        Precision = LocalPrecision,
                        DisplayRule = LocalDisplayRule,
                        Note = LocalNote,

                        ControlType = LocalControlType,
                        DisplayFlag = LocalDisplayFlag,
                        TabIndex = LocalTabIndex,
                        TabStop = LocalTabStop,
                        DisplayRuleState = LocalDisplayFlag,
                        IsOverwritten = LocalIsOverwritten,
                        IsFormula = LocalIsFormula,
                        UnitText_English = LocalUnitText_English,
                        UnitText_Metric = LocalUnitText_Metric,
                        UnitE2M_Convert = LocalUnitE2M_Convert,
                        UnitM2E_Convert = LocalUnitM2E_Convert,

                        OutputValue_Model = LocalOutputValue_Model,
                        OutputValue_Part = LocalOutputValue_Part
                    }
                );

            return true;
        }

        /// <summary>
        /// Turns the current scratch row into one or two total rows. A numeric formula becomes a
        /// fixed value and stops being a formula, a non-numeric part value becomes "0", and an
        /// empty formula also counts as not a formula. Line types other than 1, 2 and 3 add
        /// nothing.
        /// </summary>
        private bool AddModelTotalArray()
        {
            LocalIsFormula = true;
            if (StringFunctions.IsNumeric(LocalFormula))
            {
                if (!string.IsNullOrEmpty(LocalFormula))
                {
                    LocalOutputValue_Model = LocalFormula;
                    LocalOutputValue_Part = LocalFormula;
                    LocalIsFormula = false;
                    LocalFormula = string.Empty;
                }
            }

            if (!StringFunctions.IsNumeric(LocalOutputValue_Part))
            {
                LocalOutputValue_Part = "0";
            }

            if (string.IsNullOrEmpty(LocalFormula))
            {
                LocalIsFormula = false;
            }

            if (LocalLineType == 1)
            {
                // A TIMEPIECE row also adds a COSTPIECE row one line number later, with an empty
                // display name, time unit -1 and the formula TIMEPIECE/60*SHOPRATE2. Both rows
                // start at 0.0. The COSTPIECE row reuses the TIMEPIECE row's IsFormula, so if
                // TIMEPIECE has no formula, Calculate does not evaluate COSTPIECE either.
                if (string.Compare(LocalVariableName, "TIMEPIECE", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    IsTimeModel = true;
                    MyModelTotalArray.Add(
                        new ModelTotalArray(
                            LocalLineType,
                            LocalLineNumber,
                            LocalVariableName,
                            LocalDisplayName,
                            LocalControlType,
                            LocalUnitTime,
                            LocalFormula,
                            false,
                            0.0d,
                            false, 
                            LocalIsFormula
                        )
                    );

                    LocalLineNumber++;

                    LocalDisplayName = string.Empty;

                    MyModelTotalArray.Add(
                        new ModelTotalArray(
                            LocalLineType,
                            LocalLineNumber,
                            "COSTPIECE",
                            LocalDisplayName,
                            LocalControlType,
                            -1,
                            "TIMEPIECE/60*SHOPRATE2",
                            false,
                            0.0d,
                            false, 
                            LocalIsFormula
                        )
                    );
                }
                else
                {
                    // Every other line type 1 row is stored under the name COSTPIECE with its own
                    // formula, and its stored value is not carried over.
                    LocalDisplayName = string.Empty;

                    MyModelTotalArray.Add(
                        new ModelTotalArray(
                            LocalLineType,
                            LocalLineNumber,
                            "COSTPIECE",
                            LocalDisplayName,
                            LocalControlType,
                            -1,
                            LocalFormula,
                            false,
                            0.0d,
                            false,
                            LocalIsFormula
                    )
                    );
                }
            }
            else if (LocalLineType == 2)
            {
                // Line type 2 keeps its own name, override flags and stored value. The value is
                // parsed with the current culture, matching how SaveModel_Part wrote it.
                double value = Convert.ToDouble(LocalOutputValue_Part);

                MyModelTotalArray.Add(
                new ModelTotalArray(
                    LocalLineType,
                    LocalLineNumber,
                    LocalVariableName,
                    LocalDisplayName,
                    LocalControlType,
                    LocalUnitTime,
                    LocalFormula,
                    LocalAllowOverride,
                    value,
                    LocalIsOverwritten, 
                    LocalIsFormula
                )
                );
            }
            else if (LocalLineType == 3)
            {
                // Line type 3 is kept like type 2 except that its time unit is forced to -1.
                double price = Convert.ToDouble(LocalOutputValue_Part);

                MyModelTotalArray.Add(
                    new ModelTotalArray(
                        LocalLineType,
                        LocalLineNumber,
                        LocalVariableName,
                        LocalDisplayName,
                        LocalControlType,
                        -1,
                        LocalFormula,
                        LocalAllowOverride,
                        price,
                        LocalIsOverwritten,
                        LocalIsFormula
                    )
                );
            }

            return true;
        }

        /// <summary>
        /// Index 0 and index 1 select the two unit texts. The factors convert from 0 to 1 and from
        /// 1 to 0, which the conversion methods use as E2M and M2E.
        /// </summary>
        private void GetUnitMeasure(int unitMeasure, out string textEnglish,
            out string textMetric, out double convertE2M, out double convertM2E)
        {
            var unitConversion = new UnitConversion();
            textEnglish = unitConversion.GetUnitText(unitMeasure, 0);
            textMetric = unitConversion.GetUnitText(unitMeasure, 1);
            convertE2M = unitConversion.GetUnitConvert(
                0, 1, unitMeasure);
            convertM2E = unitConversion.GetUnitConvert(
                1, 0, unitMeasure);
        }

        /// <summary>
        /// Returns true as soon as any detail or total formula contains one of these names. The
        /// match is a case-sensitive substring test, so a longer variable that contains one of the
        /// names also counts.
        /// </summary>
        public bool IsMaterialRequired()
        {
            foreach (var p in MyModelDetailArray)
            {
                var f = p.Formula;
                if (f.Contains("MATERIALCOST") ||
                    f.Contains("MATERIALFORCE") ||
                    f.Contains("MATYIELDSTRENGTH") ||
                    f.Contains("MAXFORCEOPERATINGMATERIAL") ||
                    f.Contains("MATERIALCOEFFICIENT") ||
                    f.Contains("HBNUMBERMATERIAL") ||
                    f.Contains("ULTIMATESTRENGTH") ||
                    f.Contains("POWERFACTOR") ||
                    f.Contains("MAXWELDLENOPERATINGMATERIAL") ||
                    f.Contains("MATERIALCOST2") ||
                    f.Contains("MILLINGFEEDRATE")
                   )
                    return true;
            }

            foreach (var p in MyModelTotalArray)
            {
                var f = p.Formula;
                if (f.Contains("MATERIALCOST") ||
                    f.Contains("MATERIALFORCE") ||
                    f.Contains("MATYIELDSTRENGTH") ||
                    f.Contains("MAXFORCEOPERATINGMATERIAL") ||
                    f.Contains("MATERIALCOEFFICIENT") ||
                    f.Contains("HBNUMBERMATERIAL") ||
                    f.Contains("ULTIMATESTRENGTH") ||
                    f.Contains("POWERFACTOR") ||
                    f.Contains("MAXWELDLENOPERATINGMATERIAL") ||
                    f.Contains("MATERIALCOST2") ||
                    f.Contains("MILLINGFEEDRATE")
                   )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A case-sensitive substring test as well. "SPEED" and "FEED" alone match the longer names
        /// too, such as "TAPSPEED" or "MILLINGFEEDRATE".
        /// </summary>
        public bool IsSpeedFeedRequired()
        {
            foreach (var p in MyModelDetailArray)
            {
                var f = p.Formula;
                if (f.Contains("SPEED") ||
                    f.Contains("FEED") ||
                    f.Contains("TAPSPEED") ||
                    f.Contains("TAPLOOKUP")
                   )
                    return true;
            }

            foreach (var p in MyModelTotalArray)
            { 
                var f = p.Formula;
                if (f.Contains("SPEED") ||
                    f.Contains("FEED") ||
                    f.Contains("TAPSPEED") ||
                    f.Contains("TAPLOOKUP")
                   )
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A reference type, so a row taken from the list is the same object as the one in the
        /// list, and changes to it take effect without being written back.
        /// </summary>
        public class ModelDetailArray
        {
            public ModelDetailArray()
            {
            }

            public int LineType { get; set; }
            public int LineNumber { get; set; }

            public string VariableName { get; set; }
            public string DisplayName { get; set; }

            public int ControlType { get; set; }

            public int UnitTime { get; set; }
            public int UnitMeasure { get; set; }
            public string Formula { get; set; }

            public bool AllowNegative { get; set; }
            public bool AllowOverride { get; set; }
            public bool EnableRange { get; set; }

            public double RangeMin { get; set; }
            public double RangeMax { get; set; }
            public int Precision { get; set; }
            public string DisplayRule { get; set; }
            public string Note { get; set; }

            public string ControlName { get; set; }
            public string ControlName_Label { get; set; }
            public string ControlName_Unit { get; set; }

            public bool DisplayFlag { get; set; }
            public int TabIndex { get; set; }
            public bool TabStop { get; set; }
            public string UnitText_English { get; set; }
            public string UnitText_Metric { get; set; }
            public double UnitE2M_Convert { get; set; }
            public double UnitM2E_Convert { get; set; }
            public bool HasChanged { get; set; }
            public bool DisplayRuleState { get; set; }

            public bool IsOverwritten { get; set; }

            public bool IsFormula { get; set; }

            public string OutputValue_Model { get; set; }
            public string OutputValue_Part { get; set; }
        }

        /// <summary>
        /// A value type, so a row read from the list is a copy and has to be written back after a
        /// change. VariableName, DisplayName and Formula can only be set through this constructor.
        /// </summary>
        public struct ModelTotalArray
        {
            public ModelTotalArray(int setLineType, int setLineNumber, string setVariableName, string setDisplayName,
                int setControlType,
                int setUnitTime, string setFormula, bool setAllowOverride, double setOutputValue, bool setIsOverwritten,
                bool setIsFormula)
            {
                // Assigning default first gives every field a value, which a struct constructor
                // needs before it can assign the auto-properties.
                this = default(ModelTotalArray);
                LineType = setLineType;
                LineNumber = setLineNumber;
                VariableName = setVariableName;
                DisplayName = setDisplayName;
                ControlType = setControlType;
                UnitTime = setUnitTime;
                Formula = setFormula;
                AllowOverride = setAllowOverride;
                OutputValue = setOutputValue;
                IsOverwritten = setIsOverwritten;
                IsFormula = setIsFormula;
            }

            public int LineType { get; set; }
            public int LineNumber { get; set; }

            public string VariableName { get; private set; }
            public string DisplayName { get; private set; }

            public int ControlType { get; set; }

            public int UnitTime { get; set; }

            public string Formula { get; private set; }

            public bool AllowOverride { get; set; }

            public double OutputValue { get; set; }
            public bool IsOverwritten { get; set; }

            public bool IsFormula { get; set; }
        }
    }
}
