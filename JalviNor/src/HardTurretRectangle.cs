/*
 * Estimates the cycle time, output rate and cost per piece of a rectangular turret punch operation
 * from the part and operation tables. Calculate first settles the labour rate and keeps a positive
 * ShopRate already set by the caller. It then reads the traverse speed, punch time and unit codes
 * from the tables and checks that every input is positive. It converts units and writes TimePiece,
 * PartsPerHour and CostPiece.
 */
using JalviNor.Tables.Part;

namespace JalviNor {
    public class HardTurretRectangle {
        /// <summary>
        /// These defaults preset the lookup keys AlternateKey, State and Route. Formability 100 and
        /// Multiples 1 leave the time unscaled until the caller changes them.
        /// </summary>
        public HardTurretRectangle() {
            AlternateKey = "IsToolAlternateKey";
            State = 1;
            Route = "AMADA VAP";
            RecordCode = 523;
            DetailCode = 2;
            Formability = 100;
            Multiples = 1;
            IsTool = true;
        }

        public string PartNumber { get; set; }
        public string AlternateKey { get; set; }
        public int Version { get; set; }
        public int State { get; set; }
        public string Route { get; set; }
        public int Operation { get; set; }
        public int DetailNumber { get; set; }
        public int RecordCode { get; set; }
        public int DetailCode { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double Distance { get; set; }
        public double NumberHits { get; set; }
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

        /// <summary>
        /// Returns true only when all three outputs were computed. It returns false when the rate
        /// lookup fails or any input is zero or negative.
        /// </summary>
        public bool Calculate() {
            TablePart part = new TablePart();
            TablePartOperation tableOperation = new TablePartOperation();

            // If the rate lookup fails, the method returns before any output is touched, so
            // results from an earlier call remain.
            if (ShopRate <= 0) {
                TablePartOperationRates tableRate = new TablePartOperationRates();
                if (!tableRate.GetRates(PartNumber, AlternateKey, Version, State,
                    Operation, string.Empty)) {
                    return false;
                }
                ShopRate = tableRate.LaborRate;
            }

            // These four values are always reread from the tables and overwrite anything the
            // caller assigned to them.
            RapidTraverse = tableOperation.GetDouble(PartNumber, AlternateKey, Version,
                State, Route, Operation, "RapidTraverse");
            PunchTime = tableOperation.GetDouble(PartNumber, AlternateKey, Version,
                State, Route, Operation, "PunchingTime");
            UnitDimension = part.GetInteger(PartNumber, AlternateKey,
                Version, State, "UnitDimension");
            UnitSpeedFeed = tableOperation.GetInteger(PartNumber, AlternateKey, Version,
                State, Route, Operation, "SpeedFeedUnit");
            // The check runs after the lookups, so a zero or negative table value also stops the
            // calculation. Length and Width only gate the result here and do not enter the time.
            if (Length <= 0 || Width <= 0 || Distance <= 0 || NumberHits <= 0
                || RapidTraverse <= 0 || PunchTime <= 0 || Formability <= 0
                || Multiples <= 0) {
                PartsPerHour = 0;
                TimePiece = 0;
                CostPiece = 0;
                return false;
            }
            UnitConversion unit = new UnitConversion();
            double convertDimension = unit.GetUnitConvert(UnitSpeedFeed,
                UnitDimension, (int)RetrieveValueType.Inch);
            double convertSec = unit.GetTimeConvert((int)TimeMeasure.Second, (int)TimeMeasure.Min);
            double convertHour = unit.GetTimeConvert((int)TimeMeasure.Min, (int)TimeMeasure.Hour);
            // Example with convertDimension 1: Distance 120 and RapidTraverse 2 give 60, and 30
            // hits × 4 / 60 give 2. With Formability 100 and Multiples 1 the total is 62, which is
            // then scaled by convertSec.
            TimePiece = (Distance / (RapidTraverse * convertDimension) +
                NumberHits * PunchTime / 60) * (Formability / 100f) * Multiples * convertSec;
            // This guard keeps the division below from running on a zero time.
            if (TimePiece > 0) {
                PartsPerHour = 1 / (TimePiece * convertHour);
            } else {
                PartsPerHour = 0;
            }
            // Cost is the time in hours, scaled by convertHour, multiplied by the hourly ShopRate.
            CostPiece = TimePiece * convertHour * ShopRate;
            return true;
        }
    }
}
