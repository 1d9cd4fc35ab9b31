/*
 * Computes the per-piece punching time, parts per hour and cost for a round turret tool, using
 * values read from the part and operation tables. The labour rate is looked up only when ShopRate
 * is not already positive. Traverse speed, punch time and unit codes are always read fresh from
 * the tables, then every input is validated. The unit-converted time drives both the rate and the
 * cost.
 */
using JalviNor.Tables.Part;

namespace JalviNor {
    public class HardTurretRound {
        /// <summary>
        /// The lookup keys are preset here. Formability 100 and Multiples 1 act as neutral factors
        /// in the time formula.
        /// </summary>
        public HardTurretRound() {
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
        public double Diameter { get; set; }
        public double NumberHits { get; set; }
        public double Distance { get; set; }
        public double PunchTime { get; set; }
        public double Formability { get; set; }
        public double RapidTraverse { get; set; }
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
        /// Returns false without computing anything if the rate lookup fails. It returns false with
        /// zeroed outputs if any required value is not positive.
        /// </summary>
        public bool Calculate() {
            TablePart part = new TablePart();
            TablePartOperation tableOperation = new TablePartOperation();

            // A caller-supplied positive ShopRate skips the rate table entirely.
            if (ShopRate <= 0) {
                TablePartOperationRates tableRate = new TablePartOperationRates();
                if (!tableRate.GetRates(PartNumber, AlternateKey, Version, State,
                    Operation, string.Empty)) {
                    return false;
                }
                ShopRate = tableRate.LaborRate;
            }

            // Any RapidTraverse or PunchTime set before the call is replaced by the table values.
            RapidTraverse = tableOperation.GetDouble(PartNumber, AlternateKey, Version,
                State, Route, Operation, "RapidTraverse");
            PunchTime = tableOperation.GetDouble(PartNumber, AlternateKey, Version,
                State, Route, Operation, "PunchingTime");
            UnitDimension = part.GetInteger(PartNumber, AlternateKey,
                Version, State, "UnitDimension");
            UnitSpeedFeed = tableOperation.GetInteger(PartNumber, AlternateKey, Version,
                State, Route, Operation, "SpeedFeedUnit");
            // Diameter must be positive but does not enter the time formula. The table results are
            // part of this check.
            if (Diameter <= 0 || NumberHits <= 0 || Distance <= 0 || PunchTime <= 0 || Formability <= 0
                || RapidTraverse <= 0 || Multiples <= 0) {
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
            // Example with convertDimension 1: Distance 90 and RapidTraverse 3 give 30, and 12
            // hits × 5 / 60 give 1. Formability 50 halves the sum 31 to 15.5, which is then scaled
            // by convertSec.
            TimePiece = (Distance / (RapidTraverse * convertDimension) +
                NumberHits * PunchTime / 60) * (Formability / 100f) * Multiples * convertSec;
            // Guards against dividing by zero when the converted time is not positive.
            if (TimePiece > 0) {
                PartsPerHour = 1 / (TimePiece * convertHour);
            } else {
                PartsPerHour = 0;
            }
            // The per-piece time is converted to hours and priced at ShopRate.
            CostPiece = TimePiece * convertHour * ShopRate;
            return true;
        }
    }
}
