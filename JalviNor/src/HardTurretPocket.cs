/*
 * Computes the time and cost of punching a pocket with a turret tool. The time is travel along
 * Distance at the rapid traverse rate plus a fixed punch time per hit, scaled by formability and
 * multiples. Calculate reads the rapid traverse, punch time and unit settings from the part and
 * operation tables on every call, overwriting any values set on the object. When the hit count or
 * spacing is missing, it uses CalculateHits to derive both.
 */
using JalviNor.Tables;
using JalviNor.Tables.Part;

namespace JalviNor
{
    public class HardTurretPocket
    {
        public HardTurretPocket()
        {
            AlternateKey = TS.Main.AlternateKeyDefault;
            State = 1;
            Route = TS.PartRoute.RouteDefault;
            RecordCode = 523;
            DetailCode = 2;
            Formability = 100;
            Multiples = 1;
            IsTool = true;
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
        public double PunchSize { get; set; }
        public double Distance { get; set; }
        public double NumberHits { get; set; }
        public double DistanceBetweenHits { get; set; }
        public double RapidTraverse { get; set; }
        public double PunchTime { get; set; }
        public double Formability { get; set; }
        public double Multiples { get; set; }
        public double TimePiece { get; set; }
        public int UnitDimension { get; set; }
        public int UnitSpeedFeed { get; set; }
        public bool IsTool { get; set; }
        public int Station { get; set; }
        public string Note { get; set; }
        public double ShopRate { get; set; }
        public double PartsPerHour { get; set; }
        public double CostPiece { get; set; }

        //Methods

        public bool Calculate()
        {
            var tablePart = new JalviNor.Tables.Part.TablePart();
            var tablePartOperation = new TablePartOperation();

            // Shop Rate

            if (ShopRate <= 0)
            {
                var tablePartOperationRates = new TablePartOperationRates();

                // A non-positive ShopRate counts as not supplied, so the operation's labor rate is
                // looked up.
                bool success = tablePartOperationRates.GetRates(PartNumber, AlternateKey, Version, State, Operation, string.Empty);

                if (!success)
                {
                    return false;
                }

                ShopRate = tablePartOperationRates.LaborRate;
            }

            // Load Values

            RapidTraverse = tablePartOperation.GetDouble(PartNumber, AlternateKey, Version, State, Route, Operation, "RapidTraverse");
            PunchTime = tablePartOperation.GetDouble(PartNumber, AlternateKey, Version, State, Route, Operation, "PunchTime");

            // Units are reloaded from the part and operation on each call, so values set by the
            // caller are replaced.
            UnitDimension = tablePart.GetInteger(PartNumber, AlternateKey, Version, State, "Unit");
            UnitSpeedFeed = tablePartOperation.GetInteger(PartNumber, AlternateKey, Version, State, Route, Operation, "UnitSpeedFeed");

            // Check for Distance

            if (PunchSize <= 0 || Distance <= 0)
            {
                return false;
            }

            // Get Hits

            if (NumberHits <= 0 || DistanceBetweenHits <= 0)
            {
                // Both hit values are recomputed if either one is not positive, which replaces the
                // one that was set.
                if (!CalculateHits())
                {
                    PartsPerHour = 0;
                    TimePiece = 0;
                    CostPiece = 0;
                    return false;
                }
            }

            // Check for Fields

            if (PunchSize <= 0 || NumberHits <= 0 || Distance <= 0 || PunchTime <= 0 || DistanceBetweenHits <= 0 || Formability <= 0 || RapidTraverse <= 0 || Multiples <= 0)
            {
                // Any non-positive input zeroes all three outputs, including PartsPerHour.
                PartsPerHour = 0;
                TimePiece = 0;
                CostPiece = 0;
                return false;
            }

            // Conversions

            var unitConversion = new UnitConversion();

            // TimePiece adds travel time to NumberHits × PunchTime / 60 and scales the sum by
            // Formability as a percentage. With Distance 10, RapidTraverse 100, 6 hits at
            // PunchTime 30, Formability 100 and factors 1, it is (0.1 + 3) × 1 = 3.1.
            double unitConvertToMachine = unitConversion.GetUnitConvert(UnitSpeedFeed, UnitDimension, 7);
            double MinTimeConvert = unitConversion.GetTimeConvert(1, 2);
            double CostTimeConvert = unitConversion.GetTimeConvert(2, 0);

            // Calculate Times

            TimePiece = ((Distance / (RapidTraverse * unitConvertToMachine)) + ((NumberHits * PunchTime / 60))) * (Formability / 100) * Multiples * MinTimeConvert;

            if (TimePiece > 0)
            {
                // PartsPerHour is the reciprocal of the time after conversion by CostTimeConvert;
                // a zero time gives 0 instead of a division by zero.
                PartsPerHour = 1 / (TimePiece * CostTimeConvert);
            }
            else
            {
                PartsPerHour = 0;
            }

            CostPiece = TimePiece * CostTimeConvert * ShopRate;

            return true;
        }

        /// <summary>
        /// Spaces the hits along Distance: Distance 10 with PunchSize 2 gives 10 / 2 + 1 = 6 hits
        /// before rounding with Round.RoundDouble, and DistanceBetweenHits 10 / 6 ≈ 1.67.
        /// </summary>
        private bool CalculateHits()
        {
            if (PunchSize <= 0 || Distance <= 0)
            {
                return false;
            }

            NumberHits = Distance / PunchSize + 1;
            NumberHits = Round.RoundDouble(NumberHits, 0, 3);

            DistanceBetweenHits = Distance / NumberHits;

            return true;
        }
    }
}
