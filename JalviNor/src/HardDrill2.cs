/*
 * Estimates the time, cost and power of one drilling step on a part and saves it with the part's
 * routing data. Calculate loads the operation's machine limits once per Operation number into the
 * shared tablePartOperation. It then has CalculateSF derive feed per revolution, surface speed,
 * spindle revolutions and feed rate. For deep holes it passes the drilling time through
 * CalculateDeepHole. StoreData runs Calculate first, then writes a detail row whose generated
 * DetailNumber keys the calculation row and the optional feature link, so those three writes must
 * stay in that order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace JalviNor
{
	// Calculates a one-piece operation on a drill machine
	public class HardDrill2
	{
		// This table contains a list of diameters, and depth for a specific
		// diameter, and some percentage of RPM and FPR to reduce it
		private readonly List<DeepTable> listDeepTable = new List<DeepTable>
		{
			new DeepTable(0.0, 0.00, 0.00), new DeepTable(3.0, 0.10, 0.10),
			new DeepTable(4.0, 0.20, 0.10), new DeepTable(5.0, 0.30, 0.20),
			new DeepTable(8.0, 0.40, 0.20), new DeepTable(10.0, 0.42, 0.25),
			new DeepTable(13.0, 0.45, 0.30), new DeepTable(16.0, 0.47, 0.35),
			new DeepTable(19.0, 0.50, 0.40), new DeepTable(22.0, 0.52, 0.45),
			new DeepTable(25.0, 0.55, 0.50), new DeepTable(27.0, 0.57, 0.55),
			new DeepTable(30.0, 0.60, 0.60), new DeepTable(33.0, 0.62, 0.64),
			new DeepTable(37.0, 0.65, 0.67), new DeepTable(40.0, 0.66, 0.69),
			new DeepTable(43.0, 0.66, 0.70), new DeepTable(46.0, 0.67, 0.71),
			new DeepTable(49.0, 0.67, 0.72), new DeepTable(52.0, 0.68, 0.73),
			new DeepTable(55.0, 0.70, 0.75), new DeepTable(58.0, 0.71, 0.76),
			new DeepTable(61.0, 0.72, 0.78), new DeepTable(64.0, 0.73, 0.80),
			new DeepTable(67.0, 0.75, 0.82), new DeepTable(70.0, 0.76, 0.84),
			new DeepTable(73.0, 0.77, 0.86), new DeepTable(76.0, 0.78, 0.88),
			new DeepTable(80.0, 0.80, 0.90)
		};

		/// <summary>
		/// Holds the operation's machine data (RPM range, horsepower, efficiency, rapid traverse,
		/// units). Calculate fills it and CalculateSF and CalculateDeepHole read it, so neither
		/// helper should run before Calculate has loaded it.
		/// </summary>
		private readonly TablePartOperation tablePartOperation = new TablePartOperation();

		/// <summary>
		/// Operation number whose data is in tablePartOperation. It starts at 0, so an Operation of
		/// 0 matches it and no lookup is made for it.
		/// </summary>
		private int gotOperationData;

		/// <summary>
		/// Defaults mark this record as a tooled drilling detail with one multiple; the remaining
		/// keys and cutting inputs must be set before calling Calculate or StoreData.
		/// </summary>
		public HardDrill2()
		{
			AlternateKey = "*";
			State = 1;
			Route = "A";
			RecordCode = 431;
			ProcessCode = 103;
			Multiples = 1.0;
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

		public int DrillSizeType { get; set; }

		public int DrillSize { get; set; }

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

		public bool IsDeepHole { get; set; }

		public int UnitDimension { get; set; }

		public int UnitSpeedFeed { get; set; }

		public double HPRequired { get; set; }

		public double OverrideRevMin { get; set; }

		public double OverrideRevMax { get; set; }

		public double OverrideHPAvailable { get; set; }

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

		public double HpAvailable { get; set; }

		public string FeatureName { get; set; }

		public bool StoreData()
		{
			const string cTableName2 = "MTC_P_HardCalc2";
			int l;
			int m;

			// The result of Calculate does not stop the save, so when it returns false the stored
			// time and cost are the zeros it set.
			bool ab = Calculate();
			var tablePartDetail = new TablePartDetail();
			tablePartDetail.PartNumber = PartNumber;
			tablePartDetail.AlternateKey = AlternateKey;
			tablePartDetail.Version = Version;
			tablePartDetail.State = State;
			tablePartDetail.Route = Route;
			tablePartDetail.Operation = Operation;
			tablePartDetail.DetailNumber = 0;
			tablePartDetail.RecordCode = RecordCode;
			tablePartDetail.ProcessCode = ProcessCode;
			tablePartDetail.DetailCode = DetailCode;
			tablePartDetail.DetailText = DetailText;
			tablePartDetail.DetailDescription = string.Empty;
			tablePartDetail.DetailTextOverride = string.Empty;
			tablePartDetail.DetailDescriptionOverride = string.Empty;
			// The detail row is written first because its DetailNumber keys the calculation row
			// below; on failure DetailNumber is reset to 0 and nothing else is written.
			if (!tablePartDetail.StoreData())
			{
				DetailNumber = 0;
				return false;
			}
			DetailNumber = tablePartDetail.DetailNumber;
			// Text values go through ConvertToDoubleQuotes before they are placed into the VALUES
			// clause, while numbers are inserted as they are.
			string pn = StringFunctions.ConvertToDoubleQuotes(PartNumber);
			string ak = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
			string n = StringFunctions.ConvertToDoubleQuotes(Note);
			string rt = StringFunctions.ConvertToDoubleQuotes(Route);
			// Booleans are stored as 1 or 0 columns.
			l = IsTool ? 1 : 0;
			m = IsDeepHole ? 1 : 0;
			var table = new Table();
			// InvariantCulture keeps a '.' decimal separator in the numbers regardless of the
			// user's locale, and the order of the 33 values must match the column order of the
			// target table.
			string valueString = string.Format(CultureInfo.InvariantCulture,
			                                   " VALUES ( {0} ,{1} ,{2} ,{3} ,{4} " +
			                                   " ,{5} ,{6} ,{7} ,{8} ,{9} " +
			                                   " ,{10} ,{11} ,{12} ,{13} ,{14} " +
			                                   " ,{15} ,{16} ,{17} ,{18} ,{19} " +
			                                   " ,{20} ,{21} ,{22} ,{23} ,{24} " +
			                                   " ,{25} ,{26} ,{27} ,{28} ,{29} " +
			                                   " ,{30} ,{31} ,{32})",
			                                   new object[]
			                                   {
				                                   pn, ak, Version, State, rt,
				                                   Operation, DetailNumber, RecordCode, DetailCode,
				                                   ToolMaterial, DrillSizeType, DrillSize, ToolDiameter,
				                                   Depth, NumberHoles, Revolutions, Speed, FeedRate,
				                                   FeedRateRev, Multiples, TimePiece, l, m,
				                                   UnitDimension, UnitSpeedFeed, HPRequired, OverrideRevMin, OverrideRevMax,
				                                   OverrideHPAvailable, ToolLife, CostPerEdge, Station, n
			                                   });
			if (!table.StoreData(cTableName2, string.Empty, valueString))
			{
				return false;
			}
			// The feature link is written only when a feature name is given, and it reuses the
			// DetailNumber just generated.
			if (!string.IsNullOrEmpty(FeatureName))
			{
				bool tptdfn =
					new Tables.Part.TablePartDetailFeatureNew
					{
						PartNumber = PartNumber, AlternateKey = AlternateKey, Version = Version, State = State,
						Route = Route,
						Operation = Operation, DetailNumber = DetailNumber, FeatureName = FeatureName
					}.StoreData();
				if (!tptdfn)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns false and leaves TimePiece and CostPiece at zero whenever a lookup fails or any
		/// required input is zero or negative. On success it also overwrites Speed, Revolutions,
		/// FeedRate, FeedRateRev, HPRequired and the machine limits.
		/// </summary>
		public bool Calculate()
		{
			double sm;
			double ipr;
			TimePiece = 0.0;
			CostPiece = 0.0;
			// Operation data is reloaded only when the Operation number changes, so later calls
			// for the same operation reuse the cached machine values.
			if (gotOperationData != Operation)
			{
				tablePartOperation.SpeedFeed = SpeedFeed;
				if (!tablePartOperation.GetPartDetailValues(PartNumber, AlternateKey, Version, State, Route, Operation))
				{
					return false;
				}
				gotOperationData = Operation;
			}
			var tableSpeedFeed = new TableSpeedFeed();
			// DetailCode is converted to the drill code used by the speed and feed tables in
			// CalculateSF.
			SpeedFeedCode = tableSpeedFeed.GetSpeedFeedConversionDrill(DetailCode);
			MachineRevsMin = tablePartOperation.RPMMin;
			MachineRevsMax = tablePartOperation.RPMMax;
			HpAvailable = tablePartOperation.HorsepowerMax;
			// A positive ShopRate from the caller is kept; otherwise the operation's labor rate is
			// looked up, and if that lookup fails the rate stays as it was.
			if (ShopRate <= 0.0)
			{
				var tablePartOperationRates = new TablePartOperationRates();
				if (tablePartOperationRates.GetRates(PartNumber, AlternateKey, Version, State, Operation, string.Empty))
				{
					ShopRate = tablePartOperationRates.LaborRate;
				}
			}
			// An empty SpeedFeed falls back to the operation's own speed and feed key.
			if (string.IsNullOrEmpty(SpeedFeed))
			{
				SpeedFeed = tablePartOperation.SpeedFeed;
			}
			// CalculateSF must run before the input check below, because it produces Speed,
			// Revolutions, FeedRate and FeedRateRev.
			if (!CalculateSF())
			{
				return false;
			}
			bool w = tableSpeedFeed.GetSqlDouble(SpeedFeed, "POWER", out sm);
			if (UnitSpeedFeed == 0)
			{
				ipr = 1.0;
			}
			else
			{
				ipr = 4.550541e-05;
			}
			// Any zero or negative value here would give a zero or infinite time, so the
			// calculation stops with zero time and cost.
			if (Depth <= 0.0 || NumberHoles <= 0.0 || ToolDiameter <= 0.0 || Revolutions <= 0.0 || FeedRate <= 0.0 ||
			    Speed <= 0.0 || FeedRateRev <= 0.0 ||
			    Multiples <= 0.0)
			{
				TimePiece = 0.0;
				CostPiece = 0.0;
				return false;
			}
			var unitConversion = new UnitConversion();
			double unitConvertSpeedFeedDim = unitConversion.GetUnitConvert(UnitSpeedFeed, UnitDimension, 7);
			double timeConvertMinSec = unitConversion.GetTimeConvert((int) TimeUnit.Minute, (int) TimeUnit.Second);
			double timeConvertSecHour = unitConversion.GetTimeConvert(
				(int) TimeUnit.Second, (int) TimeUnit.Hour);
			double unitConvertDimSpeedFeed = unitConversion.GetUnitConvert(
				UnitDimension, UnitSpeedFeed, 7);
			// Area of the drill's cross section in speed and feed units, times feed rate, gives
			// the volume removed per unit of time; with diameter 0.5 it is π·0.25/4 ≈ 0.196 times
			// FeedRate.
			double areaRemoved = Math.PI * (ToolDiameter * unitConvertDimSpeedFeed *
			                                (ToolDiameter * unitConvertDimSpeedFeed)) / 4.0 * FeedRate;
			// Power needed is that volume multiplied by the POWER value of the speed and feed
			// entry and by the unit factor chosen above.
			HPRequired = areaRemoved * (sm * ipr);
			double te;
			if (IsDeepHole)
			{
				if (!CalculateDeepHole(out te))
				{
					return false;
				}
			}
			else
			{
				// Plain drilling time is depth over feed rate: Depth 2 at FeedRate 4 in the same
				// units gives 0.5.
				te = Depth / (FeedRate * unitConvertSpeedFeedDim);
			}
			// Time per hole is scaled by hole count and multiples, then converted from minutes to
			// seconds; with 0.5 per hole and 3 holes that is 1.5 before the conversion.
			TimePiece = te * NumberHoles * Multiples * timeConvertMinSec;
			// Seconds are converted to hours and priced at the shop rate.
			CostPiece = TimePiece * timeConvertSecHour * ShopRate;
			return true;
		}

		/// <summary>
		/// Splits the hole into depth bands measured in tool diameters and drills each band with
		/// the speed and feed-per-revolution reductions of the band it starts in. It then adds
		/// rapid moves for retracts and always returns true.
		/// </summary>
		public bool CalculateDeepHole(out double timePiece)
		{
			var timeDrillingDeep = 0.0;
			var timeRapid = 0.0;
			var i = 0;
			var didBreak = 0;
			var unitConversion = new UnitConversion();
			double unitConvertDimSpeedFeed =
				unitConversion.GetUnitConvert(UnitDimension, UnitSpeedFeed, 7);
			double unitConvertDimSpeedFeedRev =
				unitConversion.GetMeasureConvert(UnitSpeedFeed, 13);
			// Depth and diameter are both put into speed and feed units, so each band limit is
			// diameter times a table entry.
			double depth = Depth * unitConvertDimSpeedFeed;
			double diameter = ToolDiameter * unitConvertDimSpeedFeed;
			// Example with depth 10 and diameter 2: band 0 to 3 diameters gives 6 with no
			// reduction, band 3 to 4 gives 2 at 10% less speed and feed, and the last band from 4
			// diameters gives the remaining 2 at 20% and 10% less, then the loop stops.
			while (i < listDeepTable.Count)
			{
				double holeDepth;
				// Beyond the last table entry the whole remaining depth is drilled with that
				// entry's reductions.
				if (i + 1 == listDeepTable.Count && depth > diameter * listDeepTable[i].Diameters)
				{
					holeDepth = depth - diameter * listDeepTable[i].Diameters;
					didBreak = 1;
				}
				else
				{
					// A hole that reaches past the next entry takes the full band width; otherwise
					// only the rest of the depth is drilled and the loop ends.
					if (depth > diameter * listDeepTable[i + 1].Diameters)
					{
						holeDepth = diameter * (listDeepTable[i + 1].Diameters - listDeepTable[i].Diameters);
					}
					else
					{
						holeDepth = depth - diameter * listDeepTable[i].Diameters;
						didBreak = 1;
					}
				}
				double speed = Speed * (1.0 - listDeepTable[i].SpeedReduction);
				// Spindle revolutions are recomputed from the reduced surface speed, so the
				// reduced feed per revolution is applied at the reduced RPM.
				double revolutions = unitConvertDimSpeedFeedRev * speed / (Math.PI * diameter);
				double feedRate = FeedRateRev * (1.0 - listDeepTable[i].FeedRevReduction) * revolutions;
				double curTime1;
				// A non-positive feed adds no time for the band instead of dividing by zero.
				if (feedRate > 0)
				{
					curTime1 = holeDepth / feedRate;
				}
				else
				{
					curTime1 = 0.0;
				}
					
				timeDrillingDeep += curTime1;
				if (didBreak == 1)
				{
					break;
				}
				++i;
			}
			// Rapid traverse is stored in the operation's own units, so it is converted into speed
			// and feed units before use.
			int j = tablePartOperation.Units;
			double unitConvertIj = unitConversion.GetUnitConvert(j, UnitSpeedFeed, 7);
			double rapidTraverse = tablePartOperation.RapidTraverse * unitConvertIj;
			// Holes no deeper than three diameters get one rapid move over the depth only.
			if (depth <= diameter * 3.0)
			{
				timeRapid = depth / rapidTraverse;
			}
			else
			{
				// Deeper holes add a retract and return for each three-diameter step: depth 10
				// with diameter 2 gives 1 step, 6·1·2 = 12 of retract travel, so rapid time is (12
				// + 10) / rapid traverse.
				double d1 = Math.Floor(depth / (diameter * 3));
				var curRetract = 0.0;
				for (double d2 = d1; d2 >= 0.0; d2--)
				{
					curRetract += diameter * 3.0 * d2 * 2.0;
				}
				timeRapid = (curRetract + depth) / rapidTraverse;
			}
			timePiece = timeDrillingDeep + timeRapid;
			return true;
		}

		/// <summary>
		/// Looks up feed per revolution and surface speed for the tool diameter, applies machine
		/// efficiency, and clamps the resulting revolutions to the machine range. It then
		/// recomputes speed and feed rate so all four values agree.
		/// </summary>
		private bool CalculateSF()
		{
			var tableSpeedFeedDetail = new TableSpeedFeedDetail();
			double currentEfficiency = tablePartOperation.Efficiency;
			// A machine efficiency of zero is treated as 100%, so speed is not reduced to nothing.
			if (currentEfficiency.Equals(0.0))
			{
				currentEfficiency = 100.0;
			}
			// A zero maximum RPM is replaced by 99999 so the upper clamp below does not force
			// revolutions to zero.
			if (MachineRevsMax.Equals(0.0))
			{
				MachineRevsMax = 99999.0;
			}
			var unitConversion = new UnitConversion();
			double unitConvertDimSpeedFeed = unitConversion.GetUnitConvert(
				UnitDimension, UnitSpeedFeed, 7);
			double unitConvertDimSpeedFeedRev = unitConversion.GetMeasureConvert(
				UnitSpeedFeed, 13);
			// A zero diameter returns false before any division by it.
			if (ToolDiameter.Equals(0.0))
			{
				return false;
			}
			// The table lookups expect the diameter in speed and feed units, so it is converted
			// only when the two unit settings differ.
			double diameter = ToolDiameter;
			if (UnitDimension != UnitSpeedFeed)
			{
				diameter = ToolDiameter * unitConvertDimSpeedFeed;
			}
			if (!tableSpeedFeedDetail.GetIPR(SpeedFeed, ToolMaterial, 0, SpeedFeedCode, UnitSpeedFeed, diameter,
			                                 out double feedRateRev))
			{
				return false;
			}
			FeedRateRev = feedRateRev;
			// A zero result is shown to the user but the calculation continues, and Calculate
			// later rejects it.
			if (FeedRateRev.Equals(0.0))
			{
				ErrorCatch.ShowMessageBox(string.Format(
					                          "Calculated IPR is Zero. CALC:%1 Speedfeed:%2 Diameter:%3 Please Correct",
				                          FeedRateRev, SpeedFeed, diameter), "", MessageBoxIcon.Asterisk);
			}
			double sfm;
			if (!tableSpeedFeedDetail.GetSFM(
				    SpeedFeed, ToolMaterial, 0, SpeedFeedCode, UnitSpeedFeed, out sfm))
			{
				return false;
			}
			// Efficiency is a percentage: 80 turns a table speed of 100 into 80.
			Speed = sfm * (currentEfficiency / 100.0);
			if (Speed.Equals(0.0))
			{
				ErrorCatch.ShowMessageBox(
					string.Format(
						"Calculated SFM is Zero. CALC:%1 Speedfeed:%2 Efficiency:%3 Diameter:%4 Please Correct",
						FeedRateRev, currentEfficiency, SpeedFeed, diameter), "", MessageBoxIcon.Asterisk);
			}
			// Revolutions follow from surface speed over circumference (π·diameter), scaled by the
			// unit factor.
			Revolutions = unitConvertDimSpeedFeedRev * Speed / (Math.PI * diameter);
			// Clamping to the machine's RPM range can change revolutions, so the speed is
			// recomputed from the clamped value below.
			if (Revolutions < MachineRevsMin)
			{
				Revolutions = MachineRevsMin;
			}
			if (Revolutions > MachineRevsMax)
			{
				Revolutions = MachineRevsMax;
			}
			// Feed rate is revolutions times feed per revolution, so it reflects any RPM clamp.
			Speed = Revolutions * Math.PI * diameter / unitConvertDimSpeedFeedRev;
			FeedRate = Revolutions * FeedRateRev;
			return true;
		}

		/// <summary>
		/// One row of the deep hole table: the depth in tool diameters where the band starts and
		/// the fractions by which speed and feed per revolution are reduced in that band.
		/// </summary>
		private struct DeepTable
		{
			public DeepTable(double setDiameters, double setSpeedReduction, double setFeedRevReduction) : this()
			{
				Diameters = setDiameters;
				SpeedReduction = setSpeedReduction;
				FeedRevReduction = setFeedRevReduction;
			}

			public double Diameters { get; }

			public double SpeedReduction { get; }

			public double FeedRevReduction { get; }
		}
	}
}
