/*
 * Shared compile-time constants and a few static helpers, with no instance state and no call order
 * to respect. Most members are `const` integers that act as enumeration codes. Each group usually
 * starts at 0 or -1, with -1 or 0 marking "none". Strings give version stamps, labels and a
 * registry path. The helpers cover a sentinel date, which is written by `NullDate` and recognised
 * by `CheckMinDate`, and a bracketed `[Set…]` token built by `GetPrecision`.
 */
namespace JalviNor;
using System;

public static class MyConstants
{
	/// <summary>
	/// The version stamps are strings, not numbers, so comparing them uses string comparison. With
	/// equal lengths, as with "2302" and "2300", that gives the same order as comparing the
	/// numbers.
	/// </summary>
	public const string VersionDatabase15 = "2302";

	public const string VersionLibraryC15 = "2302";

	public const string VersionLibraryG15 = "2300";

	public const string VersionExportScript = "1900";

	public const string VersionLicense12 = "12.00";

	public const int VersionLicense14 = 14;

	/// <summary>
	/// Allowed as a `const` because `Math.PI` is itself a compile-time constant.
	/// </summary>
	public const double MyPi = Math.PI;

	public const int StateNone = -1;

	public const int StateNormal = 0;

	public const int StateWorking = 1;

	public const int OperationNone = -1;

	public const int OperationInside = 0;

	public const int OperationOutside = 1;

	public const int SourceId_None = 0;

	public const int SourceId_Database = 1;

	public const int SourceId_Library = 2;

	public const string SourceIdLabel_Database = "Database";

	public const string SourceIdLabel_Library = "Library";

	public const int DisplayType_Database = 0;

	public const int DisplayType_Library = 1;

	public const int GroupBy_None = -1;

	public const int GroupBy_Family = 0;

	public const int GroupBy_Alphabetic = 1;

	public const int CutType_None = 0;

	public const int CutType_Rough = 1;

	public const int CutType_Finish = 2;

	public const int CutType_SemiFinish = 3;

	public const int Markup_Straight = 0;

	public const int Markup_Contribution = 1;

	public const string CompanyName = "contosoworks";

	public const string PublicUserName = "public";

	public const int ReportCodeSystemManager = 5;

	/// <summary>
	/// The doubled backslash is a C# escape, so the value holds a single backslash between two sub
	/// key names.
	/// </summary>
	public const string RegistrySubKey = "Contoso Works\\14";

	/// <summary>
	/// The two key sizes are separate lengths, one for each license generation.
	/// </summary>
	public const int LicenseKeySize14 = 44;

	public const int LicenseKeySize12 = 37;

	public const int Dongle_None = 0;

	public const int Dongle_Sentinel = 1;

	public const int Dongle_SafeNetHASP = 2;

	public const int LicenseType_Perpetual = 0;

	public const int LicenseType_Subscription = 1;

	public const int LicenseType_Trial = 2;

	/// <summary>
	/// These codes reuse the values 0 to 2 from the `LicenseType_` group above. A stored value
	/// alone does not say which group it belongs to.
	/// </summary>
	public const int LicenseType_3Dfx_Concurrent = 0;

	public const int LicenseType_3Dfx_NamedUser = 1;

	public const int LicenseType_3Dfx_Trial = 2;

	public const int CopyType_Database2Database = 0;

	public const int CopyType_Library2DatabaseFull = 1;

	public const int CopyType_Library2DatabaseReference = 2;

	/// <summary>
	/// The values rise by one per listed release, so `&lt;` and `&gt;` on them follow release
	/// order.
	/// </summary>
	public const int sqlServer2000 = 8;

	public const int sqlServer2005 = 9;

	public const int sqlServer2008 = 10;

	public const int sqlServer2012 = 11;

	public const int sqlServer2014 = 12;

	public const int sqlServer2016 = 13;

	public const int sqlServer2017 = 14;

	public const int sqlServer2019 = 15;

	public const int sqlServer2022 = 16;

	/// <summary>
	/// Shared sentinel -1 for a unit-system choice between `English` (0) and `Metric` (1).
	/// </summary>
	public const int None = -1;

	public const int English = 0;

	public const int Metric = 1;

	/// <summary>
	/// The `Time` codes 0 to 2 line up, in order, with the long and short label constants that
	/// follow. `TimeNone` (-1) pairs with empty labels.
	/// </summary>
	public const int TimeNone = -1;

	public const int TimeHour = 0;

	public const int TimeMinute = 1;

	public const int TimeSecond = 2;

	public const string TimeNoneLabel = "";

	public const string TimeHourLabel = "hours";

	public const string TimeMinuteLabel = "minutes";

	public const string TimeSecondLabel = "seconds";

	public const string TimeNoneLabelShort = "";

	public const string TimeHourLabelShort = "hr";

	public const string TimeMinuteLabelShort = "min";

	public const string TimeSecondLabelShort = "sec";

	public const int PerPiece = 0;

	public const int PerLot = 1;

	/// <summary>
	/// `PerJob` has the same value, 1, as `PerLot`, so a stored 1 matches both names.
	/// </summary>
	public const int PerJob = 1;

	public const int PerStock = 2;

	public const int PerSetup = 3;

	public const int SharingPrivate = 0;

	public const int SharingPublic = 1;

	public const int SharingFriend = 2;

	public const int RECENT_FILE_LIST_PART = 1;

	public const int RECENT_FILE_LIST_QUOTE = 2;

	public const int RECENT_FILE_LIST_EXPORT = 3;

	/// <summary>
	/// These values are not contiguous (0, 1, 11, 12, 51), so they cannot serve as dense array
	/// indexes.
	/// </summary>
	public const int POLICY_CUSTOM_TYPE_PART = 0;

	public const int POLICY_CUSTOM_TYPE_QUOTE = 1;

	public const int POLICY_CUSTOM_TYPE_MATERIAL = 11;

	public const int POLICY_CUSTOM_TYPE_PURCHASED = 12;

	public const int POLICY_CUSTOM_TYPE_OPERATION = 51;

	public const int CUSTOM_FIELD_TEXT = 0;

	public const int CUSTOM_FIELD_NUMBER = 1;

	public const int CUSTOM_FIELD_DATE = 2;

	public const int CUSTOM_FIELD_CHECK = 3;

	public const int CUSTOM_FIELD_DROPDOWN = 4;

	public const int CUSTOM_FIELD_DROPDOWNLIST = 5;

	public const int FormulaTokenType_None = 0;

	public const int FormulaTokenType_Function = 1;

	public const int FormulaTokenType_Parameter = 2;

	public const int FormulaTokenType_Operator = 3;

	public const int FormulaTokenType_LocalVariable = 4;

	public const int FormulaTokenType_Comma = 5;

	public const int FormulaTokenType_Number = 6;

	public const int FormulaTokenType_Space = 7;

	public const int FormulaTokenType_ParenOpen = 8;

	public const int FormulaTokenType_ParenClose = 9;

	public const int FormulaCategory_Math = 0;

	public const int FormulaCategory_Operator = 1;

	public const int FormulaCategory_Table = 2;

	public const int FormulaCategory_Process = 3;

	public const int FormulaCategory_Material = 4;

	public const int FormulaCategory_Conversion = 5;

	/// <summary>
	/// `DropDown` (4) and `DropDownList` (5) match the `CUSTOM_FIELD` values, but Text, CheckBox
	/// and the rest do not. Mapping between the two groups needs an explicit translation.
	/// </summary>
	public const int ModelControlType_None = 0;

	public const int ModelControlType_Text = 1;

	public const int ModelControlType_Double = 2;

	public const int ModelControlType_Integer = 3;

	public const int ModelControlType_DropDown = 4;

	public const int ModelControlType_DropDownList = 5;

	public const int ModelControlType_CheckBox = 6;

	/// <summary>
	/// Start and End are a pair that open and close a group.
	/// </summary>
	public const int ModelControlType_GroupBox_Start = 7;

	public const int ModelControlType_GroupBox_End = 8;

	public const int ModelControlType_BlankSpace = 9;

	public const int ModelControlType_Formula = 10;

	/// <summary>
	/// `RecordCode_First` and `RecordCode_Last` equal the lowest (400) and highest (600) record
	/// codes listed here, so together they bound the inclusive range 400 to 600.
	/// </summary>
	public const int RecordCode_First = 400;

	public const int RecordCode_IQBuilder = 400;

	public const int RecordCode_Standard = 410;

	public const int RecordCode_Purchased = 420;

	public const int RecordCode_Assembly = 421;

	public const int RecordCode_Purchased_Rates = 422;

	public const int RecordCode_Drill_1 = 430;

	public const int RecordCode_Drill_2 = 431;

	public const int RecordCode_Drill_PipeTap = 432;

	public const int RecordCode_Drill_Tap = 433;

	public const int RecordCode_Broach = 440;

	public const int RecordCode_Burr = 450;

	public const int RecordCode_Cutoff_1 = 455;

	public const int RecordCode_Cutoff_Hacksaw = 456;

	public const int RecordCode_Mill_1 = 460;

	public const int RecordCode_Mill_2 = 461;

	public const int RecordCode_Mill_Pocket = 462;

	public const int RecordCode_Turn_1 = 470;

	public const int RecordCode_Turn_Thread = 471;

	public const int RecordCode_Flamecut = 480;

	public const int RecordCode_HoneLap = 483;

	public const int RecordCode_Inspection = 484;

	public const int RecordCode_Weld = 490;

	public const int RecordCode_Miscellaneous = 500;

	public const int RecordCode_Service = 505;

	public const int RecordCode_Form = 510;

	public const int RecordCode_Stamp = 515;

	public const int RecordCode_Turret_Pocket = 520;

	public const int RecordCode_Turret_Rectangle = 521;

	public const int RecordCode_Turret_Round = 522;

	public const int RecordCode_Turret_Square = 523;

	public const int RecordCode_Presswork = 530;

	public const int RecordCode_Fixture = 540;

	public const int RecordCode_Gage = 545;

	public const int RecordCode_Gage_Frequency = 550;

	public const int RecordCode_Material_Handling = 555;

	public const int RecordCode_Gearcut_Bevel = 560;

	public const int RecordCode_Gearcut_Hob = 561;

	public const int RecordCode_Gearcut_Shape = 562;

	public const int RecordCode_NonTraditional = 565;

	public const int RecordCode_Grind_1 = 570;

	public const int RecordCode_Grind_Abrasive = 572;

	public const int RecordCode_Grind_Cylindrical = 573;

	public const int RecordCode_Grind_Spindle = 574;

	public const int RecordCode_Camcut = 580;

	public const int RecordCode_CostModel = 590;

	public const int RecordCode_Feature = 600;

	public const int RecordCode_Last = 600;

	public const int ProcessCode_Assembly = 102;

	public const int ProcessCode_Drill = 103;

	public const int ProcessCode_Mill = 104;

	public const int ProcessCode_Turn = 105;

	public const int ProcessCode_Broach = 106;

	public const int ProcessCode_Burr = 107;

	public const int ProcessCode_CamCut = 108;

	public const int ProcessCode_Coating = 109;

	public const int ProcessCode_Cutoff = 110;

	public const int ProcessCode_Flamecut = 111;

	public const int ProcessCode_Gearcut = 112;

	public const int ProcessCode_Grind = 113;

	public const int ProcessCode_HoneLap = 114;

	public const int ProcessCode_Inspection = 115;

	public const int ProcessCode_NonTraditional = 116;

	public const int ProcessCode_PressWork = 117;

	public const int ProcessCode_Turret = 118;

	public const int ProcessCode_Weld = 119;

	public const int ProcessCode_Miscellaneous = 120;

	public const int ProcessCode_Form = 121;

	public const int ProcessCode_Stamp = 122;

	/// <summary>
	/// `ProcessCode_Databases` and `ProcessCode_Fixture` both equal 200. The `PROCESS_CODE_` names
	/// use a different casing style but belong to the same sequence.
	/// </summary>
	public const int ProcessCode_Databases = 200;

	public const int ProcessCode_Fixture = 200;

	public const int ProcessCode_Gage = 201;

	public const int ProcessCode_GageFrequency = 202;

	public const int ProcessCode_MaterialHandling = 203;

	public const int ProcessCode_Standard = 204;

	public const int PROCESS_CODE_ENGINEERING = 205;

	public const int ProcessCode_Service = 206;

	public const int ProcessCode_Purchased = 207;

	public const int ProcessCode_IqBuilder = 208;

	public const int ProcessCode_Model = 209;

	public const int PROCESS_CODE_FEATURE = 210;

	public const int Feature_None = 0;

	/// <summary>
	/// Returns midnight on 1 January 1900, a fixed sentinel standing for "no date". A new value is
	/// built on each call; since `DateTime` is a struct, this has no effect on callers.
	/// </summary>
	public static DateTime NullDate()
	{
		return new DateTime(1900, 1, 1);
	}

	/// <summary>
	/// Returns true for the sentinel itself and for anything earlier, including
	/// `DateTime.MinValue`. For example, 1900-01-01 00:00 gives true, and 1900-01-01 00:00:01 gives
	/// false.
	/// </summary>
	public static bool CheckMinDate(DateTime value)
	{
		DateTime dateTime = new DateTime(1900, 1, 1);
		if (value <= dateTime)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Every branch returns `string.Empty`, including values outside 0 to 2 such as -1
	/// (`TimeNone`).
	/// </summary>
	public static string GetTimeUnit(int value)
	{
		if (value == 0)
		{
			return string.Empty;
		}
		if (value == 1)
		{
			return string.Empty;
		}
		if (value == 2)
		{
			return string.Empty;
		}
		return string.Empty;
	}

	/// <summary>
	/// Builds a bracketed token naming a set field, optionally followed by a zero pattern with
	/// `precision` decimal places.
	/// </summary>
	public static string GetPrecision(int setField, int precision)
	{
		string text = string.Empty;
		// The first pass seeds "0." and every pass appends one "0". With precision 3, the text
		// goes "0.0", then "0.00", then "0.000".
		for (int i = 0; i < precision; i++)
		{
			text = (i == 0 ? "0." : text) + "0";
		}
		// A precision of zero or less never runs the loop, so the token has no pattern.
		// `GetPrecision(5, 0)` gives "[Set5]", while `GetPrecision(5, 3)` gives "[Set5:0.000]".
		if (string.IsNullOrEmpty(text))
		{
			return string.Format("[Set{0}]", setField);
		}
		return string.Format("[Set{0}:{1}]", setField, text);
	}
}
