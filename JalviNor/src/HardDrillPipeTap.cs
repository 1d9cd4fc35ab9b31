/*
 * Estimates machining time and cost per piece for a pipe-tap drilling detail and stores it as a
 * part detail. Calculate loads operation values once per operation number, such as machine speed
 * limits, efficiency and the default speed/feed set. It fetches a labor rate when none is given
 * and has CalculateSF derive feed per revolution, spindle speed, surface speed and feed rate from
 * diameter and pitch. It then turns depth, feed and hole count into TimePiece and CostPiece.
 * StoreData runs Calculate, writes a generic detail row to get DetailNumber, then writes the tool
 * row and an optional feature link under that number.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using JalviNor.Tables.Part;

namespace JalviNor
{
	public class HardDrillPipeTap
	{
		/// <summary>
		/// Kept across calls so that operation values loaded by Calculate can be reused while
		/// Operation stays the same; CalculateSF also reads Efficiency from this instance.
		/// </summary>
		private readonly TablePartOperation tablePartOperation = new TablePartOperation();
		/// <summary>
		/// Operation number whose values tablePartOperation currently holds; starting at 0 makes
		/// the first Calculate for any nonzero operation load them.
		/// </summary>
		private int gotOperationData;

		public HardDrillPipeTap()
		{
			// Defaults for a new detail; DetailCode also selects the speed/feed conversion code in
			// Calculate, and Multiples of 1 leaves the time unscaled.
			AlternateKey = "Default";
			State = 1;
			Route = "Primary";
			RecordCode = 432;
			ProcessCode = 103;
			DetailCode = 5;
			Multiples = 1.0;
			IsTool = true;
			gotOperationData = 0;
		}

		public string PartNumber { get; set; } // required
		public string AlternateKey { get; set; } // required
		public int Version { get; set; }
		public int State { get; set; }
		public string Route { get; set; }
		public int Operation { get; set; }
		public int DetailNumber { get; set; }

		public int RecordCode { get; set; }
		public int DetailCode { get; set; }

		public int ToolMaterial { get; set; }
		public int PipeTapSizeType { get; set; } // required
		public int PipeTapSize { get; set; } // required
		public double ToolDiameter { get; set; } // required
		public double Depth { get; set; } // required
		public double Engage { get; set; } // required
		public double Pitch { get; set; } // required
		public double NumberHoles { get; set; } // required
		public double Revolutions { get; set; } // required
		public double Speed { get; set; } // required

		public double FeedRate { get; set; } // required
		public double FeedRateRev { get; set; } // required
		public double Multiples { get; set; } // required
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
		/// The three writes must stay in this order, because the tool row and the feature link are
		/// keyed by the DetailNumber that the first write assigns. The result of Calculate is not
		/// checked, so the rows are still stored when calculation fails, with TimePiece and
		/// CostPiece at zero.
		/// </summary>
		public bool StoreData()
		{
			Calculate();

			TablePartDetail sd = new TablePartDetail();

			sd.PartNumber = PartNumber;
			sd.AlternateKey = AlternateKey;
			sd.Version = Version;
			sd.State = State;
			sd.Route = Route;
			sd.Operation = Operation;
			// Zero is passed in and the stored number is read back from sd after a successful
			// write.
			sd.DetailNumber = 0;
			sd.RecordCode = RecordCode;
			sd.ProcessCode = ProcessCode;
			sd.DetailCode = DetailCode;
			sd.DetailText = DetailText;
			sd.DetailDescription = string.Empty;
			sd.DetailTextOverride = string.Empty;
			sd.DetailDescriptionOverride = string.Empty;

			if (!sd.StoreData())
			{
				// Cleared on failure, so a number from an earlier store is not left behind.
				DetailNumber = 0;
				return false;
			}

			DetailNumber = sd.DetailNumber;

			string partNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
			string alternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);

			string note = StringFunctions.ConvertToDoubleQuotes(Note);
			// Route is placed inside single quotes in the value list, so its own single quotes are
			// doubled; a null Route formats as an empty quoted value.
			string route = Route?.Replace("'", "''");
			int iIsTool = IsTool ? 1 : 0;

			Table t = new Table();

			// Invariant culture makes the doubles use a period as the decimal mark, so it cannot
			// clash with the commas between the 32 values; the values are positional, so adding or
			// moving one shifts every later field.
			string s = string.Format(CultureInfo.InvariantCulture, "({0},{1},{2},{3},'{4}',{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},{28},{29},{30},{31})",
				partNumber,
				alternateKey,
				Version,
				State,
				route,
				Operation,
				DetailNumber,
				RecordCode,
				DetailCode,
				ToolMaterial,
				PipeTapSizeType,
				PipeTapSize,
				ToolDiameter,
				Depth,
				Engage,
				Pitch,
				NumberHoles,
				Revolutions,
				Speed,
				FeedRate,
				FeedRateRev,
				Multiples,
				TimePiece,
				iIsTool,
				UnitDimension,
				UnitSpeedFeed,
				OverrideRevMin,
				OverrideRevMax,
				ToolLife,
				CostPerEdge,
				Station,
				note);

			// A false return here comes after the generic detail row has already been written.
			if (!t.StoreData("PartDrillPipeTapDetail_t", string.Empty, s))
			{
				return false;
			}

			// The feature link is written only when a name is given, and it uses the DetailNumber
			// assigned above.
			if (!string.IsNullOrEmpty(FeatureName))
			{
				TablePartDetailFeatureNew tpdf = new TablePartDetailFeatureNew();

				tpdf.PartNumber = PartNumber;
				tpdf.AlternateKey = AlternateKey;
				tpdf.Version = Version;
				tpdf.State = State;
				tpdf.Route = Route;
				tpdf.Operation = Operation;
				tpdf.DetailNumber = DetailNumber;
				tpdf.FeatureName = FeatureName;

				bool success = tpdf.StoreData();

				if (!success)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Returns false, with TimePiece and CostPiece at zero, when the operation or rate lookup
		/// fails, when CalculateSF fails, or when any input or derived value is not positive.
		/// </summary>
		public bool Calculate()
		{
			TableSpeedFeed tableSpeedFeed = new TableSpeedFeed();
			TimePiece = 0;
			CostPiece = 0;

			// The cache is keyed by operation number alone; part number, version and route are not
			// compared.
			if (gotOperationData != Operation)
			{
				tablePartOperation.SpeedFeed = SpeedFeed;

				if (!tablePartOperation.GetPartDetailValues(PartNumber, AlternateKey, Version, State, Route, Operation))
				{
					return false;
				}

				gotOperationData = Operation;
			}

			// The machine limits are copied on every call, so a MachineRevsMax that CalculateSF
			// replaced is reset to the operation value the next time.
			SpeedFeedCode = tableSpeedFeed.GetSpeedFeedConversionDrill(DetailCode);
			MachineRevsMin = tablePartOperation.RPMMin;
			MachineRevsMax = tablePartOperation.RPMMax;

			// A positive ShopRate set by the caller is kept; otherwise the operation's labor rate
			// is loaded.
			if (ShopRate <= 0)
			{
				TablePartOperationRates tableOperationRates = new TablePartOperationRates();

				if (!tableOperationRates.GetRates(PartNumber, AlternateKey, Version, State, Operation, string.Empty))
				{
					return false;
				}

				ShopRate = tableOperationRates.LaborRate;
			}

			// A SpeedFeed given by the caller wins; otherwise the operation's default set is used
			// for the surface speed lookup.
			if (string.IsNullOrEmpty(SpeedFeed))
			{
				SpeedFeed = tablePartOperation.SpeedFeed;
			}

			if (!CalculateSF())
			{
				return false;
			}

			// Engage must be positive to pass this check, although the time formula below does not
			// use it.
			if (ToolDiameter > 0 && Pitch > 0 && Depth > 0 && Engage > 0 && NumberHoles > 0 && Revolutions > 0 && FeedRate > 0 && Speed > 0 && FeedRateRev > 0 &&
				Multiples > 0)
			{
				// ok-calculate
			}
			else
			{
				TimePiece = 0;
				CostPiece = 0;

				return false;
			}

			UnitConversion unitConversion = new UnitConversion();

			double conversion = unitConversion.GetUnitConvert(UnitSpeedFeed, UnitDimension, 7);
			double secondsConversion = unitConversion.GetTimeConvert(1, 2);
			double hoursConversion = unitConversion.GetTimeConvert(2, 0);

			// Example: Depth 0.5, FeedRate 10, conversion 1, 4 holes and Multiples 1 give 0.5 / 10
			// × 4 = 0.2 before secondsConversion scales it; CostPiece then applies hoursConversion
			// and ShopRate.
			TimePiece = Depth / (FeedRate * conversion) * NumberHoles * Multiples * secondsConversion;
			CostPiece = TimePiece * hoursConversion * ShopRate;

			return true;
		}

		/// <summary>
		/// Derives FeedRateRev, then Speed, then Revolutions, then recomputes Speed and FeedRate
		/// from the clamped Revolutions, so all four stay consistent with the machine's spindle
		/// limits.
		/// </summary>
		private bool CalculateSF()
		{
			TableSpeedFeedDetail tableSpeedFeedDetail = new TableSpeedFeedDetail();

			double efficiencyFactor = tablePartOperation.Efficiency;

			// Zero efficiency is read as 100 percent, which leaves the looked-up surface speed
			// unchanged.
			if (efficiencyFactor.Equals(0))
			{
				efficiencyFactor = 100.0;
			}

			// A zero maximum becomes 99999, so the upper clamp below does not force Revolutions to
			// zero.
			if (MachineRevsMax.Equals(0))
			{
				MachineRevsMax = 99999;
			}

			UnitConversion unitConversion = new UnitConversion();

			double conversionDimension = unitConversion.GetUnitConvert(UnitDimension, UnitSpeedFeed, 7);
			double conversionMeasure = unitConversion.GetMeasureConvert(UnitSpeedFeed, 13);

			// Checked before the divisions by pitch and diameter below.
			if (ToolDiameter <= 0 || Pitch <= 0)
			{
				return false;
			}

			double toolDiameter = ToolDiameter;
			// Feed per revolution is pitch scaled into speed/feed units; for dimension unit 0 it
			// is replaced by conversionDimension / Pitch, e.g. Pitch 18 with conversionDimension 1
			// gives about 0.0556.
			double feedRate = Pitch * conversionDimension;

			if (UnitDimension != UnitSpeedFeed)
			{
				toolDiameter *= conversionDimension;
			}

			if (UnitDimension == 0)
			{
				feedRate = conversionDimension / Pitch;
			}

			FeedRateRev = feedRate;

			double sfm;

			if (!tableSpeedFeedDetail.GetSFM(SpeedFeed, ToolMaterial, 0, SpeedFeedCode, UnitSpeedFeed, out sfm))
			{
				return false;
			}

			// Example: a looked-up value of 40 at 75 percent efficiency gives Speed 30.
			Speed = sfm * (efficiencyFactor / 100.0); // sfm

			// A zero speed only shows a message and the method carries on: Revolutions starts at
			// 0, is raised to MachineRevsMin, and Speed is recomputed from it.
			if (Speed.Equals(0))
			{
				ErrorCatch.ShowMessageBox(string.Format("Feed Rate = {0}\nEfficiency = {1}%\nSFM = {2}\nDiameter = {3}",
					FeedRateRev, efficiencyFactor, SpeedFeed, toolDiameter), "", MessageBoxIcon.Asterisk);
			}

			// Example: conversionMeasure 12, Speed 30 and diameter 0.5 give 360 / 1.571 ≈ 229
			// revolutions; with MachineRevsMax 200 this is clamped to 200, and Speed becomes 200 ×
			// π × 0.5 / 12 ≈ 26.2.
			Revolutions = conversionMeasure * Speed / (Math.PI * toolDiameter);

			if (Revolutions < MachineRevsMin)
			{
				Revolutions = MachineRevsMin;
			}

			if (Revolutions > MachineRevsMax)
			{
				Revolutions = MachineRevsMax;
			}

			Speed = Revolutions * Math.PI * toolDiameter / conversionMeasure;
			// Feed per unit time follows from the clamped revolutions, e.g. 200 × 0.0556 ≈ 11.1.
			FeedRate = Revolutions * FeedRateRev;

			return true;
		}
	}
}
