using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using System.Collections.Generic;

namespace JalviNor
{
    /// <summary>
    /// All tables are instance fields set by initializers, so each instance builds its own copies.
    /// No method here writes to them after construction; the only outside state changed is a combo
    /// box passed in.
    /// </summary>
    public class UnitConversion
    {

        /// <summary>
        /// Pairs an integer code with one English and one metric multiplier. GetMeasureConvert
        /// returns one of the two, chosen by a 0/non-0 unit flag.
        /// </summary>
        public class MeasureConvertTable
        {
            public MeasureConvertTable(int setIndex, double setEnglishMultiplier, double setMetricMultiplier)
            {
                Index = setIndex;
                EnglishMultiplier = setEnglishMultiplier;
                MetricMultiplier = setMetricMultiplier;
            }
            public int Index { get; set; }
            public double EnglishMultiplier { get; set; }
            public double MetricMultiplier { get; set; }
        }

        /// <summary>
        /// Every Index in this list is distinct, so the linear search in GetMeasureConvert matches
        /// at most one row, and a code not listed gets 1.0. For example, code 15 gives 12.0 for
        /// unit 0 and 304.8 for any other unit.
        /// </summary>
        private readonly List<MeasureConvertTable> measureConvert = new List<MeasureConvertTable>()
        {
            new MeasureConvertTable(28, 1.0,1.0/10.0),
            new MeasureConvertTable(17, 0.0833333,1.0/1000.0),
            new MeasureConvertTable(13, 12.0,1000.0),
            new MeasureConvertTable(37, 0.006944444,1/1000000.0),
            new MeasureConvertTable(33, 144.0,1000000.0),
            new MeasureConvertTable(52, 1.0, 0.01),
            new MeasureConvertTable(54, 1.0, 0.001),
            new MeasureConvertTable(7, 1.0, 1/1000.0),
            new MeasureConvertTable(18, 0.0833333, 0.0254),
            new MeasureConvertTable(27, 0.00328083,1/1000.0),
            new MeasureConvertTable(15, 12.0, 304.8),
            new MeasureConvertTable(16, 12.0, 30.48),
            new MeasureConvertTable(23, 39.36996, 1000.0),
            new MeasureConvertTable(24, 39.36996, 100.0),

            new MeasureConvertTable(38, 6.944444e-3, .00064516),
            new MeasureConvertTable(51, 1.076391e-5, .000001),
            new MeasureConvertTable(36, 144, 92903.04),
            new MeasureConvertTable(35, 144, 929.0304),

            new MeasureConvertTable(44, 1550.003, 1000000.0),
            new MeasureConvertTable(43, 1550.003, 10000.0),

            new MeasureConvertTable(48, 1, 100.0),

            new MeasureConvertTable(1, 16.0, 1000.0)
        };


        /// <summary>
        /// Keys run 0 to 56 with no gaps, so Count is 57 and every key below Count exists; the
        /// Count checks in the Convert overloads rely on that. Keys are the Convert_* constants,
        /// and each value is the factor from the first unit in the constant's name to the second.
        /// For example, Convert_ft_mm = 15 maps to 304.8, so 2 ft × 304.8 = 609.6 mm. Key 0
        /// (Convert_none) maps to 1.
        /// </summary>
        private readonly Dictionary<int, double> convertDictionary = new Dictionary<int, double>() {
            { 0, 1 },
            { 1, 16 },
            { 2, 453.59 },
            { 3, 0.45359 },
            { 4, 0.0625 },
            { 5, 28.35 },
            { 6, 0.02835 },
            { 7, 0.001 },
            { 8, 0.0022046 },
            { 9, 0.035274 },
            { 10, 1000 },
            { 11, 2.2046 },
            { 12, 35.274 },
            { 13, 12 },
            { 14, 0.3048 },
            { 15, 304.8 },
            { 16, 30.48 },
            { 17, 0.083333 },
            { 18, 0.0254 },
            { 19, 25.4 },
            { 20, 2.54 },
            { 21, 3.2808 },
            { 22, 39.37 },
            { 23, 1000 },
            { 24, 100 },
            { 25, 0.0032808 },
            { 26, 0.03937 },
            { 27, 0.001 },
            { 28, 0.1 },
            { 29, 0.032808 },
            { 30, 0.3937 },
            { 31, 0.01 },
            { 32, 10 },
            { 33, 144 },
            { 34, 0.092903 },
            { 35, 929.03 },
            { 36, 92903 },
            { 37, 0.0069444 },
            { 38, 0.00064516 },
            { 39, 6.4516 },
            { 40, 645.16 },
            { 41, 10.764 },
            { 42, 1550 },
            { 43, 10000 },
            { 44, 1000000 },
            { 45, 0.0010764 },
            { 46, 0.155 },
            { 47, 0.0001 },
            { 48, 100 },
            { 49, 0.000010764 },
            { 50, 0.00155 },
            { 51, 0.000001 },
            { 52, 0.01 },
            { 53, 0.000061024 },
            { 54, 0.001 },
            { 55, 0.00000003531467 },
            { 56, 0.000000001000 }
        };

        /// <summary>
        /// These numbers match the Type argument given to each unitConversion row: 0 for the count
        /// rows, 1 distance, 2 area, 3 volume, 4 weight, 5 power, 6 gallon.
        /// </summary>
        public const int Measure_Type_None = 0;
        public const int Measure_Type_Distance = 1;
        public const int Measure_Type_Area = 2;
        public const int Measure_Type_Volume = 3;
        public const int Measure_Type_Weight = 4;
        public const int Measure_Type_Power = 5;
        public const int Measure_Type_Gallon = 6;

 

        /// <summary>
        /// Values 0 to 21 double as Index values of the unitConversion rows. Rows 1 to 4 are built
        /// from the Piece/Stock/Each/Unit constants and carry multipliers of 1 both ways.
        /// </summary>
        public const int Model_Measure_None = 0;
        public const int Model_Measure_Piece = 1;
        public const int Model_Measure_Stock = 2;
        public const int Model_Measure_Each = 3;
        public const int Model_Measure_Unit = 4;
        public const int Model_Measure_ft_m = 5;
        public const int Model_Measure_in_cm = 6;
        public const int Model_Measure_in_mm = 7;
        public const int Model_Measure_sqin_sqcm = 8;
        public const int Model_Measure_sqin_sqmm = 9;
        public const int Model_Measure_sqft_sqm = 10;
        public const int Model_Measure_lbcuin_kgcucm = 11;
        public const int Model_Measure_hp_kw = 12;
        public const int Model_Measure_lb_kg = 13;
        public const int Model_Measure_cuft_cum = 14;
        public const int Model_Measure_cuin_cucm = 15;
        public const int Model_Measure_cuin_cumm = 16;
        public const int Model_Measure_oz_g = 17;
        public const int Model_Measure_lbcuin_gcucm = 18;
        public const int Model_Measure_gallon_liter = 19;
        public const int Model_Measure_sqftgallon_sqmliter = 20;
        public const int Model_Measure_lbft_kgm = 21;
        

        /// <summary>
        /// Codes 5 to 21 equal the Model_Measure_* codes of the same name, so either set can be
        /// passed as setType to GetUnitConvert and the GetUnitText overloads.
        /// </summary>
        public const int Measure_None = 0;
        public const int Measure_ft_m = 5;
        public const int Measure_in_cm = 6;
        public const int Measure_in_mm = 7;
        public const int Measure_sqin_sqcm = 8;
        public const int Measure_sqin_sqmm = 9;
        public const int Measure_sqft_sqm = 10;
        public const int Measure_lbcuin_kgcucm = 11;
        public const int Measure_hp_kw = 12;
        public const int Measure_lb_kg = 13;
        public const int Measure_cuft_cum = 14;
        public const int Measure_cuin_cucm = 15;
        public const int Measure_cuin_cumm = 16;
        public const int Measure_oz_g = 17;
        public const int Measure_lbcuin_gcucm = 18;
        public const int Measure_gallon_liter = 19;
        public const int Measure_sqftgallon_sqmliter = 20;
        public const int Measure_lbft_kgm = 21;

        /// <summary>
        /// 22 to 24 lie past the last table Index (21). The methods therefore test for them before,
        /// or instead of, searching unitConversion, and GetTimeConvert remaps them to 0/1/2.
        /// </summary>
        public const int Measure_hour = 22;
        public const int Measure_minute = 23;
        public const int Measure_second = 24;

        /// <summary>
        /// A separate numbering used by ConvertWeight, ConvertLength and PartCreateConvert. It
        /// indexes no table and overlaps the Measure_* numbers only by value; UnitMeasure_Inch is
        /// 10, which is also Measure_sqft_sqm.
        /// </summary>
        public const int UnitMeasure_Piece = 0;
        public const int UnitMeasure_Stock = 1;
        public const int UnitMeasure_Pound = 2;
        public const int UnitMeasure_Foot = 3;
        public const int UnitMeasure_Kilogram = 4;
        public const int UnitMeasure_Meter = 5;
        public const int UnitMeasure_SquareFoot = 6;
        public const int UnitMeasure_SquareInch = 7;
        public const int UnitMeasure_SquareMeter = 8;
        public const int UnitMeasure_SquareCentimeter = 9;
        public const int UnitMeasure_Inch = 10;
        public const int UnitMeasure_Centimeter = 11;
        public const int UnitMeasure_Ounce = 12;
        public const int UnitMeasure_Gram = 13;
        public const int UnitMeasure_Millimeter = 14;
        public const int UnitMeasure_SquareMillimeter = 15;
        public const int UnitMeasure_CubicInch = 16;
        public const int UnitMeasure_CubicFoot = 17;
        public const int UnitMeasure_CubicCentimeter = 18;
        public const int UnitMeasure_CubicMillimeter = 19;
        public const int UnitMeasure_CubicMeter = 20;
        public const int UnitMeasure_Gallon = 21;
        public const int UnitMeasure_Liter = 22;
        

        /// <summary>
        /// Keys into convertDictionary. Convert_a_b reads as the factor taking a value in a to b,
        /// e.g. Convert_in_cm = 20 gives 2.54, so 3 in → 7.62 cm.
        /// </summary>
        public const int Convert_none = 0;

        public const int Convert_lb_oz = 1;
        public const int Convert_lb_g = 2;
        public const int Convert_lb_kg = 3;

        public const int Convert_oz_lb = 4;
        public const int Convert_oz_g = 5;
        public const int Convert_oz_kg = 6;

        public const int Convert_g_kg = 7;
        public const int Convert_g_lb = 8;
        public const int Convert_g_oz = 9;

        public const int Convert_Kg_G = 10;
        public const int Convert_Kg_Lb = 11;
        public const int Convert_Kg_Oz = 12;

        public const int Convert_ft_in = 13;
        public const int Convert_ft_m = 14;
        public const int Convert_ft_mm = 15;
        public const int Convert_ft_cm = 16;

        public const int Convert_in_ft = 17;
        public const int Convert_in_m = 18;
        public const int Convert_in_mm = 19;
        public const int Convert_in_cm = 20;
        
        public const int Convert_m_ft = 21;
        public const int Convert_m_in = 22;
        public const int Convert_m_mm = 23;
        public const int Convert_m_cm = 24;

        public const int Convert_mm_ft = 25;
        public const int Convert_mm_in = 26;
        public const int Convert_mm_m = 27;
        public const int Convert_mm_cm = 28;

        public const int Convert_cm_ft = 29;
        public const int Convert_cm_in = 30;
        public const int Convert_cm_m = 31;
        public const int Convert_cm_mm = 32;



        public const int Convert_sqft_sqin = 33;
        public const int Convert_sqft_sqm = 34;
        public const int Convert_sqft_sqcm = 35;
        public const int Convert_sqft_sqmm = 36;

        public const int Convert_sqin_sqft = 37;
        public const int Convert_sqin_sqm = 38;
        public const int Convert_sqin_sqcm = 39;
        public const int Convert_sqin_sqmm = 40;
        
        public const int Convert_sqm_sqft = 41;
        public const int Convert_sqm_sqin = 42;
        public const int Convert_sqm_sqcm = 43;
        public const int Convert_sqm_sqmm = 44;

        public const int Convert_sqcm_sqft = 45;
        public const int Convert_sqcm_sqin = 46;
        public const int Convert_sqcm_sqm = 47;
        public const int Convert_sqcm_sqmm = 48;
        

        public const int Convert_sqmm_sqft = 49;
        public const int Convert_sqmm_sqin = 50;
        public const int Convert_sqmm_sqm = 51;
        public const int Convert_sqmm_sqcm = 52;

        public const int Convert_cumm_cuin = 53;
        public const int Convert_cumm_cucm = 54;
        public const int Convert_cumm_cuft = 55;
        public const int Convert_cumm_cum = 56;


        /// <summary>
        /// Positions in MTGlobals.LabelList used to build the unitConversion row strings. The time
        /// labels use MTGlobals' own Label_* constants instead.
        /// </summary>
        public const int Label_piece = 0;
        public const int Label_stock = 1;
        public const int Label_each = 2;
        public const int Label_unit = 3;
        public const int Label_in = 4;
        public const int Label_ft = 5;
        public const int Label_mm = 6;
        public const int Label_cm = 7;
        public const int Label_m = 8;
        public const int Label_sqin = 9;
        public const int Label_sqft = 10;
        public const int Label_sqmm = 11;
        public const int Label_sqcm = 12;
        public const int Label_sqm = 13;
        public const int Label_cuin = 14;
        public const int Label_cuft = 15;
        public const int Label_cumm = 16;
        public const int Label_cucm = 17;
        public const int Label_cum = 18;
        public const int Label_oz = 19;
        public const int Label_lb = 20;
        public const int Label_g = 21;
        public const int Label_kg = 22;
        public const int Label_lbcuin = 23;
        public const int Label_gcucm = 24;
        public const int Label_kgcucm = 25;
        public const int Label_lbft = 26;
        public const int Label_kgm = 27;
        public const int Label_gallon = 28;
        public const int Label_liter = 29;
        public const int Label_sqftgallon = 30;
        public const int Label_sqmliter = 31;
        public const int Label_hp = 32;
        public const int Label_kw = 33;

 

        /// <summary>
        /// One row per unit pair: a code, a group number, three label strings, and the two
        /// multipliers for English→metric and metric→English.
        /// </summary>
        public class UnitConversionTable
        {
            public UnitConversionTable(int setIndex,
                                       int setType,
                                       string setConvertionUnit,
                                       string setEnglishUnit,
                                       string setMetricUnit,
                                       double setEnglish2MetricMultiplier,
                                       double setMetric2EnglishMultiplier)
            {
                Index = setIndex;
                Type = setType;
                ConvertionUnit = setConvertionUnit;
                EnglishUnit = setEnglishUnit;
                MetricUnit = setMetricUnit;
                English2MetricMultiplier = setEnglish2MetricMultiplier;
                Metric2EnglishMultiplier = setMetric2EnglishMultiplier;
            }

            public int Index { get; set; }
            public int Type { get; set; }
            public string ConvertionUnit { get; set; }
            public string EnglishUnit { get; set; }
            public string MetricUnit { get; set; }
            public double English2MetricMultiplier { get; set; }
            public double Metric2EnglishMultiplier { get; set; }
        }

        /// <summary>
        /// Holds 22 rows whose Index values cover 0 to 21 once each, so Count is 22 and any setType
        /// from 1 to 21 is found by the searches. List order is not Index order (hp_kw follows
        /// lbft_kgm), and FillCombo_UnitConversion keeps list order. Labels are read from
        /// MTGlobals.LabelList when an instance is built, so a later change to that list does not
        /// reach existing rows.
        /// </summary>
        private readonly List<UnitConversionTable> unitConversion = new List<UnitConversionTable>(){
                new UnitConversionTable(Measure_None, 0, "", "", "", 1, 1),
                new UnitConversionTable(Model_Measure_Piece, 0, MTGlobals.LabelList[Label_piece], MTGlobals.LabelList[Label_piece], MTGlobals.LabelList[Label_piece], 1, 1),
                new UnitConversionTable(Model_Measure_Stock, 0, MTGlobals.LabelList[Label_stock], MTGlobals.LabelList[Label_stock], MTGlobals.LabelList[Label_stock], 1, 1),
                new UnitConversionTable(Model_Measure_Each, 0, MTGlobals.LabelList[Label_each], MTGlobals.LabelList[Label_each], MTGlobals.LabelList[Label_each], 1, 1),
                new UnitConversionTable(Model_Measure_Unit, 0, MTGlobals.LabelList[Label_unit], MTGlobals.LabelList[Label_unit], MTGlobals.LabelList[Label_unit], 1, 1),

                new UnitConversionTable(Measure_ft_m, 1, MTGlobals.LabelList[Label_ft], MTGlobals.LabelList[Label_ft], MTGlobals.LabelList[Label_m], .30480, 3.28083),
                new UnitConversionTable(Measure_in_cm, 1, MTGlobals.LabelList[Label_in], MTGlobals.LabelList[Label_in], MTGlobals.LabelList[Label_cm], 2.5400, .3937007874),
                new UnitConversionTable(Measure_in_mm, 1, MTGlobals.LabelList[Label_in], MTGlobals.LabelList[Label_in], MTGlobals.LabelList[Label_mm], 25.400, .0393700787),
                new UnitConversionTable(Measure_sqin_sqcm, 2, MTGlobals.LabelList[Label_sqin], MTGlobals.LabelList[Label_sqin], MTGlobals.LabelList[Label_sqcm], 6.4516, .1550003),
                new UnitConversionTable(Measure_sqin_sqmm, 2, MTGlobals.LabelList[Label_sqin], MTGlobals.LabelList[Label_sqin], MTGlobals.LabelList[Label_sqmm], 645.16, .001550003),
                new UnitConversionTable(Measure_sqft_sqm, 2, MTGlobals.LabelList[Label_sqft], MTGlobals.LabelList[Label_sqft], MTGlobals.LabelList[Label_sqm], .09290304, 10.763910),
                new UnitConversionTable(Measure_lbcuin_kgcucm, 4, MTGlobals.LabelList[Label_cuin], MTGlobals.LabelList[Label_lbcuin], MTGlobals.LabelList[Label_kgcucm], .0276800, 36.1273),
                new UnitConversionTable(Measure_lb_kg, 4, MTGlobals.LabelList[Label_lb], MTGlobals.LabelList[Label_lb], MTGlobals.LabelList[Label_kg], .4536, 2.204585),
                new UnitConversionTable(Measure_oz_g, 4, MTGlobals.LabelList[Label_oz], MTGlobals.LabelList[Label_oz], MTGlobals.LabelList[Label_g], 28.34952, .0352736),
                new UnitConversionTable(Measure_lbft_kgm, 4, MTGlobals.LabelList[Label_lbft], MTGlobals.LabelList[Label_lbft], MTGlobals.LabelList[Label_kgm], 1.4881639, .67196900),

                new UnitConversionTable(Measure_hp_kw, 5, MTGlobals.LabelList[Label_hp], MTGlobals.LabelList[Label_hp], MTGlobals.LabelList[Label_kw], .7456999, 1.3410220),

                new UnitConversionTable(Measure_cuft_cum, 3, MTGlobals.LabelList[Label_cuft], MTGlobals.LabelList[Label_cuft], MTGlobals.LabelList[Label_cum], .02831685, 35.31467),
                new UnitConversionTable(Measure_cuin_cucm, 3, MTGlobals.LabelList[Label_cuin], MTGlobals.LabelList[Label_cuin], MTGlobals.LabelList[Label_cucm], 16.38706, .06102374),
                new UnitConversionTable(Measure_cuin_cumm, 3, MTGlobals.LabelList[Label_cuin], MTGlobals.LabelList[Label_cuin], MTGlobals.LabelList[Label_cumm], 16387.06, .00006102374),

                new UnitConversionTable(Measure_lbcuin_gcucm, 3, MTGlobals.LabelList[Label_lbcuin], MTGlobals.LabelList[Label_lbcuin], MTGlobals.LabelList[Label_gcucm], 27.68, .0361300),
                new UnitConversionTable(Measure_gallon_liter, 6,  MTGlobals.LabelList[Label_gallon], MTGlobals.LabelList[Label_gallon], MTGlobals.LabelList[Label_liter], 3.7854120000, .2641720),
                new UnitConversionTable(Measure_sqftgallon_sqmliter, 6, MTGlobals.LabelList[Label_sqftgallon], MTGlobals.LabelList[Label_sqftgallon], MTGlobals.LabelList[Label_sqmliter], .024542, 40.745833)
        };



        /// <summary>
        /// Field initializers run before this empty body and index MTGlobals.LabelList up to
        /// Label_kw (33), so that list must be filled before any instance is created.
        /// </summary>
        public UnitConversion()
        {
        }


        /// <summary>
        /// Returns the dictionary value for one of two keys, picked by a flag: 0 takes setEIndex, 1
        /// takes setMIndex, and any other flag yields 0.0. For example, Convert(1, 19, 26) returns
        /// dict[26] = 0.03937.
        /// </summary>
        public double Convert(int setEMUnit, int setEIndex, int setMIndex)
        {
            // Only the upper bound is tested. A negative index that is then looked up reaches the
            // dictionary indexer, which throws KeyNotFoundException. Note that an out-of-range
            // index on the unused side still forces 0.
            if (setEIndex >= convertDictionary.Count || setMIndex >= convertDictionary.Count )
                return 0;

            double dReturn = 0.0;

            if (setEMUnit == 0)
            {
                if (setEIndex < convertDictionary.Count)
                {
                    dReturn = convertDictionary[setEIndex];
                }
            }

            if (setEMUnit == 1)
            {
                if (setMIndex < convertDictionary.Count)
                {
                    dReturn = convertDictionary[setMIndex];
                }
            }

            return dReturn;
        }

        /// <summary>
        /// Picks the factor for the target side. From 0 it reads setMIndex, and from 1 it reads
        /// setEIndex. Example: Convert(0, 1, 19, 26) returns dict[26] = 0.03937, while Convert(1,
        /// 0, 19, 26) returns dict[19] = 25.4. A setFrom other than 0 or 1 returns 0.0.
        /// </summary>
        public double Convert(int setFrom , int setTo ,int setEIndex, int setMIndex)
        {
            if (setEIndex >= convertDictionary.Count || setMIndex >= convertDictionary.Count)
                return 0;

            // The equal-side test comes after the range guard, so an out-of-range index returns 0
            // even when setFrom equals setTo.
            if (setFrom == setTo)
                return 1.0;        

            double dReturn = 0.0;

            if (setFrom == 0)
            {
                if (setEIndex < convertDictionary.Count)
                {
                    dReturn = convertDictionary[setMIndex];
                }
            }

            if (setFrom == 1)
            {
                if (setMIndex < convertDictionary.Count)
                {
                    dReturn = convertDictionary[setEIndex];
                }
            }

            return dReturn;
        }

        /// <summary>
        /// Plain lookup by Convert_* code. A code of 57 or more gives 0.0, and a negative code
        /// throws KeyNotFoundException from the indexer.
        /// </summary>
        public double Convert(int setIndex)
        {
            double dReturn = 0.0;

            if (setIndex < convertDictionary.Count)
            {
                dReturn = convertDictionary[setIndex];
            }

            return dReturn;
        }


        /// <summary>
        /// Returns the unitConversion multiplier for a Measure_* code and a direction, with fixed
        /// answers for time codes and 1.0 for every case the table cannot answer.
        /// </summary>
        public double GetUnitConvert(int setFrom, int setTo, int setType)
        {

            // Time codes return a factor to seconds whatever setFrom and setTo are: hour gives
            // 3600 and minute gives 60. These tests must precede the range guard, because 22 and
            // 23 are at or above Count and would otherwise return 1.0.
            if (setType == Measure_hour)
            {
                return GetTimeConvert(Measure_hour, Measure_second);
            }

            if (setType == Measure_minute)
            {
                return GetTimeConvert(Measure_minute, Measure_second);
            }

            // Returns 1.0 for code 0, for negative codes, for any code of 22 or more (including
            // Measure_second), and whenever both sides are equal.
            if (setType <= 0 || setType >= unitConversion.Count || setFrom == setTo)
                return 1.0;

            foreach (UnitConversionTable temps in unitConversion)
            {
                if (setType == temps.Index)
                {
                    // Only setTo sets the direction: 1 selects English→metric and anything else
                    // selects metric→English. Example: type Measure_in_mm (7) with setTo 1 gives
                    // 25.4, and with setTo 0 gives 0.0393700787.
                    if (setTo == 1)
                        return temps.English2MetricMultiplier;
                    else
                        return temps.Metric2EnglishMultiplier;
                }
            }

            return 1.0;
        }
   
        /// <summary>
        /// Returns the row's ConvertionUnit label, or the full time-unit names for codes 22 to 24.
        /// </summary>
        public string GetUnitText(int setType)
        {
            // Accepts 0 to 24. Code 0 passes and matches row 0, whose ConvertionUnit is "", so it
            // also yields an empty string.
            if (setType <0 || setType >24 )
                return string.Empty ;

            if (setType == Measure_hour)
            {
                return MTGlobals.LabelList[MTGlobals.Label_hour];
            }


            if (setType == Measure_minute)
            {
                return MTGlobals.LabelList[MTGlobals.Label_minute];
            }

            if (setType == Measure_second)
            {
                return MTGlobals.LabelList[MTGlobals.Label_second];
            }


            // ConvertionUnit can differ from EnglishUnit: for Measure_lbcuin_kgcucm (11) it is the
            // Label_cuin text, while EnglishUnit is Label_lbcuin.
            foreach (UnitConversionTable temps in unitConversion)
            {
                if (setType == temps.Index)
                    return temps.ConvertionUnit;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the English or metric label of a row, using abbreviated time labels (h, mn, s)
        /// rather than the full names returned by the one-argument overload.
        /// </summary>
        public string GetUnitText(int setType, int setUnit)
        {
            // The time codes are tested before any range check, so 22, 23 and 24 all resolve here
            // even though none has a table row.
            if (setType == Measure_hour)
            {
                return MTGlobals.LabelList[MTGlobals.Label_h];
            }


            if (setType == Measure_minute)
            {
                return MTGlobals.LabelList[MTGlobals.Label_mn];
            }

            if (setType == Measure_second)
            {
                return MTGlobals.LabelList[MTGlobals.Label_s];
            }


            // Unlike the one-argument overload, code 0 returns string.Empty here without reaching
            // row 0.
            if (setType <= 0 || setType >= unitConversion.Count )
                return string.Empty ;

            foreach (UnitConversionTable temps in unitConversion)
            {
                if (setType == temps.Index)
                {
                    // Any setUnit other than 0 selects the metric label, so 1, 2 or -1 all give
                    // MetricUnit.
                    if (setUnit == 0)
                        return temps.EnglishUnit;
                    else
                        return temps.MetricUnit;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Finds the measureConvert row whose Index equals type, then returns EnglishMultiplier for
        /// unit 0 and MetricMultiplier otherwise. With no matching row it returns 1.0, so an
        /// unknown code leaves a product unchanged.
        /// </summary>
        public double GetMeasureConvert(int unit, int type)
        {
            foreach (MeasureConvertTable temp in measureConvert)
            {
                if (type == temp.Index)
                {
                    if (unit == 0)
                        return temp.EnglishMultiplier;
                    else
                        return temp.MetricMultiplier;
                }
            }
            return 1.0;
        }

        /// <summary>
        /// Maps a pair of UnitMeasure_* weight codes to a convertDictionary factor. setBuyUnit
        /// equals at most one of the four tested codes, so at most one block assigns mult.
        /// </summary>
        public double ConvertWeight(int setBuyUnit, int setSellUnit)
        {
            double mult = 0.0;

            // Equal codes return 1 even for non-weight units such as UnitMeasure_Piece. Any other
            // pair not covered below leaves mult at 0.0. Example: Kilogram→Pound uses
            // Convert(Convert_Kg_Lb) = 2.2046, so 5 kg → 11.023 lb.
            if (setBuyUnit == setSellUnit)
                return 1;

            //convert to ounces 
            if (setBuyUnit == UnitMeasure_Pound)
            {
                if (setSellUnit == UnitMeasure_Ounce)
                {
                    //to oz 
                    mult = Convert(Convert_lb_oz);
                }
                else if (setSellUnit == UnitMeasure_Kilogram)
                {
                    //to kg 
                    mult = Convert(Convert_lb_kg);
                }
                else if (setSellUnit == UnitMeasure_Gram)
                {
                    //'to g 
                    mult = Convert(Convert_lb_g);
                }
            }

            // Ounce→Gram reads key 5 (28.35), so 4 oz → 113.4 g.
            if (setBuyUnit == UnitMeasure_Ounce)
            {
                if (setSellUnit == UnitMeasure_Pound)
                {
                    //to Lb 
                    mult = Convert(Convert_oz_lb);
                }
                else if (setSellUnit == UnitMeasure_Kilogram)
                {
                    //to kg 
                    mult = Convert(Convert_oz_kg);
                }
                else if (setSellUnit == UnitMeasure_Gram)
                {
                    //' to g 
                    mult = Convert(Convert_oz_g);
                }
            }
            //convert to kilos 
            if (setBuyUnit == UnitMeasure_Kilogram)
            {
                // Kilogram→Gram reads key 10 (1000), and Kilogram→Ounce reads key 12 (35.274).
                if (setSellUnit == UnitMeasure_Pound)
                {
                    //to Lb 
                    mult = Convert(Convert_Kg_Lb);
                }
                else if (setSellUnit == UnitMeasure_Ounce)
                {
                    //to oz 
                    mult = Convert(Convert_Kg_Oz);
                }
                else if (setSellUnit == UnitMeasure_Gram)
                {
                    //to g 
                    mult = Convert(Convert_Kg_G);
                }
            }
            //convert to grams 
            if (setBuyUnit == UnitMeasure_Gram)
            {
                // Gram→Pound reads key 8 (0.0022046), so 1000 g → 2.2046 lb.
                if (setSellUnit == UnitMeasure_Pound)
                {
                    //' to Lb 
                    mult = Convert(Convert_g_lb);
                }
                else if (setSellUnit == UnitMeasure_Ounce)
                {
                    //'to oz 
                    mult = Convert(Convert_g_oz);
                }
                else if (setSellUnit == UnitMeasure_Kilogram)
                {
                    //to kg 
                    mult = Convert(Convert_g_kg);
                }
            }
                
            return mult;
        }

        /// <summary>
        /// Covers linear and area UnitMeasure_* codes in one method. A pair that mixes a linear and
        /// an area code, or uses any cubic, weight or count code, returns 0.0 unless both codes are
        /// equal, which returns 1.
        /// </summary>
        public double ConvertLength(int setBuyUnit, int setSellUnit)
        {
            double mult = 0.0;

            if (setBuyUnit == setSellUnit)
                return 1;

            // Example: Foot→Centimeter reads Convert_ft_cm (key 16, 30.48), so 3 ft → 91.44 cm.
            if (setBuyUnit == UnitMeasure_Foot)
            {
                if (setSellUnit == UnitMeasure_Inch)
                {
                    //to inch 
                    mult = Convert(Convert_ft_in);
                }
                else if (setSellUnit == UnitMeasure_Meter)
                {
                    // to m 
                    mult = Convert(Convert_ft_m);
                }
                else if (setSellUnit == UnitMeasure_Centimeter)
                {
                    // to cm 
                    mult = Convert(Convert_ft_cm);
                }
                else if (setSellUnit == UnitMeasure_Millimeter)
                {
                    // to mm 
                    mult = Convert(Convert_ft_mm);
                }
            }


            // Inch→Millimeter reads key 19 (25.4), and Inch→Foot reads key 17 (0.083333).
            if (setBuyUnit == UnitMeasure_Inch)
            {
                if (setSellUnit == UnitMeasure_Foot)
                {
                    // to ft 
                    mult = Convert(Convert_in_ft);
                }
                else if (setSellUnit == UnitMeasure_Meter)
                {
                    //to m 
                    mult = Convert(Convert_in_m);
                }
                else if (setSellUnit == UnitMeasure_Centimeter)
                {
                    //to cm 
                    mult = Convert(Convert_in_cm);
                }
                else if (setSellUnit == UnitMeasure_Millimeter)
                {
                    //to mm 
                    mult = Convert(Convert_in_mm);
                }
            }

            // Meter→Inch reads key 22 (39.37), so 2 m → 78.74 in.
            if (setBuyUnit == UnitMeasure_Meter)
            {
                if (setSellUnit == UnitMeasure_Foot)
                {
                    // to ft 
                    mult = Convert(Convert_m_ft);
                }
                else if (setSellUnit == UnitMeasure_Inch)
                {
                    // to in 
                    mult = Convert(Convert_m_in);
                }
                else if (setSellUnit == UnitMeasure_Centimeter)
                {
                    //to cm 
                    mult = Convert(Convert_m_cm);
                }
                else if (setSellUnit == UnitMeasure_Millimeter)
                {
                    //to mm 
                    mult = Convert(Convert_m_mm);
                }
            }

            // Centimeter→Millimeter reads key 32 (10), and Centimeter→Meter reads key 31 (0.01).
            if (setBuyUnit == UnitMeasure_Centimeter)
            {
                if (setSellUnit == UnitMeasure_Foot)
                {
                    // to ft 
                    mult = Convert(Convert_cm_ft);
                }
                else if (setSellUnit == UnitMeasure_Inch)
                {
                    //to in 
                    mult = Convert(Convert_cm_in);
                }
                else if (setSellUnit == UnitMeasure_Meter)
                {
                    // to m 
                    mult = Convert(Convert_cm_m);
                }
                else if (setSellUnit == UnitMeasure_Millimeter)
                {
                    //to mm 
                    mult = Convert(Convert_cm_mm);
                }
            }

            // Millimeter→Inch reads key 26 (0.03937), so 100 mm → 3.937 in.
            if (setBuyUnit == UnitMeasure_Millimeter)
            {
                if (setSellUnit == UnitMeasure_Foot)
                {
                    //to ft 
                    mult = Convert(Convert_mm_ft);
                }
                else if (setSellUnit == UnitMeasure_Inch)
                {
                    // to in 
                    mult = Convert(Convert_mm_in);
                }
                else if (setSellUnit == UnitMeasure_Meter)
                {
                    //to m 
                    mult = Convert(Convert_mm_m);
                }
                else if (setSellUnit == UnitMeasure_Centimeter)
                {
                    //to cm 
                    mult = Convert(Convert_mm_cm);
                }
            }

            // Area factors are the squares of the linear ones: Square Foot→Square Inch reads key
            // 33 (144), and Square Foot→Square Meter reads key 34 (0.092903).
            if (setBuyUnit == UnitMeasure_SquareFoot)
            {
                if (setSellUnit == UnitMeasure_SquareInch)
                {
                    // to in 
                    mult = Convert(Convert_sqft_sqin);
                }
                else if (setSellUnit == UnitMeasure_SquareMeter)
                {
                    //to m 
                    mult = Convert(Convert_sqft_sqm);
                }
                else if (setSellUnit == UnitMeasure_SquareCentimeter)
                {
                    //to cm 
                    mult = Convert(Convert_sqft_sqcm);
                }
                else if (setSellUnit == UnitMeasure_SquareMillimeter)
                {
                    // to mm 
                    mult = Convert(Convert_sqft_sqmm);
                }
            }

            // Square Inch→Square Millimeter reads key 40 (645.16), so 2 sq in → 1290.32 sq mm.
            if (setBuyUnit == UnitMeasure_SquareInch)
            {
                if (setSellUnit == UnitMeasure_SquareFoot)
                {
                    //to ft 
                    mult = Convert(Convert_sqin_sqft);
                }
                else if (setSellUnit == UnitMeasure_SquareMeter)
                {
                    //to m 
                    mult = Convert(Convert_sqin_sqm);
                }
                else if (setSellUnit == UnitMeasure_SquareCentimeter)
                {
                    //to cm 
                    mult = Convert(Convert_sqin_sqcm);
                }
                else if (setSellUnit == UnitMeasure_SquareMillimeter)
                {
                    //to mm 
                    mult = Convert(Convert_sqin_sqmm);
                }
            }

            // Square Meter→Square Millimeter reads key 44 (1,000,000), and Square Meter→Square
            // Foot reads key 41 (10.764).
            if (setBuyUnit == UnitMeasure_SquareMeter)
            {
                if (setSellUnit == UnitMeasure_SquareFoot)
                {
                    //to ft 
                    mult = Convert(Convert_sqm_sqft);
                }
                else if (setSellUnit == UnitMeasure_SquareInch)
                {
                    //to in 
                    mult = Convert(Convert_sqm_sqin);
                }
                else if (setSellUnit == UnitMeasure_SquareCentimeter)
                {
                    //to cm 
                    mult = Convert(Convert_sqm_sqcm);
                }
                else if (setSellUnit == UnitMeasure_SquareMillimeter)
                {
                    //t omm 
                    mult = Convert(Convert_sqm_sqmm);
                }
            }

            // Square Centimeter→Square Millimeter reads key 48 (100), and Square Centimeter→Square
            // Meter reads key 47 (0.0001).
            if (setBuyUnit == UnitMeasure_SquareCentimeter)
            {
                if (setSellUnit == UnitMeasure_SquareFoot)
                {
                    //to ft 
                    mult = Convert(Convert_sqcm_sqft);
                }
                else if (setSellUnit == UnitMeasure_SquareInch)
                {
                    // to in 
                    mult = Convert(Convert_sqcm_sqin);
                }
                else if (setSellUnit == UnitMeasure_SquareMeter)
                {
                    //to m
                    mult = Convert(Convert_sqcm_sqm);
                }
                else if (setSellUnit == UnitMeasure_SquareMillimeter)
                {
                    // to mm 
                    mult = Convert(Convert_sqcm_sqmm);
                }
            }

            // Square Millimeter→Square Inch reads key 50 (0.00155), so 645.16 sq mm → about
            // 0.999998 sq in.
            if (setBuyUnit == UnitMeasure_SquareMillimeter)
            {
                if (setSellUnit == UnitMeasure_SquareFoot)
                {
                    //to ft 
                    mult = Convert(Convert_sqmm_sqft);
                }
                else if (setSellUnit == UnitMeasure_SquareInch)
                {
                    // to in 
                    mult = Convert(Convert_sqmm_sqin);
                }
                else if (setSellUnit == UnitMeasure_SquareMeter)
                {
                    //to m 
                    mult = Convert(Convert_sqmm_sqm);
                }
                else if (setSellUnit == UnitMeasure_SquareCentimeter)
                {
                    //to cm 
                    mult = Convert(Convert_sqmm_sqcm);
                }
            }
            return mult;
        }

        /// <summary>
        /// Returns the factor between hours, minutes and seconds. Either side may be given as
        /// Measure_hour/minute/second (22/23/24) or as the 0/1/2 values that FillComboTime stores.
        /// </summary>
        public double GetTimeConvert(int setFrom, int setTo)
        {
            double iMult = 1.0;

            // The remapped values 0 to 2 never equal 22 to 24, so these sequential ifs cannot
            // chain. A mixed call such as (23, 2) already compares minute with second.
            if (setFrom == Measure_second)
                setFrom = 2;

            if (setFrom == Measure_minute)
                setFrom = 1;

            if (setFrom == Measure_hour)
                setFrom = 0;

            if (setTo == Measure_second)
                setTo = 2;

            if (setTo == Measure_minute)
                setTo = 1;

            if (setTo == Measure_hour)
                setTo = 0;

            // Equal units, and any code outside 0 to 2 after remapping, fall through with the
            // factor 1.0.
            if (setFrom != setTo)
            {
                switch (setFrom)
                {
                    //convert 'from' hours 
                    case 0:
                        if (setTo == 1)
                        {
                            //' to minutes 
                            iMult = 60.0;
                        }
                        else if (setTo == 2)
                        {
                            //to seconds 
                            iMult = 3600.0;
                        }
                        break;
                    //convert 'from' minutes 
                    case 1:
                        // 0.01666667 is 1/60 rounded, so 90 min → 1.5000003 h rather than exactly
                        // 1.5.
                        if (setTo == 0)
                        {
                            //to hours 
                            iMult = 0.01666667;
                        }
                        else if (setTo == 2)
                        {
                            //to seconds 
                            iMult = 60.0; ;
                        }
                        break;
                    //convert 'from' seconds 
                    case 2:
                        // 0.0002777778 is 1/3600 rounded, so 7200 s → about 2.0000002 h.
                        if (setTo == 0)
                        {
                            //'to hours 
                            iMult = 0.0002777778;
                        }
                        else if (setTo == 1)
                        {
                            // to minutes 
                            iMult = 0.01666667;
                        }
                        break;
                }
            }
            return iMult;
        }

        /// <summary>
        /// Scales a value measured in mm, mm² or mm³ (setFeatureUnitMeasure) into one side of the
        /// model's unit pair. setPartUnit 0 selects the English side and 1 selects the metric side.
        /// The value is multiplied in place rather than returned as a factor.
        /// </summary>
        public double PartCreateConvert(double setInputValue, int setPartUnit, int setFeatureUnitMeasure, int setModelUnitMeasure)
        {
            // Starting from the input means every combination not matched below, including
            // setPartUnit values other than 0 or 1, returns the input unchanged.
            double dMult = setInputValue;
            if (setFeatureUnitMeasure == UnitConversion.UnitMeasure_Millimeter)
            {
                // With an in/mm model, the metric side is already millimeters, so only part unit 0
                // needs a factor.
                if (setModelUnitMeasure == UnitConversion.Measure_in_mm)
                {
                    if (setPartUnit == 0)
                    {
                        dMult *= Convert(Convert_mm_in);
                    }
                }
                else if (setModelUnitMeasure == UnitConversion.Measure_in_cm)
                {
                    // Example: 254 mm with an in/cm model gives 254 × 0.03937 = 10.0 in for part
                    // unit 0, or 254 × 0.1 = 25.4 cm for part unit 1.
                    if (setPartUnit == 0)
                    {
                        dMult *= Convert(Convert_mm_in); 
                    }
                    else if (setPartUnit == 1)
                    {
                        dMult *= Convert(Convert_mm_cm); 
                    }
                }
                else if (setModelUnitMeasure == UnitConversion.Measure_ft_m)
                {
                    // With a ft/m model, 1000 mm gives 3.2808 ft via key 25, or 1 m via key 27.
                    if (setPartUnit == 0)
                    {
                        dMult *= Convert(Convert_mm_ft); 
                    }
                    else if (setPartUnit == 1)
                    {
                        dMult *= Convert(Convert_mm_m); 
                    }
                }
            }
            else if (setFeatureUnitMeasure == UnitConversion.UnitMeasure_SquareMillimeter)
            {
                // The area branch mirrors the linear one using the sqmm keys 49 to 52. Example:
                // 645.16 mm² with part unit 0 gives about 0.999998 sq in.
                if (setModelUnitMeasure == UnitConversion.Measure_sqin_sqmm)
                {
                    if (setPartUnit == 0)
                    {
                        dMult *= Convert(Convert_sqmm_sqin);
                    }
                }
                else if (setModelUnitMeasure == UnitConversion.Measure_sqin_sqcm)
                {
                    if (setPartUnit == 0)
                    {
                        dMult *= Convert(Convert_sqmm_sqin); 
                    }
                    else if (setPartUnit == 1)
                    {
                        dMult *= Convert(Convert_sqmm_sqcm); 
                    }
                }
                else if (setModelUnitMeasure == UnitConversion.Measure_sqft_sqm)
                {
                    if (setPartUnit == 0)
                    {
                        dMult *= Convert(Convert_sqmm_sqft); 
                    }
                    else if (setPartUnit == 1)
                    {
                        dMult *= Convert(Convert_sqmm_sqm); 
                    }
                }
            }
            else if (setFeatureUnitMeasure == UnitConversion.UnitMeasure_CubicMillimeter)
            {
                // The cubic branch uses keys 53 to 56. Example: 1,000,000 mm³ gives 0.001 m³ with
                // a cu ft/cu m model at part unit 1, or 1000 cm³ with a cu in/cu cm model.
                if (setModelUnitMeasure == UnitConversion.Measure_cuin_cumm)
                {
                    if (setPartUnit == 0)
                    {
                        dMult *= Convert(Convert_cumm_cuin); 
                    }
                }
                else if (setModelUnitMeasure == UnitConversion.Measure_cuin_cucm)
                {
                    if (setPartUnit == 0)
                    {
                        dMult *= Convert(Convert_cumm_cuin); 
                    }
                    else if (setPartUnit == 1)
                    {
                        dMult *= Convert(Convert_cumm_cucm); 
                    }
                }
                else if (setModelUnitMeasure == UnitConversion.Measure_cuft_cum)
                {
                    if (setPartUnit == 0)
                    {
                        dMult *= Convert(Convert_cumm_cuft); 
                    }
                    else if (setPartUnit == 1)
                    {
                        dMult *= Convert(Convert_cumm_cum);
                    }
                }
            }
            return dMult;
        }

        /// <summary>
        /// Lists every unitConversion row in list order: Text is ConvertionUnit and Value is the
        /// row Index, so a selected Value can be passed back as setType. The first item is row 0,
        /// with empty text and Value 0. The method returns true in every case.
        /// </summary>
        public bool FillCombo_UnitConversion( ComboBoxEx setComboBox)
        {
            // Clearing first keeps repeated calls from stacking duplicate items.
            setComboBox.Items.Clear();
            foreach (UnitConversionTable temp in unitConversion)
            {
                var comboItem = new ComboItem();
                comboItem.Text = temp.ConvertionUnit;
                comboItem.Value = temp.Index;
                int index = setComboBox.Items.Add(comboItem);
            }
            return true;
        }


        /// <summary>
        /// Fills the box with a blank item followed by hour, minute and second abbreviations. The
        /// values 0, 1 and 2 are the codes GetTimeConvert and GetTimeString accept directly. The
        /// method returns true in every case.
        /// </summary>
        public bool FillComboTime(ComboBoxEx setComboBox)
        {
            setComboBox.Items.Clear();

            // The blank item carries -1. GetTimeString(-1) gives "", and GetTimeConvert treats -1
            // as unknown and returns 1.0.
            var comboItem = new ComboItem();
            comboItem.Text = "";
            comboItem.Value = -1;
            setComboBox.Items.Add(comboItem);

            comboItem = new ComboItem();
            comboItem.Text = MTGlobals.LabelList[MTGlobals.Label_h];
            comboItem.Value = 0;
            var index = setComboBox.Items.Add(comboItem);

            comboItem = new ComboItem();
            comboItem.Text = MTGlobals.LabelList[MTGlobals.Label_mn];
            comboItem.Value = 1;
            index = setComboBox.Items.Add(comboItem);

            comboItem = new ComboItem();
            comboItem.Text = MTGlobals.LabelList[MTGlobals.Label_s];
            comboItem.Value = 2;
            index = setComboBox.Items.Add(comboItem);

            return true;

        }


        /// <summary>
        /// Inverse of FillComboTime's values: 0, 1 and 2 give the h, mn and s labels, and any other
        /// value gives "".
        /// </summary>
        public string GetTimeString(int setValue)
        {
            if (setValue == 0)
            {
                return MTGlobals.LabelList[MTGlobals.Label_h];
            }

            if (setValue == 1)
            {
                return MTGlobals.LabelList[MTGlobals.Label_mn];
            }

            if (setValue == 2)
            {
                return MTGlobals.LabelList[MTGlobals.Label_s];
            }

            return "";
        }

        /// <summary>
        /// Searches the same rows as GetUnitText(int) but without its range and time checks. Codes
        /// 22 to 24 and negatives find no row and return string.Empty, whereas GetUnitText(22)
        /// returns the hour label.
        /// </summary>
        public string GetConversionUnit_UnitConversion(int setValue)
        {
            foreach (UnitConversionTable temp in unitConversion)
            {
                if (temp.Index == setValue)
                {
                    return temp.ConvertionUnit;
                }
            }

            return string.Empty;
        }
    }

}
