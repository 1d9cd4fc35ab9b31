/*
 * Works out machining time and cost for milling a pocket, then saves it as a part detail.
 * Calculate loads the operation's machine limits and speed/feed material, then CalculateSF derives
 * surface speed, spindle revolutions and feed rate from the speed/feed tables. CalculatePasses
 * splits the depth into passes, and the time formula combines area, tool diameter, feed and pass
 * count. StoreData runs Calculate first and then writes three things in order: a generic detail
 * row, a pocket row that reuses the new detail number, and an optional feature link.
 */
using System;
using System.Windows.Forms;

namespace JalviNor;

public class HardMillPocket
{
    /// <summary>
    /// Select which value CalculatePasses treats as the one the user changed; within this class
    /// only Change_Depth is passed.
    /// </summary>
    public const int Change_None = 0;
    public const int Change_Depth = 1;
    public const int Change_DepthCut = 2;
    public const int Change_DepthCuts = 3;

    /// <summary>
    /// Reused across Calculate calls so operation data loaded once stays available for later calls.
    /// </summary>
    private readonly TablePartOperation tablePartOperation = new();
    /// <summary>
    /// Operation number whose data was last loaded into tablePartOperation; Calculate reloads only
    /// when Operation differs from it.
    /// </summary>
    private int gotOperationData;

    public HardMillPocket()
    {
        AlternateKey = "[Default]";
        State = 1;
        Route = "010";
        RecordCode = 462;
        ProcessCode = 104;
        Multiples = 1;
        IsTool = true;
        gotOperationData = 0;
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
    public int ToolMaterial { get; set; }
    public double PocketArea { get; set; }
    public double Depth { get; set; }
    public double DepthCut { get; set; }
    public double DepthCuts { get; set; }
    public double ToolDiameter { get; set; }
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
    public int Station { get; set; }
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
    public double HpAvailable { get; set; }
    public string FeatureName { get; set; }

    public bool StoreData()
    {
        // The result of Calculate is not checked, so the rows are stored even when the time and
        // cost were zeroed.
        Calculate();
        var tablePartDetail = new TablePartDetail();
        tablePartDetail.PartNumber = PartNumber;
        tablePartDetail.AlternateKey = AlternateKey;
        tablePartDetail.Version = Version;
        tablePartDetail.State = State;
        tablePartDetail.Route = Route;
        tablePartDetail.Operation = Operation;
        // Sent as 0; the number read back from tablePartDetail after storing becomes this object's
        // DetailNumber.
        tablePartDetail.DetailNumber = 0;
        tablePartDetail.RecordCode = RecordCode;
        tablePartDetail.ProcessCode = ProcessCode;
        tablePartDetail.DetailCode = DetailCode;
        tablePartDetail.DetailText = DetailText;
        tablePartDetail.DetailDescription = string.Empty;
        tablePartDetail.DetailTextOverride = string.Empty;
        tablePartDetail.DetailDescriptionOverride = string.Empty;
        if (!tablePartDetail.StoreData())
        {
            DetailNumber = 0;
            return false;
        }

        // The pocket row and the feature link must use this number, so the generic detail has to
        // be stored first.
        DetailNumber = tablePartDetail.DetailNumber;

        var convertedPartNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
        var convertedAlternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
        var convertedNote = StringFunctions.ConvertToDoubleQuotes(Note);
        var isTool = IsTool ? 1 : 0;
        var table = new Table();

        // Invariant culture keeps the decimal point as '.' whatever the machine's locale. The
        // field order here is the column order of Part_Detail_Mill_Pocket.
        var recordLayout = string.Format(System.Globalization.CultureInfo.InvariantCulture,
            "{0},{1},{2},{3},\"{4}\",{5},{6},{7},{8},{9},{10:f4},{11:f4},{12:f4},{13},{14:f4},{15:###.#},{16:f3},{17:f4},{18:f4},{19:f4},{20},{21},{22},{23:f2},{24:f6},{25:###.####},{26:###.####},{27},{28}",
            convertedPartNumber, convertedAlternateKey, Version, State, Route, Operation, DetailNumber, RecordCode,
            DetailCode, ToolMaterial, PocketArea, Depth, DepthCut, DepthCuts, ToolDiameter, Revolutions, Speed,
            FeedRate, FeedRateRev, Multiples, TimePiece, isTool, UnitDimension, UnitSpeedFeed, ToolLife, CostPerEdge,
            OverrideRevMin, OverrideRevMax, Station, convertedNote);

        if (!table.StoreData("Part_Detail_Mill_Pocket", string.Empty, recordLayout)) return false;

        // The feature link is written only when a feature name is set; with no name, success
        // depends only on the first two stores.
        if (!string.IsNullOrEmpty(FeatureName))
        {
            var tablePartDetailFeature = new Tables.Part.TablePartDetailFeatureNew();
            tablePartDetailFeature.PartNumber = PartNumber;
            tablePartDetailFeature.AlternateKey = AlternateKey;
            tablePartDetailFeature.Version = Version;
            tablePartDetailFeature.State = State;
            tablePartDetailFeature.Route = Route;
            tablePartDetailFeature.Operation = Operation;
            tablePartDetailFeature.DetailNumber = DetailNumber;
            tablePartDetailFeature.FeatureName = FeatureName;
            if (!tablePartDetailFeature.StoreData()) return false;
        }

        return true;
    }

    public bool Calculate()
    {
        var tableSpeedFeed = new TableSpeedFeed();

        // Cleared first so an early failure below leaves zero time and cost rather than stale
        // values.
        TimePiece = 0;
        CostPiece = 0;
        if (gotOperationData != Operation)
        {
            tablePartOperation.SpeedFeed = SpeedFeed;
            if (!tablePartOperation.GetPartDetailValues(PartNumber, AlternateKey, Version, State, Route, Operation))
                return false;

            gotOperationData = Operation;
        }

        // SpeedFeedCode and the machine RPM limits must be set before CalculateSF, which reads
        // them.
        SpeedFeedCode = tableSpeedFeed.GetSpeedFeedConversionMill(DetailCode);
        MachineRevsMin = tablePartOperation.RPMMin;
        MachineRevsMax = tablePartOperation.RPMMax;
        HpAvailable = tablePartOperation.HorsepowerMax;

        // An explicit SpeedFeed material on this pocket takes precedence over the operation's
        // material.
        if (string.IsNullOrEmpty(SpeedFeed)) SpeedFeed = tablePartOperation.SpeedFeed;

        if (!CalculateSF()) return false;

        // Passes are recomputed from Depth on every calculation, so any minimum or clamp on
        // DepthCut is applied here.
        CalculatePasses(Change_Depth);

        if (PocketArea <= 0d
            || Depth <= 0d
            || DepthCut <= 0d
            || DepthCuts <= 0d
            || ToolDiameter <= 0d
            || Revolutions <= 0d
            || FeedRate <= 0d
            || Speed <= 0d
            || FeedRateRev <= 0d
            || Multiples <= 0d)
        {
            TimePiece = 0;
            CostPiece = 0;
            return false;
        }

        var unitConversion = new UnitConversion();
        var factorConvert = unitConversion.GetUnitConvert(UnitSpeedFeed, UnitDimension, 7);
        var factorDimension = unitConversion.Convert(UnitDimension, 0, 48);
        var inchesMinutesPerSecond = unitConversion.GetTimeConvert(1, 2);
        var hourRateConvert = unitConversion.GetTimeConvert(2, 0);

        // Per pass, time is 4 × area ÷ (3 × diameter × feed). Worked example with all unit factors
        // at 1: area 6, diameter 1 and feed 2 give 24 ÷ 6 = 4, and 3 passes make 12.
        TimePiece = 4d * (PocketArea * factorDimension) / (3d * ToolDiameter * (FeedRate * factorConvert)) * DepthCuts *
                    Multiples * inchesMinutesPerSecond;
        CostPiece = TimePiece * hourRateConvert * ShopRate;

        return true;
    }

    private bool CalculateSF()
    {
        var tableSpeedFeedDetail = new TableSpeedFeedDetail();
        double overrideEfficiency;

        overrideEfficiency = tablePartOperation.Efficiency;
        // An efficiency of 0 is treated as 100%, which leaves the table speed unscaled; 80 gives
        // 80% of it.
        if (overrideEfficiency.Equals(0d)) overrideEfficiency = 100;
        // A maximum of 0 becomes 99999, so the upper clamp below has practically no effect.
        if (MachineRevsMax.Equals(0d)) MachineRevsMax = 99999;

        var unitConversion = new UnitConversion();
        var dimensionConvert = unitConversion.GetUnitConvert(UnitDimension, UnitSpeedFeed, 7);
        var speedFeedConvert = unitConversion.Convert(UnitSpeedFeed, 13, 23);

        if (ToolDiameter.Equals(0d)) return false;
        {
            var toolDiameterConvert = ToolDiameter;
            // The diameter is converted only when the dimension and speed/feed units differ, so
            // the table lookups and RPM use speed/feed units.
            if (UnitDimension != UnitSpeedFeed) toolDiameterConvert *= dimensionConvert;

            if (!tableSpeedFeedDetail.GetIPR(SpeedFeed, ToolMaterial, 0, SpeedFeedCode, UnitSpeedFeed,
                    toolDiameterConvert, out var toolFeed))
                return false;

            FeedRateRev = toolFeed;

            if (FeedRateRev.Equals(0d))
                ErrorCatch.ShowMessageBox(
                    $"Unable To Find An Iron Per Revolution Of {FeedRateRev} For {SpeedFeed} Material And {toolDiameterConvert} Diameter!",
                    string.Empty, MessageBoxIcon.Asterisk);

            if (!tableSpeedFeedDetail.GetSFM(SpeedFeed, ToolMaterial, 0, SpeedFeedCode, UnitSpeedFeed, out var newSFM))
                return false;

            Speed = newSFM * (overrideEfficiency / 100d);

            if (Speed.Equals(0d))
                ErrorCatch.ShowMessageBox(
                    $"Unable To Find A Surface Foot Per Minute Of {FeedRateRev} With An Efficiency Of {overrideEfficiency} For {SpeedFeed} Material And {toolDiameterConvert} Diameter!",
                    string.Empty, MessageBoxIcon.Asterisk);

            // RPM = conversion × speed ÷ (π × diameter), then clamped to the machine's RPM range.
            Revolutions = speedFeedConvert * Speed / (Math.PI * toolDiameterConvert);

            if (Revolutions < MachineRevsMin) Revolutions = MachineRevsMin;
            if (Revolutions > MachineRevsMax) Revolutions = MachineRevsMax;

            // Speed is recalculated from the clamped revolutions so it matches the spindle speed
            // actually used.
            Speed = Revolutions * Math.PI * toolDiameterConvert / speedFeedConvert;
        }

        // Example: 1000 rev × 0.002 per rev gives a feed rate of 2.
        FeedRate = Revolutions * FeedRateRev;

        return true;
    }

    private void CalculatePasses(int valueChanged)
    {
        double depthMin;

        // The minimum depth of cut depends on whether UnitDimension is 0.
        if (UnitDimension == 0)
            depthMin = .25;
        else
            depthMin = 6.35;

        if (valueChanged == Change_Depth || valueChanged == Change_DepthCut)
        {
            // The minimum applies only when Depth changed. With UnitDimension 0, Depth 1.0 and
            // DepthCut 0.1, the cut is raised to .25, so Depth ÷ DepthCut is 4 passes.
            if (valueChanged == Change_Depth && DepthCut < depthMin) DepthCut = depthMin;
            // A cut larger than the depth is clamped to it. Depth 0.2 with DepthCut .25 gives a
            // cut of 0.2 and 1 pass.
            if (DepthCut > Depth) DepthCut = Depth;
            DepthCuts = Depth / DepthCut;
            // A fractional count is rounded with Round.RoundUp to 0 decimals. Depth 1.0 and
            // DepthCut 0.3 give 3.33 before rounding.
            DepthCuts = Round.RoundDouble(DepthCuts, 0, Round.RoundUp);
            if (DepthCuts < 1d) DepthCuts = 1;
        }
        else if (valueChanged == Change_DepthCuts)
        {
            // When the pass count changed, the cut becomes depth ÷ passes. For example, 1.0 over 4
            // passes is 0.25.
            DepthCut = Depth / DepthCuts;
            if (DepthCut > Depth)
            {
                DepthCut = Depth;
                DepthCuts = Depth / DepthCut;
                DepthCuts = Round.RoundDouble(DepthCuts, 0, Round.RoundUp);
                if (DepthCuts < 1d) DepthCuts = 1;
            }
        }
    }
}
