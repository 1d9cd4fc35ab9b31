/*
 * Computes cycle time and cost of a turning or boring detail, and required horsepower for rough
 * cuts. Calculate loads operation data into a TablePartOperation kept across calls, fills in the
 * shop rate and speed/feed set, and reads an Hp100 value for that set. CalculateDepth sets the cut
 * depth and number of passes from the start and end diameters. CalculateSF then derives feed per
 * revolution, surface speed, revolutions and feed rate at the starting diameter. For rough cuts,
 * which are CutType 1 with the bore or turn detail code, the cut length is multiplied by the
 * number of passes before time and cost are computed.
 */
using JalviNor.Tables;
using System;
using System.Windows.Forms;

namespace JalviNor
{
    public class HardTurn1
    {
        /// <summary>
        /// Operation whose data was last loaded. It starts at 0, so with Operation 0 no lookup
        /// happens on the first call.
        /// </summary>
        private int gotOperationData;
        /// <summary>
        /// Loaded by Calculate and read by CalculateSF for its Efficiency; it is kept so repeated
        /// calls for one operation skip the reload.
        /// </summary>
        private readonly TablePartOperation tablePartOperation;

        //constants

        private const int DetailCode_Bore = 1;
        /// <summary>
        /// Detail codes compared in CalculateDepth, CalculateInitialDepth and
        /// GetIsTurnBoreRoughType; any other code takes the turn branch of the depth logic.
        /// </summary>
        private const int DetailCode_Turn = 10;

        //constructor

        public HardTurn1()
        {
            tablePartOperation = new TablePartOperation();

            AlternateKey = TS.Main.AlternateKeyDefault;
            State = 1;
            Route = TS.PartRoute.RouteDefault;
            RecordCode = 470;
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
        public int CutType { get; set; }
        public int ToolMaterial { get; set; }
        public double PartDiameterBegin { get; set; }
        public double PartDiameterEnd { get; set; }
        public double Depth { get; set; }
        public double DepthCuts { get; set; }
        public double Distance { get; set; }
        public double Revolutions { get; set; }
        public double Speed { get; set; }
        public double FeedRate { get; set; }
        public double FeedRateRev { get; set; }
        public double Multiples { get; set; }
        public double TimePiece { get; set; }
        public bool IsTool { get; set; }
        public int UnitDimension { get; set; }
        public int UnitSpeedFeed { get; set; }

        /// <summary>
        /// Set only for rough turn or bore cuts; otherwise it keeps whatever value it already had.
        /// </summary>
        public double HPRequired { get; set; }

        public double OverrideRevMin { get; set; }
        public double OverrideRevMax { get; set; }
        public double OverrideHPAvailable { get; set; }

        public double ToolLife { get; set; }
        public double CostPerEdge { get; set; }
        public int Station { get; set; }
        public string Note { get; set; }
        public string SpeedFeed { get; set; }
        public double ShopRate { get; set; }
        public double PartsPerHour { get; set; }
        public double CostPiece { get; set; }
        public int SpeedFeedCode { get; set; }
        public double MachineRevsMin { get; set; }
        public double MachineRevsMax { get; set; }
        public double DistanceTotal { get; set; }

        //Methods

        public bool Calculate()
        {
            var tableSpeedFeed = new TableSpeedFeed();

            TimePiece = 0;
            CostPiece = 0;

            // Get Operation Data

            if (gotOperationData != Operation)
            {
                // Reloaded only when Operation changes from the last one loaded; the current
                // SpeedFeed is passed in before the lookup.
                tablePartOperation.SpeedFeed = SpeedFeed;

                if (!tablePartOperation.GetPartDetailValues(PartNumber, AlternateKey, Version, State, Route, Operation))
                {
                    return false;
                }

                gotOperationData = Operation;
            }

            // Speed Feed Type

            SpeedFeedCode = tableSpeedFeed.GetSpeedFeedConversionTurn(DetailCode);

            // RPM

            MachineRevsMin = tablePartOperation.RPMMin;
            MachineRevsMax = tablePartOperation.RPMMax;

            // Shop Rate

            if (ShopRate <= 0)
            {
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
                SpeedFeed = tablePartOperation.SpeedFeed;
            }

            // Reads the Hp100 column for the chosen speed/feed set; it is used only in the
            // horsepower formula below, together with HPConvert.
            _ = tableSpeedFeed.GetSqlDouble(SpeedFeed, "Hp100", out double Hp100);

            double HPConvert;

            if (UnitSpeedFeed == 0)
            {
                HPConvert = 1;
            }
            else
            {
                HPConvert = 4.550541E-05;
            }

            // Calculate Depth

            CalculateDepth();

            // Speed Feed

            if (!CalculateSF())
            {
                return false;
            }

            // Check for Fields

            if (PartDiameterBegin <= 0 || Distance <= 0 || Revolutions <= 0 || FeedRate <= 0 || Speed <= 0 || FeedRateRev <= 0 || Multiples <= 0)
            {
                // Non-rough cuts need only these values. The starting diameter is required because
                // CalculateSF derives revolutions from it.
                TimePiece = 0;
                CostPiece = 0;
                return false;
            }

            if (GetIsTurnBoreRoughType())
            {
                // Rough cuts also need an end diameter, a depth and a pass count; CalculateDepth
                // leaves these unset when either diameter is not positive.
                if (PartDiameterEnd <= 0 || Depth <= 0 || DepthCuts <= 0)
                {
                    TimePiece = 0;
                    CostPiece = 0;
                    return false;
                }
            }

            // Conversions

            var unitConversion = new UnitConversion();

            double unitConvertToMachine = unitConversion.GetUnitConvert(UnitSpeedFeed, UnitDimension, 7);
            double MinTimeConvert = unitConversion.GetTimeConvert(1, 2);
            double CostTimeConvert = unitConversion.GetTimeConvert(2, 0);
            // Used only in the horsepower formula.
            double mm3toInch3 = unitConversion.GetMeasureConvert(UnitSpeedFeed, 13);

            // HP Required

            if (GetIsTurnBoreRoughType())
            {
                if (Depth <= 0)
                {
                    return false;
                }

                // The volume term multiplies depth (converted to speed/feed units), feed per
                // revolution and Speed; HPRequired scales it by Hp100 and HPConvert.
                double unitConvertDims = unitConversion.GetUnitConvert(UnitDimension, UnitSpeedFeed, 7);
                double volume = mm3toInch3 * (unitConvertDims * Depth) * FeedRateRev * Speed;
                HPRequired = volume * (Hp100 * HPConvert);
            }

            // Distance Total

            if (GetIsTurnBoreRoughType())
            {
                // Each pass covers Distance, so rough cuts multiply it by the pass count: Distance
                // 3 with 4 passes gives 12.
                DistanceTotal = Distance * DepthCuts;
            }
            else
            {
                DistanceTotal = Distance;
            }

            // Calculate Cost per Piece

            TimePiece = (DistanceTotal / (FeedRate * unitConvertToMachine)) * Multiples * MinTimeConvert;
            // With all factors at 1, DistanceTotal 12, FeedRate 6 and Multiples 1 give TimePiece
            // 2, and ShopRate 30 gives CostPiece 60.
            CostPiece = TimePiece * CostTimeConvert * ShopRate;

            return true;
        }

        /// <summary>
        /// Works from the starting diameter: the table lookups take it in speed/feed units and
        /// revolutions are derived from it, so a non-positive PartDiameterBegin fails at once. A
        /// zero feed per revolution or a zero speed shows a message and returns false.
        /// </summary>
        private bool CalculateSF()
        {
            var tableSpeedFeedDetail = new TableSpeedFeedDetail();

            if (PartDiameterBegin <= 0)
            {
                return false;
            }

            double efficiency = tablePartOperation.Efficiency;

            // A zero efficiency counts as unset and is treated as 100 percent.
            if (efficiency.Equals(0))
            {
                efficiency = 100;
            }

            if (MachineRevsMax.Equals(0))
            {
                // Keeps a zero maximum from clamping every revolution value to 0.
                MachineRevsMax = 99999;
            }

            var unitConversion = new UnitConversion();

            double inchMetricConvert = unitConversion.GetUnitConvert(UnitDimension, UnitSpeedFeed, 7);
            double minMeterConvert = unitConversion.GetMeasureConvert(UnitSpeedFeed, 13);

            // The starting diameter is converted into speed/feed units for both the IPR lookup and
            // the revolutions formula.
            double partDiameterBeginConv = PartDiameterBegin * inchMetricConvert;

            // CutType takes part in both table lookups, so different cut types can return
            // different feeds and speeds.
            bool success = tableSpeedFeedDetail.GetIPR(SpeedFeed, ToolMaterial, CutType, SpeedFeedCode, UnitSpeedFeed, partDiameterBeginConv, out double fr);

            if (!success)
            {
                return false;
            }

            FeedRateRev = fr;

            if (FeedRateRev.Equals(0))
            {
                ErrorCatch.ShowMessageBox("FeedRateRev = " + FeedRateRev + ", Speed Feed = " + SpeedFeed + ", Work Diameter = " + partDiameterBeginConv, "", MessageBoxIcon.Information);
                return false;
            }

            success = tableSpeedFeedDetail.GetSFM(SpeedFeed, ToolMaterial, CutType, SpeedFeedCode, UnitSpeedFeed, out double spInit);

            if (!success)
            {
                return false;
            }

            Speed = spInit * (efficiency / 100);

            if (Speed.Equals(0))
            {
                ErrorCatch.ShowMessageBox("FeedRateRev = " + FeedRateRev + ", Efficiency = " + efficiency + ", Speed Feed = " + SpeedFeed + ", Work Diameter = " + partDiameterBeginConv, "", MessageBoxIcon.Information);
                return false;
            }

            Revolutions = (minMeterConvert * Speed) / (Math.PI * partDiameterBeginConv);

            // Example with minMeterConvert 1: Speed 300 at diameter 2 gives 300 / (π × 2) ≈ 47.7
            // revolutions. A MachineRevsMin of 100 raises this to 100, and Speed becomes 100 × π ×
            // 2 ≈ 628.3.
            bool adjustFeedRateRev = false;

            if (Revolutions < MachineRevsMin)
            {
                Revolutions = MachineRevsMin;
                adjustFeedRateRev = true;
            }

            if (Revolutions > MachineRevsMax)
            {
                Revolutions = MachineRevsMax;
                adjustFeedRateRev = true;
            }

            // Speed is recomputed from the clamped revolutions, and FeedRate follows as
            // revolutions times feed per revolution.
            Speed = (Revolutions * Math.PI * partDiameterBeginConv) / minMeterConvert;
            FeedRate = Revolutions * FeedRateRev;

            if (adjustFeedRateRev)
            {
                FeedRateRev = FeedRate / Revolutions;
            }

            return true;
        }

        /// <summary>
        /// Derives the radial stock (half the diameter difference), a default depth of cut when
        /// none is set, and the number of passes. For a bore the end diameter is raised to at least
        /// the start; otherwise it is lowered to at most the start, so maxDepth is never negative.
        /// Turn example: begin 2.0 and end 1.0 give maxDepth 0.5, and with Depth 0 and a conversion
        /// of 1 the default 0.25 is used, so DepthCuts = 0.5 / 0.25 = 2.
        /// </summary>
        private void CalculateDepth()
        {
            if (PartDiameterBegin <= 0 || PartDiameterEnd <= 0)
            {
                return;
            }

            double maxDepth;

            if (DetailCode == DetailCode_Bore)
            {
                if (PartDiameterEnd < PartDiameterBegin)
                {
                    PartDiameterEnd = PartDiameterBegin;
                }

                maxDepth = 0.5 * (PartDiameterEnd - PartDiameterBegin);
            }
            else
            {
                if (PartDiameterEnd > PartDiameterBegin)
                {
                    PartDiameterEnd = PartDiameterBegin;
                }

                maxDepth = 0.5 * (PartDiameterBegin - PartDiameterEnd);
            }

            if (Depth <= 0)
            {
                // A default depth is used only when none was given, and it is capped at the
                // available stock; a depth supplied by the caller is not capped.
                Depth = CalculateInitialDepth();

                if (Depth > maxDepth)
                {
                    Depth = maxDepth;
                }
            }

            if (Depth > 0)
            {
                // The pass count is rounded with Round.RoundDouble to zero decimals. With equal
                // diameters maxDepth is 0, so a default depth is capped to 0 and DepthCuts is set
                // to 0.
                DepthCuts = maxDepth / Depth;
                DepthCuts = Round.RoundDouble(DepthCuts, 0, 1);
            }
            else
            {
                DepthCuts = 0;
            }
        }

        /// <summary>
        /// Default depth of cut: 0.125 for a bore and 0.250 otherwise, scaled by the factor from
        /// unit 0 to UnitDimension.
        /// </summary>
        private double CalculateInitialDepth()
        {
            var unitConversion = new UnitConversion();

            double depth_wk;
            double inchMetricConvert = unitConversion.GetUnitConvert(0, UnitDimension, 7);

            if (DetailCode == DetailCode_Bore)
            {
                depth_wk = 0.125 * inchMetricConvert; //inches or mm
            }
            else
            {
                depth_wk = 0.250 * inchMetricConvert; //inches or mm
            }

            return depth_wk;
        }

        /// <summary>
        /// True only for CutType 1 combined with the bore or turn detail code. This choice turns on
        /// the extra field checks, the horsepower calculation and the pass-multiplied distance.
        /// </summary>
        private bool GetIsTurnBoreRoughType()
        {
            bool getIsTurnBoreRoughType = false;

            if (CutType == 1)
            {
                if (DetailCode == DetailCode_Bore || DetailCode == DetailCode_Turn)
                {
                    getIsTurnBoreRoughType = true;
                }
            }

            return getIsTurnBoreRoughType;
        }
    }
}
