/*
 * Computes and saves the cycle time and cost of a milling detail on a part operation. Calculate
 * pulls the operation's RPM limits, efficiency and default speed/feed set through a
 * TablePartOperation that is kept across calls, and fills in the shop rate when none is set.
 * CalculateSF then derives feed per revolution, surface speed, spindle revolutions and feed rate
 * from the speed/feed tables, and Calculate turns these into time and cost per piece. StoreData
 * runs Calculate, writes a generic part detail row to obtain a DetailNumber, inserts the milling
 * values under that number and optionally links a feature name to it.
 */
using JalviNor.Tables;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace JalviNor
{
    public class HardMill2
    {
        /// <summary>
        /// Operation number whose data was last loaded into tablePartOperation. It starts at 0, so
        /// with Operation 0 the first Calculate uses tablePartOperation's own values without a
        /// lookup.
        /// </summary>
        private int gotOperationData;
        /// <summary>
        /// Shared by Calculate, which loads it, and CalculateSF, which reads its Efficiency. It
        /// lives as long as the object, so repeated calls for one operation skip the reload.
        /// </summary>
        private readonly TablePartOperation tablePartOperation;

        public HardMill2()
        {
            // Sets the defaults a new milling detail carries, including the fixed record and
            // process codes that StoreData writes, one multiple and the tool flag.
            tablePartOperation = new TablePartOperation();

            AlternateKey = TS.Main.AlternateKeyDefault;
            State = 1;
            Route = TS.PartRoute.RouteDefault;
            RecordCode = 461;
            ProcessCode = 104;
            Multiples = 1;
            IsTool = true;

            gotOperationData = 0;
        }

        //Properties

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }
        public string Route { get; set; }
        public int Operation { get; set; }
        public int DetailNumber { get; set; }
        public int RecordCode { get; set; }
        public int DetailCode { get; set; }
        public int ToolMaterial { get; set; }
        public double ToolDiameter { get; set; }
        public double Distance { get; set; }
        public double NumberHoles { get; set; }
        public double Revolutions { get; set; }
        public double Speed { get; set; }
        public double FeedRate { get; set; }
        public double FeedRateRev { get; set; }
        public double Multiples { get; set; }
        public double TimePiece { get; set; }
        public bool IsTool { get; set; }
        public int UnitDimension { get; set; }
        public int UnitSpeedFeed { get; set; }
        public double ToolLife { get; set; }
        public double CostPerEdge { get; set; }
        public double OverrideRevMin { get; set; }
        public double OverrideRevMax { get; set; }
        public string Note { get; set; }
        public int ProcessCode { get; set; }
        public string DetailText { get; set; }
        public string SpeedFeed { get; set; }
        public double ShopRate { get; set; }
        public double PartsPerHour { get; set; }
        public double CostPiece { get; set; }
        public int SpeedFeedCode { get; set; }
        public double MachineRevsMin { get; set; }
        public double MachineRevsMax { get; set; }
        public string FeatureName { get; set; }

        //Methods

        public bool StoreData()
        {
            // The calculation runs first so that TimePiece, Speed, FeedRate and the other derived
            // fields written below are current.
            bool ret = Calculate();

            var tablePartDetail = new TablePartDetail();

            tablePartDetail.PartNumber = PartNumber;
            tablePartDetail.AlternateKey = AlternateKey;
            tablePartDetail.Version = Version;
            tablePartDetail.State = State;
            tablePartDetail.Route = Route;
            tablePartDetail.Operation = Operation;
            // Passed as 0; the detail table assigns the number, which is read back after storing.
            tablePartDetail.DetailNumber = 0;
            tablePartDetail.RecordCode = RecordCode;
            tablePartDetail.ProcessCode = ProcessCode;
            tablePartDetail.DetailCode = DetailCode;
            tablePartDetail.DetailText = DetailText;
            tablePartDetail.DetailDescription = string.Empty;
            tablePartDetail.DetailTextOverride = string.Empty;
            tablePartDetail.DetailDescriptionOverride = string.Empty;

            // If the detail row cannot be stored, DetailNumber is reset and nothing else is
            // written, so no milling or feature row is written without its detail.
            if (!tablePartDetail.StoreData())
            {
                DetailNumber = 0;
                return false;
            }

            // This number keys both the milling row and the feature row below, so the detail must
            // be stored before either of them.
            DetailNumber = tablePartDetail.DetailNumber;

            // String values go through ConvertToDoubleQuotes before being placed in the SQL text;
            // numeric values are formatted directly.
            string tPartNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
            string tAlternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
            string tRoute = StringFunctions.ConvertToDoubleQuotes(Route);
            string tNote = StringFunctions.ConvertToDoubleQuotes(Note);
            int IsToolInt = IsTool ? 1 : 0;

            var table = new Table();

            // InvariantCulture writes doubles such as ToolDiameter with a period as decimal
            // separator whatever the machine culture, so the statement text does not change with
            // regional settings. Placeholder {0} is the table name, and {1} to {26} follow the
            // column list in order.
            string commandText = string.Format(CultureInfo.InvariantCulture, "INSERT INTO {0} (PartNumber,AlternateKey,Version,State,Route,Operation,DetailNumber,RecordCode,DetailCode,ToolMaterial,ToolDiameter,Distance,Revolutions,Speed,FeedRate,FeedRateRev,Multiples,TimePiece,IsTool,UnitDimension,UnitSpeedFeed,ToolLife,CostPerEdge,OverrideRevMin,OverrideRevMax,Note) VALUES ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26});",
                TS.Table.PartDetailMill, tPartNumber, tAlternateKey, Version, State, tRoute, Operation, DetailNumber, RecordCode, DetailCode, ToolMaterial, ToolDiameter, Distance, Revolutions, Speed, FeedRate, FeedRateRev, Multiples, TimePiece, IsToolInt, UnitDimension, UnitSpeedFeed, ToolLife, CostPerEdge, OverrideRevMin, OverrideRevMax, tNote);

            bool success = table.StoreData(Main.CompanyCode, string.Empty, commandText);

            if (!success)
            {
                return false;
            }

            // The feature link is optional: a null or empty FeatureName writes no feature row. If
            // this write fails, the detail and milling rows already stored are not removed here.
            if (!string.IsNullOrEmpty(FeatureName))
            {
                var tablePartDetailFeatureNew = new JalviNor.Tables.Part.TablePartDetailFeatureNew();

                tablePartDetailFeatureNew.PartNumber = PartNumber;
                tablePartDetailFeatureNew.AlternateKey = AlternateKey;
                tablePartDetailFeatureNew.Version = Version;
                tablePartDetailFeatureNew.State = State;
                tablePartDetailFeatureNew.Route = Route;
                tablePartDetailFeatureNew.Operation = Operation;
                tablePartDetailFeatureNew.DetailNumber = DetailNumber;
                tablePartDetailFeatureNew.FeatureName = FeatureName;

                if (!tablePartDetailFeatureNew.StoreData())
                {
                    return false;
                }
            }

            return true;
        }

        public bool Calculate()
        {
            var tableSpeedFeed = new TableSpeedFeed();

            // Both outputs are cleared first, so every early false return below leaves them at 0.
            TimePiece = 0;
            CostPiece = 0;

            // Get Operation Data

            if (gotOperationData != Operation)
            {
                // Operation data is reloaded only when Operation differs from the last one loaded;
                // changing PartNumber or Route alone does not trigger a reload. The current
                // SpeedFeed is handed over before the lookup.
                tablePartOperation.SpeedFeed = SpeedFeed;

                if (!tablePartOperation.GetPartDetailValues(PartNumber, AlternateKey, Version, State, Route, Operation))
                {
                    return false;
                }

                gotOperationData = Operation;
            }

            // Speed Feed Type

            SpeedFeedCode = tableSpeedFeed.GetSpeedFeedConversionMill(DetailCode);

            // RPM

            MachineRevsMin = tablePartOperation.RPMMin;
            // The RPM limits are copied on every call; CalculateSF later clamps Revolutions to
            // them.
            MachineRevsMax = tablePartOperation.RPMMax;

            // Shop Rate

            if (ShopRate <= 0)
            {
                // A ShopRate of zero or less counts as not supplied, so the operation's labor rate
                // is looked up; a positive value from the caller is kept.
                var tablePartOperationRates = new TablePartOperationRates();

                bool success = tablePartOperationRates.GetRates(PartNumber, AlternateKey, Version, State,
                    Operation, string.Empty);

                if (!success)
                {
                    return false;
                }

                ShopRate = tablePartOperationRates.LaborRate;
            }

            // Speed Feed

            if (string.IsNullOrEmpty(SpeedFeed))
            {
                // An empty SpeedFeed falls back to the operation's set, which CalculateSF then
                // uses for its table lookups.
                SpeedFeed = tablePartOperation.SpeedFeed;
            }

            if (!CalculateSF())
            {
                return false;
            }

            // Check for Fields

            if (Distance <= 0 || Revolutions <= 0 || FeedRate <= 0 || Speed <= 0 || FeedRateRev <= 0 || Multiples <= 0)
            {
                // Any non-positive value would give a zero, infinite or negative time, so the
                // result is zeroed and rejected.
                TimePiece = 0;
                CostPiece = 0;
                return false;
            }

            // Conversions

            var unitConversion = new UnitConversion();

            // Worked example with all conversion factors at 1: Distance 12, FeedRate 6 and
            // Multiples 2 give TimePiece = 12 / 6 × 2 = 4, and ShopRate 30 then gives CostPiece
            // 120.
            double unitConvertToMachine = unitConversion.GetUnitConvert(UnitSpeedFeed, UnitDimension, 7);
            double MinTimeConvert = unitConversion.GetTimeConvert(1, 2);
            double CostTimeConvert = unitConversion.GetTimeConvert(2, 0);

            // Calculate Cost per Piece

            TimePiece = Distance / (FeedRate * unitConvertToMachine) * Multiples * MinTimeConvert;
            CostPiece = TimePiece * CostTimeConvert * ShopRate;

            return true;
        }

        /// <summary>
        /// Derives FeedRateRev and Speed from the speed/feed tables and turns Speed into spindle
        /// revolutions for the tool diameter. It clamps the revolutions to the machine range, then
        /// recomputes Speed and FeedRate from the clamped value. Returns false on a zero tool
        /// diameter or a failed table lookup.
        /// </summary>
        private bool CalculateSF()
        {
            var tableSpeedFeedDetail = new TableSpeedFeedDetail();

            double efficiency = tablePartOperation.Efficiency;

            // An unset (zero) efficiency is treated as 100 percent, so the table speed is used
            // unscaled.
            if (efficiency.Equals(0))
            {
                efficiency = 100;
            }

            if (MachineRevsMax.Equals(0))
            {
                // Without this, a zero maximum would clamp every positive Revolutions value down
                // to 0.
                MachineRevsMax = 99999;
            }

            var unitConversion = new UnitConversion();

            double inchMetricConvert = unitConversion.GetUnitConvert(UnitDimension, UnitSpeedFeed, 7);
            double minMeterConvert = unitConversion.Convert(UnitSpeedFeed, 13, 23);

            if (ToolDiameter.Equals(0))
            {
                return false;
            }

            double useToolDiameter = ToolDiameter;

            // The diameter is converted only when the dimension and speed/feed units differ, so
            // the lookup and the RPM formula see it in speed/feed units.
            if (UnitDimension != UnitSpeedFeed)
            {
                useToolDiameter = useToolDiameter * inchMetricConvert;
            }

            bool success = tableSpeedFeedDetail.GetIPR(SpeedFeed, ToolMaterial, 0, SpeedFeedCode, UnitSpeedFeed, useToolDiameter, out double fr);

            if (!success)
            {
                return false;
            }

            FeedRateRev = fr;

            // A zero feed per revolution only raises a message here; the field check in Calculate
            // then rejects the result.
            if (FeedRateRev.Equals(0))
            {
                ErrorCatch.ShowMessageBox("FeedRateRev = " + FeedRateRev + ", Speed Feed = " + SpeedFeed + ", Tool Diameter = " + useToolDiameter, "", MessageBoxIcon.Information);
            }

            // Get Sfm

            success = tableSpeedFeedDetail.GetSFM(SpeedFeed, ToolMaterial, 0, SpeedFeedCode, UnitSpeedFeed, out double sp);

            if (!success)
            {
                return false;
            }

            // Efficiency is a percentage: a table speed of 400 at 80 gives Speed 320.
            Speed = sp * (efficiency / 100);

            if (Speed.Equals(0))
            {
                ErrorCatch.ShowMessageBox("FeedRateRev = " + FeedRateRev + ", Efficiency = " + efficiency + ", Speed Feed = " + SpeedFeed + ", Tool Diameter = " + useToolDiameter, "", MessageBoxIcon.Information);
            }

            // Revolutions = rpm value

            Revolutions = (minMeterConvert * Speed) / (Math.PI * useToolDiameter);

            // Example with minMeterConvert 1: Speed 320 at diameter 0.5 gives 320 / (π × 0.5) ≈
            // 203.7 revolutions, and a MachineRevsMax of 150 brings that down to 150.
            if (Revolutions < MachineRevsMin)
            {
                Revolutions = MachineRevsMin;
            }

            if (Revolutions > MachineRevsMax)
            {
                Revolutions = MachineRevsMax;
            }

            // Speed is recomputed from the clamped revolutions so it matches what the machine can
            // run; in the example above this gives 150 × π × 0.5 ≈ 235.6.
            Speed = (Revolutions * Math.PI * useToolDiameter) / minMeterConvert;

            // Feed rate is revolutions times feed per revolution; Calculate divides Distance by
            // this value to get the time.
            FeedRate = Revolutions * FeedRateRev;

            return true;
        }
    }
}
