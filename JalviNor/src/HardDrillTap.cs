/*
 * Works out cycle time and cost per piece for a tapped-hole drilling detail and saves it as a
 * generic part detail plus a tap-specific record. Calculate caches operation data by operation
 * number, fills in the shop rate and speed/feed set when missing, and then runs CalculateSF.
 * CalculateSF turns tool diameter and pitch into feed per revolution, spindle speed and feed rate,
 * clamped to the machine's limits. One extra case rescales pitch and diameter when dimensions and
 * speed/feed use different units. StoreData writes the generic row first, then the tap row and an
 * optional feature link under the number that row receives.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using JalviNor.Tables.Part;

namespace JalviNor
{
	public class HardDrillTap
	{
		/// <summary>
		/// Reused by every Calculate call, so operation values survive between calls while the
		/// operation number does not change.
		/// </summary>
		private readonly TablePartOperation tablePartOperation = new TablePartOperation();
		/// <summary>
		/// Remembers which operation number was last loaded; 0 means nothing is loaded yet for a
		/// nonzero operation.
		/// </summary>
		private int gotOperationData;

		public HardDrillTap()
		{
			// Fixed record, process and detail codes for this detail kind; DetailCode also feeds
			// the speed/feed conversion lookup.
			AlternateKey = "Default";
			State = 1;
			Route = "Primary";
			RecordCode = 433;
			ProcessCode = 103;
			DetailCode = 7;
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
		public int TapSizeType { get; set; } // required
		public int TapSize { get; set; } // required
		public double ToolDiameter { get; set; } // required
		public double Pitch { get; set; } // required
		public double Depth { get; set; } // required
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
		/// Calculate runs first, but its result is ignored, so a failed calculation still stores a
		/// record with zero TimePiece and CostPiece. The tap row and feature link need the
		/// DetailNumber produced by the generic row, so that write must come first.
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
			// The generic row is stored with number 0, and the assigned number is copied back from
			// sd afterwards.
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
				// Resetting to 0 on failure means DetailNumber never refers to a row that was not
				// written.
				DetailNumber = 0;
				return false;
			}

			DetailNumber = sd.DetailNumber;

			string partNumber = StringFunctions.ConvertToDoubleQuotes(PartNumber);
			string alternateKey = StringFunctions.ConvertToDoubleQuotes(AlternateKey);

			string note = StringFunctions.ConvertToDoubleQuotes(Note);
			// Single quotes are doubled because Route is wrapped in quotes inside the value list.
			string route = Route?.Replace("'", "''");
			int iIsTool = IsTool ? 1 : 0;

			Table t = new Table();

			// Thirty positional values, formatted with invariant culture so decimals use a period;
			// unlike the pipe-tap record, there is no Engage or Station value.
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
				ToolMaterial,
				TapSizeType,
				TapSize,
				ToolDiameter,
				Pitch,
				Depth,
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
				note);

			// If this write fails, the generic detail row written earlier is left in place.
			if (!t.StoreData("PartDrillTapDetail_t", string.Empty, s))
			{
				return false;
			}

			// An empty or null FeatureName skips the feature link and the method still succeeds.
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
		/// TimePiece and CostPiece are zeroed first, so every early false return leaves them at
		/// zero; the derived speed and feed values are replaced by CalculateSF.
		/// </summary>
		public bool Calculate()
		{
			TableSpeedFeed tableSpeedFeed = new TableSpeedFeed();
			TimePiece = 0;
			CostPiece = 0;

			// Operation values are reloaded only when Operation differs from the cached number.
			if (gotOperationData != Operation)
			{
				tablePartOperation.SpeedFeed = SpeedFeed;

				if (!tablePartOperation.GetPartDetailValues(PartNumber, AlternateKey, Version, State, Route, Operation))
				{
					return false;
				}

				gotOperationData = Operation;
			}

			// MachineRevsMin and MachineRevsMax are refreshed from the operation on every call,
			// undoing the 99999 substitution that CalculateSF may have made.
			SpeedFeedCode = tableSpeedFeed.GetSpeedFeedConversionDrill(DetailCode);
			MachineRevsMin = tablePartOperation.RPMMin;
			MachineRevsMax = tablePartOperation.RPMMax;

			// A caller-supplied positive shop rate takes priority over the stored labor rate.
			if (ShopRate <= 0)
			{
				TablePartOperationRates tableOperationRates = new TablePartOperationRates();

				if (!tableOperationRates.GetRates(PartNumber, AlternateKey, Version, State, Operation, string.Empty))
				{
					return false;
				}

				ShopRate = tableOperationRates.LaborRate;
			}

			// An empty SpeedFeed falls back to the set named by the operation.
			if (string.IsNullOrEmpty(SpeedFeed))
			{
				SpeedFeed = tablePartOperation.SpeedFeed;
			}

			if (!CalculateSF())
			{
				return false;
			}

			// Every input and derived value must be positive, or both results are reset and false
			// is returned.
			if (ToolDiameter > 0 && Pitch > 0 && Depth > 0 && NumberHoles > 0 && Revolutions > 0 && FeedRate > 0 &&
				Speed > 0 && FeedRateRev > 0 && Multiples > 0)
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

			// Example: Depth 0.75, FeedRate 15, conversion 1, 2 holes and Multiples 1 give 0.75 /
			// 15 × 2 = 0.1 before the seconds scaling; the cost is that time converted to hours
			// times ShopRate.
			TimePiece = Depth / (FeedRate * conversion) * NumberHoles * Multiples * secondsConversion;
			CostPiece = TimePiece * hoursConversion * ShopRate;

			return true;
		}

		/// <summary>
		/// Derives the cutting values in sequence and recomputes Speed after clamping Revolutions,
		/// so Speed and FeedRate always match the spindle speed actually used.
		/// </summary>
		private bool CalculateSF()
		{
			TableSpeedFeedDetail tableSpeedFeedDetail = new TableSpeedFeedDetail();

			double efficiencyFactor = tablePartOperation.Efficiency;

			// Zero efficiency is treated as full efficiency.
			if (efficiencyFactor.Equals(0))
			{
				efficiencyFactor = 100.0;
			}

			// With no maximum from the operation, 99999 stands in so that the clamp below does not
			// pull Revolutions down to zero.
			if (MachineRevsMax.Equals(0))
			{
				MachineRevsMax = 99999;
			}

			UnitConversion unitConversion = new UnitConversion();

			double conversionDimension = unitConversion.GetUnitConvert(UnitDimension, UnitSpeedFeed, 7);
			double conversionMeasure = unitConversion.GetMeasureConvert(UnitSpeedFeed, 13);

			// Guards the later division by pitch and by diameter.
			if (ToolDiameter <= 0 || Pitch <= 0)
			{
				return false;
			}

			double toolDiameter = ToolDiameter;
			// Pitch scaled from dimension units into speed/feed units.
			double feedRate = Pitch * conversionDimension;

			// When dimension unit is 1 and speed/feed unit is 0, both values are divided by
			// conversionDimension squared; together with the later multiplication of the diameter,
			// the net result is Pitch / c and ToolDiameter / c, e.g. c 2, Pitch 1.5 and diameter
			// 10 give 0.75 and 5.
			if (UnitDimension == 1)
			{
				if (UnitSpeedFeed == 0)
				{
					feedRate /= conversionDimension * conversionDimension;
					toolDiameter /= conversionDimension * conversionDimension;
				}
			}

			// The diameter is converted whenever the two units differ, including after the
			// rescaling above.
			if (UnitDimension != UnitSpeedFeed)
			{
				toolDiameter *= conversionDimension;
			}

			// Dimension unit 0 discards the value above and uses conversionDimension / Pitch, e.g.
			// Pitch 20 with conversionDimension 1 gives 0.05.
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

			// The looked-up surface speed is reduced by the efficiency percentage, e.g. 50 at 80
			// percent gives 40.
			Speed = sfm * (efficiencyFactor / 100.0); // sfm

			// Only a message is shown; the calculation continues, with Revolutions raised to
			// MachineRevsMin from which Speed is recomputed.
			if (Speed.Equals(0))
			{
				ErrorCatch.ShowMessageBox(string.Format("Feed Rate = {0}\nEfficiency = {1}%\nSFM = {2}\nDiameter = {3}",
					FeedRateRev, efficiencyFactor, SpeedFeed, toolDiameter), "", MessageBoxIcon.Asterisk);
			}

			// Example: conversionMeasure 12, Speed 40 and diameter 0.25 give 480 / 0.785 ≈ 611
			// revolutions, which is then kept within MachineRevsMin and MachineRevsMax.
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
			// Feed per unit time is the clamped revolutions times the feed per revolution.
			FeedRate = Revolutions * FeedRateRev;

			return true;
		}
	}
}
