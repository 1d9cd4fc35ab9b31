/*
 * Computes cycle time and cost of a thread-turning detail. Calculate loads operation data once per
 * operation into a TablePartOperation kept across calls, then fills in the shop rate and
 * speed/feed set. CalculateSF takes the feed per revolution from the Threads value instead of a
 * table, looks up the surface speed and turns it into revolutions at the thread diameter, clamped
 * to the machine range. Time per piece is Distance over feed rate, scaled by Multiples and the
 * unit factors.
 */
using JalviNor.Tables;
using System;
using System.Windows.Forms;

namespace JalviNor
{
    public class HardTurnThread
    {
        /// <summary>
        /// Operation whose data was last loaded. It starts at 0, so Operation 0 skips the first
        /// lookup.
        /// </summary>
        private int gotOperationData;
        private readonly TablePartOperation tablePartOperation;

        //constructor

        public HardTurnThread()
        {
            tablePartOperation = new TablePartOperation();

            AlternateKey = TS.Main.AlternateKeyDefault;
            State = 1;
            Route = TS.PartRoute.RouteDefault;
            RecordCode = 430;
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
        public double ThreadDiameter { get; set; }
        public double Distance { get; set; }
        public double Threads { get; set; }
        public double Revolutions { get; set; }
        public double Speed { get; set; }
        public double FeedRate { get; set; }
        public double FeedRateRev { get; set; }
        public double Multiples { get; set; }
        public double TimePiece { get; set; }
        public bool IsTool { get; set; }
        public int UnitDimension { get; set; }
        public int UnitSpeedFeed { get; set; }
        public double OverrideRevMin { get; set; }
        public double OverrideRevMax { get; set; }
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

        //Methods

        public bool Calculate()
        {
            var tableSpeedFeed = new TableSpeedFeed();

            TimePiece = 0;
            CostPiece = 0;

            // Get Operation Data

            if (gotOperationData != Operation)
            {
                // Reloaded only when Operation changes; SpeedFeed is handed over first so the
                // lookup can use it.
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
                // A non-positive ShopRate counts as not given, so the operation's labor rate is
                // used instead.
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

            if (!CalculateSF())
            {
                return false;
            }

            // Check for Fields

            if (Distance <= 0 || Revolutions <= 0 || FeedRate <= 0 || Speed <= 0 || FeedRateRev <= 0 || Multiples <= 0)
            {
                // Non-positive values would make the time zero, infinite or negative, so both
                // outputs are zeroed and the result is rejected.
                TimePiece = 0;
                CostPiece = 0;
                return false;
            }

            // Conversions

            var unitConversion = new UnitConversion();

            double unitConvertToMachine = unitConversion.GetUnitConvert(UnitSpeedFeed, UnitDimension, 7);
            double MinTimeConvert = unitConversion.GetTimeConvert(1, 2);
            double CostTimeConvert = unitConversion.GetTimeConvert(2, 0);

            // Example with all factors at 1: Distance 2, FeedRate 4 and Multiples 3 give TimePiece
            // 1.5.
            TimePiece = (Distance / (FeedRate * unitConvertToMachine)) * Multiples * MinTimeConvert;
            CostPiece = TimePiece * CostTimeConvert * ShopRate;

            return true;
        }

        /// <summary>
        /// Feed per revolution is not looked up here; it comes from Threads. Returns false on a
        /// non-positive thread diameter or Threads value, a failed speed lookup or a zero speed.
        /// </summary>
        private bool CalculateSF()
        {
            var tableSpeedFeedDetail = new TableSpeedFeedDetail();

            double efficiency = tablePartOperation.Efficiency;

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

            // Threaded Parts

            if (ThreadDiameter <= 0 || Threads <= 0)
            {
                return false;
            }

            double threadDiameterConv = ThreadDiameter * inchMetricConvert;

            double ipr = Threads;

            // For UnitDimension 0 the Threads value is inverted: 20 gives (1 / 20) × factor = 0.05
            // with a factor of 1. Otherwise it is used as is and only converted.
            if (UnitDimension == 0)
            {
                ipr = 1 / ipr * inchMetricConvert;
            }
            else
            {
                ipr = ipr * inchMetricConvert;
            }

            FeedRateRev = ipr;

            bool success = tableSpeedFeedDetail.GetSFM(SpeedFeed, ToolMaterial, 0, SpeedFeedCode, UnitSpeedFeed, out double sp);

            if (!success)
            {
                return false;
            }

            // Efficiency scales the table speed as a percentage; a zero efficiency was already
            // turned into 100 above.
            Speed = sp * (efficiency / 100);

            // Revolutions

            if (Speed.Equals(0))
            {
                ErrorCatch.ShowMessageBox("FeedRateRev = " + FeedRateRev + ", Efficiency = " + efficiency + ", Speed Feed = " + SpeedFeed, "", MessageBoxIcon.Information);
                return false;
            }

            // Example with minMeterConvert 1: Speed 200 at diameter 0.5 gives 200 / (π × 0.5) ≈
            // 127.3 revolutions before clamping.
            Revolutions = (minMeterConvert * Speed) / (Math.PI * threadDiameterConv);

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

            Speed = (Revolutions * Math.PI * threadDiameterConv) / minMeterConvert;
            // FeedRate follows from the clamped revolutions and the feed per revolution derived
            // from Threads.
            FeedRate = Revolutions * FeedRateRev;

            if (adjustFeedRateRev)
            {
                FeedRateRev = FeedRate / Revolutions;
            }

            return true;
        }
    }
}
