/*
 * Estimates the time, cost and power of one milling step on a part and saves it with the part's
 * routing data. Calculate loads the operation's machine data once per Operation number and sets
 * default depth and width per pass by detail code. It derives the pass counts, has CalculateSF
 * compute speed, revolutions and feed, and turns the total cut length into time and cost.
 * StoreData runs Calculate, writes the detail row to get its DetailNumber, then writes the
 * calculation row and an optional feature link with that number.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace JalviNor
{
	// Calculates a one-piece operation on a mill machine
	public class HardMill1
	{
		/// <summary>
		/// Codes telling CalculateDW and CalculateDWFirst which depth or width input changed;
		/// CalculateDWFirst compares against their numeric values directly, so renumbering them
		/// changes its behavior.
		/// </summary>
		public const int Change_None = 0;

		public const int Change_DepthWidth = 1;

		public const int Change_Depth = 2;

		public const int Change_DepthPass = 3;

		public const int Change_DepthPasses = 4;

		public const int Change_Width = 5;

		public const int Change_WidthPass = 6;

		public const int Change_WidthPasses = 7;

		public const int Change_ToolMaterial = 8;

		public const int Change_ToolDiameter = 9;

		public const int Change_RevolutionsOverride = 10;

		public const int Change_Speed = 11;

		public const int Change_Revolutions = 12;

		public const int Change_FeedRateRev = 13;

		public const int Change_FeedRate = 14;

		/// <summary>
		/// Machine data for the current operation, filled by Calculate and read by CalculateSF.
		/// </summary>
		private readonly TablePartOperation tablePartOperation = new TablePartOperation();

		/// <summary>
		/// Operation number whose data is cached; an Operation of 0 matches the initial value, so
		/// no lookup is made for it.
		/// </summary>
		private int gotOperationData;

		public HardMill1()
		{
			AlternateKey = "*";
			State = 1;
			Route = "A";
			RecordCode = 460;
			ProcessCode = 104;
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

		public int CutType { get; set; }

		public int ToolMaterial { get; set; }

		public double Depth { get; set; }

		public double DepthPass { get; set; }

		public double DepthPasses { get; set; }

		public double Width { get; set; }

		public double WidthPass { get; set; }

		public double WidthPasses { get; set; }

		public double ToolDiameter { get; set; }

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

		public double ToolLife { get; set; }

		public double CostPerEdge { get; set; }

		public double HPRequired { get; set; }

		public double OverrideRevMin { get; set; }

		public double OverrideRevMax { get; set; }

		public double OverrideHPAvailable { get; set; }

		public int Station { get; set; }

		public string Note { get; set; }

		public int ProcessCode { get; set; }

		public string DetailText { get; set; }

		public string SpeedFeed { get; set; }

		public double ShopRate { get; set; }

		public double PartsPerHour { get; set; }

		public double CostPiece { get; set; }

		public double DistanceTotal { get; set; }

		public int SpeedFeedCode { get; set; }

		public double MachineRevsMin { get; set; }

		public double MachineRevsMax { get; set; }

		public double HpAvailable { get; set; }

		public string FeatureName { get; set; }

		public bool StoreData()
		{
			const string cTableName2 = "MTC_P_HardCalc1";
			int t;
			// The save goes ahead even if Calculate fails, storing the zero time and cost it
			// leaves.
			Calculate();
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
			// The detail row must be written first, since the calculation row and the feature link
			// both use its generated DetailNumber.
			if (!tablePartDetail.StoreData())
			{
				DetailNumber = 0;
				return false;
			}
			DetailNumber = tablePartDetail.DetailNumber;
			string pn = StringFunctions.ConvertToDoubleQuotes(PartNumber);
			string ak = StringFunctions.ConvertToDoubleQuotes(AlternateKey);
			string n = StringFunctions.ConvertToDoubleQuotes(Note);
			string rt = StringFunctions.ConvertToDoubleQuotes(Route);
			t = IsTool ? 1 : 0;
			var table = new Table();
			// InvariantCulture keeps '.' as decimal separator, and the 36 values must stay in the
			// target table's column order.
			string valueString = string.Format(CultureInfo.InvariantCulture,
			                                   " VALUES ( {0} ,{1} ,{2} ,{3} ,{4} " +
			                                   " ,{5} ,{6} ,{7} ,{8} ,{9} " +
			                                   " ,{10} ,{11} ,{12} ,{13} ,{14} " +
			                                   " ,{15} ,{16} ,{17} ,{18} ,{19} " +
			                                   " ,{20} ,{21} ,{22} ,{23} ,{24} " +
			                                   " ,{25} ,{26} ,{27} ,{28} ,{29} " +
			                                   " ,{30} ,{31} ,{32} ,{33} ,{34} " +
			                                   " ,{35})",
			                                   new object[]
			                                   {
				                                   pn, ak, Version, State, rt,
				                                   Operation, DetailNumber, RecordCode, DetailCode,
				                                   CutType, ToolMaterial, Depth, DepthPass,
				                                   DepthPasses, Width, WidthPass,
				                                   WidthPasses, ToolDiameter, Distance,
				                                   Revolutions, Speed, FeedRate,
				                                   FeedRateRev, Multiples, TimePiece,
				                                   t, UnitDimension, UnitSpeedFeed, ToolLife,
				                                   CostPerEdge, HPRequired, OverrideRevMin,
				                                   OverrideRevMax, OverrideHPAvailable, Station, n
			                                   });
			if (!table.StoreData(cTableName2, string.Empty, valueString))
			{
				return false;
			}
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
		/// Returns false with zero time and cost when a lookup fails or any depth, width, pass,
		/// distance or cutting value is zero or negative. Each call resets DepthPass and WidthPass
		/// to the detail code defaults and recalculates the pass counts.
		/// </summary>
		public bool Calculate()
		{
			double sm;
			double ipr;
			TimePiece = 0.0;
			CostPiece = 0.0;
			// Operation data is loaded only when the Operation number changes.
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
			SpeedFeedCode = tableSpeedFeed.GetSpeedFeedConversionMill(DetailCode);
			MachineRevsMin = tablePartOperation.RPMMin;
			MachineRevsMax = tablePartOperation.RPMMax;
			HpAvailable = tablePartOperation.HorsepowerMax;
			// Pass depth, width and counts are set before the speed and feed lookup, because the
			// input check below requires them all to be positive.
			CalculateDW(Change_DepthWidth);
			if (string.IsNullOrEmpty(SpeedFeed))
			{
				SpeedFeed = tablePartOperation.SpeedFeed;
			}
			// Speed, Revolutions, FeedRate and FeedRateRev come from CalculateSF and must exist
			// before the validity check.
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
			// A missing distance clears DistanceTotal; the check below then rejects the
			// calculation.
			if (Distance <= 0.0)
			{
				DistanceTotal = 0.0;
			}
			if (Depth <= 0.0 || DepthPass <= 0.0 || DepthPasses <= 0.0 || Width <= 0.0 || WidthPass <= 0.0 ||
			    WidthPasses <= 0.0 ||
			    ToolDiameter <= 0.0 || Distance <= 0.0 || Revolutions <= 0.0 || FeedRate <= 0.0 || Speed <= 0.0 ||
			    FeedRateRev <= 0.0 ||
			    Multiples <= 0.0)
			{
				TimePiece = 0.0;
				CostPiece = 0.0;
				return false;
			}
			var unitConversion = new UnitConversion();
			double unitConvertDimSpeedFeed = unitConversion.GetUnitConvert(
				UnitDimension, UnitSpeedFeed, 7);
			double timeConvertMinSec = unitConversion.GetTimeConvert(
				(int) TimeUnit.Minute, (int) TimeUnit.Second);
			double timeConvertSecHour = unitConversion.GetTimeConvert(
				(int) TimeUnit.Second, (int) TimeUnit.Hour);
			double unitConvertDimSpeedFeedDPass = DepthPass * unitConvertDimSpeedFeed;
			// Removal rate is width per pass times depth per pass times feed rate, all in speed
			// and feed units; the power needed is that times the POWER value and the unit factor.
			double areaRemoved = WidthPass * unitConvertDimSpeedFeed * unitConvertDimSpeedFeedDPass * FeedRate;
			HPRequired = areaRemoved * (sm * ipr);
			// Each depth pass is cut at every width pass, so distance 10 with 2 depth passes and 3
			// width passes gives 60.
			DistanceTotal = Distance * (DepthPasses * WidthPasses);
			double unitConvertDimFeed = unitConversion.GetUnitConvert(
				UnitSpeedFeed, UnitDimension, 7);
			// Cut time is total distance over feed rate (60 at feed 20 gives 3), then scaled by
			// multiples and converted from minutes to seconds.
			TimePiece = DistanceTotal / (FeedRate * unitConvertDimFeed) * Multiples * timeConvertMinSec;
			CostPiece = TimePiece * timeConvertSecHour * ShopRate;
			return true;
		}

		/// <summary> Calculates the speed and feed</summary>
		private bool CalculateSF()
		{
			var tableSpeedFeedDetail = new TableSpeedFeedDetail();
			double currentEfficiency = tablePartOperation.Efficiency;
			// A zero machine efficiency is taken as 100%.
			if (currentEfficiency.Equals(0.0))
			{
				currentEfficiency = 100.0;
			}
			// A zero maximum RPM is raised to 99999 so the clamp below does not set revolutions to
			// zero.
			if (MachineRevsMax.Equals(0.0))
			{
				MachineRevsMax = 99999.0;
			}
			var unitConversion = new UnitConversion();
			double unitConvertDimSpeedFeed = unitConversion.GetUnitConvert(
				UnitDimension, UnitSpeedFeed, 7);
			double unitConvertDimSpeedFeedRev = unitConversion.GetMeasureConvert(
				UnitSpeedFeed, 13);
			if (ToolDiameter.Equals(0.0))
			{
				return false;
			}
			double diameter = ToolDiameter;
			// Lookups expect the diameter in speed and feed units, so it is converted only when
			// the unit settings differ.
			if (UnitDimension != UnitSpeedFeed)
			{
				diameter *= unitConvertDimSpeedFeed;
			}
			if (!tableSpeedFeedDetail.GetIPR(SpeedFeed, ToolMaterial, 0, SpeedFeedCode, UnitSpeedFeed, diameter,
			                                 out double feedRateRev))
			{
				return false;
			}
			FeedRateRev = feedRateRev;
			// A zero feed per revolution is only reported; Calculate rejects it afterwards.
			if (FeedRateRev.Equals(0.0))
			{
				ErrorCatch.ShowMessageBox(string.Format(
					                          "Calculated IPR is Zero. CALC:%1 Speedfeed:%2 Diameter:%3 Please Correct",
				                          FeedRateRev, SpeedFeed, diameter), "", MessageBoxIcon.Asterisk);
			}
			if (!tableSpeedFeedDetail.GetSFM(
				    SpeedFeed, ToolMaterial, 0, SpeedFeedCode, UnitSpeedFeed, out double sfm))
			{
				return false;
			}
			Speed = sfm * (currentEfficiency / 100.0);
			if (Speed.Equals(0.0))
			{
				ErrorCatch.ShowMessageBox(
					string.Format(
						"Calculated SFM is Zero. CALC:%1 Speedfeed:%2 Efficiency:%3 Diameter:%4 Please Correct",
						FeedRateRev, currentEfficiency, SpeedFeed, diameter), "", MessageBoxIcon.Asterisk);
			}
			// Revolutions are surface speed over tool circumference, then clamped to the machine's
			// RPM range.
			Revolutions = unitConvertDimSpeedFeedRev * Speed / (Math.PI * diameter);
			if (Revolutions < MachineRevsMin)
			{
				Revolutions = MachineRevsMin;
			}
			if (Revolutions > MachineRevsMax)
			{
				Revolutions = MachineRevsMax;
			}
			// Speed and feed rate are recomputed from the clamped revolutions so all four values
			// stay consistent.
			Speed = Revolutions * Math.PI * diameter / unitConvertDimSpeedFeedRev;
			FeedRate = Revolutions * FeedRateRev;
			return true;
		}

		/// <summary> Calculates the depth and width per pass and number of passes
		/// </summary>
		private void CalculateDW(int valueChanged)
		{
			// Only Change_DepthWidth, Change_Depth, Change_DepthPasses, Change_Width and
			// Change_WidthPasses are handled; other codes change nothing.
			switch (valueChanged)
			{
				// Depth is handled before width; the two do not depend on each other.
				case Change_DepthWidth:
					CalculateDW(Change_Depth);
					CalculateDW(Change_Width);
					break;
				// Sets the default depth per pass, caps it at the full depth, and derives how many
				// passes are needed.
				case Change_Depth:
					CalculateDWFirst(Change_Depth);
					// A pass deeper than the cut is capped: Depth 0.2 with DepthPass 0.25 becomes
					// one pass of 0.2.
					if (DepthPass > Depth)
					{
						DepthPass = Depth;
					}
					if (DepthPass > 0.0)
					{
						DepthPasses = Depth / DepthPass;
					}
					// The pass count is rounded to a whole number and kept at one or more, so a
					// zero depth per pass still yields one pass.
					DepthPasses = Round.RoundDouble(DepthPasses, 0, 1);
					if (DepthPasses < 1)
					{
						DepthPasses = 1.0;
					}
					break;
				// With a chosen pass count, the depth per pass is the depth split evenly: Depth
				// 1.0 over 4 passes gives 0.25.
				case Change_DepthPasses:
					DepthPass = Depth / DepthPasses;
					break;
				// Same steps as for depth, applied to width per pass and the number of width
				// passes.
				case Change_Width:
					CalculateDWFirst(Change_Width);
					if (WidthPass > Width)
					{
						WidthPass = Width;
					}
					if (WidthPass > 0.0)
					{
						WidthPasses = Width / WidthPass;
					}
					WidthPasses = Round.RoundDouble(WidthPasses, 0, 1);
					if (WidthPasses < 1)
					{
						WidthPasses = 1.0;
					}
					break;
				// Width per pass is the width split evenly over the chosen number of passes.
				case Change_WidthPasses:
				{
					WidthPass = Width / WidthPasses;
					break;
				}
			}
		}

		/// <summary>  Called each time a dw value is changed. If the
		/// value is zero the Cut type is used to determine a new value.
		/// Used to help prevent default values of zero to be in calculations
		/// </summary>
		private void CalculateDWFirst(int valueChanged)
		{
			// With no depth, depth changes (codes 2, 3, 4) leave the pass values as they are.
			if (Depth.Equals(0.0))
			{
				if (valueChanged == 2 || valueChanged == 3 || valueChanged == 4)
				{
					return;
				}
			}
			// Width changes (codes 5, 6, 7) are skipped when width or tool diameter is zero, since
			// the defaults below are based on the diameter.
			if (Width.Equals(0.0) || ToolDiameter.Equals(0.0))
			{
				if (valueChanged == 5 || valueChanged == 6 || valueChanged == 7)
				{
					return;
				}
			}
			// Detail codes not listed here keep the existing pass values; code 1 in the checks
			// below sets both depth and width defaults.
			switch (DetailCode)
			{
				// Depth per pass is a quarter of the tool diameter and width per pass a third:
				// diameter 1.0 gives 0.25 and 0.333.
				case 2:
					if (valueChanged == 2 || valueChanged == 1)
					{
						DepthPass = 0.25 * ToolDiameter;
					}
					if (valueChanged == 5 || valueChanged == 1)
					{
						WidthPass = 0.333 * ToolDiameter;
					}
					break;
				// Depth per pass depends on cut type and units (inch or not), and width per pass
				// is three quarters of the tool diameter.
				case 3:
				case 5:
				case 6:
				case 10:
				case 11:
				case 12:
				case 18:
					if (valueChanged == 2 || valueChanged == 1)
					{
						if (CutType == (int) HardMillCutType.Roughing)
						{
							// Inch units get 0.25 for roughing and 0.1 otherwise; other units get
							// 6.25 and 2.5.
							if (UnitDimension == (int) UnitType.Inch)
							{
								DepthPass = 0.25;
							}
							else
							{
								DepthPass = 6.25;
							}
						}
						else
						{
							if (UnitDimension == (int) UnitType.Inch)
							{
								DepthPass = 0.1;
							}
							else
							{
								DepthPass = 2.5;
							}
						}
					}
					if (valueChanged == 5 || valueChanged == 1)
					{
						WidthPass = 0.75 * ToolDiameter;
					}
					break;
				// Same depth defaults as the group above; width per pass is fixed by units but
				// never larger than the tool diameter.
				case 7:
					if (valueChanged == 2 || valueChanged == 1)
					{
						if (CutType == (int) HardMillCutType.Roughing)
						{
							if (UnitDimension == (int) UnitType.Inch)
							{
								DepthPass = 0.25;
							}
							else
							{
								DepthPass = 6.25;
							}
						}
						else
						{
							if (UnitDimension == (int) UnitType.Inch)
							{
								DepthPass = 0.1;
							}
							else
							{
								DepthPass = 2.5;
							}
						}
					}
					if (valueChanged == 5 || valueChanged == 1)
					{
						if (UnitDimension == (int) UnitType.Inch)
						{
							WidthPass = 1.0;
						}
						else
						{
							WidthPass = 25.0;
						}
						// A tool of 0.5 inch gives a width per pass of 0.5 instead of 1.0.
						if (ToolDiameter < WidthPass)
						{
							WidthPass = ToolDiameter;
						}
					}
					break;
				// Same depth defaults; the width per pass is the full tool diameter.
				case 9:
					if (valueChanged == 2 || valueChanged == 1)
					{
						if (CutType == (int) HardMillCutType.Roughing)
						{
							if (UnitDimension == (int) UnitType.Inch)
							{
								DepthPass = 0.25;
							}
							else
							{
								DepthPass = 6.25;
							}
						}
						else
						{
							if (UnitDimension == (int) UnitType.Inch)
							{
								DepthPass = 0.1;
							}
							else
							{
								DepthPass = 2.5;
							}
						}
					}
					if (valueChanged == 5 || valueChanged == 1)
					{
						WidthPass = ToolDiameter;
					}
					break;
				// Depth per pass does not depend on cut type, 0.15 for inch units and 4.0
				// otherwise; width per pass is three quarters of the diameter.
				case 13:
				case 19:
				case 20:
					if (valueChanged == 2 || valueChanged == 1)
					{
						if (UnitDimension == (int) UnitType.Inch)
						{
							DepthPass = 0.15;
						}
						else
						{
							DepthPass = 4.0;
						}
					}
					if (valueChanged == 5 || valueChanged == 1)
					{
						WidthPass = 0.75 * ToolDiameter;
					}
					break;
			}
		}
	}
}
