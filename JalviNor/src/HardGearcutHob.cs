/*
 * Estimates hobbing time and cost per piece for a gear-cutting detail and stores it as a part
 * detail record. Calculate sets fixed speed and feed per revolution by unit, loads a labor rate
 * when none is set, and has CalculateSF turn speed and hob diameter into revolutions. The time
 * scales with teeth per thread and with cut distance over axial feed, corrected for helix angle
 * and a percentage feed multiplier. StoreData runs Calculate and writes a generic detail row, then
 * the hob row under the number that row receives.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace JalviNor
{
	public class HardGearcutHob
	{
		/// <summary>
		/// HobFeedMultiplier is a percentage, so 100 leaves the feed unchanged; DetailCode is not
		/// set and stays 0.
		/// </summary>
		public HardGearcutHob()
		{
			AlternateKey = "Default";
			State = 1;
			Route = "Primary";
			RecordCode = 561;

			HobFeedMultiplier = 100.0;
			Multiples = 1.0;
			IsTool = true;

			ProcessCode = 112;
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

		public double Diameter { get; set; }
		public double NumberTeeth { get; set; }
		public double NumberThreads { get; set; }
		public double Distance { get; set; }
		public double Revolutions { get; set; }
		public double Speed { get; set; }
		public double FeedRateRev { get; set; }
		public double HelixAngle { get; set; }
		public double HobFeedMultiplier { get; set; }
		public double Multiples { get; set; }
		public double TimePiece { get; set; }
		public bool IsTool { get; set; }

		public int UnitDimension { get; set; }
		public int UnitSpeedFeed { get; set; }
		public double ToolLife { get; set; }
		public double CostPerEdge { get; set; }
		public double OverrideRevMin { get; set; }
		public double OverrideRevMax { get; set; }
		public double OverrideAccumulate { get; set; }

		public int Station { get; set; }
		public string Note { get; set; }

		public int ProcessCode { get; set; }
		public string DetailText { get; set; }
		public string Material { get; set; }
		public double ShopRate { get; set; }
		public double PartsPerHour { get; set; }
		public double CostPiece { get; set; }

		public int SpeedFeedCode { get; set; }
		public double MachineRevsMin { get; set; }
		public double MachineRevsMax { get; set; }

		/// <summary>
		/// The success value from Calculate is not used, so the rows are written even when
		/// calculation fails. The hob row is keyed by the DetailNumber assigned by the generic row,
		/// so that row must be written first.
		/// </summary>
		public bool StoreData()
		{
			bool success = Calculate();
			TablePartDetail sd = new TablePartDetail();

			sd.PartNumber = PartNumber;
			sd.AlternateKey = AlternateKey;
			sd.Version = Version;
			sd.State = State;
			sd.Route = Route;
			sd.Operation = Operation;
			// The assigned number is read back from sd after the store succeeds.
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
				// DetailNumber is cleared on failure, so it does not keep a number from an earlier
				// store.
				DetailNumber = 0;
				return false;
			}

			DetailNumber = sd.DetailNumber;

			string partNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
			string alternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);

			string note = StringFunctions.ConvertToDoubleQuotes(Note);
			// Single quotes are doubled because Route sits inside quotes in the value list.
			string route = Route?.Replace("'", "''");
			int iIsTool = IsTool ? 1 : 0;

			Table t = new Table();

			// Thirty positional values with invariant-culture decimals; moving a property changes
			// which stored field every later value lands in.
			string s = string.Format(CultureInfo.InvariantCulture, "({0},{1},{2},{3},'{4}',{5},{6},{7},{8},{9},{10},{11},{12},{13},{14},{15},{16},{17},{18},{19},{20},{21},{22},{23},{24},{25},{26},{27},{28},{29})",
				partNumber,
				alternateKey,
				Version,
				State,
				route,
				Operation,
				DetailNumber,
				RecordCode,
				DetailCode,
				Diameter,
				NumberTeeth,
				NumberThreads,
				Distance,
				Revolutions,
				Speed,
				FeedRateRev,
				HelixAngle,
				HobFeedMultiplier,
				Multiples,
				TimePiece,
				iIsTool,
				UnitDimension,
				UnitSpeedFeed,
				ToolLife,
				CostPerEdge,
				OverrideRevMin,
				OverrideRevMax,
				OverrideAccumulate,
				Station,
				note);

			// A failure here leaves the generic detail row already written.
			if (!t.StoreData("PartGeargearcutHobDetail_t", string.Empty, s))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// TimePiece and CostPiece are reset only when the positivity check fails, so a failed rate
		/// lookup or CalculateSF leaves them at their earlier values.
		/// </summary>
		public bool Calculate()
		{
			// Speed and FeedRateRev are overwritten on every call, so values set by the caller are
			// not used.
			if (UnitSpeedFeed == 0)
			{
				Speed = 110;
				FeedRateRev = 0.065;
			}
			else
			{
				Speed = 35;
				FeedRateRev = 1.65;
			}

			// A positive ShopRate from the caller is kept; otherwise the operation's labor rate is
			// loaded.
			if (ShopRate <= 0)
			{
				TablePartOperationRates tableOperationRates = new TablePartOperationRates();

				if (!tableOperationRates.GetRates(PartNumber, AlternateKey, Version, State, Operation, string.Empty))
				{
					return false;
				}

				ShopRate = tableOperationRates.LaborRate;
			}

			if (!CalculateSF())
			{
				return false;
			}

			// All inputs and derived values must be positive before the time formula runs.
			if (Diameter > 0 && Distance > 0 && NumberTeeth > 0 && NumberThreads > 0 && Revolutions > 0 && FeedRateRev > 0 && Speed > 0 &&
				HobFeedMultiplier > 0 && Multiples > 0)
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

			// Example: 40 teeth, 1 thread, Distance 2, conversion 1, Revolutions 100, FeedRateRev
			// 0.065, helix 0 and multiplier 100 give 40 × 2 / 6.5 ≈ 12.3 before the seconds
			// scaling; HelixAngle is in degrees and is converted to radians.
			TimePiece = (NumberTeeth / NumberThreads) * ((Distance * conversion) / (Revolutions * FeedRateRev *
				Math.Cos(HelixAngle * Math.PI / 180) * (HobFeedMultiplier / 100))) * Multiples * secondsConversion;
			CostPiece = TimePiece * hoursConversion * ShopRate;

			return true;
		}

		/// <summary>
		/// Unlike the drilling details, the revolutions computed here are not clamped to machine
		/// limits.
		/// </summary>
		private bool CalculateSF()
		{
			UnitConversion unitConversion = new UnitConversion();
			double conversionDimension = unitConversion.GetUnitConvert(UnitDimension, UnitSpeedFeed, 7);
			double conversionMeasure = unitConversion.Convert(UnitSpeedFeed, 13, 23);

			// Only an exact zero is rejected here; a negative diameter carries on and is then
			// caught by the positivity check in Calculate.
			if (Diameter.Equals(0))
			{
				return false;
			}

			double hobDiameter = Diameter;

			// The hob diameter is converted into speed/feed units only when the two unit settings
			// differ.
			if (UnitDimension != UnitSpeedFeed)
			{
				hobDiameter *= conversionDimension;
			}

			// Example: conversionMeasure 12, Speed 110 and diameter 3 give 1320 / 9.42 ≈ 140
			// revolutions.
			Revolutions = conversionMeasure * Speed / (Math.PI * hobDiameter);

			return true;
		}
	}
}
