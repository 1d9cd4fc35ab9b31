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
        public const string UnitLengthMm = "UnitLengthMm";
        public const string UnitLengthIn = "UnitLengthIn";
        public const string UnitDensityMetric = "UnitDensityMetric";
        public const string UnitDensityInch = "UnitDensityInch";
        public const string UnitLengthM = "UnitLengthM";
        public const string UnitLengthFt = "UnitLengthFt";
        public const string UnitWeightKg = "UnitWeightKg";
        public const string UnitWeightLb = "UnitWeightLb";
        public const string UnitWeightPerMtrMetric = "UnitWeightPerMtrMetric";
        public const string UnitWeightPerFtInch = "UnitWeightPerFtInch";
        public const string UnitAreaMetric = "UnitAreaMetric";
        public const string UnitAreaInch = "UnitAreaInch";
        public const string NeedToEnterDensityToCalculateWeight = "NeedToEnterDensityToCalculateWeight";
        public const string PartWeightNetShouldNotBeGreaterThanPartWeightGross = "PartWeightNetShouldNotBeGreaterThanPartWeightGross";
    }
}
