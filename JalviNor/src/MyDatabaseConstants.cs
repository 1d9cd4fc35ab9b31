/*
 * Holds the fixed integer codes and display text used across the program for database tables,
 * image tables, reports, material shapes, time and cost types and model line types, and turns
 * several of those codes into names. Every lookup method follows one pattern: it starts from an
 * empty string, checks the code against a private table, and returns the stored text only when the
 * check passes, so an unknown code gives an empty string and never throws. Shape and UnitMeasure
 * take zero-based positions, and the three detail-name getters take one-based codes. ProcessName
 * and DatabaseName look up by key. DetailName chooses one of the three detail lists from a process
 * code and passes the detail code through. All tables are static readonly fields filled once when
 * the type initializes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalviNor
{
public static class MyDatabaseConstants
{
    /// <summary>
    /// Display text used in place of a family name when no family is selected.
    /// </summary>
    public const string DatabaseSelect_EmptyFamily = "<No Family Selected>";

    /// <summary>
    /// Database codes are not contiguous: 3, 4, 21, 27 to 30 and others have no named constant
    /// here, and 0 means none.
    /// </summary>
    public const int DatabaseCode_None = 0;
    public const int DatabaseCode_Part = 1;
    public const int DatabaseCode_Quote = 2;

    public const int DatabaseCode_WorkCenter = 5;
    public const int DatabaseCode_Standard = 6;
    public const int DatabaseCode_IqBuilder = 7;

    public const int DatabaseCode_Material = 8;
    public const int DatabaseCode_Customer = 9;
    public const int DatabaseCode_Vendor = 10;

    public const int DatabaseCode_Purchased = 11;
    public const int DatabaseCode_Service = 12;
    public const int DatabaseCode_Notes = 13;

    public const int DatabaseCode_SpeedFeed = 14;
    public const int DatabaseCode_Fixture = 15;
    public const int DatabaseCode_Gage = 16;

    public const int DatabaseCode_GageFrequency = 17;
    public const int DatabaseCode_MaterialHandling = 18;
    public const int DatabaseCode_Engineering = 19;

    public const int DatabaseCode_Plant = 20;
    /// <summary>
    /// CostModel skips to 22; code 21 has no constant in this class, yet DatabaseNameDictionary
    /// maps it to "Rate".
    /// </summary>
    public const int DatabaseCode_CostModel = 22;

    public const int DatabaseCode_Terms = 23;
    public const int DatabaseCode_Salesperson = 24;
    public const int DatabaseCode_ExportScript = 25;

    public const int DatabaseCode_CostModelTable = 26;
    public const int DatabaseCode_Template = 31;

    /// <summary>
    /// The codes from 45 up (auto-attach, process, standard, plant select, template detail) have no
    /// entry in DatabaseNameDictionary, so DatabaseName returns an empty string for them.
    /// </summary>
    public const int DatabaseCode_WorkCenterAutoAttach = 45;

    public const int DatabaseCode_WorkCenterProcess = 46;
    public const int DatabaseCode_WorkCenterStandard = 47;

    public const int DatabaseCode_PlantSelect = 49;

    public const int DatabaseCode_ToolMaterial = 51;

    public const int DatabaseCode_ModelRowName = 52;
    public const int DatabaseCode_ModelColumnName = 53;

    public const int DatabaseCode_CutType = 54;

    public const int DatabaseCode_TemplateDetail = 55;

    /// <summary>
    /// Image table codes start at -1 for none, so 0 is a real table (company policy), unlike the
    /// database and report codes where 0 means none.
    /// </summary>
    public const int ImageTableCode_None = -1;
    public const int ImageTableCode_CompanyPolicy = 0;
    public const int ImageTableCode_Model = 1;
    public const int ImageTableCode_Part = 2;
    public const int ImageTableCode_WorkCenter = 3;
    public const int ImageTableCode_Purchased = 4;

    /// <summary>
    /// Report codes 1 through 22 reuse the same numbers as the matching DatabaseCode constants; the
    /// codes from 100 up have no database counterpart.
    /// </summary>
    public const int ReportCode_None = 0;
    public const int ReportCode_Part = 1;
    public const int ReportCode_Quote = 2;
        public const int ReportCode_WorkCenter = 5;
        public const int ReportCode_Standard = 6;
        public const int ReportCode_IqBuilder = 7;

        public const int ReportCode_Material = 8;
        public const int ReportCode_Customer = 9;
        public const int ReportCode_Vendor = 10;

        public const int ReportCode_Purchased = 11;
        public const int ReportCode_Service = 12;
        public const int ReportCode_Notes = 13;

        public const int ReportCode_SpeedFeed = 14;
        public const int ReportCode_Fixture = 15;
        public const int ReportCode_Gage = 16;

        public const int ReportCode_GageFrequency = 17;
        public const int ReportCode_MaterialHandling = 18;
        public const int ReportCode_Engineering = 19;

        public const int ReportCode_Plant = 20;
        public const int ReportCode_CostModel = 22;

        public const int ReportCode_FileOpenPart = 100;
        public const int ReportCode_FileOpenQuote = 101;
 
        public const int ReportCode_PartView = 102;
        
        public const int ReportType_None = 0;
        public const int ReportType_Hard_CSharp = 1;
        public const int ReportType_Hard_CPlusPlus = 2;
        public const int ReportType_Export = 3;

        /// <summary>
        /// Export format codes start at 0 for PDF, so 0 here is a real format and not "none" as it
        /// is for ReportType_None.
        /// </summary>
        public const int ReportExport_Pdf = 0;
        public const int ReportExport_Xlsx = 1;
        public const int ReportExport_Docx = 2;

    // START: SOLIDWORKS Shape Codes
    public const int Shape_NotSpecified = 0;
    /// <summary>
    /// Shape codes run 0 to 25 with no gaps and double as the keys of ShapeDictionary, which lets
    /// Shape() treat a zero-based index and a shape code as the same number; a new shape needs the
    /// next free number and a matching dictionary entry.
    /// </summary>
    public const int Shape_Angle = 1;
    public const int Shape_Channel = 2;
    public const int Shape_Coil = 3;
    public const int Shape_HexagonTube = 4;
    public const int Shape_HexagonBar = 5;
    public const int Shape_Irregular = 6;
    public const int Shape_IBeam = 7;
    public const int Shape_Plate = 8;
    public const int Shape_RectangleTube = 9;
    public const int Shape_RectangleBar = 10;
    public const int Shape_RoundTube = 11;
    public const int Shape_RoundBar = 12;
    public const int Shape_Sheet = 13;
    public const int Shape_SquareTube = 14;
    public const int Shape_SquareBar = 15;
    public const int Shape_TeeBar = 16;
    public const int Shape_Casting = 17;
    public const int Shape_Extrusion = 18;
    public const int Shape_Forging = 19;
    public const int Shape_OctagonBar = 20;
    public const int Shape_OctagonTube = 21;
    public const int Shape_CoatingLiquid = 22;
    public const int Shape_CoatingPowder = 23;
    public const int Shape_CastingDie = 24;
    public const int Shape_MoldInjection = 25;
    // END: SOLIDWORKS Shape Codes

    /// <summary>
    /// Type_Time, Type_Cost usage
    /// </summary>
    public const int Type_Time = 0;
    /// <summary>
    /// Time is 0 and Cost is 1; TypeLabel_Time and TypeLabel_Cost hold their display text, while
    /// Type_NotSpecified is text only and has no matching code.
    /// </summary>
    public const int Type_Cost = 1;

    public  const string TypeLabel_Time = "Time";
    public const string TypeLabel_Cost = "Cost";
    public const string Type_NotSpecified = "<Not specified>";

    public const int ModelLineType_Variable = 0;
    public const int ModelLineType_Labor = 1;
    public const int ModelLineType_Setup = 2;
    public const int ModelLineType_NumberTools = 3;

    public const int ModelLineType_GridSeparatorLine = 4;

    /// <summary>
    /// UnitMeasure reads this list by zero-based position, so the numbers in the trailing comments
    /// are not the argument to pass: index 0 gives "ea" and index 22 gives "ft". Inserting or
    /// removing an entry shifts every later unit to a new index.
    /// </summary>
    private static readonly List<string> UnitMeasureList = new List<string>()
    {
        "ea",                       // 1 each(1)
        "pr",                       // 2 pair(2)
        "gr",                       // 3 gross(3)
        "hd",                       // 4 head(4)
        "pk",                       // 5 pack(5)
        "rl",                       // 6 real(6)
        "bx",                       // 7 box(7)
        "lf",                       // 8 linear_feet(8)
        "sf",                       // 9 square_feet(9)
        "cf",                       // 10 cubic_feet(10)
        "lm",                       // 11 linear_meter(11)
        "sm",                       // 12 square_meter(12)
        "cm",                       // 13 cubic_meter(13)
        "in",                       // 14 inch(14)              
        "mm",                       // 15 millimeter(15)  
        "cs",                       // 16 case(16)
        "wt",                       // 17 in lb weight(21)
        "ga",                       // 18 gallon(22)
        "lt",                       // 19 liter(23)
        "rs",                       // 20 ream_sheet(24)
        "lb",                       // 21 pound(25)
        "kg",                       // 22 kilogram(26)
        "ft"                        // 23 U.S. Foot(27)
    };

    /// <summary>
    /// Keys run 0 to 25 with no gaps, and ShapeCount (26) and the range test in Shape depend on
    /// that. The collection initializer calls Add, so a repeated key throws when the type
    /// initializes. Codes 20 and 21 map to empty text, so Shape returns the same empty string for
    /// them as for an index out of range.
    /// </summary>
    private static readonly Dictionary<int, string> ShapeDictionary = new Dictionary<int, string>()
    {
        {Shape_NotSpecified,                                "<Not Specified>"},             // 0
        {Shape_Angle,                                       "Angle"},                       // 1
        {Shape_Channel,                                     "Channel"},                     // 2
        {Shape_Coil,                                        "Coil"},                        // 3
        {Shape_HexagonTube,                                 "Hexagon Tube"},                // 4
        {Shape_HexagonBar,                                  "Hexagon Bar"},                 // 5
        {Shape_Irregular,                                   "Irregular"},                   // 6
        {Shape_IBeam,                                       "I-Beam"},                      // 7
        {Shape_Plate,                                       "Plate"},                       // 8
        {Shape_RectangleTube,                               "Rectangular Tube"},            // 9
        {Shape_RectangleBar,                                "Rectangular Bar"},             // 10
        {Shape_RoundTube,                                   "Round Tube"},                  // 11
        {Shape_RoundBar,                                    "Round Bar"},                   // 12
        {Shape_Sheet,                                       "Sheet"},                       // 13
        {Shape_SquareTube,                                  "Square Tube"},                 // 14
        {Shape_SquareBar,                                   "Square Bar"},                  // 15
        {Shape_TeeBar,                                      "Tee"},                         // 16
        {Shape_Casting,                                     "Casting"},                     // 17
        {Shape_Extrusion,                                   "Extrusion"},                   // 18
        {Shape_Forging,                                     "Forging"},                     // 19
        {Shape_OctagonBar,                                  String.Empty},                  // 20
        {Shape_OctagonTube,                                 String.Empty},                  // 21
        {Shape_CoatingLiquid,                               "Liquid Coating"},              // 22
        {Shape_CoatingPowder,                               "Powder Coating"},              // 23
        {Shape_CastingDie,                                  "Die"},                         // 24
        {Shape_MoldInjection,                               "Injection Mold"}               // 25
    };

    /// <summary>
    /// Keyed by process codes 102 to 122, each present exactly once but listed out of numeric
    /// order; ProcessName looks up by key, so the order has no effect, and ProcessNameCount reports
    /// 21.
    /// </summary>
    private static readonly Dictionary<int, string> ProcessNameDictionary = new Dictionary<int, string>()
    {
        {102,                               "Saw"},
        {106,                               "Drill"},
        {107,                               "Ream"},
        {108,                               "Bore"},
        {109,                               "Countersink"},
        {110,                               "Denib"},
        {103,                               "Deburr"},

        {111,                               "Deflash"},
        {121,                               "Electrode"},
        {112,                               "EDM"},
        {113,                               "EDM Drill"},
        {114,                               "EDM Mirror"},
        {115,                               "EDM Wire"},
        {104,                               "Extrusion"},

        {120,                               "Assembly"},
        {116,                               "Grind"},
        {117,                               "Laser Cut"},
        {122,                               "Lap"},
        {105,                               "Mark"},

        {118,                               "Press Brake"},
        {119,                               "Punch"}
    };

    /// <summary>
    /// Twenty names read by one-based detail code: GetDetailName_Drill(1) returns "Drill OD" and
    /// GetDetailName_Drill(20) returns "Drill Depth". Inserting an entry renumbers every later
    /// detail code.
    /// </summary>
    private static readonly List<string> DetailName_Drill = new List<string>()
    {
        "Drill OD",
        "Circular Inside Cut",
        "Circular Outside Cut",
        "Deburr",
        "Clearance",
        "Hole Count",
        "Thread",
        "Machine Ream",
        "Roller Burnish",
        "Bore Boss",
        "Chamfer Count",
        "OD Cut",
        "Clearance Inside",
        "Clearance Outside",
        "Drill Seam",
        "Flash Thickness",
        "Electrode",
        "Surface Area",
        "Inside Corner Slope",
        "Drill Depth"
    };

    /// <summary>
    /// Thirty names read by one-based detail code; some names appear twice, so codes 4 and 23 both
    /// give "Hole Count" and codes 14 and 17 both give "Slot Radius".
    /// </summary>
    private static readonly List<string> DetailName_Mill = new List<string>()
    {
        "Mill OD",
        "Circle Pocket",
        "Hole Bolt Circle Count",
        "Hole Count",
        "Hole Diameter",
        "Hole Linear",
        "Hole Polar",
        "Mill Pocket",
        "Mill Sweep",
        "Mill Thread",
        "OD Cut",
        "Pocket",
        "Rectangular Pocket",
        "Slot Radius",
        "V Cut",
        "Slot",
        "Slot Radius",
        "Thread",
        "Keyway Cut",
        "Saw",
        "Bore Mill",
        "Bore Botllug",
        "Hole Count",
        "Boss Base",
        "Chamfer Inside",
        "Chamfer Outside",
        "Corner Fillet",
        "Deburr Surface Drill",
        "Deflash Botllug",
        "Milled Slot Length"
    };

    /// <summary>
    /// Eleven names read by one-based detail code: code 1 gives "Face Off", 11 gives "Lot
    /// Sampling", and 12 gives an empty string.
    /// </summary>
    private static readonly List<string> DetailName_Turn = new List<string>()
    {
        "Face Off",
        "External OD Cut",
        "Internal ID Cut",
        "Thread OD Cut",
        "Electrode",
        "Internal Thread Cut",
        "Weld Count",
        "Component",
        "Surface Area Grinding",
        "Mark",
        "Lot Sampling"
    };

    /// <summary>
    /// Represents the shape code in the Shape dictionary at the specified index
    /// as a string value.
    /// </summary>
    public static int ShapeCount
    {
        // Returns 26, one more than the highest shape code because the keys run 0 to 25 with no
        // gaps, so it works as an exclusive upper bound for Shape(index).
        get { return ShapeDictionary.Count; }
    }

    /// <summary>
    /// Represents the unit of measure code in the Unit of Measure list at
    /// the specified index as a string value.
    /// </summary>
    public static int UnitMeasureCount
    {
        // Returns 23, the exclusive upper bound for the zero-based index that UnitMeasure accepts.
        get { return UnitMeasureList.Count; }
    }

    /// <summary>
    /// Represents the process name code in the Process Name dictionary at
    /// the specified index as a string value.
    /// </summary>
    public static int ProcessNameCount
    {
        // Returns 21; process codes start at 102, so this is a count and not an index bound for
        // ProcessName.
        get { return ProcessNameDictionary.Count; }
    }

    /// <summary>
    /// Represents the shape code in the Shape dictionary at the specified index
    /// as a string value.
    /// </summary>
    /// <param name="index">An Int representing the index of the shape in the
    /// dictionary, indexed starting at 0.</param>
    /// <returns>A String value of the shape from the shape dictionary.</returns>
    public static string Shape(int index)
    {
        string rtn = String.Empty;
        // The range test stands in for a key check and matches one only because the keys are 0
        // through Count-1; -1 or 26 returns an empty string instead of throwing
        // KeyNotFoundException.
        if (index >= 0 && index < ShapeDictionary.Count)
        {
            rtn = ShapeDictionary[index];
        }
        return rtn;
    }

    /// <summary>
    /// Represents the unit of measure in the Unit of Measure list at the
    /// specified index as a string value.
    /// </summary>
    /// <param name="index">An Int representing the index of the shape in the
    /// dictionary, indexed starting at 0.</param>
    /// <returns>A String value of the unit of measure code.</returns>
    public static string UnitMeasure(int index)
    {
        string rtn = string.Empty;
        // The bounds check keeps the list indexer from throwing ArgumentOutOfRangeException; -1 or
        // 23 gives an empty string.
        if (index >= 0 && index < UnitMeasureList.Count)
        {
            rtn = UnitMeasureList[index];
        }
        return rtn;
    }

    /// <summary>
    /// Represents the process name from the Process Name dictionary at the
    /// specified process code key.
    /// </summary>
    /// <param name="setProcessCode">An Int representing the process code in the
    /// dictionary.</param>
    /// <returns>A String value of the process name.</returns>
    public static string ProcessName(int setProcessCode)
    {
        string rtn = string.Empty;
        // Unknown codes such as 101 or 123 fail this check and return an empty string.
        if (ProcessNameDictionary.ContainsKey(setProcessCode))
        {
            rtn = ProcessNameDictionary[setProcessCode];
        }
        return rtn;
    }

    /// <summary>
    /// Represents the detail name code list from the list corresponding to the
    /// specified process code key.
    /// </summary>
    /// <param name="setProcessCode">An Int representing the process code.</param>
    /// <param name="setDetailCode">An Int representing the detail process
    /// code.</param>
    /// <returns>A String value of the detail name.</returns>
    public static string DetailName(int setProcessCode, int setDetailCode)
    {
        string rtn = string.Empty;

        // Only codes 103, 104 and 105 choose a detail list; 106 to 122 and any other code fall
        // through with the empty string. For example, DetailName(104, 2) calls
        // GetDetailName_Mill(2) and returns "Circle Pocket", while DetailName(106, 1) returns an
        // empty string.
        switch (setProcessCode)
        {
            case 103:
                // The detail code goes through unchanged; each getter does its own one-based
                // bounds check.
                rtn = GetDetailName_Drill(setDetailCode);
                break;

            case 104:
                rtn = GetDetailName_Mill(setDetailCode);
                break;

            case 105:
                rtn = GetDetailName_Turn(setDetailCode);
                break;

            case 106:
                break;
            case 107:
                break;
            case 108:
                break;
            case 109:
                break;
            case 110:
                break;
            case 111:
                break;
            case 112:
                break;
            case 113:
                break;
            case 114:
                break;
            case 115:
                break;
            case 116:
                break;
            case 117:
                break;
            case 118:
                break;
            case 119:
                break;
            case 120:
                break;
            case 121:
                break;
            case 122:
                break;
            default:
                break;
        }

        return rtn;
    }

    /// <summary>
    /// Represents the detail name from the Detail Process Name list corresponding
    /// to the specified detail process code key.
    /// </summary>
    /// <param name="setDetailCode">An Int representing the detail process
    /// code.</param>
    /// <returns>A String value of the detail name.</returns>
    public static string GetDetailName_Drill(int setDetailCode)
    {
        string rtn = string.Empty;
        // Detail codes are one-based, hence the > 0 and <= Count test and the -1 when indexing;
        // code 0 or 21 gives an empty string.
        if (setDetailCode > 0 && setDetailCode <= DetailName_Drill.Count)
        {
            rtn = DetailName_Drill[setDetailCode - 1];
        }
        return rtn;
    }

    public static string GetDetailName_Mill(int setDetailCode)
    {
        string rtn = string.Empty;
        // Same one-based rule as the drill list, with 30 as the highest valid code.
        if (setDetailCode > 0 && setDetailCode <= DetailName_Mill.Count)
        {
            rtn = DetailName_Mill[setDetailCode - 1];
        }
        return rtn;
    }

    public static string GetDetailName_Turn(int setDetailCode)
    {
        string rtn = string.Empty;
        // Same one-based rule, with 11 as the highest valid code.
        if (setDetailCode > 0 && setDetailCode <= DetailName_Turn.Count)
        {
            rtn = DetailName_Turn[setDetailCode - 1];
        }
        return rtn;
    }

    /// <summary>
    /// Maps database codes to table names, but not every DatabaseCode constant has an entry: None,
    /// CostModelTable, Template and the codes from 45 up are absent. Key 21 has no named constant,
    /// and Material is written as the literal 8, which equals DatabaseCode_Material. A repeated key
    /// throws during type initialization.
    /// </summary>
    private static readonly Dictionary<int, string> DatabaseNameDictionary = new Dictionary<int, string>()
    {
        {DatabaseCode_Part,                     "Component"},
        {DatabaseCode_Quote,                    "Estimate"},
        
        {DatabaseCode_WorkCenter,               "WorkCenter"},
        {DatabaseCode_Standard,                 "Standard"},
        {DatabaseCode_IqBuilder,                "IqBuilder"},
        {8,                                     "Material"},
        {DatabaseCode_Customer,                 "Customer"},
        {DatabaseCode_Vendor,                   "Vendor"},
        {DatabaseCode_Purchased,                "Purchased"},
        {DatabaseCode_Service,                  "Service"},
        {DatabaseCode_Notes,                    "Notes"},
        {DatabaseCode_SpeedFeed,                "SpeedFeed"},
        {DatabaseCode_Fixture,                  "Fixture"},
        {DatabaseCode_Gage,                     "Gage"},
        {DatabaseCode_GageFrequency,            "GageFrequency"},
        {DatabaseCode_MaterialHandling,         "MaterialHandling"},
        {DatabaseCode_Engineering,              "Engineering"},
        {DatabaseCode_Plant,                    "Plant"},
        {21,                                    "Rate"},
        {DatabaseCode_CostModel,                "QpdCostModel"},
        {DatabaseCode_Terms,                    "Terms"},
        {DatabaseCode_Salesperson,              "Salesperson"},
        {DatabaseCode_ExportScript,             "ExportScript"},
         {DatabaseCode_ToolMaterial,            "ToolMaterial"},

        {DatabaseCode_ModelRowName,             "ModelRowName"},
        {DatabaseCode_ModelColumnName,          "ModelColumnName"},

        {DatabaseCode_CutType,                  "CutType"}
    };

    /// <summary>
    /// Represents the database name corresponding to the specified database code.
    /// </summary>
    /// <param name="setDatabaseCode">An Int representing the database code.</param>
    /// <returns>A String value of the database name, or an empty string when the
    /// code is unknown.</returns>
    public static string DatabaseName(int setDatabaseCode)
    {
        // Scans every entry in turn instead of using a keyed lookup; keys are unique, so the first
        // match is the only match. DatabaseName(2) returns "Estimate", and DatabaseName(26) falls
        // out of the loop and returns an empty string.
        foreach (KeyValuePair<int, string> item in DatabaseNameDictionary)
        {
            if (setDatabaseCode == item.Key)
            {
                return item.Value;
            }
        }
        return string.Empty;
    }
}
}
