/*
 * Holds the inputs and results of one drilling detail on a part operation, computes its machining
 * time and cost, and stores it. StoreData runs Calculate, then writes a TablePartDetail row to get
 * a detail number. With that number it writes a TabToolEvaluationDetail row and, when FeatureName
 * is set, a feature link. Calculate loads operation data when the operation number differs from
 * the one last loaded and fills in shop rate and speed-feed table when unset. It then calls
 * CalculateSF, which derives feed per revolution, surface speed, clamped spindle revolutions and
 * feed rate before time and cost are computed.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using JalviNor.Tables.Part;

#nullable disable
namespace JalviNor;

public class HardDrill1
{
  /// <summary>
  /// Operation number whose values sit in tablePartOperation; 0 also means "nothing loaded", so an
  /// Operation of 0 skips the load.
  /// </summary>
  private int gotOperationData;
  private readonly TablePartOperation tablePartOperation = new TablePartOperation();

  public HardDrill1()
  {
    this.AlternateKey = "MAIN";
    this.State = 1;
    this.Route = "default";
    this.RecordCode = 430;
    this.ProcessCode = 103;
    this.Multiples = 1.0;
    this.IsTool = true;
    this.gotOperationData = 0;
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

  public double ToolDiameter { get; set; }

  public double Depth { get; set; }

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

  public double OverrideRevMin { get; set; }

  public double OverrideRevMax { get; set; }

  public double ToolLife { get; set; }

  public double CostPerEdge { get; set; }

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

  public string FeatureName { get; set; }

  /// <summary>
  /// Calculate's result is not checked: a failed calculation still stores the rows, with TimePiece
  /// and CostPiece at 0, since Calculate zeroes them first. The detail row must be stored first
  /// because its DetailNumber keys the tool and feature rows.
  /// </summary>
  public bool StoreData()
  {
    this.Calculate();
    TablePartDetail tablePartDetail = new TablePartDetail()
    {
      PartNumber = this.PartNumber,
      AlternateKey = this.AlternateKey,
      Version = this.Version,
      State = this.State,
      Route = this.Route,
      Operation = this.Operation,
      DetailNumber = 0,
      RecordCode = this.RecordCode,
      ProcessCode = this.ProcessCode,
      DetailCode = this.DetailCode,
      DetailText = this.DetailText,
      DetailDescription = string.Empty,
      DetailTextOverride = string.Empty,
      DetailDescriptionOverride = string.Empty
    };
    if (!tablePartDetail.StoreData())
    {
      // On failure DetailNumber is reset to 0 and nothing else is written.
      this.DetailNumber = 0;
      return false;
    }
    this.DetailNumber = tablePartDetail.DetailNumber;
    string partNumber = StringFunctions.ConvertToDoubleQuotes(this.PartNumber);
    string alternateKey = StringFunctions.ConvertToDoubleQuotes(this.AlternateKey);
    string note = StringFunctions.ConvertToDoubleQuotes(this.Note);
    int isTool = this.IsTool ? 1 : 0;
    Table table = new Table();
    // The invariant culture makes decimals use '.'. Route is the only value wrapped in single
    // quotes here, and the 28 values must follow the column order of TabToolEvaluationDetail.
    string setFieldValue = string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3}, '{4}', {5}, {6}, {7}, {8}, {9}," + "  {10}, {11}, {12}, {13}, {14}, {15}, {16}, {17}, {18}, {19},  {20}, {21}, {22}, {23}, {24}, {25}, {26}, {27} )", partNumber, alternateKey, this.Version, this.State, this.Route, this.Operation, this.DetailNumber, this.RecordCode, this.DetailCode, this.ToolMaterial, this.ToolDiameter, this.Depth, this.NumberHoles, this.Revolutions, this.Speed, this.FeedRate, this.FeedRateRev, this.Multiples, this.TimePiece, isTool, this.UnitDimension, this.UnitSpeedFeed, this.OverrideRevMin, this.OverrideRevMax, this.ToolLife, this.CostPerEdge, this.Station,note);
    if (!table.StoreData("TabToolEvaluationDetail", string.Empty, setFieldValue))
      return false;
    if (!string.IsNullOrEmpty(this.FeatureName))
    {
      TablePartDetailFeatureNew detailFeatureNew = new TablePartDetailFeatureNew()
      {
        PartNumber = this.PartNumber,
        AlternateKey = this.AlternateKey,
        Version = this.Version,
        State = this.State,
        Route = this.Route,
        Operation = this.Operation,
        DetailNumber = this.DetailNumber,
        FeatureName = this.FeatureName
      };
      if (!detailFeatureNew.StoreData())
        return false;
    }
    return true;
  }

  public bool Calculate()
  {
    TableSpeedFeed tableSpeedFeed = new TableSpeedFeed();
    this.TimePiece = 0.0;
    this.CostPiece = 0.0;
    // The operation's speed-feed table, RPM limits and efficiency are fetched only when Operation
    // changes, then reused by later calls.
    if (this.gotOperationData != this.Operation)
    {
      this.tablePartOperation.SpeedFeed = this.SpeedFeed;
      if (!this.tablePartOperation.GetPartDetailValues(this.PartNumber, this.AlternateKey, this.Version, this.State, this.Route, this.Operation))
        return false;
      this.gotOperationData = this.Operation;
    }
    this.SpeedFeedCode = tableSpeedFeed.GetSpeedFeedConversionDrill(this.DetailCode);
    this.MachineRevsMin = this.tablePartOperation.RPMMin;
    this.MachineRevsMax = this.tablePartOperation.RPMMax;
    // A positive ShopRate set by the caller is kept; otherwise the operation's labor rate is
    // looked up.
    if (this.ShopRate <= 0.0)
    {
      TablePartOperationRates partOperationRates = new TablePartOperationRates();
      if (!partOperationRates.GetRates(this.PartNumber, this.AlternateKey, this.Version, this.State, this.Operation, string.Empty))
        return false;
      this.ShopRate = partOperationRates.LaborRate;
    }
    if (string.IsNullOrEmpty(this.SpeedFeed))
      this.SpeedFeed = this.tablePartOperation.SpeedFeed;
    if (!this.CalculateSF())
      return false;
    // Every factor must be positive, or time and cost stay 0 and the result is false.
    if (this.Depth <= 0.0 || this.NumberHoles <= 0.0 || this.Revolutions <= 0.0 || this.FeedRate <= 0.0 || this.Speed <= 0.0 || this.FeedRateRev <= 0.0 || this.Multiples <= 0.0)
    {
      this.TimePiece = 0.0;
      this.CostPiece = 0.0;
      return false;
    }
    UnitConversion unitConversion = new UnitConversion();
    double unitConvert = unitConversion.GetUnitConvert(this.UnitSpeedFeed, this.UnitDimension, 7);
    double timeConvert1 = unitConversion.GetTimeConvert(1, 2);
    double timeConvert2 = unitConversion.GetTimeConvert(2, 0);
    // Example: depth 0.5, feed rate 10, unitConvert 1, 4 holes and multiples 1 give 0.5 / 10 * 4 =
    // 0.2, which is then scaled by timeConvert1. Cost is that time times timeConvert2 times
    // ShopRate.
    this.TimePiece = this.Depth / (this.FeedRate * unitConvert) * this.NumberHoles * this.Multiples * timeConvert1;
    this.CostPiece = this.TimePiece * timeConvert2 * this.ShopRate;
    return true;
  }

  /// <summary>
  /// An efficiency of 0 is treated as 100 percent, and a MachineRevsMax of 0 as an upper limit of
  /// 99999. The tool diameter is converted to speed-feed units when the two unit settings differ,
  /// and SpeedFeedCode 2 selects work material 1 for the table lookups.
  /// </summary>
  private bool CalculateSF()
  {
    TableSpeedFeedDetail speedFeedDetail = new TableSpeedFeedDetail();
    double efficiency = this.tablePartOperation.Efficiency;
    if (efficiency.Equals(0.0))
      efficiency = 100.0;
    if (this.MachineRevsMax.Equals(0.0))
      this.MachineRevsMax = 99999.0;
    UnitConversion unitConversion = new UnitConversion();
    double unitConvert1 = unitConversion.GetUnitConvert(this.UnitDimension, this.UnitSpeedFeed, 7);
    double speedFeedConvert = unitConversion.Convert(this.UnitSpeedFeed, 13, 23);
    // A zero diameter would divide by zero in the revolutions formula, so it returns false first.
    if (this.ToolDiameter.Equals(0.0))
      return false;
    double diameter = this.ToolDiameter;
    if (this.UnitDimension != this.UnitSpeedFeed)
      diameter *= unitConvert1;
    int workMaterial = 0;
    if (this.SpeedFeedCode == 2)
      workMaterial = 1;
    double feed;
    if (!speedFeedDetail.GetIPR(this.SpeedFeed, this.ToolMaterial, workMaterial, this.SpeedFeedCode, this.UnitSpeedFeed, diameter, out feed))
      return false;
    this.FeedRateRev = feed;
    if (this.FeedRateRev.Equals(0.0))
      ErrorCatch.ShowMessageBox($"FPR is zero {this.FeedRateRev} {this.SpeedFeed} {diameter}", string.Empty, MessageBoxIcon.Asterisk);
    double sfm;
    if (!speedFeedDetail.GetSFM(this.SpeedFeed, this.ToolMaterial, workMaterial, this.SpeedFeedCode, this.UnitSpeedFeed, out sfm))
      return false;
    this.Speed = sfm * (efficiency / 100.0);
    if (this.Speed.Equals(0.0))
      ErrorCatch.ShowMessageBox($"Speed is zero {this.FeedRateRev} {efficiency} {this.SpeedFeed} {diameter}", string.Empty, MessageBoxIcon.Asterisk);
    // Revolutions = factor * speed / (pi * diameter). With a factor of 12, speed 300 and diameter
    // 0.5 this gives 3600 / 1.5708, about 2291.8.
    this.Revolutions = speedFeedConvert * this.Speed / (Math.PI * diameter);
    if (this.Revolutions < this.MachineRevsMin)
      this.Revolutions = this.MachineRevsMin;
    if (this.Revolutions > this.MachineRevsMax)
      this.Revolutions = this.MachineRevsMax;
    // Speed and feed rate are recomputed from the clamped revolutions so all three stay
    // consistent. For example, 2291.8 rev times 0.005 per rev gives a feed rate of about 11.46.
    this.Speed = this.Revolutions * Math.PI * diameter / speedFeedConvert;
    this.FeedRate = this.Revolutions * this.FeedRateRev;
    return true;
  }
}
