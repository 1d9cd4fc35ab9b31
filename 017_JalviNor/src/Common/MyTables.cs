namespace JalviNor
{
    public static class MyTables
    {
        public const string Part = "Part";
        public const string CostModel = "CostModel";
        public const string CostModelTable = "CostModelTable";
        public const string ExportScript = "ExportScript";
        public const string Standard = "Standard";
        public const string Gage = "Gage";
        public const string GageFrequency = "GageFrequency";
        public const string Material = "Material";
        public const string MaterialHandling = "MaterialHandling";
        public const string Plant = "Plant";
        public const string Purchased = "Purchased";
        public const string Service = "Service";
        public const string SpeedFeed = "SpeedFeed";
        public const string WorkCenter = "WorkCenter";
        public const string WorkCenterProcess = "WorkCenterProcess";
        public const string WorkCenterStandard = "WorkCenterStandard";
    }
}
