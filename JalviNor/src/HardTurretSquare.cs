/*
 * Works out cycle time, parts per hour and cost per piece for punching a square on a turret press.
 * It reads the rapid traverse, punch time and units from the part and operation tables, and the
 * labour rate when none is set. It then combines travel time and punching time, scaled by
 * formability and multiples.
 */
using JalviNor.Tables.Part;

namespace JalviNor;

public class HardTurretSquare
{
    public HardTurretSquare()
    {
        AlternateKey = "[Default]";
        State = 1;
        Route = "010";
        RecordCode = 523;
        DetailCode = 2;
        // 100 means a formability factor of 1 in the time formula; 120 would add 20%.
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
    public double LengthSide { get; set; }
    public double NumberHits { get; set; }
    public double Distance { get; set; }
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

    public bool Calculate()
    {
        var tablePart = new TablePart();
        var tablePartOperation = new TablePartOperation();

        var convertToMetric = 0d;
        var convertPerMinute = 0d;
        var convertPerHour = 0d;

        // A positive ShopRate is kept. Otherwise the operation's labour rate is loaded, and a
        // failed lookup aborts the calculation.
        if (ShopRate <= 0d)
        {
            var tablePartOperationRates = new TablePartOperationRates();
            if (!tablePartOperationRates.GetRates(PartNumber, AlternateKey, Version, State, Operation, string.Empty))
                return false;

            ShopRate = tablePartOperationRates.LaborRate;
        }

        // These four values are always overwritten from the tables, so values set by the caller
        // are ignored.
        RapidTraverse = tablePartOperation.GetDouble(PartNumber, AlternateKey, Version, State, Route, Operation,
            "HardwareRapidTraverse");
        PunchTime = tablePartOperation.GetDouble(PartNumber, AlternateKey, Version, State, Route, Operation,
            "HardwarePunchTime");
        UnitDimension = tablePart.GetInteger(PartNumber, AlternateKey, Version, State, "UnitDefault");
        UnitSpeedFeed = tablePartOperation.GetInteger(PartNumber, AlternateKey, Version, State, Route, Operation,
            "UnitSpeedFeed");

        if (LengthSide <= 0
            || NumberHits <= 0
            || Distance <= 0
            || PunchTime <= 0
            || Formability <= 0
            || RapidTraverse <= 0
            || Multiples <= 0)
        {
            PartsPerHour = 0;
            TimePiece = 0;
            CostPiece = 0;
            return false;
        }

        var unitConversion = new UnitConversion();
        convertToMetric = unitConversion.GetUnitConvert(UnitSpeedFeed, UnitDimension, 7);
        convertPerMinute = unitConversion.GetTimeConvert(1, 2);
        convertPerHour = unitConversion.GetTimeConvert(2, 0);

        // Travel plus punching, with punch time divided by 60. Worked example with unit factors at
        // 1: distance 100 at rapid 1000 is 0.1, and 30 hits at 2 each add 1.0, for 1.1 in total.
        TimePiece =
            (Distance / (RapidTraverse * convertToMetric) + NumberHits * PunchTime / 60) * (Formability / 100) *
            Multiples * convertPerMinute;

        // The reciprocal of the hourly time; zero time gives 0 instead of dividing by zero.
        PartsPerHour = TimePiece > 0 ? 1 / (TimePiece * convertPerHour) : 0;

        CostPiece = TimePiece * convertPerHour * ShopRate;

        return true;
    }
}
