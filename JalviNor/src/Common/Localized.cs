namespace JalviNor
{
    public static class Localized
    {
        public const string ItemDontHaveTable = "ItemDontHaveTable";
        public const string Height = "Height";
        public const string Width = "Width";
        public const string Depth = "Depth";
        public const string Size = "Size";
        public const string FlangeWidth = "FlangeWidth";
        public const string EnterWeight = "EnterWeight";
        public const string StockSize = "StockSize";
        public const string Thickness = "Thickness";
        public const string SizeMtrl = "SizeMtrl";
        public const string Wall = "Wall";
        public const string Diameter = "Diameter";
        public const string WebHeight = "WebHeight";
        public const string WeightPerLength = "WeightPerLength";
        public const string Length = "Length";
        public const string StockWeightPer = "StockWeightPer";
        public const string EnterDensity = "EnterDensity";
        public const string StockWeight = "StockWeight";
        public const string StockCrossSectionArea = "StockCrossSectionArea";
        public const string StockRemaining = "StockRemaining";
        public const string UnitLengthMm = "mm";
        public const string UnitLengthIn = "in";
        public const string UnitDensityMetric = "gcucm";
        public const string UnitDensityInch = "lbcuin";
        public const string UnitLengthM = "m";
        public const string UnitLengthFt = "ft";
        public const string UnitWeightKg = "kg";
        public const string UnitWeightLb = "lb";
        public const string UnitWeightPerMtrMetric = "kgm";
        public const string UnitWeightPerFtInch = "lbft";
        public const string UnitAreaMetric = "sqmm";
        public const string UnitAreaInch = "sqin";
        public const string NeedToEnterDensityToCalculateWeight = "NeedToEnterDensityToCalculateWeight";
        public const string PartWeightNetShouldNotBeGreaterThanPartWeightGross = "PartWeightNetShouldNotBeGreaterThanPartWeightGross";
    }
}
